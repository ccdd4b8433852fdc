/*
 * Drives the 2D overlay for the intro cinema. It scales and places clips on the overlay stage,
 * shows a character clip over a black shadow copy, offers a skip button that fast-forwards the
 * camera sequence, and runs a two-part arrow tutorial before loading level 1. Start must run
 * first, because every other method relies on the stage, the screen size and the per_x/per_y
 * factors it sets. Clips are found again by the names given when they were placed. Camera progress
 * is read from, and advanced on, the object tagged viewcamera.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class cinemasmi : MonoBehaviour
{
	private float ww;

	private float hh;

	private float per_x;

	private float per_y;

	private pumpkin.display.Stage stage;

	public GameObject viewcamera;

	public pumpkin.display.MovieClip smiclip;

	public pumpkin.display.MovieClip shdclip;

	public pumpkin.display.MovieClip pointbtn;

	public pumpkin.display.MovieClip skipbutton;

	public pumpkin.display.MovieClip arrowback;

	public pumpkin.display.MovieClip arrow1tuto;

	public pumpkin.display.MovieClip arrow2tuto;

	public pumpkin.display.MovieClip arrow1text;

	public pumpkin.display.MovieClip arrow2text;

	public virtual void Start()
	{
		viewcamera = GameObject.FindGameObjectWithTag("viewcamera").gameObject;
		stage = ((MovieClipOverlayCameraBehaviour)GetComponent(typeof(MovieClipOverlayCameraBehaviour))).stage;
		ww = Screen.width;
		hh = Screen.height;
		// Scale factors against a 1280x800 reference layout; a 1920x1200 screen gives per_x =
		// per_y = 1.5, and every position and scale below is multiplied by them.
		per_x = ww / 1280;
		per_y = hh / 800;
	}

	public virtual void shdswfinit(pumpkin.display.MovieClip targetswf)
	{
		// colorTransform is a Color value, so each channel is read, edited and written back;
		// zeroing red, green and blue turns the clip into a black silhouette and leaves alpha as
		// it was.
		Color colorTransform = targetswf.colorTransform;
		colorTransform.r = 0;
		targetswf.colorTransform = colorTransform;
		colorTransform = targetswf.colorTransform;
		colorTransform.g = 0;
		targetswf.colorTransform = colorTransform;
		colorTransform = targetswf.colorTransform;
		colorTransform.b = 0;
		targetswf.colorTransform = colorTransform;
		targetswf.scaleX = per_x * 2;
		targetswf.scaleY = per_y * 2;
		// Sits 3*per_x to the right of and 4*per_y below the main clip placed by smiswfinit (114
		// against 118 from the bottom), so the black copy reads as an offset shadow.
		targetswf.x = ww / 2 + 3 * per_x + 25 * per_x;
		targetswf.y = hh - 114 * per_y;
		targetswf.name = "shdswf";
		stage.addChild(targetswf);
	}

	/// <summary>
	/// Coroutine that places the clip like the shadow but without the offset, then fades it in from
	/// 0.4 alpha in 29 steps of 0.02 every 0.05 s, reaching about 0.98 after about 1.45 s; it only
	/// runs when started with StartCoroutine.
	/// </summary>
	public virtual IEnumerator smiswfinit(pumpkin.display.MovieClip targetswf)
	{
		targetswf.scaleX = per_x * 2;
		targetswf.scaleY = per_y * 2;
		targetswf.x = ww / 2 + 25 * per_x;
		targetswf.y = hh - 118 * per_y;
		targetswf.name = "smiswf";
		stage.addChild(targetswf);
		targetswf.alpha = 0.4f;
		int i = 1;
		while (i < 30)
		{
			targetswf.alpha = targetswf.alpha + 0.02f;
			yield return new WaitForSeconds(0.05f);
			i++;
		}
	}

	public virtual void tutoswfinit(pumpkin.display.MovieClip targetswf, string namae)
	{
		targetswf.scaleX = per_x * 2;
		targetswf.scaleY = per_y * 2;
		targetswf.x = ww / 2;
		targetswf.y = hh / 2;
		targetswf.name = namae;
		// Clips are centred at double scale and play once from frame 1, because looping is turned
		// off.
		targetswf.gotoAndPlay(1);
		targetswf.looping = false;
		stage.addChild(targetswf);
	}

	public virtual void removeswf(string namae)
	{
		// Looks the child up by name and removes it only when it is found, so a name that is not
		// on the stage is ignored.
		if (!RuntimeServices.EqualityOperator(stage.getChildByName(namae), null))
		{
			stage.removeChild(stage.getChildByName(namae));
		}
	}

	public virtual void smiappear(string label)
	{
		// Clears any earlier character and shadow first, then builds both clips from the same
		// symbol chosen by the saved language string and freezes them on the given label; the
		// shadow is added to the stage before the main clip, and the main clip is then faded in.
		thishide();
		shdclip = new pumpkin.display.MovieClip(RuntimeServices.op_Addition("Flashs/smi_intro.swf:intro_", PlayerPrefs.GetString("language")));
		smiclip = new pumpkin.display.MovieClip(RuntimeServices.op_Addition("Flashs/smi_intro.swf:intro_", PlayerPrefs.GetString("language")));
		shdclip.gotoAndStop(label);
		smiclip.gotoAndStop(label);
		shdswfinit(shdclip);
		StartCoroutine(smiswfinit(smiclip));
	}

	public virtual void trystopassent()
	{
		// Removes the character and its shadow by name, with the same effect as thishide.
		if (!RuntimeServices.EqualityOperator(stage.getChildByName("smiswf"), null))
		{
			stage.removeChild(stage.getChildByName("smiswf"));
		}
		if (!RuntimeServices.EqualityOperator(stage.getChildByName("shdswf"), null))
		{
			stage.removeChild(stage.getChildByName("shdswf"));
		}
	}

	public virtual void thishide()
	{
		removeswf("smiswf");
		removeswf("shdswf");
	}

	public virtual void skip()
	{
		// Reads the current step and sends nextcinema enough times to jump ahead: step plus
		// messages sent is 5 for steps 1 to 3, 11 for steps 4 to 9 and 13 for steps 10 to 12.
		// SendMessage runs synchronously, so all messages are handled in order before skip
		// returns.
		int step = ((introviewcamera)viewcamera.GetComponent(typeof(introviewcamera))).cinemastep;
		Debug.Log(RuntimeServices.op_Addition(step, " : as skip"));
		// Replays the button's press animation from frame 1; smistart leaves it parked on its last
		// frame.
		skipbutton.gotoAndPlay(1);
		if (step == 1)
		{
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
		}
		if (step == 2)
		{
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
		}
		if (step == 3)
		{
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
		}
		if (step == 4)
		{
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
		}
		if (step == 5)
		{
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
		}
		if (step == 6)
		{
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
		}
		if (step == 7)
		{
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
		}
		if (step == 8)
		{
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
		}
		if (step == 9)
		{
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
		}
		if (step == 10)
		{
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
		}
		if (step == 11)
		{
			viewcamera.SendMessage("nextcinema");
			viewcamera.SendMessage("nextcinema");
		}
		if (step == 12)
		{
			viewcamera.SendMessage("nextcinema");
		}
		// At step 13 the tutorial is shown instead of advancing, any later step loads level 1
		// directly, and a step of 0 or below does nothing.
		if (step == 13)
		{
			tuto1appear();
		}
		if (step > 13)
		{
			Application.LoadLevel(1);
		}
	}

	public virtual void smistart()
	{
		// Creates the skip button at reference size near the top-left corner (100,100 in reference
		// units) and routes mouse-down to skip, by method name, on this GameObject.
		skipbutton = new pumpkin.display.MovieClip("Flashs/smi_intro.swf:skipbutton");
		skipbutton.scaleX = per_x;
		skipbutton.scaleY = per_y;
		skipbutton.x = 100 * per_x;
		skipbutton.y = 100 * per_y;
		skipbutton.looping = false;
		skipbutton.gotoAndStop(skipbutton.totalFrames);
		skipbutton.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, gameObject, "skip");
		stage.addChild(skipbutton);
	}

	public virtual void tuto1appear()
	{
		// First tutorial page: a backdrop, an animated arrow and a caption. The ENTER_FRAME
		// handler checks every frame whether the arrow has reached its end; the caption is set to
		// the frame for the saved language number, and releasing the mouse on it loads level 1
		// through tutopress.
		arrowback = new pumpkin.display.MovieClip("Flashs/intro.swf:arrowback");
		tutoswfinit(arrowback, "arrowback");
		arrow1tuto = new pumpkin.display.MovieClip("Flashs/intro.swf:arrow1tuto");
		arrow1tuto.addEventListener(pumpkin.events.CEvent.ENTER_FRAME, e => tuto1delete());
		tutoswfinit(arrow1tuto, "arrow1tuto");
		arrow1text = new pumpkin.display.MovieClip("Flashs/intro.swf:arrow1text");
		tutoswfinit(arrow1text, "arrow1text");
		arrow1text.gotoAndStop(PlayerPrefs.GetInt("langnumber"));
		arrow1text.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_UP, gameObject, "tutopress");
	}

	public virtual void tuto2appear()
	{
		// Keeps arrowback as the shared backdrop and swaps only the first arrow and caption for a
		// second pair that is wired the same way.
		removeswf("arrow1tuto");
		removeswf("arrow1text");
		arrow2tuto = new pumpkin.display.MovieClip("Flashs/intro.swf:arrow2tuto");
		arrow2tuto.addEventListener(pumpkin.events.CEvent.ENTER_FRAME, e => tuto2delete());
		tutoswfinit(arrow2tuto, "arrow2tuto");
		arrow2text = new pumpkin.display.MovieClip("Flashs/intro.swf:arrow2text");
		tutoswfinit(arrow2text, "arrow2text");
		arrow2text.gotoAndStop(PlayerPrefs.GetInt("langnumber"));
		arrow2text.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_UP, gameObject, "tutopress");
	}

	public virtual void tuto1delete()
	{
		// True on the last two frames: with 60 frames, currentFrame 59 or 60 passes, since 60 - 2
		// = 58.
		if (arrow1tuto.currentFrame > arrow1tuto.totalFrames - 2)
		{
			tuto2appear();
		}
	}

	public virtual void tuto2delete()
	{
		if (arrow2tuto.currentFrame > arrow2tuto.totalFrames - 2)
		{
			// When the second arrow reaches its end the game goes to level 1, the same target as
			// skip and a tap on the caption.
			Application.LoadLevel(1);
		}
	}

	public virtual void tutopress()
	{
		Application.LoadLevel(1);
	}

	public virtual void Main()
	{
	}
}
