/*
 * Runs the 2D overlay for the ending. Start caches the stage and screen scale and builds a fade,
 * an ending image, a title and a copy screen in advance. darkin, flashgo, titlego and copygo each
 * centre one of these clips and play it once; they take no arguments and can be called by name as
 * messages. copygo makes the copy screen clickable, and a click opens a store listing URL and
 * returns to level 0.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class endingsmi : MonoBehaviour
{
	private float ww;

	private float hh;

	private float per_x;

	private float per_y;

	private pumpkin.display.Stage stage;

	private string trytargetkind;

	public pumpkin.display.MovieClip trybackclip;

	public pumpkin.display.MovieClip rainclip;

	public pumpkin.display.MovieClip darkclip;

	public pumpkin.display.MovieClip blackin;

	public pumpkin.display.MovieClip blackout;

	public pumpkin.display.MovieClip endingflash;

	public pumpkin.display.MovieClip titleflash;

	public pumpkin.display.MovieClip copyflash;

	public virtual void Start()
	{
		stage = ((MovieClipOverlayCameraBehaviour)GetComponent(typeof(MovieClipOverlayCameraBehaviour))).stage;
		ww = Screen.width;
		hh = Screen.height;
		per_x = ww / 1280;
		per_y = hh / 800;
		// The clips exist only after this runs, so the show methods must be called after Start.
		darkclip = new pumpkin.display.MovieClip("Flashs/fade.swf:lastdark");
		endingflash = new pumpkin.display.MovieClip("Flashs/flashimage.swf:endingflash0");
		titleflash = new pumpkin.display.MovieClip("Flashs/flashimage.swf:endtitle");
		copyflash = new pumpkin.display.MovieClip("Flashs/flashimage.swf:copy");
	}

	public virtual void screenswfinit(pumpkin.display.MovieClip targetswf)
	{
		// Full-screen layer at four times the reference scale; splashswfinit does the same at
		// double scale.
		targetswf.scaleX = per_x * 4;
		targetswf.scaleY = per_y * 4;
		targetswf.x = ww / 2;
		targetswf.y = hh / 2;
		targetswf.looping = false;
		targetswf.buttonMode = false;
		stage.addChild(targetswf);
	}

	public virtual void splashswfinit(pumpkin.display.MovieClip targetswf)
	{
		targetswf.scaleX = per_x * 2;
		targetswf.scaleY = per_y * 2;
		targetswf.x = ww / 2;
		targetswf.y = hh / 2;
		targetswf.looping = false;
		targetswf.buttonMode = false;
		stage.addChild(targetswf);
	}

	public virtual void removeswf(string namae)
	{
		if (!RuntimeServices.EqualityOperator(stage.getChildByName(namae), null))
		{
			stage.removeChild(stage.getChildByName(namae));
		}
	}

	public virtual void darkin()
	{
		screenswfinit(darkclip);
		darkclip.play();
	}

	public virtual void flashgo()
	{
		screenswfinit(endingflash);
		endingflash.play();
	}

	public virtual void titlego()
	{
		screenswfinit(titleflash);
		// Overrides the 4x scale set by screenswfinit back to reference scale before playing.
		titleflash.scaleX = per_x;
		titleflash.scaleY = per_y;
		titleflash.play();
	}

	public virtual void copygo()
	{
		screenswfinit(copyflash);
		copyflash.scaleX = per_x;
		copyflash.scaleY = per_y;
		copyflash.looping = false;
		copyflash.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, gameObject, "updatepress");
		copyflash.play();
	}

	public virtual void updatepress()
	{
		// Hands the store URL to the platform, then reloads level 0.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.endinggame");
		Application.LoadLevel(0);
	}

	public virtual void Main()
	{
	}
}
