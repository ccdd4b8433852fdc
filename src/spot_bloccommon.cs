/*
 * Runs a spot that blocks the way until the player brings a key item; the object's name carries a
 * four-letter tag at characters 5–8 and an id from character 10 on, e.g. "spot_bloc_door" gives
 * tag "bloc" and id "door". Start reads the children and the rig, finds the key item held in a
 * hand and a matching sibling object, and hides that sibling 2 units below the spot. When
 * spacerepeat finds the player near, blocjudge renames the spot by whether the north or south
 * object holds the key. useisuccess and successed apply the unlocked layout, backrefresh reverts
 * it, and statesave/stateload keep isunlock per slot in PlayerPrefs.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class spot_bloccommon : MonoBehaviour
{
	private GameObject spotmark;
	private GameObject target;
	private GameObject north;
	private GameObject south;
	private Vector3 oposition;
	private Vector3 cposition;
	private Vector3 hideposition;
	public bool havesurp;
	private Transform head;
	private Transform righthand;
	private Transform lefthand;
	private GameObject usingitem;
	public string keyitemname;
	public bool isunlock;
	public GameObject aftergameobject;
	private Vector3 spotposition;
	public bool ishaveobject;
	public bool isgiveitem;
	public GameObject comingitem;
	public bool isremoveitem;
	private bool havebiped;
	
	/// <summary>
	/// Coroutine: the scan and setup run at once, and the rig and sibling lookups run one frame
	/// later, after the yield.
	/// </summary>
	public virtual System.Collections.IEnumerator Start()
	{
		{
			int i = 0;
			for ( i = 0; i < transform.childCount; i++)
			{
				// Each child name needs at least four characters, or Substring throws.
				if (transform.GetChild(i).gameObject.name.Substring(0, 4) == "surp")
				{
					havesurp = true;
				}
			}
		}
		spotmark = transform.FindChild("_spotmark").gameObject;
		spotposition = spotmark.transform.position;
		target = transform.FindChild("_spottarget").gameObject;
		north = GameObject.FindGameObjectWithTag("north");
		south = GameObject.FindGameObjectWithTag("south");
		// The tag comes from characters 5–8 of the name, so "spot_bloc_door" is tagged "bloc".
		gameObject.tag = name.Substring(5, 4);
		spotmark.renderer.enabled = false;
		target.renderer.enabled = false;
		if (usingitem != null)
		{
			usingitem.renderer.enabled = false;
		}
		{
			int j = 0;
			for ( j = 0; j < transform.childCount; j++)
			{
				if (transform.GetChild(j).gameObject.name.Substring(0, 3) == "Bip")
				{
					havebiped = true;
				}
			}
		}
		{
			int eo = 0;
			for ( eo = 0; eo < transform.childCount; eo++)
			{
				// Children whose names start with "gain" or "Box0" are destroyed.
				if (transform.GetChild(eo).gameObject.name.Substring(0, 4) == "gain" || transform.GetChild(eo).gameObject.name.Substring(0, 4) == "Box0")
				{
					UnityEngine.Object.Destroy(transform.GetChild(eo).gameObject);
				}
			}
		}
		{
			int k = 0;
			for ( k = 0; k < transform.childCount; k++)
			{
				
				if (transform.GetChild(k).gameObject.name.Substring(0, 4) == "surp")
				{
					havesurp = true;
				}
				
			}
		}
		// Everything below runs on the next frame.
		yield return null;
		animation.Stop();
		if (havebiped)
		{
			head = transform.FindChild("Bip001").FindChild("Bip001 Pelvis").FindChild("Bip001 Spine").FindChild("Bip001 Spine1").FindChild("Bip001 Spine2").FindChild("Bip001 Neck").FindChild("Bip001 Neck1").FindChild("Bip001 Head");
			head.gameObject.SetActive(false);
			righthand = transform.FindChild("Bip001").FindChild("Bip001 Pelvis").FindChild("Bip001 Spine").FindChild("Bip001 Spine1").FindChild("Bip001 Spine2").FindChild("Bip001 Neck").FindChild("Bip001 R Clavicle").FindChild("Bip001 R UpperArm").FindChild("Bip001 R Forearm").FindChild("Bip001 R Hand");
			lefthand = transform.FindChild("Bip001").FindChild("Bip001 Pelvis").FindChild("Bip001 Spine").FindChild("Bip001 Spine1").FindChild("Bip001 Spine2").FindChild("Bip001 Neck").FindChild("Bip001 L Clavicle").FindChild("Bip001 L UpperArm").FindChild("Bip001 L Forearm").FindChild("Bip001 L Hand");
			// A hand with exactly six children holds the key item at index 5; its name minus the
			// first five characters becomes keyitemname, e.g. "item_key01" gives "key01". The left
			// hand is checked second, so it wins if both hands match.
			if (righthand.childCount == 6)
			{
				keyitemname = righthand.GetChild(5).name.Substring(5, righthand.GetChild(5).name.Length - 5);
				usingitem = righthand.GetChild(5).gameObject;
			}
			if (lefthand.childCount == 6)
			{
				keyitemname = lefthand.GetChild(5).name.Substring(5, lefthand.GetChild(5).name.Length - 5);
				usingitem = lefthand.GetChild(5).gameObject;
			}
			{
				int l = 0;
				while (l < transform.parent.childCount)
				{
					// Sibling names are cut by prefix ("spot" from character 10, "path" from 9,
					// "mesh" from 5, each dropping the last three characters) and compared with
					// this spot's id. E.g. "mesh_door_af" gives "door", matching "spot_bloc_door".
					// If several match, the last one wins.
					if (transform.parent.GetChild(l).name.Substring(0, 4) == "spot" && transform.parent.GetChild(l).name.Substring(10, transform.parent.GetChild(l).name.Length - 13) == name.Substring(10, name.Length - 10))
					{
						aftergameobject = transform.parent.GetChild(l).gameObject;
						ishaveobject = true;
					}
					if (transform.parent.GetChild(l).name.Substring(0, 4) == "path" && transform.parent.GetChild(l).name.Substring(9, transform.parent.GetChild(l).name.Length - 12) == name.Substring(10, name.Length - 10))
					{
						aftergameobject = transform.parent.GetChild(l).gameObject;
						ishaveobject = true;
					}
					if (transform.parent.GetChild(l).name.Substring(0, 4) == "mesh" && transform.parent.GetChild(l).name.Substring(5, transform.parent.GetChild(l).name.Length - 8) == name.Substring(10, name.Length - 10))
					{
						aftergameobject = transform.parent.GetChild(l).gameObject;
						ishaveobject = true;
					}
					l++;
				}
			}
			if (comingitem != null)
			{
				isgiveitem = true;
			}
			if (usingitem != null)
			{
				usingitem.renderer.enabled = false;
			}
			oposition = transform.position;
			if (isgiveitem)
			{
				hideposition = oposition;
				isgiveitem = true;
			}
			// The linked object's placed position is kept in cposition, and it is parked 2 units
			// below the spot's start position until unlock.
			if (ishaveobject)
			{
				hideposition = oposition;
				hideposition.y -= 2;
				cposition = aftergameobject.transform.position;
				aftergameobject.transform.position = hideposition;
			}
		}
	}
	
	/// <summary>
	/// Only a true argument does anything: the spot reports itself to the ui_hand object; false is
	/// ignored.
	/// </summary>
	public virtual void bright( bool IO )
	{
		if (IO)
		{
			Debug.Log("brighting spot said : " + gameObject.name);
			GameObject.FindGameObjectWithTag("ui_hand").SendMessage("localspoting", gameObject);
		}
	}
	
	public virtual void spacerepeat()
	{
		// Distance is measured to the hidden mark's start position, not to the spot itself; under
		// 0.5 units counts as near.
		float distance = Vector3.Distance(GameObject.FindGameObjectWithTag("playerspot").transform.position, spotmark.gameObject.transform.position);
		if (distance < 0.5f)
		{
			blocjudge();
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("nearitemrepeat", gameObject);
			if (havesurp)
			{
				int i = 0;
				for ( i = 0; i < transform.childCount; i++)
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
	
	public virtual void unblocktry()
	{
		// The animation is rewound before the key item is shown so it replays from the start.
		animation.Rewind();
		if (usingitem != null)
		{
			usingitem.renderer.enabled = true;
		}
		animation.Play();
	}
	
	public virtual void blocjudge()
	{
		bool judge = false;
		// The first child's name from character 10 on is compared with keyitemname, e.g.
		// "spot_geti_key01" gives "key01"; either north or south matching is enough.
		if (north.transform.childCount != 0 && north.transform.GetChild(0).name.Substring(10, north.transform.GetChild(0).name.Length - 10) == keyitemname)
		{
			judge = true;
		}
		if (south.transform.childCount != 0 && south.transform.GetChild(0).name.Substring(10, south.transform.GetChild(0).name.Length - 10) == keyitemname)
		{
			judge = true;
		}
		if (judge)
		{
			// Only the prefix changes; the id from character 10 stays, so save keys built from it
			// do not change.
			name = "spot_usei_" + name.Substring(10, name.Length - 10);
		}
		else
		{
			name = "spot_bloc_" + name.Substring(10, name.Length - 10);
		}
	}
	
	public virtual void useistop()
	{
		if (usingitem != null)
		{
			animation.Rewind();
			animation.Stop();
			usingitem.renderer.enabled = false;
		}
	}
	
	/// <summary>
	/// Unlocks with effects: the spot drops to hideposition and the linked object returns to
	/// cposition; a given item is reparented beside the spot, placed at the mark and handed to the
	/// player.
	/// </summary>
	public virtual void useisuccess()
	{
		useistop();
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
			spotmark.transform.position = spotposition;
			float lowery = spotposition.y - 2;
			Vector3 markposition = spotmark.transform.position;
			// The mark ends 2 units below its start, e.g. a start y of 1.5 gives 0.5.
			markposition.y = lowery;
			spotmark.transform.position = markposition;
			GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "useiitemdrop");
		}
		else
		{
			GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "useibeat");
		}
		if (isremoveitem)
		{
			// The name sent matches the "spot_geti_" form that blocjudge reads from character 10.
			GameObject.FindGameObjectWithTag("ui_item").SendMessage("useiremove", "spot_geti_" + keyitemname);
		}
	}
	
	/// <summary>
	/// Same layout as useisuccess without animation, sound, item handoff or removal; stateload uses
	/// it to restore an unlocked spot.
	/// </summary>
	public virtual void successed()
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
	/// Acts only when unlocked: it puts the linked object back under the spot, returns the spot to
	/// its start and puts the mark back at its start.
	/// </summary>
	public virtual void backrefresh()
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
	
	public virtual void statesave( float slot )
	{
		// Key is slot text + id + "_isunlock", e.g. slot 1 and "spot_bloc_door" give
		// "1door_isunlock"; the value is "True" or "False".
		PlayerPrefs.SetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name.Substring(10, this.name.Length - 10)), "_isunlock"), isunlock.ToString());
	}
	
	public virtual void stateload( float slot )
	{
		// If the key is missing, neither string matches and the spot is left as it is.
		string state = PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name.Substring(10, this.name.Length - 10)), "_isunlock"));
		if (state == "True")
		{
			successed();
		}
		else if (state == "False")
		{
			backrefresh();
		}
	}
	
	virtual public void Main()
	{
	}
}
