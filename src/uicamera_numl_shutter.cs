/*
 * A three-digit dial lock puzzle built from SWF movie clips on an overlay camera's stage.
 * passwordinit, or puzzleload from a save slot, sets the answer strings, and hintinit splits them
 * into digit arrays and puts the clue digits on tagged scene objects. puzzleopen then builds the
 * dials and buttons. The up and down handlers change localword, and unpackbtnpress compares it
 * with password to either run the success sequence or count a miss toward a hint popup. Start must
 * run before puzzleopen, since stage and the scale factors come from it, and hintinit must run
 * first so the dials open on the saved or random digits.
 */
using System;
using System.Linq;
using UnityEngine;
using pumpkin.display;
using pumpkin.swf;
using pumpkin.events;

[Serializable]
public class uicamera_numl_shutter : MonoBehaviour
{
	public virtual void Start()
	{
		// Every clip in this class is added to this stage, which is taken from the overlay camera
		// behaviour on the same GameObject.
		stage = ((MovieClipOverlayCameraBehaviour)GetComponent(typeof(MovieClipOverlayCameraBehaviour))).stage;
		ww = Screen.width;
		hh = Screen.height;
		// Layout is authored for 1280x800, so a 1920-wide screen gives per_x = 1.5 and every
		// reference coordinate below is multiplied by it.
		per_x = ww / 1280f;
		per_y = hh / 800f;
	}

	public virtual void puzzlesave(int slot)
	{
		// Keys are prefixed with the slot number, so slot 2 writes "2slotpass_1". The password and
		// current dial digits are stored as three concatenated digits, which puzzleload reads back
		// into canstring and localstring.
		PlayerPrefs.SetString(slot.ToString() + "slotpass_1", password[0].ToString() + password[1].ToString() + password[2].ToString());
		PlayerPrefs.SetString(slot.ToString() + "slotlocal_1", localword[0].ToString() + localword[1].ToString() + localword[2].ToString());
		PlayerPrefs.SetString(slot.ToString() + "slotlaan_1", aanstring);
		PlayerPrefs.SetString(slot.ToString() + "slotlban_1", banstring);
	}

	public virtual void puzzleload(int slot)
	{
		// hintinit parses these strings by fixed positions, so each must hold at least three
		// digits.
		aanstring = PlayerPrefs.GetString(slot.ToString() + "slotlaan_1");
		banstring = PlayerPrefs.GetString(slot.ToString() + "slotlban_1");
		canstring = PlayerPrefs.GetString(slot.ToString() + "slotpass_1");
		localstring = PlayerPrefs.GetString(slot.ToString() + "slotlocal_1");
		hintinit();
	}

	public virtual void puzzleswfinit(MovieClip targetswf)
	{
		// Callers set x, y and name first; this only scales, attaches and freezes the clip on its
		// current frame.
		targetswf.scaleX = per_x;
		targetswf.scaleY = per_y;
		stage.addChild(targetswf);
		targetswf.looping = false;
		targetswf.stop();
	}

	public virtual void removeswf(string namae)
	{
		// Does nothing when no child has that name, so removal can be requested for clips that
		// were never added.
		if (stage.getChildByName(namae) != null)
		{
			stage.removeChild(stage.getChildByName(namae));
		}
	}

	public virtual void randomtak()
	{
		// The int overload of Random.Range excludes the upper bound, so the sound is one of tak0
		// to tak6.
		int num = UnityEngine.Random.Range(0, 7);
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "tak" + num.ToString());
	}

	public virtual void passwordinit()
	{
		// At difficulty 0, aan is 500 to 980 in steps of 10 and ban is 100 to 400 in steps of 100.
		// Otherwise ban is 100 to 390 in steps of 10. can therefore stays between 100 and 880 and
		// always has three digits. For example, aan 730 and ban 250 give can 480.
		if (PlayerPrefs.GetInt("difficult") == 0)
		{
			aan = UnityEngine.Random.Range(50, 99) * 10;
			ban = UnityEngine.Random.Range(1, 5) * 100;
		}
		else
		{
			aan = UnityEngine.Random.Range(50, 99) * 10;
			ban = UnityEngine.Random.Range(10, 40) * 10;
		}
		can = aan - ban;
		aanstring = aan.ToString();
		banstring = ban.ToString();
		canstring = can.ToString();
		// The starting dial position is 111 to 998, always three digits.
		localstring = UnityEngine.Random.Range(111, 999).ToString();
		hintinit();
	}

	public virtual void hintinit()
	{
		// Each character of canstring becomes one answer digit, so a can of 480 gives password {4,
		// 8, 0}.
		password[0] = int.Parse(canstring.Substring(0, 1));
		password[1] = int.Parse(canstring.Substring(1, 1));
		password[2] = int.Parse(canstring.Substring(2, 1));
		localword[0] = int.Parse(localstring.Substring(0, 1));
		localword[1] = int.Parse(localstring.Substring(1, 1));
		localword[2] = int.Parse(localstring.Substring(2, 1));
		hintname = "hospitalphone";
		// The object tagged "hint_hospitalphone" has children hospitalphone0 to hospitalphone5.
		// The first three show the digits of aan and the last three the digits of ban, so the
		// player sees both numbers and the answer is their difference.
		hintgroup = GameObject.FindGameObjectWithTag("hint_" + hintname).gameObject;
		hintnum0 = hintgroup.gameObject.transform.FindChild(hintname + "0").gameObject;
		hintnum1 = hintgroup.gameObject.transform.FindChild(hintname + "1").gameObject;
		hintnum2 = hintgroup.gameObject.transform.FindChild(hintname + "2").gameObject;
		hintnum3 = hintgroup.gameObject.transform.FindChild(hintname + "3").gameObject;
		hintnum4 = hintgroup.gameObject.transform.FindChild(hintname + "4").gameObject;
		hintnum5 = hintgroup.gameObject.transform.FindChild(hintname + "5").gameObject;
		hintnum0.renderer.material.mainTexture = (Texture)Resources.Load("pixel/" + hintname + aanstring.Substring(0, 1), typeof(Texture));
		hintnum1.renderer.material.mainTexture = (Texture)Resources.Load("pixel/" + hintname + aanstring.Substring(1, 1), typeof(Texture));
		hintnum2.renderer.material.mainTexture = (Texture)Resources.Load("pixel/" + hintname + aanstring.Substring(2, 1), typeof(Texture));
		hintnum3.renderer.material.mainTexture = (Texture)Resources.Load("pixel/" + hintname + banstring.Substring(0, 1), typeof(Texture));
		hintnum4.renderer.material.mainTexture = (Texture)Resources.Load("pixel/" + hintname + banstring.Substring(1, 1), typeof(Texture));
		hintnum5.renderer.material.mainTexture = (Texture)Resources.Load("pixel/" + hintname + banstring.Substring(2, 1), typeof(Texture));
	}

	public virtual void puzzleopen()
	{
		string puzzlename = "shutter";
		
		// The background is centred on screen at twice the base scale and added directly, without
		// puzzleswfinit.
		puzzleback = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "background");
		puzzleback.x = ww / 2;
		puzzleback.y = hh / 2;
		puzzleback.name = "puzzleback";
		puzzleback.scaleX = 2 * per_x;
		puzzleback.scaleY = 2 * per_y;
		puzzleback.looping = false;
		stage.addChild(puzzleback);

		
		// The three dials sit at reference x 370, 613 and 856 on a shared y of 422.
		num0clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "numberclip");
		num0clip.x = 370 * per_x;
		num0clip.y = 422 * per_y;
		num0clip.name = "num" + "0" + "clip";
		puzzleswfinit(num0clip);
		
		num1clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "numberclip");
		num1clip.x = 613 * per_x;
		num1clip.y = 422 * per_y;
		num1clip.name = "num" + "1" + "clip";
		puzzleswfinit(num1clip);
		
		num2clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "numberclip");
		num2clip.x = 856 * per_x;
		num2clip.y = 422 * per_y;
		num2clip.name = "num" + "2" + "clip";
		puzzleswfinit(num2clip);
		
		up0btn = new MovieClip("Flashs/numlcommon.swf:" + "upbtn");
		up0btn.x = num0clip.x;
		// Up buttons sit 200 reference pixels above their dial and down buttons 140 below.
		// Listeners invoke handlers by method name on this GameObject, so these strings must match
		// the handler names.
		up0btn.y = num0clip.y + -200 * per_y;
		up0btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "up" + "0" + "btnpress");
		up0btn.name = "up" + "0" + "btn";
		puzzleswfinit(up0btn);
		
		up1btn = new MovieClip("Flashs/numlcommon.swf:" + "upbtn");
		up1btn.x = num1clip.x;
		up1btn.y = num1clip.y + -200 * per_y;
		up1btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "up" + "1" + "btnpress");
		up1btn.name = "up" + "1" + "btn";
		puzzleswfinit(up1btn);
		
		up2btn = new MovieClip("Flashs/numlcommon.swf:" + "upbtn");
		up2btn.x = num2clip.x;
		up2btn.y = num2clip.y + -200 * per_y;
		up2btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "up" + "2" + "btnpress");
		up2btn.name = "up" + "2" + "btn";
		puzzleswfinit(up2btn);
		
		down0btn = new MovieClip("Flashs/numlcommon.swf:" + "downbtn");
		down0btn.x = num0clip.x;
		down0btn.y = num0clip.y + 140 * per_y;
		down0btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "down" + "0" + "btnpress");
		down0btn.name = "down" + "0" + "btn";
		puzzleswfinit(down0btn);
		
		down1btn = new MovieClip("Flashs/numlcommon.swf:" + "downbtn");
		down1btn.x = num1clip.x;
		down1btn.y = num1clip.y + 140 * per_y;
		down1btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "down" + "1" + "btnpress");
		down1btn.name = "down" + "1" + "btn";
		puzzleswfinit(down1btn);
		
		down2btn = new MovieClip("Flashs/numlcommon.swf:" + "downbtn");
		down2btn.x = num2clip.x;
		down2btn.y = num2clip.y + 140 * per_y;
		down2btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "down" + "2" + "btnpress");
		down2btn.name = "down" + "2" + "btn";
		puzzleswfinit(down2btn);

		// Digits 1 to 9 show frames 1 to 9, and digit 0 shows frame 10. A starting digit of 0 is
		// first sent to frame 0 and is then corrected below.
		num0clip.gotoAndStop(localword[0]);
		num1clip.gotoAndStop(localword[1]);
		num2clip.gotoAndStop(localword[2]);
		if (localword[0] == 0)
		{
			num0clip.gotoAndStop(10);
		}
		if (localword[1] == 0)
		{
			num1clip.gotoAndStop(10);
		}
		if (localword[2] == 0)
		{
			num2clip.gotoAndStop(10);
		}
		returnbtn = new MovieClip("Flashs/numlcommon.swf:" + "returnbtn");
		returnbtn.x = 140 * per_x;
		returnbtn.y = hh - 140 * per_y;
		// Unlike the other buttons, return fires on mouse release.
		returnbtn.addGameObjectEventListener(MouseEvent.MOUSE_UP, gameObject, "returnbtnpress");
		returnbtn.name = "returnbtn";
		puzzleswfinit(returnbtn);
		
		unpackbtn = new MovieClip("Flashs/numlcommon.swf:" + "unpackbtn");
		unpackbtn.x = ww - 140 * per_x;
		unpackbtn.y = hh - 140 * per_y;
		unpackbtn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "unpackbtnpress");
		unpackbtn.name = "unpackbtn";
		puzzleswfinit(unpackbtn);
		
		// The green overlay shares the unlock button's spot and rests on its last frame; a wrong
		// guess replays it from frame 1.
		unpackbtngr = new MovieClip("Flashs/numlcommon.swf:" + "unpackbtngreen");
		unpackbtngr.x = ww - 140 * per_x;
		unpackbtngr.y = hh - 140 * per_y;
		unpackbtngr.name = "unpackbtngr";
		puzzleswfinit(unpackbtngr);
		unpackbtngr.gotoAndStop(unpackbtngr.totalFrames);
	}

	public virtual void puzzleremove()
	{
		// Index 3 names are never added by puzzleopen, and removeswf skips them.
		for (int i = 0; i < 4; i++)
		{
			removeswf("num" + i.ToString() + "clip");
			removeswf("up" + i.ToString() + "btn");
			removeswf("down" + i.ToString() + "btn");
		}
		removeswf("puzzleback");
		removeswf("unpackbtn");
		removeswf("returnbtn");
		removeswf("successclip");
		removeswf("unpackbtngr");
	}

	public virtual void up0btnpress()
	{
		// Wraps 9 up to 0, which is shown on frame 10.
		if (localword[0] == 9)
		{
			localword[0] = 0;
			num0clip.gotoAndStop(10);
		}
		else
		{
			localword[0]++;
			num0clip.gotoAndStop(localword[0]);
		}
		// Frame 2 onward is the button's press animation.
		up0btn.gotoAndPlay(2);
		randomtak();
	}

	public virtual void up1btnpress()
	{
		if (localword[1] == 9)
		{
			localword[1] = 0;
			num1clip.gotoAndStop(10);
		}
		else
		{
			localword[1]++;
			num1clip.gotoAndStop(localword[1]);
		}
		up1btn.gotoAndPlay(2);
		randomtak();
	}

	public virtual void up2btnpress()
	{
		if (localword[2] == 9)
		{
			localword[2] = 0;
			num2clip.gotoAndStop(10);
		}
		else
		{
			localword[2]++;
			num2clip.gotoAndStop(localword[2]);
		}
		up2btn.gotoAndPlay(2);
		randomtak();
	}

	public virtual void down0btnpress()
	{
		// Wraps downward: 1 goes to 0 (frame 10), 0 goes to 9, and other digits go down by one.
		if (localword[0] == 1)
		{
			localword[0] = 0;
			num0clip.gotoAndStop(10);
		}
		else if (localword[0] == 0)
		{
			localword[0] = 9;
			num0clip.gotoAndStop(9);
		}
		else
		{
			localword[0]--;
			num0clip.gotoAndStop(localword[0]);
		}
		down0btn.gotoAndPlay(2);
		randomtak();
	}

	public virtual void down1btnpress()
	{
		if (localword[1] == 1)
		{
			localword[1] = 0;
			num1clip.gotoAndStop(10);
		}
		else if (localword[1] == 0)
		{
			localword[1] = 9;
			num1clip.gotoAndStop(9);
		}
		else
		{
			localword[1]--;
			num1clip.gotoAndStop(localword[1]);
		}
		down1btn.gotoAndPlay(2);
		randomtak();
	}

	public virtual void down2btnpress()
	{
		if (localword[2] == 1)
		{
			localword[2] = 0;
			num2clip.gotoAndStop(10);
		}
		else if (localword[2] == 0)
		{
			localword[2] = 9;
			num2clip.gotoAndStop(9);
		}
		else
		{
			localword[2]--;
			num2clip.gotoAndStop(localword[2]);
		}
		down2btn.gotoAndPlay(2);
		randomtak();
	}

	public virtual void returnbtnpress()
	{
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "click_back");
		// The game manager closes the puzzle and is passed the parent object.
		GameObject.FindGameObjectWithTag("gamemanager").SendMessage("puzzleclose", transform.parent.gameObject);
	}

	public virtual void unpackbtnpress()
	{
		// The comparison is element by element over the three digits.
		if (password.SequenceEqual(localword))
		{
			successarrange();
		}
		else
		{
			missnumber++;
			// At difficulty 0, the first hint appears on the 7th miss; the count then drops to 5,
			// so another hint comes every 2 misses. At difficulty 1, the first hint appears on the
			// 12th miss; the count then drops to 7, so another hint comes every 5 misses.
			if (missnumber > 6 + PlayerPrefs.GetInt("difficult") * 5)
			{
				missnumber -= 2 + PlayerPrefs.GetInt("difficult") * 3;
				showhint();
			}
			unpackbtngr.gotoAndPlay(1);
			GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "click_numlfalse");
		}
	}

	public virtual void showhint()
	{
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "good_combine");
		// The hint clip is added directly rather than through puzzleswfinit, so it is never
		// stopped or set to non-looping.
		hintclip = new MovieClip("Flashs/numlcommon.swf:" + "hintclip");
		hintclip.gotoAndStop(1);
		hintclip.x = ww / 2;
		hintclip.y = hh / 2;
		hintclip.scaleX = per_x * 2;
		hintclip.scaleY = per_y * 2.2f;
		hintclip.name = "hintclip";
		hintclip.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "hintpress");
		// Starting at 3 and losing 0.02 per frame, alpha falls below 0.1 after roughly 145 frames
		// of hintdelete.
		hintclip.alpha = 3f;
		stage.addChild(hintclip);
	}

	public virtual void hintpress()
	{
		hintclip.removeGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "hintpress");
		// The click handler is removed first so repeated taps cannot stack; after that, hintdelete
		// runs every frame.
		hintclip.addEventListener(CEvent.ENTER_FRAME, e => hintdelete());
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "click_back");
	}

	public virtual void hintdelete()
	{
		hintclip.alpha -= 0.02f;
		if (hintclip.alpha < 0.1f)
		{
			removeswf("hintclip");
		}
	}

	public virtual void successarrange()
	{
		// The dials and buttons are cleared, but the background and green overlay stay up behind
		// the success animation.
		for (int i = 0; i < 4; i++)
		{
			removeswf("num" + i.ToString() + "clip");
			removeswf("up" + i.ToString() + "btn");
			removeswf("down" + i.ToString() + "btn");
		}
		removeswf("unpackbtn");
		removeswf("returnbtn");
		// The parent object is told the lock is open before the animation starts.
		transform.parent.gameObject.SendMessage("unlocksuccess");
		unpackbtngr.gotoAndStop(unpackbtngr.totalFrames);
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "good_numl");
		successclip = new MovieClip("Flashs/numlcommon.swf:" + "successclip");
		successclip.x = ww / 2;
		successclip.y = hh / 2;
		successclip.name = "successclip";
		// successdelete polls every frame until the animation is almost finished.
		successclip.addEventListener(CEvent.ENTER_FRAME, e => successdelete());
		puzzleswfinit(successclip);
		successclip.gotoAndPlay(1);
	}

	public virtual void successdelete()
	{
		// Two frames before the end, the clip is removed and the puzzle closes through the same
		// path as the return button, including its sound.
		if (successclip.currentFrame >= successclip.totalFrames - 2)
		{
			removeswf("successclip");
			returnbtnpress();
		}
	}

	/// <summary>
	/// Screen width and height in pixels, read once in Start.
	/// </summary>
	private float ww;

	private float hh;

	private float per_x;

	private float per_y;

	private Stage stage;

	public MovieClip puzzleback;

	public MovieClip unpackbtn;

	public MovieClip unpackbtngreen;

	public MovieClip returnbtn;

	public MovieClip successclip;

	public MovieClip unpackbtngr;

	public MovieClip num0clip;

	public MovieClip num1clip;

	public MovieClip num2clip;

	public MovieClip num3clip;

	public MovieClip up0btn;

	public MovieClip up1btn;

	public MovieClip up2btn;

	public MovieClip up3btn;

	public MovieClip down0btn;

	public MovieClip down1btn;

	public MovieClip down2btn;

	public MovieClip down3btn;

	private string hintname;

	/// <summary>
	/// The answer digits, filled from canstring by hintinit.
	/// </summary>
	public int[] password = new int[3]
	{
		1,
		1,
		1
	};

	/// <summary>
	/// The digits currently shown on the dials; each stays within 0 to 9 through the up and down
	/// handlers.
	/// </summary>
	public int[] localword = new int[3]
	{
		1,
		1,
		1
	};

	private GameObject hintgroup;

	private GameObject hintnum0;

	private GameObject hintnum1;

	private GameObject hintnum2;

	private GameObject hintnum3;

	private GameObject hintnum4;

	private GameObject hintnum5;

	/// <summary>
	/// aan and ban are the two clue numbers, and can is the answer aan - ban.
	/// </summary>
	private int aan;

	private int ban;

	private int can;

	private string aanstring;

	private string banstring;

	private string canstring;

	private string localstring;

	/// <summary>
	/// Wrong guesses counted toward the next hint; it is never reset on success.
	/// </summary>
	private int missnumber;

	public MovieClip hintclip;
}
