/*
 * Runs a four-digit combination-lock puzzle drawn on a SWF overlay stage, with one spinning digit
 * wheel, one up button and one down button per position. passwordinit builds a new code, or
 * puzzleload restores one from PlayerPrefs; either path then calls hintinit, which fills the
 * password and localword arrays and places the first three secret digits as letter hints in the
 * scene. puzzleopen builds the clips from localword, the button handlers change localword, and
 * unpackbtnpress compares it with password. A match leads to successarrange and successdelete,
 * which close the puzzle; each run of misses past a difficulty-based count shows a hint clip.
 * Start must run before puzzleopen, because every position is scaled by per_x and per_y.
 */
using UnityEngine;
using System.Linq;
using UnityScript.Lang;
using pumpkin.events;
using pumpkin.display;
using pumpkin.swf;

[System.Serializable]
public class uicamera_numl_sickroom : MonoBehaviour
{
	private float ww;
	private float hh;
	/// <summary>
	/// Scale from the 1280x800 layout space to the real screen; for example, a 1920-pixel-wide
	/// screen gives per_x = 1.5.
	/// </summary>
	private float per_x;
	private float per_y;
	private pumpkin.display.Stage stage;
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
	/// Secret code, one digit per wheel from left to right; filled by hintinit.
	/// </summary>
	private int[] password = new int[]{
		1,
		1,
		1,
		1
	};
	/// <summary>
	/// Digits the player has dialled on the four wheels; the handlers keep each value in 0..9.
	/// </summary>
	private int[] localword = new int[]{
		1,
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
	private GameObject hintnum6;
	private GameObject hintnum7;
	private GameObject hintnum8;
	private GameObject hintnum9;
	private string localstring;
	private string passstring;
	/// <summary>
	/// Wrong unlock attempts, counted toward the next hint.
	/// </summary>
	private int missnumber;
	public MovieClip hintclip;

	public virtual void Start()
	{
		stage = this.GetComponent<MovieClipOverlayCameraBehaviour>().stage;
		ww = UnityEngine.Screen.width;
		hh = UnityEngine.Screen.height;
		per_x = ww / 1280;
		per_y = hh / 800;
	}

	public virtual void puzzlesave(int slot)
	{
		// Keys join the slot number and a suffix, so slot 2 uses "2slotpass_3"; each value is the
		// four digits joined with no separator.
		PlayerPrefs.SetString(string.Concat(new object[]{slot, "slotpass_3"}), string.Concat(new object[]{password[0], password[1], password[2], password[3]}));
		PlayerPrefs.SetString(string.Concat(new object[]{slot, "slotlocal_3"}), string.Concat(new object[]{localword[0], localword[1], localword[2], localword[3]}));
		UnityEngine.Debug.Log("?????????????");
	}

	public virtual void puzzleload(int slot)
	{
		// hintinit reads four characters from each string, so both keys must already hold four
		// digits.
		passstring = PlayerPrefs.GetString(string.Concat(new object[]{slot, "slotpass_3"}));
		localstring = PlayerPrefs.GetString(string.Concat(new object[]{slot, "slotlocal_3"}));
		hintinit();
	}

	/// <summary>
	/// Shared setup for every puzzle clip: screen scale, add to the stage, then freeze on the
	/// current frame until a handler moves it.
	/// </summary>
	public virtual void puzzleswfinit(MovieClip targetswf)
	{
		targetswf.scaleX = per_x;
		targetswf.scaleY = per_y;
		stage.addChild(targetswf);
		targetswf.looping = false;
		targetswf.stop();
	}

	public virtual void removeswf(string namae)
	{
		// Names that are not on the stage are ignored, so cleanup can list clips that may not
		// exist.
		if(stage.getChildByName(namae) != null)
		{
			stage.removeChild(stage.getChildByName(namae));
		}
	}

	public virtual void randomtak()
	{
		// The int overload excludes the upper bound, so this picks one of seven sounds, tak0 to
		// tak6.
		int takindex = UnityEngine.Random.Range(0, 7);
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "tak" + takindex);
	}

	public virtual void passwordinit()
	{
		int[] temparray;
		// Easy mode draws the first three digits from 1-5 and the other mode from 1-9 without 7.
		// After the shuffle, the first three entries are distinct, and the fourth digit is always
		// 7. For example, a shuffle to {4,1,5,2,3} gives "4157".
		if(PlayerPrefs.GetInt("difficult") == 0)
		{
			temparray = new int[]{1, 2, 3, 4, 5};
			shuffle(temparray);
			passstring = string.Concat(new object[]{temparray[0], temparray[1], temparray[2], "7"});
		}
		else
		{
			temparray = new int[]{1, 2, 3, 4, 5, 6, 8, 9};
			shuffle(temparray);
			passstring = string.Concat(new object[]{temparray[0], temparray[1], temparray[2], "7"});
		}
		// The upper bound is exclusive, so the start value is 1111..9998 and may contain zeros,
		// such as 2030; a zero shows as frame 10.
		localstring = UnityEngine.Random.Range(1111, 9999).ToString();
		hintinit();
	}

	public virtual void hintinit()
	{
		// Each string character becomes one array digit, so the strings must be four digit
		// characters.
		password[0] = int.Parse(passstring.Substring(0, 1));
		password[1] = int.Parse(passstring.Substring(1, 1));
		password[2] = int.Parse(passstring.Substring(2, 1));
		password[3] = int.Parse(passstring.Substring(3, 1));
		localword[0] = int.Parse(localstring.Substring(0, 1));
		localword[1] = int.Parse(localstring.Substring(1, 1));
		localword[2] = int.Parse(localstring.Substring(2, 1));
		localword[3] = int.Parse(localstring.Substring(3, 1));
		hintname = "hint_alphabet_";
		hintgroup = GameObject.FindGameObjectWithTag("alphabet").gameObject;
		// Raises each letter hint_alphabet_1..9 by 0.2 on every call. Only the three letters
		// chosen below are then moved into the space slots.
		for (int i = 1; i < 10; i++)
		{
			float yy = hintgroup.transform.FindChild(hintname + i).localPosition.y + 0.2f;
			Vector3 position = hintgroup.transform.FindChild(hintname + i).localPosition;
			position.y = yy;
			hintgroup.transform.FindChild(hintname + i).localPosition = position;
		}
		// The first three password digits go to space0..space2. The fourth is always 7 from
		// passwordinit and gets no hint.
		for (int j = 0; j < 3; j++)
		{
			hintgroup.transform.FindChild(hintname + password[j]).localPosition = hintgroup.transform.FindChild("space" + j).localPosition;
		}
	}

	public virtual void puzzleopen()
	{
		string puzzlename = "sickroom";
		// The background is drawn at twice the screen scale, centred on the screen.
		puzzleback = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "background");
		puzzleback.x = ww / 2;
		puzzleback.y = hh / 2;
		puzzleback.name = "puzzleback";
		puzzleback.scaleX = 2 * per_x;
		puzzleback.scaleY = 2 * per_y;
		puzzleback.looping = false;
		stage.addChild(puzzleback);
		num0clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "numberclip");
		num0clip.x = 656 * per_x;
		num0clip.y = 227 * per_y;
		num0clip.name = "num" + 0 + "clip";
		puzzleswfinit(num0clip);
		num1clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "numberclip");
		num1clip.x = 590 * per_x;
		num1clip.y = 354 * per_y;
		num1clip.name = "num" + 1 + "clip";
		puzzleswfinit(num1clip);
		num2clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "numberclip");
		num2clip.x = 540 * per_x;
		num2clip.y = 474 * per_y;
		num2clip.name = "num" + 2 + "clip";
		puzzleswfinit(num2clip);
		num3clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "numberclip");
		num3clip.x = 477 * per_x;
		num3clip.y = 586 * per_y;
		num3clip.name = "num" + 3 + "clip";
		puzzleswfinit(num3clip);
		up0btn = new MovieClip("Flashs/numlcommon.swf:" + "upbtn");
		// Each button is placed from its wheel's already-scaled position, up buttons up-right and
		// down buttons down-left, so changing a wheel's x/y moves its buttons too.
		up0btn.x = num0clip.x + 200 * per_x;
		up0btn.y = num0clip.y + 77 * per_y;
		// The listener calls the handler by name on this GameObject, so the string must match a
		// method here exactly.
		up0btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "up" + 0 + "btnpress");
		up0btn.name = "up" + 0 + "btn";
		puzzleswfinit(up0btn);
		up1btn = new MovieClip("Flashs/numlcommon.swf:" + "upbtn");
		up1btn.x = num1clip.x + 200 * per_x;
		up1btn.y = num1clip.y + 77 * per_y;
		up1btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "up" + 1 + "btnpress");
		up1btn.name = "up" + 1 + "btn";
		puzzleswfinit(up1btn);
		up2btn = new MovieClip("Flashs/numlcommon.swf:" + "upbtn");
		up2btn.x = num2clip.x + 200 * per_x;
		up2btn.y = num2clip.y + 77 * per_y;
		up2btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "up" + 2 + "btnpress");
		up2btn.name = "up" + 2 + "btn";
		puzzleswfinit(up2btn);
		up3btn = new MovieClip("Flashs/numlcommon.swf:" + "upbtn");
		up3btn.x = num3clip.x + 200 * per_x;
		up3btn.y = num3clip.y + 77 * per_y;
		up3btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "up" + 3 + "btnpress");
		up3btn.name = "up" + 3 + "btn";
		puzzleswfinit(up3btn);
		down0btn = new MovieClip("Flashs/numlcommon.swf:" + "downbtn");
		down0btn.x = num0clip.x + -180 * per_x;
		down0btn.y = num0clip.y + -77 * per_y;
		down0btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "down" + 0 + "btnpress");
		down0btn.name = "down" + 0 + "btn";
		puzzleswfinit(down0btn);
		down1btn = new MovieClip("Flashs/numlcommon.swf:" + "downbtn");
		down1btn.x = num1clip.x + -180 * per_x;
		down1btn.y = num1clip.y + -77 * per_y;
		down1btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "down" + 1 + "btnpress");
		down1btn.name = "down" + 1 + "btn";
		puzzleswfinit(down1btn);
		down2btn = new MovieClip("Flashs/numlcommon.swf:" + "downbtn");
		down2btn.x = num2clip.x + -180 * per_x;
		down2btn.y = num2clip.y + -77 * per_y;
		down2btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "down" + 2 + "btnpress");
		down2btn.name = "down" + 2 + "btn";
		puzzleswfinit(down2btn);
		down3btn = new MovieClip("Flashs/numlcommon.swf:" + "downbtn");
		down3btn.x = num3clip.x + -180 * per_x;
		down3btn.y = num3clip.y + -77 * per_y;
		down3btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "down" + 3 + "btnpress");
		down3btn.name = "down" + 3 + "btn";
		puzzleswfinit(down3btn);
		// Digits 1-9 use the frame with the same number; 0 has no frame 0 and uses frame 10, which
		// the checks below apply.
		num0clip.gotoAndStop(localword[0]);
		num1clip.gotoAndStop(localword[1]);
		num2clip.gotoAndStop(localword[2]);
		num3clip.gotoAndStop(localword[3]);
		if(localword[0] == 0)
		{
			num0clip.gotoAndStop(10);
		}
		if(localword[1] == 0)
		{
			num1clip.gotoAndStop(10);
		}
		if(localword[2] == 0)
		{
			num2clip.gotoAndStop(10);
		}
		if(localword[3] == 0)
		{
			num3clip.gotoAndStop(10);
		}
		returnbtn = new MovieClip("Flashs/numlcommon.swf:" + "returnbtn");
		returnbtn.x = 140 * per_x;
		returnbtn.y = hh - 140 * per_y;
		// Only the return button listens on MOUSE_UP; all the others react on MOUSE_DOWN.
		returnbtn.addGameObjectEventListener(MouseEvent.MOUSE_UP, this.gameObject, "returnbtnpress");
		returnbtn.name = "returnbtn";
		puzzleswfinit(returnbtn);
		unpackbtn = new MovieClip("Flashs/numlcommon.swf:" + "unpackbtn");
		unpackbtn.x = ww - 140 * per_x;
		unpackbtn.y = hh - 140 * per_y;
		unpackbtn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "unpackbtnpress");
		unpackbtn.name = "unpackbtn";
		puzzleswfinit(unpackbtn);
		// A green overlay sits on top of the unpack button and is parked on its last frame. On a
		// miss it replays from frame 1.
		unpackbtngr = new MovieClip("Flashs/numlcommon.swf:" + "unpackbtngreen");
		unpackbtngr.x = ww - 140 * per_x;
		unpackbtngr.y = hh - 140 * per_y;
		unpackbtngr.name = "unpackbtngr";
		puzzleswfinit(unpackbtngr);
		unpackbtngr.gotoAndStop(unpackbtngr.totalFrames);
	}

	public virtual void puzzleremove()
	{
		for (int i = 0; i < 4; i++)
		{
			removeswf("num" + i + "clip");
			removeswf("up" + i + "btn");
			removeswf("down" + i + "btn");
		}
		removeswf("puzzleback");
		removeswf("unpackbtn");
		removeswf("returnbtn");
		removeswf("successclip");
		removeswf("unpackbtngr");
	}

	public virtual void up0btnpress()
	{
		// Going up cycles 1..9, then 0, then back to 1; 0 + 1 reaches frame 1 through the else
		// branch.
		if(localword[0] == 9)
		{
			localword[0] = 0;
			num0clip.gotoAndStop(10);
		}
		else
		{
			localword[0] = localword[0] + 1;
			num0clip.gotoAndStop(localword[0]);
		}
		// Frame 2 starts the button's press animation, and looping was turned off in
		// puzzleswfinit.
		up0btn.gotoAndPlay(2);
		randomtak();
	}

	public virtual void up1btnpress()
	{
		if(localword[1] == 9)
		{
			localword[1] = 0;
			num1clip.gotoAndStop(10);
		}
		else
		{
			localword[1] = localword[1] + 1;
			num1clip.gotoAndStop(localword[1]);
		}
		up1btn.gotoAndPlay(2);
		randomtak();
	}

	public virtual void up2btnpress()
	{
		if(localword[2] == 9)
		{
			localword[2] = 0;
			num2clip.gotoAndStop(10);
		}
		else
		{
			localword[2] = localword[2] + 1;
			num2clip.gotoAndStop(localword[2]);
		}
		up2btn.gotoAndPlay(2);
		randomtak();
	}

	public virtual void up3btnpress()
	{
		if(localword[3] == 9)
		{
			localword[3] = 0;
			num3clip.gotoAndStop(10);
		}
		else
		{
			localword[3] = localword[3] + 1;
			num3clip.gotoAndStop(localword[3]);
		}
		up3btn.gotoAndPlay(2);
		randomtak();
	}

	public virtual void down0btnpress()
	{
		// Going down cycles 9..1, then 0, then back to 9, the reverse of the up handler. 0 is kept
		// on frame 10.
		if(localword[0] == 1)
		{
			localword[0] = 0;
			num0clip.gotoAndStop(10);
		}
		else if(localword[0] == 0)
		{
			localword[0] = 9;
			num0clip.gotoAndStop(9);
		}
		else
		{
			localword[0] = localword[0] - 1;
			num0clip.gotoAndStop(localword[0]);
		}
		down0btn.gotoAndPlay(2);
		randomtak();
	}

	public virtual void down1btnpress()
	{
		if(localword[1] == 1)
		{
			localword[1] = 0;
			num1clip.gotoAndStop(10);
		}
		else if(localword[1] == 0)
		{
			localword[1] = 9;
			num1clip.gotoAndStop(9);
		}
		else
		{
			localword[1] = localword[1] - 1;
			num1clip.gotoAndStop(localword[1]);
		}
		down1btn.gotoAndPlay(2);
		randomtak();
	}

	public virtual void down2btnpress()
	{
		if(localword[2] == 1)
		{
			localword[2] = 0;
			num2clip.gotoAndStop(10);
		}
		else if(localword[2] == 0)
		{
			localword[2] = 9;
			num2clip.gotoAndStop(9);
		}
		else
		{
			localword[2] = localword[2] - 1;
			num2clip.gotoAndStop(localword[2]);
		}
		down2btn.gotoAndPlay(2);
		randomtak();
	}

	public virtual void down3btnpress()
	{
		if(localword[3] == 1)
		{
			localword[3] = 0;
			num3clip.gotoAndStop(10);
		}
		else if(localword[3] == 0)
		{
			localword[3] = 9;
			num3clip.gotoAndStop(9);
		}
		else
		{
			localword[3] = localword[3] - 1;
			num3clip.gotoAndStop(localword[3]);
		}
		down3btn.gotoAndPlay(2);
		randomtak();
	}

	public virtual void returnbtnpress()
	{
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "click_back");
		// The parent GameObject is passed so the game manager knows which puzzle to close.
		GameObject.FindGameObjectWithTag("gamemanager").SendMessage("puzzleclose", this.transform.parent.gameObject);
	}

	public virtual void unpackbtnpress()
	{
		// Compares all four digits in order.
		if(password.SequenceEqual(localword))
		{
			successarrange();
		}
		else
		{
			missnumber++;
			// The limit is 6 on easy (difficult 0) and 11 on difficult 1. On easy, the 7th miss
			// shows a hint and the count drops to 5, so a hint comes again every two misses. On
			// difficult 1, the 12th miss drops the count to 7, so another hint comes every five
			// misses.
			if(missnumber > 6 + PlayerPrefs.GetInt("difficult") * 5)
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
		hintclip = new MovieClip("Flashs/numlcommon.swf:" + "hintclip");
		// The hint clip is held on frame 3.
		hintclip.gotoAndStop(3);
		hintclip.x = ww / 2;
		hintclip.y = hh / 2;
		hintclip.scaleX = per_x * 2;
		hintclip.scaleY = per_y * 2.2f;
		hintclip.name = "hintclip";
		hintclip.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "hintpress");
		// Alpha starts at 3, and hintdelete takes 0.02 per frame, so the clip stays fully visible
		// for about 100 frames before it fades out; about 145 frames pass before removal.
		hintclip.alpha = 3;
		stage.addChild(hintclip);
	}

	public virtual void hintpress()
	{
		// The tap listener is removed so a second tap cannot add another fade listener.
		hintclip.removeGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "hintpress");
		hintclip.addEventListener(CEvent.ENTER_FRAME, e => hintdelete());
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "click_back");
	}

	public virtual void hintdelete()
	{
		hintclip.alpha = hintclip.alpha - 0.02f;
		// Removes the clip once alpha drops below 0.1.
		if(!(hintclip.alpha >= 0.1f))
		{
			removeswf("hintclip");
		}
	}

	public virtual void successarrange()
	{
		// The wheels, arrows and both buttons are removed so no further input is possible while
		// the success animation plays. The background and green overlay stay.
		for (int i = 0; i < 4; i++)
		{
			removeswf("num" + i + "clip");
			removeswf("up" + i + "btn");
			removeswf("down" + i + "btn");
		}
		removeswf("unpackbtn");
		removeswf("returnbtn");
		// Tells the parent puzzle object that the lock was opened.
		this.transform.parent.gameObject.SendMessage("unlocksuccess");
		unpackbtngr.gotoAndStop(unpackbtngr.totalFrames);
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "good_numl");
		successclip = new MovieClip("Flashs/numlcommon.swf:" + "successclip");
		successclip.x = ww / 2;
		successclip.y = hh / 2;
		successclip.name = "successclip";
		// successdelete checks each frame whether the animation has reached its end.
		successclip.addEventListener(CEvent.ENTER_FRAME, e => successdelete());
		puzzleswfinit(successclip);
		successclip.gotoAndPlay(1);
	}

	public virtual void successdelete()
	{
		// Acts two frames before the last one; it then closes the puzzle through returnbtnpress
		// and sends flashgo to the ui_screen object.
		if(successclip.currentFrame >= successclip.totalFrames - 2)
		{
			removeswf("successclip");
			returnbtnpress();
			GameObject.FindGameObjectWithTag("ui_screen").SendMessage("flashgo", 0);
		}
	}

	public virtual void shuffle(int[] target)
	{
		// Fisher–Yates shuffle in place. Because the upper bound is exclusive, j covers 0..i, and
		// each i swaps with a position not yet fixed.
		for (int i = target.Length - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			int temp = target[i];
			target[i] = target[j];
			target[j] = temp;
		}
	}
}
