/*
 * Runs an item the player can pick up, highlight, drop and save. Start puts objects named with
 * "geti" at characters 5–8 on layer 11 with that tag, records the start scale and material color,
 * and builds a white highlight that keeps the original alpha. bright and spacerepeat report the
 * item to the ui_hand and playerspot objects; keeped and previews shrink it to previewscale
 * percent, and droped restores scale, rotation and color at the player's position. statesave
 * stores position and parent name per slot, and stateload reattaches the item to a matching parent
 * before restoring its position.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class spot_geticommon : MonoBehaviour
{
	public float previewscale;
	private Quaternion rotateorigin;
	private float yorigin;
	public float ydis;
	private Color colororigin;
	private Color colorstrong;
	private Vector3 scaleorigin;
	public string temp________________;
	public string combineobject;
	public bool com_itemcreat;
	public GameObject com_item;
	
	public virtual void Start()
	{
		// A zero ydis becomes -0.02, so droped places the item 0.02 above the player's y.
		if (ydis == 0)
		{
			ydis = -0.02f;
		}
		if (gameObject.name.Substring(5, 4) == "geti")
		{
			gameObject.layer = 11;
			gameObject.tag = gameObject.name.Substring(5, 4).ToString();
		}
		scaleorigin = transform.localScale;
		colororigin = renderer.materials[0].GetColor("_Color");
		// Only RGB is set to white; alpha stays from the original color.
		colorstrong = colororigin;
		colorstrong.r = 1;
		colorstrong.g = 1;
		colorstrong.b = 1;
		// A zero previewscale becomes 50, meaning half size in previews and keeped.
		if (previewscale == 0 || previewscale == null)
		{
			previewscale = 50;
		}
	}
	
	public virtual void bright( bool IO )
	{
		if (IO)
		{
			renderer.materials[0].SetColor("_Color", colorstrong);
			GameObject.FindGameObjectWithTag("ui_hand").SendMessage("localspoting", gameObject);
		}
		else
		{
			renderer.materials[0].SetColor("_Color", colororigin);
		}
	}
	
	public virtual void spacerepeat()
	{
		float distance = Vector3.Distance(GameObject.FindGameObjectWithTag("playerspot").transform.position, gameObject.transform.position);
		// Near means under 0.4 units from the item itself.
		if (distance < 0.4f)
		{
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("nearitemrepeat", gameObject);
		}
		else
		{
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("faritemrepeat", gameObject);
		}
	}
	
	public virtual void previews()
	{
		Vector3 scale = transform.localScale;
		// Float division: previewscale 50 gives 0.5 on every axis.
		scale.x = previewscale / 100;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = previewscale / 100;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.z = previewscale / 100;
		transform.localScale = scale;
	}
	
	/// <summary>
	/// Like previews, but also records the world rotation that droped restores.
	/// </summary>
	public virtual void keeped()
	{
		Vector3 scale = transform.localScale;
		scale.x = previewscale / 100;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = previewscale / 100;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.z = previewscale / 100;
		transform.localScale = scale;
		rotateorigin = transform.rotation;
	}
	
	public virtual void droped()
	{
		// The item is reported far first, then near again once it sits at the player's position.
		GameObject.FindGameObjectWithTag("playerspot").SendMessage("faritemrepeat", gameObject);
		transform.localScale = scaleorigin;
		Vector3 position = transform.position;
		position.x = GameObject.FindGameObjectWithTag("playerspot").transform.position.x;
		transform.position = position;
		position = transform.position;
		// The y is player y minus ydis, e.g. player y 1.0 with the default -0.02 gives 1.02.
		position.y = GameObject.FindGameObjectWithTag("playerspot").transform.position.y - ydis;
		transform.position = position;
		position = transform.position;
		position.z = GameObject.FindGameObjectWithTag("playerspot").transform.position.z;
		transform.position = position;
		transform.rotation = rotateorigin;
		renderer.materials[0].SetColor("_Color", colororigin);
		GameObject.FindGameObjectWithTag("playerspot").SendMessage("nearitemrepeat", gameObject);
	}
	
	public virtual void statesave( float slot )
	{
		// Keys are slot text + full name + suffix; a parent is required, since its name is saved.
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_x"), transform.position.x);
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_y"), transform.position.y);
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_z"), transform.position.z);
		PlayerPrefs.SetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_parent"), transform.parent.gameObject.name);
		Debug.Log(PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_parent")).Substring(0, 4));
	}
	
	public virtual IEnumerator stateload( float slot )
	{
		// The saved parent name picks the branch: names starting with "road" match a road-tagged
		// object by exact name, "sourceready" uses that tagged object, and any other name is read
		// as a tag from its first five characters.
		if (PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_parent")).Substring(0, 4).ToString() == "road")
		{
			string parentname = PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_parent"));
			GameObject[] roads = GameObject.FindGameObjectsWithTag("road");
			for (int i = 0; i < roads.Length; ++i)
			{
				if (roads[i].name == parentname)
				{
					transform.parent = roads[i].transform;
					break;
				}
			}
		}
		else if (PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_parent")) == "sourceready")
		{
			transform.parent = GameObject.FindGameObjectWithTag("sourceready").transform;
		}
		else
		{
			keeped();
			// The item is shrunk via keeped, placed under the tagged holder, and the holder's
			// parent gets "success" + holder name with this item; a 0.2 second wait follows.
			transform.parent = GameObject.FindGameObjectWithTag(PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_parent")).Substring(0, 5)).gameObject.transform;
			GameObject.FindGameObjectWithTag(PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_parent")).Substring(0, 5)).gameObject.transform.parent.SendMessage(RuntimeServices.op_Addition("success", GameObject.FindGameObjectWithTag(PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_parent")).Substring(0, 5)).gameObject.name), gameObject);
			yield return new WaitForSeconds(0.2f);
		}
		// Position is restored last, in world coordinates, after any reparenting.
		Vector3 loadposition = transform.position;
		loadposition.x = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_x"));
		transform.position = loadposition;
		loadposition = transform.position;
		loadposition.y = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_y"));
		transform.position = loadposition;
		loadposition = transform.position;
		loadposition.z = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_z"));
		transform.position = loadposition;
	}
	
	virtual public void Main()
	{
	}
}
