/*
 * Draws overlay clips from SWF assets on the stage of this object's
 * MovieClipOverlayCameraBehaviour. These are looping rain and darkness filters, fade and
 * flash-image clips, and an update prompt with two buttons. Every size and position is scaled by
 * per_x and per_y, the ratio of the screen to a 1280×800 layout, so Start must run before the
 * other methods. Clips are looked up and removed by the fixed names they are given. The fade and
 * flash clips remove themselves from an ENTER_FRAME listener near their last frame.
 */
using System;
using Boo.Lang.Runtime;
using pumpkin.display;
using pumpkin.events;
using UnityEngine;

[Serializable]
public class uicamera_screen : MonoBehaviour
{
	private float ww;

	private float hh;

	private float per_x;

	private float per_y;

	private Stage stage;

	private string trytargetkind;

	public MovieClip trybackclip;

	public MovieClip rainclip;

	public MovieClip darkclip;

	public MovieClip blackin;

	public MovieClip blackout;

	public MovieClip flashimage;

	public MovieClip updateback;

	public MovieClip btn_update;

	public MovieClip btn_later;

	public virtual void Start()
	{
		stage = ((MovieClipOverlayCameraBehaviour)GetComponent(typeof(MovieClipOverlayCameraBehaviour))).stage;
		ww = Screen.width;
		hh = Screen.height;
		// Example: a 1920×1200 screen gives per_x = per_y = 1.5, so a clip scaled 2× the ratio
		// ends up at 3.
		per_x = ww/1280;
		per_y = hh/800;
		screenswfload();
		
		// Any nonzero updatebool shows the update prompt at startup.
		if(PlayerPrefs.GetInt("updatebool")!=0) updateopen();
	}

	public virtual void screenswfload()
	{
		rainclip = new MovieClip(RuntimeServices.op_Addition("Flashs/screenfilter.swf:","screen_rain"));
		rainclip.looping = true;
		rainclip.name = "rainclip";
		screenswfinit(rainclip);

		darkclip = new MovieClip(RuntimeServices.op_Addition("Flashs/screenfilter.swf:","screen_outdoor"));
		darkclip.looping = true;
		darkclip.name = "darkclip";
		screenswfinit(darkclip);
	}
        
	public virtual void screenswfinit(MovieClip targetswf) 
	{
		// Filter clips get twice the layout ratio and no position, and they are not clickable.
		targetswf.scaleX = 2*per_x;
		targetswf.scaleY = 2*per_y;
		targetswf.buttonMode = false;
		stage.addChild(targetswf);
	}

	public virtual void removeswf(string namae) 
	{
		// Removes the child found by that name, and does nothing when none exists, so callers may
		// remove clips that are not shown.
		if(!RuntimeServices.EqualityOperator(stage.getChildByName(namae),null)) stage.removeChild(stage.getChildByName(namae));
	}

        /// <summary>
        /// Clears both filters first, then adds only a screen_indoor dark clip when indoors, or
        /// rain plus screen_outdoor darkness as in screenswfload when outdoors.
        /// </summary>
        public virtual void indoorbool(bool indoor)//실내명암조정
        {
          removeswf("rainclip");
          removeswf("darkclip");
          if (indoor)
          {
            darkclip = new MovieClip(RuntimeServices.op_Addition("Flashs/screenfilter.swf:", "screen_indoor"));
            darkclip.looping = true;
            darkclip.name = "darkclip";
            screenswfinit(darkclip);
          }
          else
          {
            rainclip = new MovieClip(RuntimeServices.op_Addition("Flashs/screenfilter.swf:", "screen_rain"));
            rainclip.looping = true;
            rainclip.name = "rainclip";
            screenswfinit(rainclip);

            darkclip = new MovieClip(RuntimeServices.op_Addition("Flashs/screenfilter.swf:", "screen_outdoor"));
            darkclip.looping = true;
            darkclip.name = "darkclip";
            screenswfinit(darkclip);
          }
        }
        
        public virtual void distancechange() 
        {
          // Relies on the parent carrying a gamemanager component with a localroad set.
          if (((transform.parent.gameObject.GetComponent(typeof(gamemanager))) as gamemanager).localroad.name == "road__land") indoorbool(false); else indoorbool(true);//localroad의 이름이 road__land일때 indoorbool(false) 아닐때 indoorbool(true)
        }
        
	public virtual void fadein() //스테이지 전환시 페이드연출 fadein
	{
		blackin = new MovieClip("Flashs/fade.swf:blackin");
		blackin.name = "blackin";
		// Fades are centred on the screen and scaled four times the layout ratio.
		blackin.x = ww/2;
		blackin.y = hh/2;
		blackin.scaleX = 4*per_x;
		blackin.scaleY = 4*per_y;
		stage.addChild(blackin);
		blackin.gotoAndPlay(1);
		// Checked on every frame until blackindelete removes the clip.
		blackin.addEventListener(CEvent.ENTER_FRAME, e => blackindelete());
	}

	public virtual void fadeout() //스테이지 전환시 페이드연출 fadeout
	{
		blackout = new MovieClip("Flashs/fade.swf:blackout");
		blackout.name = "blackout";
		blackout.x = ww/2;
		blackout.y = hh/2;
		blackout.scaleX = 4*per_x;
		blackout.scaleY = 4*per_y;
		stage.addChild(blackout);
		blackout.gotoAndPlay(1);
		blackout.addEventListener(CEvent.ENTER_FRAME, e => blackoutdelete());
	}

	public virtual void blackindelete()
	{
		// With 30 total frames, the clip is removed once it reaches frame 28.
		if(blackin.currentFrame>=blackin.totalFrames-2)removeswf("blackin");
	}

	public virtual void blackoutdelete()
	{
		if(blackout.currentFrame>=blackout.totalFrames-2)removeswf("blackout");
	}

	public virtual void flashgo(int num) //stage!
	{
		// The number is appended to the symbol name, so num 3 loads "flashimage3".
		flashimage = new MovieClip(RuntimeServices.op_Addition("Flashs/flashimage.swf:flashimage",num.ToString()));
		flashimage.scaleX = per_x*4;
		flashimage.scaleY = per_y*4;
		flashimage.x = ww/2;
		flashimage.y = hh/2;
		flashimage.looping = false;
		flashimage.name = "flashimage";
		flashimage.addEventListener(CEvent.ENTER_FRAME, e => flashimagedelete());
		stage.addChild(flashimage);
	}

	public virtual void flashimagedelete()
	{
		// Uses a strict comparison, so with 30 frames the flash image is removed at frame 29, one
		// frame later than the fades.
		if(flashimage.currentFrame>flashimage.totalFrames-2)removeswf("flashimage");
	}

	public virtual void updateopen()
	{
		updateback = new MovieClip(RuntimeServices.op_Addition("Flashs/intro.swf:" , "updateback"));
		updateback.looping = false;
		updateback.scaleX = per_x*2;
		updateback.scaleY = per_y*2;
		updateback.x = ww/2;
		updateback.y = hh/2;
		updateback.name = "updateback";
		stage.addChild(updateback);
			
		btn_update = new MovieClip(RuntimeServices.op_Addition("Flashs/intro.swf:" , "btn_update"));
		btn_update.looping = false;
		btn_update.scaleX = per_x*2;
		btn_update.scaleY = per_y*2;
		// Button positions are layout units times the ratio; at a ratio of 1.5, (90, 505) becomes
		// (135, 757.5).
		btn_update.x = 90*per_x;
		btn_update.y = 505*per_y;
		// On mouse down, the updatepress and laterpress methods on this game object are invoked by
		// name.
		btn_update.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "updatepress");
		stage.addChild(btn_update);

		btn_later = new MovieClip(RuntimeServices.op_Addition("Flashs/intro.swf:" , "btn_later"));
		btn_later.looping = false;
		btn_later.scaleX = per_x*2;
		btn_later.scaleY = per_y*2;
		btn_later.x = 514*per_x;
		btn_later.y = 505*per_y;
		btn_later.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "laterpress");
		stage.addChild(btn_later);
	}

	public virtual void updatepress()
	{
		// When the device preference is "ios", pressing does nothing.
		if (PlayerPrefs.GetString("device") != "ios")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=APP_PACKAGE_ID");
		}
	}

	public virtual void laterpress()
	{
		// Choosing "later" quits the application.
		Application.Quit();
	}
       	public virtual void Main()
	{
	}
}
