/*
 * Runs a two-slot item inventory drawn as Flash movie clips on an overlay stage. Each slot is a
 * child transform, "north" or "south", that holds at most one kept item as its own child, and the
 * slot's icon switches between an empty clip and an armed, draggable clip to match. Items come in
 * through keepitem, which picks a free slot and reparents the item there. Dragging an armed icon
 * shows a full-screen catcher whose mouse-up runs dragprocess, which opens a detail view, combines
 * the two items, or drops the item into the world, depending on where the drag started and ended.
 * Slot state is read from childCount throughout, so reparenting an item is what changes the state,
 * and most actions are also announced to the parent object by SendMessage.
 */
using UnityEngine;
using System.Collections;
using pumpkin;
using pumpkin.display;
using pumpkin.events;

[System.Serializable]
public class uicamera_item : MonoBehaviour
{
	/// <summary>
	/// Screen size captured once in Start; later resolution changes are not picked up.
	/// </summary>
	private float ww;
	private float hh;
	/// <summary>
	/// Scale factors against a 1280x800 design layout, so positions written in design pixels are
	/// multiplied by these; at 1920x1200 both are 1.5.
	/// </summary>
	private float per_x;
	private float per_y;
	private Stage stage;
	public MovieClip north;
	public MovieClip south;
	public MovieClip north_armed;
	public MovieClip south_armed;
	public MovieClip south_success;
	public MovieClip north_success;
	public MovieClip dragmark;
	public MovieClip yesnoback;
	public MovieClip drag_drop;
	public MovieClip drag_combine;
	public MovieClip drag_unable;
	public MovieClip combineback;
	public MovieClip combinebackbtn;
	public GameObject northpreviewitem;
	public GameObject southpreviewitem;
	public GameObject northcamera;
	public GameObject southcamera;
	public GameObject dragingitem;
	/// <summary>
	/// Slot the current drag began from, "north" or "south"; read by dragprocess.
	/// </summary>
	public string dragingstart;
	/// <summary>
	/// Drop zone last reported by dragfollow: "north", "south" or "trash".
	/// </summary>
	public string dragingfinish;
	private GameObject playerspot;
	private GameObject viewcamera;
	public MovieClip combinearrow;
	
	public void Start ()
	{
		// Every clip in this class is added to and removed from this stage, so Start must run
		// before any other method.
		stage = ((MovieClipOverlayCameraBehaviour)GetComponent(typeof(MovieClipOverlayCameraBehaviour))).stage;
		ww = Screen.width;
		hh = Screen.height;
		per_x = ww / 1280;
		per_y = hh / 800;
		playerspot = GameObject.FindGameObjectWithTag("playerspot").gameObject;
		viewcamera = GameObject.FindGameObjectWithTag("viewcamera").gameObject;
		northcamera = transform.FindChild("north").gameObject;
		southcamera = transform.FindChild("south").gameObject;
		drag_combine = new MovieClip("Flashs/itemcircle.swf:" + "drag_combine");
		drag_unable = new MovieClip("Flashs/itemcircle.swf:" + "drag_unable");
		drag_drop = new MovieClip("Flashs/itemcircle.swf:" + "drag_drop");
		combineback = new MovieClip("Flashs/screenfilter.swf:" + "screen_indoor");
		combinebackbtn = new MovieClip("Flashs/screenfilter.swf:" + "screen_outdoor");
		yesnoback = new MovieClip("Flashs/save.swf:" + "yesnoback");
		// The full-screen overlays are scaled by twice the screen factor, which suggests their
		// source art is drawn at half the design size.
		combineback.scaleX = 2 * per_x;
		combineback.scaleY = 2 * per_y;
		combinebackbtn.scaleX = 2 * per_x;
		combinebackbtn.scaleY = 2 * per_y;
		yesnoback.scaleX = 2 * per_x;
		yesnoback.scaleY = 2 * per_y;
		// The confirmation backdrop is centred on screen and plays its animation once instead of
		// looping.
		yesnoback.x = ww / 2;
		yesnoback.y = hh / 2;
		yesnoback.looping = false;
		// Both slots begin with the empty icon; the arrow check then finds no items and shows
		// nothing.
		northarm(false);
		southarm(false);
		CombineArrowMath();
	}
	
	/// <summary>
	/// Removes both north icon variants by name before adding one, so at most one north icon is on
	/// the stage. true gives the draggable armed icon; false gives the empty one. The icon sits at
	/// design y 120.
	/// </summary>
	public void northarm (bool boo)
	{
		removeswf("north_armed");
		removeswf("north");
			if(boo==true)
			{
				north_armed = new MovieClip("Flashs/itemcircle.swf:" + "north_armed");
				north_armed.y = 120 * per_y;
				north_armed.name = "north_armed";
				north_armed.buttonMode = true;
				// Pressing the armed icon only asks the parent to start a drag; the drag visuals
				// are built later, in northdragstartassent.
				north_armed.addEventListener(MouseEvent.MOUSE_DOWN, (CEvent e) =>this.northdragstart());
				itemswfinit(north_armed);
			}
			else
			{
				north = new MovieClip("Flashs/itemcircle.swf:" + "north");
				north.y = 120 * per_y;
				north.name = "north";
				itemswfinit(north);
			}
	}
	
	/// <summary>
	/// Same as northarm for the south slot, placed at design y 320.
	/// </summary>
	public void southarm (bool boo)
	{
		removeswf("south_armed");
		removeswf("south");
			if(boo==true)
			{
				south_armed = new MovieClip("Flashs/itemcircle.swf:" + "south_armed");
				south_armed.y = 320 * per_y;
				south_armed.name = "south_armed";
				south_armed.buttonMode = true;
				south_armed.addEventListener(MouseEvent.MOUSE_DOWN, (CEvent e) =>this.southdragstart());
				itemswfinit(south_armed);
			}
			else
			{
				south = new MovieClip("Flashs/itemcircle.swf:" + "south");
				south.y = 320 * per_y;
				south.name = "south";
				itemswfinit(south);
			}
	}
	
	public void dragmove ()
	{
		dragmark.x = stage.mouseX;
		dragmark.y = stage.mouseY;
	}
	
	/// <summary>
	/// Scales both axes by per_x so clips keep their aspect ratio, pins them 120 design pixels from
	/// the right edge, and shows them. At a width of 1920, x = 1920 - 180 = 1740.
	/// </summary>
	public void itemswfinit (MovieClip targetswf)
	{
		targetswf.scaleX = per_x;
		targetswf.scaleY = per_x;
		targetswf.x = ww - 120 * per_x;
		stage.addChild(targetswf);
	}
	
	/// <summary>
	/// Fills the first free slot with target. When both slots are empty, Random.Range(1,3) returns
	/// 1 or 2 because the upper bound is exclusive, so the slot is picked at random. When both
	/// slots are full, nothing is stored and only the arrow is refreshed.
	/// </summary>
	public void keepitem (GameObject target)
	{
		if(northcamera.transform.childCount==0 && southcamera.transform.childCount==0)
		{
			int slot = UnityEngine.Random.Range(1,3);
			if(slot==1)successnorth(target);
			if(slot==2)successsouth(target);
		}
		else
			if(northcamera.transform.childCount==0)
			{
				successnorth(target);
				Debug.Log("successnorth");
			}
		else
			if(southcamera.transform.childCount==0)
			{
				successsouth(target);
				Debug.Log("successsouth");
			}
		CombineArrowMath();
	}
	
	/// <summary>
	/// ENTER_FRAME handler that takes the success flash off the stage once its playhead reaches the
	/// last two frames.
	/// </summary>
	public void northdelete ()
	{
		if(north_success.currentFrame>=north_success.totalFrames - 2)
			stage.removeChild(stage.getChildByName("north_success"));
	}
	
	public void southdelete ()
	{
		if(south_success.currentFrame>=south_success.totalFrames - 2)
			stage.removeChild(stage.getChildByName("south_success"));
	}
	
	/// <summary>
	/// Plays the success flash, then parents the item under the north slot 2 units further along z
	/// than the slot, which is what marks the slot as filled. The icon is then armed and the
	/// empty-slot check and arrow are rerun.
	/// </summary>
	public void successnorth (GameObject target)
	{
		target.SendMessage("keeped");
		north_success = new MovieClip("Flashs/itemcircle.swf:" + "north_success");
		north_success.y = 120 * per_y;
		north_success.name = "north_success";
		north_success.addEventListener(CEvent.ENTER_FRAME, (CEvent e)=>this.northdelete());
		itemswfinit(north_success);
		// The item first jumps to the slot position; the next two lines push it 2 units along z.
		target.transform.position = northcamera.transform.position;
		Vector3 keptposition=new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z+2);
		target.transform.position = keptposition;
		target.transform.parent = northcamera.transform;
		northarm(true);
		GameObject.FindGameObjectWithTag("playerspot").gameObject.SendMessage("setpointself");
		armedfresh();
		northcamera.SendMessage("closedetail");
	}
	
	public void successsouth (GameObject target)
	{
		stage.removeChild(stage.getChildByName("south"));
		target.SendMessage("keeped");
		south_success = new MovieClip("Flashs/itemcircle.swf:" + "south_success");
		south_success.y = 320 * per_y;
		south_success.name = "south_success";
		south_success.addEventListener(CEvent.ENTER_FRAME, (CEvent e)=>this.southdelete());
		itemswfinit(south_success);
		target.transform.position = southcamera.transform.position;
		Vector3 keptposition=new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z+2);
		target.transform.position = keptposition;
		target.transform.parent = southcamera.transform;
		southarm(true);
		GameObject.FindGameObjectWithTag("playerspot").gameObject.SendMessage("setpointself");
		armedfresh();
		southcamera.SendMessage("closedetail");
	}
	
	/// <summary>
	/// Drag start goes through the parent object as a request rather than starting here.
	/// </summary>
	public void northdragstart ()
	{
		transform.parent.gameObject.SendMessage("northdragstartrequest");
	}
	
	public void southdragstart ()
	{
		transform.parent.gameObject.SendMessage("southdragstartrequest");
	}
	
	/// <summary>
	/// Shows the dim backdrop and three drag cursors that follow the mouse. They start invisible so
	/// that dragfollow decides which one shows. It records the dragged item and origin, then puts a
	/// full-screen button on top so the next mouse-up anywhere calls dragprocess.
	/// </summary>
	public void northdragstartassent ()
	{
		viewcamera.SendMessage("oneshotsound", "itemdragstart");
		combineback.name = "combineback";
		stage.addChild(combineback);
		drag_drop.addEventListener(CEvent.ENTER_FRAME, (CEvent e)=>this.dragfollow());
		drag_combine.addEventListener(CEvent.ENTER_FRAME, (CEvent e)=>this.dragfollow());
		drag_unable.addEventListener(CEvent.ENTER_FRAME, (CEvent e)=>this.dragfollow());
		drag_drop.alpha = 0;
		drag_unable.alpha = 0;
		drag_combine.alpha = 0;
		itemswfinit(drag_drop);
		itemswfinit(drag_combine);
		itemswfinit(drag_unable);
		// Expects the north slot to hold an item; GetChild(0) throws on an empty transform.
		dragingitem = northcamera.transform.GetChild(0).gameObject;
		dragingstart = "north";
		// Registered by game object and method name, so the catcher delivers the release as a
		// message to this component.
		combinebackbtn.addGameObjectEventListener(MouseEvent.MOUSE_UP, gameObject, "dragprocess");
		combinebackbtn.name = "combinebackbtn";
		stage.addChild(combinebackbtn);
	}
	
	/// <summary>
	/// South counterpart of northdragstartassent.
	/// </summary>
	public void southdragstartassent ()
	{
		viewcamera.SendMessage("oneshotsound", "itemdragstart");
		combineback.name = "combineback";
		stage.addChild(combineback);
		drag_drop.addEventListener(CEvent.ENTER_FRAME, (CEvent e)=>this.dragfollow());
		drag_combine.addEventListener(CEvent.ENTER_FRAME, (CEvent e)=>this.dragfollow());
		drag_unable.addEventListener(CEvent.ENTER_FRAME, (CEvent e)=>this.dragfollow());
		drag_drop.alpha = 0;
		drag_unable.alpha = 0;
		drag_combine.alpha = 0;
		itemswfinit(drag_drop);
		itemswfinit(drag_combine);
		itemswfinit(drag_unable);
		dragingitem = southcamera.transform.GetChild(0).gameObject;
		dragingstart = "south";
		combinebackbtn.addGameObjectEventListener(MouseEvent.MOUSE_UP, gameObject, "dragprocess");
		combinebackbtn.name = "combinebackbtn";
		stage.addChild(combinebackbtn);
	}
	
	/// <summary>
	/// Puts the north item down at the player spot, tells it that it was dropped, and parents it
	/// under the game manager's localroad. The slot then goes back to the empty icon, the parent is
	/// told, and the player spot is retargeted to localroad.
	/// </summary>
	public void northitemdrop ()
	{
		viewcamera.SendMessage("oneshotsound", "itemtrash");
		GameObject.FindGameObjectWithTag("playerfigure").gameObject.SendMessage("walksound");
		northcamera.transform.GetChild(0).position = GameObject.FindGameObjectWithTag("playerspot").gameObject.transform.position;
		northcamera.transform.GetChild(0).gameObject.SendMessage("droped");
		northcamera.transform.GetChild(0).parent = ((gamemanager)(transform.parent).gameObject.GetComponent(typeof(gamemanager))).localroad.transform;
		stage.removeChild(combineback);
		northarm(false);
		transform.parent.gameObject.SendMessage("northdroprequest");
		GameObject.FindGameObjectWithTag("playerspot").gameObject.SendMessage("setpoint", ((gamemanager)(transform.parent).gameObject.GetComponent(typeof(gamemanager))).localroad);
		GameObject.FindGameObjectWithTag("playerfigure").gameObject.SendMessage("runsound");
		removeswf("combinearrow");
	}
	
	public void southitemdrop ()
	{
		viewcamera.SendMessage("oneshotsound", "itemtrash");
		GameObject.FindGameObjectWithTag("playerfigure").gameObject.SendMessage("walksound");
		southcamera.transform.GetChild(0).position = GameObject.FindGameObjectWithTag("playerspot").gameObject.transform.position;
		southcamera.transform.GetChild(0).gameObject.SendMessage("droped");
		southcamera.transform.GetChild(0).parent = ((gamemanager)(transform.parent).gameObject.GetComponent(typeof(gamemanager))).localroad.transform;
		stage.removeChild(combineback);
		southarm(false);
		transform.parent.gameObject.SendMessage("southdroprequest");
		GameObject.FindGameObjectWithTag("playerspot").gameObject.SendMessage("setpoint", ((gamemanager)(transform.parent).gameObject.GetComponent(typeof(gamemanager))).localroad);
		GameObject.FindGameObjectWithTag("playerfigure").gameObject.SendMessage("runsound");
		removeswf("combinearrow");
	}
	
	/// <summary>
	/// Runs every frame on each drag cursor. It moves all three cursors to the mouse and shows the
	/// one for the zone under the pointer.
	/// </summary>
	public void dragfollow ()
	{
		drag_drop.x = stage.mouseX;
		drag_drop.y = stage.mouseY;
		drag_unable.x = stage.mouseX;
		drag_unable.y = stage.mouseY;
		drag_combine.x = stage.mouseX;
		drag_combine.y = stage.mouseY;
		// Zones are in design pixels on the right column past x 1040: y below 200 is the north
		// slot, y below 400 is the south slot, and everything else is trash. On a 1280x800 screen,
		// a pointer at (1100, 300) selects south and shows the combine cursor.
		if(drag_drop.x>1040 * per_x && drag_drop.y<200 * per_y)
		{
			drag_unable.alpha = 1;
			drag_combine.alpha = 0;
			drag_drop.alpha = 0;
			dragingfinish = "north";
		}
		else
			if(drag_drop.x>1040 * per_x && drag_drop.y<400 * per_y)
			{
				drag_unable.alpha = 0;
				drag_combine.alpha = 1;
				drag_drop.alpha = 0;
				dragingfinish = "south";
			}
		else
			{
				drag_unable.alpha = 0;
				drag_combine.alpha = 0;
				drag_drop.alpha = 1;
				dragingfinish = "trash";
			}
	}
	
	/// <summary>
	/// Handles the catcher's mouse-up: dispatches on the start and finish slots, then tears down
	/// all drag overlays.
	/// </summary>
	public void dragprocess ()
	{
		// The listener is removed first, so each drag is handled by one release; a new drag adds
		// it again.
		combinebackbtn.removeGameObjectEventListener(MouseEvent.MOUSE_UP, gameObject, "dragprocess");
		// Same slot opens the detail view, opposite slot tries a combine with the dragged slot as
		// the start, and trash drops the item.
		if(dragingstart == "north" && dragingfinish == "north")northdetailrequest();
		if(dragingstart == "north" && dragingfinish == "south")combinemath(northcamera, southcamera);
		if(dragingstart == "north" && dragingfinish == "trash")northitemdrop();
		if(dragingstart == "south" && dragingfinish == "north")combinemath(southcamera, northcamera);
		if(dragingstart == "south" && dragingfinish == "south")southdetailrequest();
		if(dragingstart == "south" && dragingfinish == "trash")southitemdrop();
		stage.removeChild(drag_drop);
		stage.removeChild(drag_unable);
		stage.removeChild(drag_combine);
		stage.removeChild(combineback);
		stage.removeChild(combinebackbtn);
	}
	
	/// <summary>
	/// Same teardown as the end of dragprocess, without acting on the drop.
	/// </summary>
	public void dragremove ()
	{
		stage.removeChild(drag_drop);
		stage.removeChild(drag_unable);
		stage.removeChild(drag_combine);
		stage.removeChild(combineback);
		stage.removeChild(combinebackbtn);
	}
	
	public void northdetailrequest ()
	{
		transform.parent.gameObject.SendMessage("northdetailrequest");
		viewcamera.SendMessage("oneshotsound", "itemdetail");
	}
	
	public void southdetailrequest ()
	{
		transform.parent.gameObject.SendMessage("southdetailrequest");
		viewcamera.SendMessage("oneshotsound", "itemdetail");
	}
	
	/// <summary>
	/// Asks the north camera to show its item detail and puts the backdrop up, so a press anywhere
	/// calls detailclose. gotoAndPlay(1) restarts the one-shot animation each time.
	/// </summary>
	public void northdetailassent ()
	{
		northcamera.SendMessage("viewdetail");
		yesnoback.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "detailclose");
		stage.addChild(yesnoback);
		yesnoback.gotoAndPlay(1);
	}
	
	public void southdetailassent ()
	{
		southcamera.SendMessage("viewdetail");
		yesnoback.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "detailclose");
		stage.addChild(yesnoback);
		yesnoback.gotoAndPlay(1);
	}
	
	/// <summary>
	/// Closes the detail on both slots whichever one was open, then unhooks and removes the
	/// backdrop.
	/// </summary>
	public void detailclose ()
	{
		transform.parent.gameObject.SendMessage("detailcloserequest");
		northcamera.SendMessage("closedetail");
		southcamera.SendMessage("closedetail");
		yesnoback.removeGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "detailclose");
		stage.removeChild(yesnoback);
	}
	
	/// <summary>
	/// Removes a stage clip by name only when it is present, so callers can use it without knowing
	/// what is shown.
	/// </summary>
	public void removeswf (string namae)
	{
		if(stage.getChildByName(namae)!=null)stage.removeChild(stage.getChildByName(namae));
	}
	
	/// <summary>
	/// Puts the empty icon back on any slot with no item, then rechecks the combine arrow.
	/// </summary>
	public void armedfresh ()
	{
		if(northcamera.transform.childCount==0)northarm(false);
		if(southcamera.transform.childCount==0)southarm(false);
		CombineArrowMath();
	}
	
	/// <summary>
	/// Tries to combine the item in startcamera with the one in targetcamera. An empty target only
	/// sends a notice. When both hold one item with equal, non-empty combineobject values, the pair
	/// is replaced by the result. Otherwise a failure notice and a sound are sent.
	/// </summary>
	public void combinemath (GameObject startcamera, GameObject targetcamera)
	{
		if(targetcamera.transform.childCount==0)transform.parent.gameObject.SendMessage("combinenothingrequest");
		if(startcamera.transform.childCount==1 && targetcamera.transform.childCount==1)
		{
			// A match needs the same non-empty combineobject string on both items' spot_geticommon
			// components.
			if(((spot_geticommon)(startcamera.transform.GetChild(0)).gameObject.GetComponent(typeof(spot_geticommon))).combineobject == ((spot_geticommon)(targetcamera.transform.GetChild(0)).gameObject.GetComponent(typeof(spot_geticommon))).combineobject && ((spot_geticommon)(startcamera.transform.GetChild(0)).gameObject.GetComponent(typeof(spot_geticommon))).combineobject != string.Empty)
			{
				// The "bearcotton" pair takes a separate multi-frame path in beardetected.
				if(((spot_geticommon)(startcamera.transform.GetChild(0)).gameObject.GetComponent(typeof(spot_geticommon))).combineobject == "bearcotton")
				{
					StartCoroutine_Auto(beardetected());
				}
				else
				{
					// The result is looked up before itemremove because the name comes from the
					// start slot's item, which itemremove moves away. If both items carry "key",
					// the child "spot_geti_key" under the sourceready object is used.
					var combineditem = GameObject.FindGameObjectWithTag("sourceready").transform.FindChild("spot_geti_" + ((spot_geticommon)(startcamera.transform.GetChild(0)).gameObject.GetComponent(typeof(spot_geticommon))).combineobject).gameObject;
					// Empties both slots first, so keepitem always finds two free slots and places
					// the result at random.
					itemremove();
					keepitem(combineditem);
					viewcamera.SendMessage("oneshotsound", "success_numl");
					// Opens the detail for whichever slot received the result.
					if(northcamera.transform.childCount==1)northdetailrequest();
					if(southcamera.transform.childCount==1)southdetailrequest();
				}
			}
			else
			{
				transform.parent.gameObject.SendMessage("combinefalserequest");
				viewcamera.SendMessage("oneshotsound", "click_back");
			}
		}
	}
	
	/// <summary>
	/// Returns both slot items to the sourceready object and resets both icons. It expects both
	/// slots to hold an item, since GetChild(0) is called on each.
	/// </summary>
	public void itemremove ()
	{
		stage.removeChild(combineback);
		northarm(false);
		southarm(false);
		transform.parent.gameObject.SendMessage("northdroprequest");
		transform.parent.gameObject.SendMessage("southdroprequest");
		northcamera.transform.GetChild(0).transform.position = GameObject.FindGameObjectWithTag("sourceready").transform.position;
		southcamera.transform.GetChild(0).transform.position = GameObject.FindGameObjectWithTag("sourceready").transform.position;
		northcamera.transform.GetChild(0).transform.parent = GameObject.FindGameObjectWithTag("sourceready").transform;
		southcamera.transform.GetChild(0).transform.parent = GameObject.FindGameObjectWithTag("sourceready").transform;
		playerspot.SendMessage("setpoint", ((gamemanager)(transform.parent).gameObject.GetComponent(typeof(gamemanager))).localroad);
	}
	
	/// <summary>
	/// Coroutine for the bearcotton combine. It empties both slots, stores the scissor item in a
	/// random slot, and drops the bearcotton item into the world at the player spot. On the
	/// following frame it stores the infokey item in the slot left free, then opens that slot's
	/// detail.
	/// </summary>
	public IEnumerator beardetected ()
	{
		viewcamera.SendMessage("oneshotsound", "success_numl");
		itemremove();
		// Each yield return null resumes on the next frame, so the steps on either side run on
		// separate frames.
		yield return null;
		keepitem(GameObject.FindGameObjectWithTag("sourceready").transform.FindChild("spot_geti_scissor").gameObject);
		GameObject.FindGameObjectWithTag("sourceready").transform.FindChild("spot_geti_bearcotton").transform.position = GameObject.FindGameObjectWithTag("playerspot").transform.position;
		GameObject.FindGameObjectWithTag("sourceready").transform.FindChild("spot_geti_bearcotton").transform.parent = ((gamemanager)(transform.parent).gameObject.GetComponent(typeof(gamemanager))).localroad.transform;
		yield return null;
		// With the scissor item already holding one slot, keepitem puts the infokey item in the
		// other one.
		GameObject summon = GameObject.FindGameObjectWithTag("sourceready").transform.FindChild("spot_geti_infokey").gameObject;
		keepitem(summon);
		// The slot transforms are named "north" and "south", so the parent's name shows which slot
		// got the item.
		if(summon.transform.parent.name == "north")
			northdetailrequest();
		else
			southdetailrequest();
	}
	
	/// <summary>
	/// Returns the item whose object name equals namae to the sourceready object, from either slot
	/// or both if both match. The player spot is always retargeted, even when nothing matched.
	/// </summary>
	public void useiremove (string namae)
	{
		if(northcamera.transform.childCount>0 && northcamera.transform.GetChild(0).gameObject.name == namae)
		{
			northarm(false);
			transform.parent.gameObject.SendMessage("northdroprequest");
			northcamera.transform.GetChild(0).transform.position = GameObject.FindGameObjectWithTag("sourceready").transform.position;
			northcamera.transform.GetChild(0).transform.parent = GameObject.FindGameObjectWithTag("sourceready").transform;
		}
		if(southcamera.transform.childCount>0 && southcamera.transform.GetChild(0).gameObject.name == namae)
		{
			southarm(false);
			transform.parent.gameObject.SendMessage("southdroprequest");
			southcamera.transform.GetChild(0).transform.position = GameObject.FindGameObjectWithTag("sourceready").transform.position;
			southcamera.transform.GetChild(0).transform.parent = GameObject.FindGameObjectWithTag("sourceready").transform;
		}
		playerspot.SendMessage("setpoint", ((gamemanager)(transform.parent).gameObject.GetComponent(typeof(gamemanager))).localroad);
	}
	
	/// <summary>
	/// Shows the combine hint arrow between the two slots at design y 220. It appears only when
	/// both slots are filled with matching non-empty combineobject values and the "difficult"
	/// preference is 0, which is also what PlayerPrefs.GetInt returns when the key is unset.
	/// </summary>
	public void CombineArrowMath ()
	{
		removeswf("combinearrow");
		if(northcamera.transform.childCount==1 && southcamera.transform.childCount==1 && PlayerPrefs.GetInt("difficult")==0)
		{
			if(((spot_geticommon)(northcamera.transform.GetChild(0)).gameObject.GetComponent(typeof(spot_geticommon))).combineobject == ((spot_geticommon)(southcamera.transform.GetChild(0)).gameObject.GetComponent(typeof(spot_geticommon))).combineobject && ((spot_geticommon)(southcamera.transform.GetChild(0)).gameObject.GetComponent(typeof(spot_geticommon))).combineobject != string.Empty)
			{
				combinearrow = new MovieClip("Flashs/itemcircle.swf:" + "combinearrow");
				combinearrow.y = 220 * per_y;
				// The arrow ignores the mouse, so it does not block presses on the slot icons
				// beneath it.
				combinearrow.mouseEnabled = false;
				combinearrow.buttonMode = false;
				combinearrow.name = "combinearrow";
				combinearrow.addEventListener(CEvent.ENTER_FRAME, (CEvent e)=>this.northdelete());
				itemswfinit(combinearrow);
			}
			else
				removeswf("combinearrow");
		}
		else
			removeswf("combinearrow");
	}
}
