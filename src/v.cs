/*
 * Tracks the current road and the spot and path children under it, and keeps one nearest spot and
 * one nearest path highlighted as the near and far handlers are called. setpoint or setpointself
 * rebuilds the lists, askspot then sends spacerepeat to every listed child, and the handlers
 * toggle bright. The road name and position are saved per slot in PlayerPrefs and restored through
 * setpoint, and the manager's localroad is updated after each road change.
 */
using UnityEngine;

[System.Serializable]
public class v : MonoBehaviour {
	private string state;
	private float health;
	private Vector3 point;
	public GameObject ui_hand;
	public GameObject ui_foot;
	public GameObject nearitem;
	public GameObject nearblock;
	public GameObject nearpath;
	public GameObject farpath;
	public GameObject startroad;
	public GameObject[] roads;
	/// <summary>
	/// Filled from the road's children whose names begin with spot; it must be non-null before
	/// setpoint clears it.
	/// </summary>
	public System.Collections.Generic.List<GameObject> spotlist;
	public System.Collections.Generic.List<GameObject> pathlist;
	public GameObject localroad;
	private GameObject manager;
		
	public virtual void Start() {
		state = "idle";
		manager = GameObject.FindGameObjectWithTag("gamemanager");
		ui_hand  = GameObject.FindGameObjectWithTag("gamemanager").transform.FindChild("ui_hand").gameObject;
		ui_foot  = GameObject.FindGameObjectWithTag("gamemanager").transform.FindChild("ui_foot").gameObject;
		roads = GameObject.FindGameObjectsWithTag("road");
		// startroad must be assigned, or setpoint fails on its first access.
		setpoint(startroad);
	}
	/// <summary>
	/// Shows only the target road's display child, forgets the current nearest item and path, and
	/// rebuilds both lists; every child name must be at least 4 characters long, or Substring
	/// throws.
	/// </summary>
	public virtual void setpoint(GameObject  targetroad) {
		nearitem = null;
		nearpath = null;
		for (int index = 0; index < roads.Length; index++) {
			roads[index].transform.FindChild("display").gameObject.SetActive(false);
		}
		targetroad.transform.FindChild("display").gameObject.SetActive(true);
		localroad = targetroad;
		spotlist.Clear();
		pathlist.Clear();
		for (int index = 0; index < targetroad.transform.childCount; index++) {
			if (targetroad.transform.GetChild(index).name.Substring(0, 4) == "spot") {
				spotlist.Add(targetroad.transform.GetChild(index).gameObject);
			}
			if (targetroad.transform.GetChild(index).name.Substring(0, 4) == "path") {
				pathlist.Add(targetroad.transform.GetChild(index).gameObject);
			}
		}
	}
	public virtual void askspot() {
		for (int index = 0; index < spotlist.Count; index++) {
			spotlist[index].SendMessage("spacerepeat");
		}
		for (int index1 = 0; index1 < pathlist.Count; index1++)
		{
		pathlist[index1].SendMessage("spacerepeat");
		}
	}
	/// <summary>
	/// Keeps whichever object is closer: with the current one 3 units away and obj 2 units away,
	/// the old one is dimmed and obj brightened. A tie keeps the current one.
	/// </summary>
	public virtual void nearitemrepeat(GameObject obj) {
		float distance = Vector3.Distance(obj.transform.position, transform.position);
		float distancenear;
		if (nearitem == null) {
			Debug.Log("null브라이트");
			nearitem = obj;
			obj.gameObject.SendMessage("bright", true);
		} else {
			distancenear = Vector3.Distance(nearitem.transform.position, transform.position);
			if (distance < distancenear) {
				nearitem.gameObject.SendMessage("bright", false);
				nearitem = obj;
				obj.gameObject.SendMessage("bright", true);
			}
		}
	}
	/// <summary>
	/// Only the current nearest object is released and reported to ui_hand through spotfard; calls
	/// for any other object do nothing.
	/// </summary>
	public virtual void faritemrepeat(GameObject obj) {
		if (nearitem == obj) {
			nearitem = null;
			ui_hand.gameObject.SendMessage("spotfard", obj);
			obj.gameObject.SendMessage("bright", false);
		}
	}
	public virtual void nearpathrepeat(GameObject obj) {
		float distance = Vector3.Distance(obj.transform.position, transform.position);
		float distancenear;
		if (nearpath == null) {
			nearpath = obj;
			nearpath.gameObject.SendMessage("bright", true);
		} else {
			distancenear = Vector3.Distance(nearpath.transform.position, transform.position);
			if (distance < distancenear) {
				nearpath.gameObject.SendMessage("bright", false);
				nearpath = obj;
				nearpath.gameObject.SendMessage("bright", true);
			}
		}
	}
	public virtual void farpathrepeat(GameObject obj) {
		if (nearpath == obj) {
			nearpath = null;
			ui_foot.gameObject.SendMessage("pathfard", obj);
			obj.gameObject.SendMessage("bright", false);
		}
	}
	/// <summary>
	/// Rebuilds the lists for the road already held without touching display children, then updates
	/// the manager and re-sends spacerepeat to every listed child.
	/// </summary>
	public virtual void setpointself() {
		nearitem = null;
		nearpath = null;
		spotlist.Clear();
		pathlist.Clear();
		for (int index = 0; index < localroad.transform.childCount; index++) {
			if (localroad.transform.GetChild(index).name.Substring(0, 4) == "spot") {
				spotlist.Add(localroad.transform.GetChild(index).gameObject);
			}
			if (localroad.transform.GetChild(index).name.Substring(0, 4) == "path") {
				pathlist.Add(localroad.transform.GetChild(index).gameObject);
			}
		}
		((gamemanager) manager.GetComponent(typeof(gamemanager))).localroad = localroad;
		askspot();
		Debug.Log("setpointself");
	}
	/// <summary>
	/// List.Add does not check for duplicates, so adding a spot that is already listed lists it
	/// twice.
	/// </summary>
	public virtual void getitemadd(GameObject target) {
		spotlist.Add(target);
	}
	/// <summary>
	/// Keys combine slot, object name and suffix: slot 1 on an object named player gives 1player_x
	/// and 1player_localroad.
	/// </summary>
	public virtual void statesave(float slot) {
		PlayerPrefs.SetFloat(slot.ToString() + this.name + "_x", transform.position.x);
		PlayerPrefs.SetFloat(slot.ToString() + this.name + "_y", transform.position.y);
		PlayerPrefs.SetFloat(slot.ToString() + this.name + "_z", transform.position.z);
		PlayerPrefs.SetString(slot.ToString() + this.name + "_localroad", localroad.name);
		setpointself();
	}
	public virtual void stateload(float slot) {
		// Each axis is written back before the next is read; PlayerPrefs.GetFloat returns 0 for a
		// missing key.
		Vector3 loadposition = transform.position;
		loadposition.x = PlayerPrefs.GetFloat(slot.ToString() + this.name + "_x");
		transform.position = loadposition;
		loadposition = transform.position;
		loadposition.y = PlayerPrefs.GetFloat(slot.ToString() + this.name + "_y");
		transform.position = loadposition;
		loadposition = transform.position;
		loadposition.z = PlayerPrefs.GetFloat(slot.ToString() + this.name + "_z");
		transform.position = loadposition;
		string loadlocalroadname = PlayerPrefs.GetString(slot.ToString() + this.name + "_localroad");
		GameObject[]  roadsload = GameObject.FindGameObjectsWithTag("road");
		// If no road matches the saved name, the position is still restored, but the lists,
		// display and manager stay on the old road.
		for (int index = 0; index < roadsload.Length; index++) {
			if (roadsload[index].name == loadlocalroadname) {
				setpoint(roadsload[index]);
				askspot();
				((gamemanager) manager.GetComponent(typeof(gamemanager))).localroad = localroad;
				break;
			}
		}
	}
	public virtual void developmove(GameObject target) {
		// The target's parent names its road, so the target must have a parent.
		string targetroad = target.transform.parent.gameObject.name;
		GameObject[] roadsload = GameObject.FindGameObjectsWithTag("road");
		for (int index = 0; index < roadsload.Length; index++) {
			if (roadsload[index].name == targetroad) {
				transform.position = roadsload[index].gameObject.transform.position;
				setpoint(roadsload[index]);
				askspot();
				((gamemanager) manager.GetComponent(typeof(gamemanager))).localroad = localroad;
				// The final position is the target's child named underscore, its first four name
				// characters, then mark: a target named path_a uses _pathmark.
				transform.position = target.transform.FindChild("_" + target.name.Substring(0, 4) + "mark").transform.position;
				break;
			}
		}
	}
}
