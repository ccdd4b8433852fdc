/*
 * A puzzle spot that, once unlocked, trades places with a paired sibling object and can hand the
 * player an item. Start finds that sibling by a shared name suffix, records the positions involved
 * and parks the sibling two units below this spot. unlocksuccess and successed perform the swap
 * and sink the marker, backrefresh undoes it, and stateload picks one of them from a saved flag.
 * All of these rely on positions that Start records, so Start must have finished first.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
[System.Serializable]
public class spot_numlcommon : MonoBehaviour
{
	public Color colorstrong;
	public Color colororigin;
	public GameObject spotmark;
	public GameObject target;
	/// <summary>
	/// Start position of this spot, restored by backrefresh.
	/// </summary>
	Vector3 oposition;
	/// <summary>
	/// Where the paired sibling stood when Start ran; unlocking moves it back here.
	/// </summary>
	Vector3 cposition;
	/// <summary>
	/// Two units below the start position when a sibling is paired, or equal to the start position
	/// when only an item is given; the spot and the sibling take turns being parked here.
	/// </summary>
	Vector3 hideposition;
	public bool isunlock;
	public GameObject aftergameobject;
	/// <summary>
	/// Marker position at Start, the reference for placing the item and for sinking or restoring
	/// the marker.
	/// </summary>
	Vector3 spotposition;
	public bool ishaveobject;
	public bool isgiveitem;
	public GameObject comingitem;
	public IEnumerator Start()
	{
		spotmark = transform.FindChild("_spotmark").gameObject;
		spotposition = spotmark.transform.position;
		target = transform.FindChild("_spottarget").gameObject;
		spotmark.renderer.enabled = false;
		target.renderer.enabled = false;
		// The sibling scan and position capture run one frame after the child lookups.
		yield return null;
		// Every sibling is tested against three prefixes; if several match, the last in child
		// order becomes aftergameobject. Sibling names need at least four characters, and those
		// starting with spot need at least 13, or Substring throws.
		for (int i = 0; i < transform.parent.childCount; i++)
		{
			// Drops the first 10 and last 3 characters of the sibling's name and the first 10 of
			// this name: for spot_xxxx_door, a sibling spot_yyyy_door_ab yields door on both
			// sides, while this spot itself yields only d and does not match.
			if (transform.parent.GetChild(i).name.Substring(0, 4) == "spot" && transform.parent.GetChild(i).name.Substring(10, transform.parent.GetChild(i).name.Length - 13) == name.Substring(10, name.Length - 10))
			{
				aftergameobject = transform.parent.GetChild(i).gameObject;
				ishaveobject = true;
			}
			// Path siblings skip 9 leading characters, so path_xxx_door_ab also yields door.
			if (transform.parent.GetChild(i).name.Substring(0, 4) == "path" && transform.parent.GetChild(i).name.Substring(9, transform.parent.GetChild(i).name.Length - 12) == name.Substring(10, name.Length - 10))
			{
				aftergameobject = transform.parent.GetChild(i).gameObject;
				ishaveobject = true;
			}
			// Mesh siblings skip 5, so mesh_door_ab yields door.
			if (transform.parent.GetChild(i).name.Substring(0, 4) == "mesh" && transform.parent.GetChild(i).name.Substring(5, transform.parent.GetChild(i).name.Length - 8) == name.Substring(10, name.Length - 10))
			{
				aftergameobject = transform.parent.GetChild(i).gameObject;
				ishaveobject = true;
			}
		}
		// An item assigned in the inspector marks this spot as one that hands it over on unlock.
		if (comingitem != null)
		{
			isgiveitem = true;
		}
		oposition = transform.position;
		if (isgiveitem)
		{
			hideposition = oposition;
			isgiveitem = true;
		}
		// The sibling starts parked under the spot, and cposition remembers where it belongs.
		if (ishaveobject)
		{
			hideposition = oposition;
			hideposition.y -= 2;
			cposition = aftergameobject.transform.position;
			aftergameobject.transform.position = hideposition;
		}
	}

	public void bright(bool IO)
	{
		if (IO)
		{
			GameObject.FindGameObjectWithTag("ui_hand").SendMessage("localspoting", gameObject);
		}
	}

	/// <summary>
	/// A gap under 0.5 units between the player spot and the marker counts as near: 0.3 sends
	/// nearitemrepeat and 0.5 sends faritemrepeat.
	/// </summary>
	public void spacerepeat()
	{
		float distance = Vector3.Distance(GameObject.FindGameObjectWithTag("playerspot").transform.position, spotmark.gameObject.transform.position);
		if (!((double)distance >= 0.5))
		{
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("nearitemrepeat", gameObject);
		}
		else
		{
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("faritemrepeat", gameObject);
		}
	}

	/// <summary>
	/// Does the same swap and marker sinking as successed, and also moves comingitem to the
	/// marker's start position under this spot's parent and passes it to the player spot with
	/// getitemadd.
	/// </summary>
	public void unlocksuccess()
	{
		isunlock = true;
		if (ishaveobject)
		{
			transform.position = hideposition;
			aftergameobject.transform.position = cposition;
		}
		if (isgiveitem)
		{
			comingitem.transform.parent = transform.parent;
			comingitem.transform.position = spotposition;
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("getitemadd", comingitem);
			// The net effect of these steps is the marker at its start position, lowered by two
			// units on y.
			spotmark.transform.position = spotposition;
			float lowery = spotposition.y - 2;
			Vector3 markposition = spotmark.transform.position;
			markposition.y = lowery;
			spotmark.transform.position = markposition;
		}
	}

	/// <summary>
	/// Restores the unlocked layout without handing over the item again, which lets stateload
	/// rebuild a saved unlock.
	/// </summary>
	public void successed()
	{
		if (ishaveobject)
		{
			transform.position = hideposition;
			aftergameobject.transform.position = cposition;
		}
		if (isgiveitem)
		{
			spotmark.transform.position = spotposition;
			float lowery = spotposition.y - 2;
			Vector3 markposition = spotmark.transform.position;
			markposition.y = lowery;
			spotmark.transform.position = markposition;
		}
		isunlock = true;
	}

	/// <summary>
	/// Acts only on an unlocked spot. comingitem stays where unlocksuccess put it.
	/// </summary>
	public void backrefresh()
	{
		if (isunlock)
		{
			isunlock = false;
			if (ishaveobject)
			{
				aftergameobject.transform.position = hideposition;
				transform.position = oposition;
			}
			if (isgiveitem)
			{
				spotmark.transform.position = spotposition;
			}
		}
	}

	public void statesave(float slot)
	{
		// The key joins the slot, the name past its first 10 characters and _isunlock, so slot 1
		// on spot_xxxx_door writes True or False under 1door_isunlock.
		PlayerPrefs.SetString(slot.ToString() + this.name.Substring(10, this.name.Length - 10) + "_isunlock", isunlock.ToString());
		transform.FindChild("puzzle").SendMessage("puzzlesave", (int)slot);
	}

	public void stateload(float slot)
	{
		// Only the exact string True restores the unlock; a missing key returns an empty string
		// and falls through to backrefresh.
		if (PlayerPrefs.GetString(slot.ToString() + this.name.Substring(10, this.name.Length - 10) + "_isunlock") == "True")
		{
			successed();
		}
		else
		{
			backrefresh();
		}
		transform.FindChild("puzzle").SendMessage("puzzleload", (int)slot);
	}

	public void Main()
	{
	}
}
