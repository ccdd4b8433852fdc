using UnityEngine;
using System.Collections;

[System.Serializable]
public class uicamera_handcircle : MonoBehaviour {

	/// <summary>
	/// Screen width in pixels; ww and hh feed both the scale factors and the bottom-right placement
	/// of the corner clips.
	/// </summary>
	private float ww;
	private float hh;
	/// <summary>
	/// Scale of the screen against a 1280x800 layout: a 1920x1200 screen gives per_x = per_y = 1.5.
	/// </summary>
	private float per_x;
	private float per_y;
	private pumpkin.display.Stage stage;
	
	public GameObject localspot;
	private GameObject previewitem;
	
	/// <summary>
	/// Black tint for the preview copy; Start zeroes only r, g and b, so alpha keeps the struct
	/// default of 0.
	/// </summary>
	private Color strongcolor;
	
	private GameObject getitemcamera;
	

	private string spotstring;

	private GameObject northcamera;
	private GameObject southcamera;
	private GameObject previewcamera;
	

	public pumpkin.display.MovieClip deactive;
	public pumpkin.display.MovieClip activecircle;
	public pumpkin.display.MovieClip activeicon;
	public pumpkin.display.MovieClip appearcircle;
	public pumpkin.display.MovieClip tryingcircle;
	public pumpkin.display.MovieClip trybackclip;


	/// <summary>
	/// Must run before localspoting, which reuses the activecircle, tryingcircle and trybackclip
	/// clips built here instead of creating new ones.
	/// </summary>
	public virtual void Start(){
		northcamera=GameObject.FindGameObjectWithTag("north").gameObject;
		southcamera=GameObject.FindGameObjectWithTag("south").gameObject;
		
		previewcamera=transform.FindChild("sensor").gameObject;
		
		stage=((MovieClipOverlayCameraBehaviour)GetComponent(typeof(MovieClipOverlayCameraBehaviour))).stage;
		ww=Screen.width;
		hh=Screen.height;
		per_x=ww/1280;
		per_y=hh/800;
		
		handswfload();
		
		strongcolor.r=0;
		strongcolor.g=0;
		strongcolor.b=0;
		
		activecircle=new pumpkin.display.MovieClip("Flashs/handcircle.swf:active");
		tryingcircle=new pumpkin.display.MovieClip("Flashs/handcircle.swf:try");
		trybackclip=new pumpkin.display.MovieClip("Flashs/handcircle.swf:"+"tryscreen");
	}
	/// <summary>
	/// Full-screen clip scaled to twice the screen ratio. No position is set here, unlike
	/// handswfinit.
	/// </summary>
	public virtual void screenswfinit(pumpkin.display.MovieClip targetswf){
		targetswf.scaleX=per_x*2;
		targetswf.scaleY=per_y*2;
		targetswf.buttonMode=false;
		
		stage.addChild(targetswf);
	}
	
	
	public virtual void handswfload(){
		deactive=new pumpkin.display.MovieClip("Flashs/handcircle.swf:"+"deactive");
			
		deactive.name="deactive";
		StartCoroutine(handswfinit(deactive));
		
	}
	/// <summary>
	/// Puts a clip in the bottom-right corner and fades it in. Both axes use per_x to keep the
	/// art's aspect ratio; on 1280x800 it lands at x=1140, y=660.
	/// </summary>
	public virtual IEnumerator handswfinit(pumpkin.display.MovieClip targetswf){
		
		targetswf.scaleX=per_x;
		targetswf.scaleY=per_x;
		targetswf.x=ww-140*per_x;
		targetswf.y=hh-140*per_y;
		
		
		stage.addChild(targetswf);

		targetswf.alpha=0.4f;
		
		// Alpha rises by 0.02*i each 0.05 s: 0.42, 0.46, 0.52 … it passes 1 at the eighth step
		// (about 0.4 s), and the loop keeps adding until i reaches 29.
		for(int i=1;i<30;i++){
			targetswf.alpha+=0.02f*i;
			yield return new WaitForSeconds(0.05f);
			}
	}
	
	/// <summary>
	/// Clears what the current spot shows: the preview copy and the active ring and icon.
	/// </summary>
	public virtual void spotfard(GameObject spot){
		
		if(previewitem!=null)Destroy(previewitem);
		removeswf("activecircle");
		removeswf("activeicon");
		
	}
	/// <summary>
	/// Runs on every frame of the appear clip; with looping off it removes the clip near its end,
	/// e.g. at frame 18 of 20.
	/// </summary>
	public virtual void appeardelete(){
		if(appearcircle.currentFrame>=appearcircle.totalFrames-2){
			removeswf("appearcircle");
		}
	}
	
	/// <summary>
	/// Spot names must be at least nine characters long, or Substring throws. The four characters
	/// from index 5 pick both the icon symbol and the tint.
	/// </summary>
	public virtual void localspoting(GameObject spot){
	
		localspot=spot;
		Destroy(previewitem);
		
		removeswf("activeicon");
		removeswf("activecircle");
		
		activeicon=new pumpkin.display.MovieClip(
			"Flashs/handcircle.swf:" + spot.name.Substring(5,4)+"_icon"
			);
		
		// activecircle is made once in Start, so this listener goes on the same object for every
		// spot; a press calls trybtnpress by name.
		activecircle.buttonMode=true;
		
		activecircle.addGameObjectEventListener(
			pumpkin.events.MouseEvent.MOUSE_DOWN,gameObject, "trybtnpress"
			);
		
		activeicon.name="activeicon";
		activecircle.name="activecircle";
		
		appearcircle=new pumpkin.display.MovieClip("Flashs/handcircle.swf:appear");
		appearcircle.name="appearcircle";
		
	
		appearcircle.addEventListener(pumpkin.events.CEvent.ENTER_FRAME, e => appeardelete());
		appearcircle.looping=false;
		StartCoroutine(handswfinit(appearcircle));		
		
		StartCoroutine(handswfinit(activeicon));
		StartCoroutine(handswfinit(activecircle));
		
		// Each code gives one tint to all four clips, so the later try clips match the spot's
		// colour. Codes outside these five leave the previous tint in place.
		if(spot.name.Substring(5,4)=="view"){
			activecircle.colorTransform=new Vector4(0,0,0.8f,1);
			appearcircle.colorTransform=new Vector4(0,0,0.8f,1);
			tryingcircle.colorTransform=new Vector4(0,0,0.8f,1);
			trybackclip.colorTransform=new Vector4(0,0,0.8f,1);
		}
		if(spot.name.Substring(5,4)=="bloc"){
			activecircle.colorTransform=new Vector4(0.8f,0,0.8f,1);
			appearcircle.colorTransform=new Vector4(0.8f,0,0.8f,1);
			tryingcircle.colorTransform=new Vector4(0.8f,0,0.8f,1);
			trybackclip.colorTransform=new Vector4(0.8f,0,0.8f,1);
		}
		if(spot.name.Substring(5,4)=="numl"){
			activecircle.colorTransform=new Vector4(0.7f,0.7f,0,1);
			appearcircle.colorTransform=new Vector4(0.7f,0.7f,0,1);
			tryingcircle.colorTransform=new Vector4(0.7f,0.7f,0,1);
			trybackclip.colorTransform=new Vector4(0.7f,0.7f,0,1);		
		}
		if(spot.name.Substring(5,4)=="usei"){
			activecircle.colorTransform=new Vector4(0,0.8f,0,1);
			appearcircle.colorTransform=new Vector4(0,0.8f,0,1);
			tryingcircle.colorTransform=new Vector4(0,0.8f,0,1);
			trybackclip.colorTransform=new Vector4(0,0.8f,0,1);			
		}
		if(spot.name.Substring(5,4)=="geti"){
			activecircle.colorTransform=new Vector4(0.8f,0,0,1);
			appearcircle.colorTransform=new Vector4(0.8f,0,0,1);
			tryingcircle.colorTransform=new Vector4(0.8f,0,0,1);
			trybackclip.colorTransform=new Vector4(0.8f,0,0,1);
			
			// The copy sits at the sensor, turned 180° about Y and moved 1 unit along z. It is
			// retagged so tag searches skip it and parented so it follows the sensor.
			previewitem=(GameObject)Instantiate(spot,previewcamera.transform.position,Quaternion.Euler(0,180,0));
			previewitem.renderer.materials[0].SetColor("_Color",strongcolor);
			Vector3 previewposition=previewitem.transform.position;
			previewposition.z=previewposition.z+1;
			previewitem.transform.position=previewposition;
			// SendMessage logs an error if the copy has no "previews" receiver.
			previewitem.SendMessage("previews");
			previewitem.name="previewitem";
			previewitem.tag="Untagged";
			previewitem.transform.parent=previewcamera.transform;
			
			
		}
		
	}
	
	public virtual void trybtnpress(){
		// Forwards a try request to the parent only when a spot is held and the parent's
		// gamemanager reports "freeact".
		if(localspot!=null&&stage.getChildByName("activecircle").name!=null&&((gamemanager)gameObject.transform.parent.gameObject.GetComponent(typeof(gamemanager))).playerstate=="freeact")
		gameObject.transform.parent.gameObject.SendMessage("tryrequest",localspot);
			
	}
	
	/// <summary>
	/// Shows the trying ring in the corner and the full-screen back clip. Releasing the back clip
	/// calls tryscreenrelease.
	/// </summary>
	public virtual void trystartassent(){
		tryingcircle.name="tryingcircle";
		tryingcircle.buttonMode=false;
		StartCoroutine(handswfinit(tryingcircle));
		
		trybackclip.looping=false;
		trybackclip.name="trybackclip";
		screenswfinit(trybackclip);
		trybackclip.buttonMode=true;
		trybackclip.addGameObjectEventListener(
			pumpkin.events.MouseEvent.MOUSE_UP,gameObject, "tryscreenrelease"
			);

	}
	/// <summary>
	/// In "try" it asks the parent to stop the try; in "freeact" it reports success. Any other
	/// state does nothing.
	/// </summary>
	public virtual void tryscreenrelease(){
		Debug.Log(((gamemanager)gameObject.transform.parent.gameObject.GetComponent(typeof(gamemanager))).playerstate);
		if(((gamemanager)gameObject.transform.parent.gameObject.GetComponent(typeof(gamemanager))).playerstate=="try")
		gameObject.transform.parent.gameObject.SendMessage("trystoprequest");
		else if(((gamemanager)gameObject.transform.parent.gameObject.GetComponent(typeof(gamemanager))).playerstate=="freeact")
		gameObject.transform.parent.gameObject.SendMessage("successstoprequest");
		
	}
	
	public virtual void trystopassent(){
		removeswf("tryingcircle");
		removeswf("trybackclip");
		removeswf("appearcircle");
	}
	
	/// <summary>
	/// Clips are found by the names given when they were made. A name not on the stage is a no-op.
	/// </summary>
	public virtual void removeswf(string namae){
					
		if(stage.getChildByName(namae)!=null){
			stage.removeChild(stage.getChildByName(namae));
		}
	}
	
	/// <summary>
	/// Dropping localspot stops trybtnpress from forwarding until localspoting sets a spot again.
	/// </summary>
	public virtual void movesuccessbefore(){
		if(previewitem!=null)Destroy(previewitem);
		if(localspot!=null){
			localspot.SendMessage("bright",false);
			spotfard(localspot);
			localspot=null;
		}
		
		GameObject.FindGameObjectWithTag("playerfigure").SendMessage("walksound");	
	}
	
	/// <summary>
	/// Same state dispatch as tryscreenrelease, reached from another input.
	/// </summary>
	public virtual void spacerelease(){
		Debug.Log(((gamemanager)gameObject.transform.parent.gameObject.GetComponent(typeof(gamemanager))).playerstate);
		if(((gamemanager)gameObject.transform.parent.gameObject.GetComponent(typeof(gamemanager))).playerstate=="try")
		gameObject.transform.parent.gameObject.SendMessage("trystoprequest");
		else if(((gamemanager)gameObject.transform.parent.gameObject.GetComponent(typeof(gamemanager))).playerstate=="freeact")
		gameObject.transform.parent.gameObject.SendMessage("successstoprequest");
	}
	
}
