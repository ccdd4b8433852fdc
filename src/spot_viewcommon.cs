/*
 * A viewing spot that hides its marker and target renderers in Start and notes whether any direct
 * child's name starts with surp. spacerepeat tells the player spot whether it is near or far from
 * the marker. When it is near, it also sends near to every such surp child.
 */
using UnityEngine;
using Boo.Lang;
[System.Serializable]
public class spot_viewcommon : MonoBehaviour
{
	public GameObject target;
	public GameObject spotmark;
	public bool havesurp;
	public void Start()
	{
		spotmark = transform.FindChild("_spotmark").gameObject;
		spotmark.renderer.enabled = false;
		target = transform.FindChild("_spottarget").gameObject;
		target.renderer.enabled = false;
		// Child names need at least four characters for this Substring test.
		for (int i = 0; i < transform.childCount; i++)
		{
			if (transform.GetChild(i).gameObject.name.Substring(0, 4) == "surp")
			{
				havesurp = true;
			}
		}
	}

	public void bright(bool IO)
	{
		if (IO)
		{
			Debug.Log("view brighting spot said : " + gameObject.name);
			GameObject.FindGameObjectWithTag("ui_hand").SendMessage("localspoting", gameObject);
		}
	}

	public void spacerepeat()
	{
		float distance = Vector3.Distance(GameObject.FindGameObjectWithTag("playerspot").transform.position, spotmark.gameObject.transform.position);
		// Each near report is passed on to the surp children, where a counter such as
		// surpriseghost's near can make a ghost appear.
		if (!((double)distance >= 0.5))
		{
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("nearitemrepeat", gameObject);
			if (havesurp)
			{
				for (int i = 0; i < transform.childCount; i++)
				{
					if (transform.GetChild(i).gameObject.name.Substring(0, 4) == "surp")
					{
						transform.GetChild(i).gameObject.SendMessage("near");
					}
				}
			}
		}
		else
		{
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("faritemrepeat", gameObject);
		}
	}

	public void Main()
	{
	}
}
