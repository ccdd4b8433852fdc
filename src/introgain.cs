/*
 * Swaps the eye textures on two renderers to show the character's eyes closed, centred or turned,
 * loading each texture from Resources by name on every call.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class introgain : MonoBehaviour
{
	public GameObject gaineyeleft;

	public GameObject gaineyeright;

	public virtual void eye_close()
	{
		gaineyeleft.renderer.material.mainTexture = (Texture)Resources.Load(RuntimeServices.op_Addition("eyes/", "gaineye_close"), typeof(Texture));
		gaineyeright.renderer.material.mainTexture = (Texture)Resources.Load(RuntimeServices.op_Addition("eyes/", "gaineye_close"), typeof(Texture));
	}

	public virtual void eyes_normal()
	{
		gaineyeleft.renderer.material.mainTexture = (Texture)Resources.Load(RuntimeServices.op_Addition("eyes/", "gaineyes_normal"), typeof(Texture));
		gaineyeright.renderer.material.mainTexture = (Texture)Resources.Load(RuntimeServices.op_Addition("eyes/", "gaineyes_normal"), typeof(Texture));
	}

	public virtual void eyes_right()
	{
		// The left renderer takes the right-facing image and the right renderer the left-facing
		// one; eyes_left reverses the pair.
		gaineyeleft.renderer.material.mainTexture = (Texture)Resources.Load(RuntimeServices.op_Addition("eyes/", "gaineyes_right"), typeof(Texture));
		gaineyeright.renderer.material.mainTexture = (Texture)Resources.Load(RuntimeServices.op_Addition("eyes/", "gaineyes_left"), typeof(Texture));
	}

	public virtual void eyes_left()
	{
		gaineyeleft.renderer.material.mainTexture = (Texture)Resources.Load(RuntimeServices.op_Addition("eyes/", "gaineyes_left"), typeof(Texture));
		gaineyeright.renderer.material.mainTexture = (Texture)Resources.Load(RuntimeServices.op_Addition("eyes/", "gaineyes_right"), typeof(Texture));
	}

	public virtual void Main()
	{
	}
}
