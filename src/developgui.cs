/*
 * Draws a debug panel of immediate-mode buttons for save and load slots, stored progress,
 * difficulty and costume values, and jumps to tagged level objects; it also maps function and
 * letter keys to struggle test messages. Start snapshots the tagged objects after a short delay,
 * and OnGUI builds one button per snapshot entry, routing clicks to developmove or numlopen. Most
 * actions are messages sent by name, so they only act if a component on the receiving object
 * defines that method.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[ExecuteInEditMode]
public class developgui : MonoBehaviour {
	public GameObject ui_smi;
	public GameObject ui_save;
	public GameObject ui_struggle;
	/// <summary>
	/// Screen size is captured once in Start and used to anchor buttons to the right and bottom
	/// edges.
	/// </summary>
	private float ww;
	private float hh;
	public string T_____emp____P;
	public GameObject develop1target;
	public GameObject develop2target;
	public GameObject develop3target;
	public GameObject develop4target;
	public GameObject[] savepaths;
	public GameObject[] saveitems;
	public GameObject[] saveblocs;
	public GameObject[] savenumls;
	public GameObject scissor;
	public GameObject hoe;
	public GameObject longhook;
	public GameObject infokey;
	public GameObject bearcotton;

	/// <summary>
	/// Runs as a coroutine: screen size is read at once, but the tagged lookups wait 0.2 seconds,
	/// and until then the arrays keep their serialized contents.
	/// </summary>
	public virtual IEnumerator Start() {
		ww = Screen.width;
		hh = Screen.height;
		yield return new WaitForSeconds(0.2f);
		saveitems = GameObject.FindGameObjectsWithTag("geti");
		saveblocs = GameObject.FindGameObjectsWithTag("bloc");
		savepaths = GameObject.FindGameObjectsWithTag("path");
		savenumls = GameObject.FindGameObjectsWithTag("numl");
	}
	/// <summary>
	/// These SendMessage calls target components on this same object; F1 and F2 pass the object
	/// tagged heri or semi, and F3 ends the struggle with 50 and clears the struggle UI's arrows
	/// and repeats.
	/// </summary>
	public virtual void Update() {
		if (Input.GetKeyDown(KeyCode.F1))
		{
			SendMessage("strugglego", GameObject.FindGameObjectWithTag("heri").gameObject);
		}
		if (Input.GetKeyDown(KeyCode.F2))
		{
			SendMessage("strugglego", GameObject.FindGameObjectWithTag("semi").gameObject);
		}
		if (Input.GetKeyDown(KeyCode.F3))
		{
			SendMessage("struggleoff", 50);
			ui_struggle.SendMessage("arrowclear");
			ui_struggle.SendMessage("repeatclear");
		}
		if (Input.GetKeyDown(KeyCode.F4))
		{
		}
		if (Input.GetKeyDown(KeyCode.F5))
		{
		}
		if (Input.GetKeyDown(KeyCode.F6))
		{
		}
		if (Input.GetKeyDown(KeyCode.Z))
		{
			ui_struggle.SendMessage("repeat_l");
		}
		if (Input.GetKeyDown(KeyCode.X))
		{
			ui_struggle.SendMessage("repeat_r");
		}
   }
	/// <summary>
	/// Runs on every GUI event, so each button is rebuilt per call; rectangles are in screen pixels
	/// from the top left.
	/// </summary>
	public virtual void OnGUI() {
		if (GUI.Button(new Rect(20, 60, 100, 30), "savegame1")) {
			Debug.Log("save1");
			// Slots are numbered 1 to 3, the same prefixes read back by the labels below.
			ui_save.SendMessage("savego", 1);
		}
		if (GUI.Button(new Rect(20, 90, 100, 30), "savegame2")) {
			Debug.Log("save2");
			ui_save.SendMessage("savego", 2);
		}
		if (GUI.Button(new Rect(20, 120, 100, 30), "savegame3")) {
			Debug.Log("save3");
			ui_save.SendMessage("savego", 3);
		}
		if (GUI.Button(new Rect(120, 60, 100, 30), "loadgame1")) {
			ui_save.SendMessage("loadgo", 1);
		}
		if (GUI.Button(new Rect(120, 90, 100, 30), "loadgame2")) {
			ui_save.SendMessage("loadgo", 2);
		}
		if (GUI.Button(new Rect(120, 120, 100, 30), "loadgame3")) {
			ui_save.SendMessage("loadgo", 3);
		}
		if (GUI.Button(new Rect(220, 60, 100, 30), "heriappear")) {
			SendMessage("heriappear");
		}
		if (GUI.Button(new Rect(220, 90, 100, 30), "gameover")) {
			SendMessage("gameover");
		}
		// clearnumber 1 to 3 lines up with difficult 0 to 2 plus one, the value
		// endgocollider.clearlogic raises it to.
		if (GUI.Button(new Rect(220, 120, 100, 30), "easyclear")) {
			PlayerPrefs.SetInt("clearnumber", 1);
		}
		if (GUI.Button(new Rect(320, 120, 100, 30), "normalclear")) {
			PlayerPrefs.SetInt("clearnumber", 2);
		}
		if (GUI.Button(new Rect(420, 120, 100, 30), "hardclear")) {
			PlayerPrefs.SetInt("clearnumber", 3);
		}
		if (GUI.Button(new Rect(220, 150, 30, 30), "c1")) {
			PlayerPrefs.SetInt("currentcostume", 1);
		}
		if (GUI.Button(new Rect(250, 150, 30, 30), "c2")) {
			PlayerPrefs.SetInt("currentcostume", 2);
		}
		if (GUI.Button(new Rect(280, 150, 30, 30), "c3")) {
			PlayerPrefs.SetInt("currentcostume", 3);
		}
		if (GUI.Button(new Rect(310, 150, 30, 30), "c4")) {
			PlayerPrefs.SetInt("currentcostume", 4);
		}
		if (GUI.Button(new Rect(340, 150, 30, 30), "c5")) {
			PlayerPrefs.SetInt("currentcostume", 5);
		}
		if (GUI.Button(new Rect(ww - 60, 300, 60, 30), "surprise")) {
			gameObject.SendMessage("surprise", 0);
		}
		if (GUI.Button(new Rect(ww - 60, 330, 60, 30), "cooldown")) {
			gameObject.SendMessage("surprise", 0);
		}
		if (GUI.Button(new Rect(20, 150, 100, 30), "strugglego")) {
			GameObject.FindGameObjectWithTag("ui_screen").SendMessage("flashgo", 0);
		}
		if (GUI.Button(new Rect(120, 150, 100, 30), "struggleoff")) {
			SendMessage("struggleoff", 50);
			ui_struggle.SendMessage("arrowclear");
			ui_struggle.SendMessage("repeatclear");
		}
		// Slots 1 to 3 go in columns 300 pixels apart and keys slotpass_1 to 6 in rows 30 apart;
		// slot 2, key 3 is read from 2slotpass_3 and drawn at x 600, y 230.
		for (int index = 1; index < 4; index++) {
			for (int index1 = 1; index1 < 7; index1++) {
				GUI.Label(new Rect(index * 300, 140 + (index1 * 30), 300, 30), index.ToString() + "slotpass_" + index1.ToString() + "   :   " + PlayerPrefs.GetString(index.ToString() + "slotpass_" + index1.ToString()));
			}
			GUI.Label(new Rect(index * 300, 350, 300, 300), PlayerPrefs.GetString(index.ToString() + "_date").ToString() + "!!!!");
		}
		if (GUI.Button(new Rect(0, 200, 100, 30), "deletedata")) {
			PlayerPrefs.DeleteAll();
		}
		if (GUI.Button(new Rect(100, 200, 100, 30), "difficult0")) {
			PlayerPrefs.SetInt("difficult", 0);
		}
		if (GUI.Button(new Rect(200, 200, 100, 30), "difficult1")) {
			PlayerPrefs.SetInt("difficult", 1);
		}
		if (GUI.Button(new Rect(300, 200, 100, 30), "difficult2")) {
			PlayerPrefs.SetInt("difficult", 2);
		}
		GUI.Label(new Rect(0, 230, 100, 30), "workprocess" + gameObject.GetComponent<gamemanager>().workprocess);
		GUI.Label(new Rect(100, 230, 100, 30), "difficult" + PlayerPrefs.GetInt("difficult"));
		// Changes workprocess on this object's gamemanager directly, up 10 or down 5, with no
		// clamping here.
		if (GUI.Button(new Rect(20, 250, 100, 30), "work++")) {
			gameObject.GetComponent<gamemanager>().workprocess = gameObject.GetComponent<gamemanager>().workprocess + 10;
		}
		if (GUI.Button(new Rect(20, 280, 100, 30), "work--")) {
			gameObject.GetComponent<gamemanager>().workprocess = gameObject.GetComponent<gamemanager>().workprocess - 5;
		}
		if (GUI.Button(new Rect(20, 310, 100, 30), "figure1")) {
			gameObject.SendMessage("figureset", 1);
		}
		if (GUI.Button(new Rect(20, 340, 100, 30), "figure2")) {
			gameObject.SendMessage("figureset", 2);
		}
		if (GUI.Button(new Rect(20, 370, 100, 30), "figure3")) {
			gameObject.SendMessage("figureset", 3);
		}
		if (GUI.Button(new Rect(120, 310, 100, 30), "figure4")) {
			gameObject.SendMessage("figureset", 4);
		}
		if (GUI.Button(new Rect(120, 340, 100, 30), "figure5")) {
			gameObject.SendMessage("figureset", 5);
		}
		// Captions drop the first 10 characters of each name, so a 14-character name shows its
		// last 4; a name shorter than 10 characters makes Substring throw.
		for (int index2 = 0; index2 < saveitems.Length; index2++) {
			if (GUI.Button(new Rect(index2 * 60, hh - 20, 60, 20), saveitems[index2].name.Substring(10, saveitems[index2].name.Length - 10))) {
				transform.FindChild("ui_item").gameObject.SendMessage("keepitem", saveitems[index2]);
			}
		}
		for (int index3 = 0; index3 < saveblocs.Length; index3++) {
			if (GUI.Button(new Rect(index3 * 60, 0, 60, 25), saveblocs[index3].name.Substring(10, saveblocs[index3].name.Length - 10))) {
				developmove(saveblocs[index3]);
			}
		}
		for (int index4 = 0; index4 < savepaths.Length; index4++) {
			if (GUI.Button(new Rect(index4 * 80, 30, 80, 25), savepaths[index4].name.Substring(10, savepaths[index4].name.Length - 10))) {
				developmove(savepaths[index4]);
			}
		}
		// Number objects get two rows growing leftward from the right edge: the row at y 60 jumps
		// to the object, the row at y 90 passes it to numlopen.
		for (int index5 = 0; index5 < savenumls.Length; index5++) {
			if (GUI.Button(new Rect(ww - 80 - (index5 * 80), 60, 80, 25), savenumls[index5].name.Substring(10, savenumls[index5].name.Length - 10))) {
				developmove(savenumls[index5]);
			}
		}
		for (int index6 = 0; index6 < savenumls.Length; index6++) {
			if (GUI.Button(new Rect(ww - 80 - (index6 * 80), 90, 80, 25), savenumls[index6].name.Substring(10, savenumls[index6].name.Length - 10))) {
				numlopen(savenumls[index6]);
			}
		}
	}
	/// <summary>
	/// Uses its parameter, not the field of the same name; FindGameObjectWithTag returns null when
	/// no object has the tag, so both tagged objects must exist for these sends to succeed.
	/// </summary>
	public virtual void developmove(GameObject develop1target) {
		GameObject.FindGameObjectWithTag("playerspot").SendMessage("developmove", develop1target);
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("distancechange");
	}
	/// <summary>
	/// Stores the target as the manager's myspot before sending trysuccess, so any trysuccess
	/// handler sees the new spot.
	/// </summary>
	public virtual void numlopen(GameObject target) {
		gameObject.GetComponent<gamemanager>().myspot = target;
		gameObject.SendMessage("trysuccess");
	}
}
