/*
 * Runs a three-wheel number lock on the overlay stage: the player dials digits and submits them
 * against a three-digit secret. Start must run first, because it captures the stage and the screen
 * scale that every layout step uses. passwordinit picks a new word, secret and starting dial, or
 * puzzleload restores them from PlayerPrefs; either way hintinit then puts the word's nine letters
 * on panels and three chosen letters on the boat objects. puzzleopen builds the clips and binds
 * each button's mouse event to a handler on this GameObject by method name. The arrow handlers
 * change localword, and unpackbtnpress either runs the success sequence or counts misses towards a
 * hint.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class uicamera_numl_bedroom : MonoBehaviour
{
	private float ww;

	private float hh;

	/// <summary>
	/// Ratio of the screen to a 1280x800 layout, captured once in Start and multiplied into
	/// positions and scales; for example, a 1920x1200 screen gives 1.5 on both axes.
	/// </summary>
	private float per_x;

	private float per_y;

	/// <summary>
	/// Comes from the MovieClipOverlayCameraBehaviour on this GameObject; every clip is added and
	/// removed through it.
	/// </summary>
	private pumpkin.display.Stage stage;

	public pumpkin.display.MovieClip puzzleback;

	public pumpkin.display.MovieClip unpackbtn;

	public pumpkin.display.MovieClip unpackbtngreen;

	public pumpkin.display.MovieClip returnbtn;

	public pumpkin.display.MovieClip successclip;

	public pumpkin.display.MovieClip unpackbtngr;

	public pumpkin.display.MovieClip num0clip;

	public pumpkin.display.MovieClip num1clip;

	public pumpkin.display.MovieClip num2clip;

	public pumpkin.display.MovieClip num3clip;

	public pumpkin.display.MovieClip up0btn;

	public pumpkin.display.MovieClip up1btn;

	public pumpkin.display.MovieClip up2btn;

	public pumpkin.display.MovieClip up3btn;

	public pumpkin.display.MovieClip down0btn;

	public pumpkin.display.MovieClip down1btn;

	public pumpkin.display.MovieClip down2btn;

	public pumpkin.display.MovieClip down3btn;

	public pumpkin.display.MovieClip puzzlemask;

	private string hintname;

	/// <summary>
	/// Secret digits in 1..9, each a 1-based letter position in targetword; they stay {1,1,1} until
	/// passwordinit or puzzleload runs.
	/// </summary>
	public int[] password = new int[3]
	{
		1,
		1,
		1
	};

	/// <summary>
	/// Dialled digit per wheel, range 0..9; wheel frames equal the digit, except that 0 is drawn on
	/// frame 10.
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

	private GameObject hintnum6;

	private GameObject hintnum7;

	private GameObject hintnum8;

	private GameObject hintnum9;

	public GameObject boatword0;

	public GameObject boatword1;

	public GameObject boatword2;

	private string localstring;

	private string passstring;

	private string[] wordarray;

	public string targetword;

	private GameObject hintword;

	/// <summary>
	/// Wrong submissions since the last hint; puzzlesave does not store it.
	/// </summary>
	private int missnumber;

	public pumpkin.display.MovieClip hintclip;

	public virtual void Start()
	{
		// If that component is absent, GetComponent gives null and reading stage throws.
		stage = ((MovieClipOverlayCameraBehaviour)GetComponent(typeof(MovieClipOverlayCameraBehaviour))).stage;
		ww = Screen.width;
		hh = Screen.height;
		per_x = ww / 1280f;
		per_y = hh / 800f;
		// Every word has exactly nine letters, which matches the nine panels in hintinit and the
		// 1..9 digit range used to index letters.
		wordarray = new string[16]
		{
			"embryonal",
			"repulsion",
			"cyberpunk",
			"nefarious",
			"nightmare",
			"nervosity",
			"stockyard",
			"deformity",
			"dysphoria",
			"genocidal",
			"onslaught",
			"unshackle",
			"vexations",
			"vulgarism",
			"xerophily",
			"anorexics"
		};
	}

	/// <summary>
	/// Keys are the slot number followed by a fixed suffix (slot 2 gives "2slotpass_5"), and digits
	/// are joined without separators, so password {3,7,1} is stored as "371"; this works only
	/// because each value is a single digit.
	/// </summary>
	public virtual void puzzlesave(int slot)
	{
		PlayerPrefs.SetString(RuntimeServices.op_Addition(slot.ToString(), "slotpass_5"), RuntimeServices.op_Addition(RuntimeServices.op_Addition(password[0].ToString(), password[1].ToString()), password[2].ToString()));
		PlayerPrefs.SetString(RuntimeServices.op_Addition(slot.ToString(), "slotlocal_5"), RuntimeServices.op_Addition(RuntimeServices.op_Addition(localword[0].ToString(), localword[1].ToString()), localword[2].ToString()));
		PlayerPrefs.SetString(RuntimeServices.op_Addition(slot.ToString(), "slotword_5"), targetword);
	}

	/// <summary>
	/// Reads the three strings back and splits each by character, so the slot must hold
	/// three-character strings; an empty or short string makes Substring throw. hintinit then
	/// redraws the letters for the restored word and secret.
	/// </summary>
	public virtual void puzzleload(int slot)
	{
		targetword = PlayerPrefs.GetString(RuntimeServices.op_Addition(slot.ToString(), "slotword_5"));
		passstring = PlayerPrefs.GetString(RuntimeServices.op_Addition(slot.ToString(), "slotpass_5"));
		localstring = PlayerPrefs.GetString(RuntimeServices.op_Addition(slot.ToString(), "slotlocal_5"));
		password[0] = UnityBuiltins.parseInt(passstring.Substring(0, 1));
		password[1] = UnityBuiltins.parseInt(passstring.Substring(1, 1));
		password[2] = UnityBuiltins.parseInt(passstring.Substring(2, 1));
		localword[0] = UnityBuiltins.parseInt(localstring.Substring(0, 1));
		localword[1] = UnityBuiltins.parseInt(localstring.Substring(1, 1));
		localword[2] = UnityBuiltins.parseInt(localstring.Substring(2, 1));
		hintinit();
	}

	/// <summary>
	/// Scales a clip to the screen ratio, adds it to the stage and leaves it stopped without
	/// looping, so buttons and wheels stay still until a handler moves them.
	/// </summary>
	public virtual void puzzleswfinit(pumpkin.display.MovieClip targetswf)
	{
		targetswf.scaleX = per_x;
		targetswf.scaleY = per_y;
		stage.addChild(targetswf);
		targetswf.looping = false;
		targetswf.stop();
	}

	/// <summary>
	/// Names that are not on the stage are skipped, so callers may pass names that were never
	/// added.
	/// </summary>
	public virtual void removeswf(string namae)
	{
		if (!RuntimeServices.EqualityOperator(stage.getChildByName(namae), null))
		{
			stage.removeChild(stage.getChildByName(namae));
		}
	}

	public virtual void randomtak()
	{
		// The integer Range excludes its upper bound, so this picks one of the sounds tak0 to
		// tak6.
		int num = UnityEngine.Random.Range(0, 7);
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", RuntimeServices.op_Addition("tak", num.ToString()));
	}

	/// <summary>
	/// Starts a new round: a random word, a random starting dial and a fresh secret; hintinit then
	/// shows the matching letters.
	/// </summary>
	public virtual void passwordinit()
	{
		targetword = wordarray[UnityEngine.Random.Range(0, wordarray.Length)];
		// The upper bound is exclusive, so each starting digit is 1..8.
		localword = new int[3]
		{
			UnityEngine.Random.Range(1, 9),
			UnityEngine.Random.Range(1, 9),
			UnityEngine.Random.Range(1, 9)
		};
		int[] array = new int[9]
		{
			1,
			2,
			3,
			4,
			5,
			6,
			7,
			8,
			9
		};
		// Shuffling 1..9 and taking the first three gives three distinct digits that are never 0,
		// so password[i] - 1 in hintinit always falls in 0..8.
		shuffle(array);
		for (int i = 0; i < 3; i++)
		{
			password[i] = array[i];
		}
		hintinit();
	}

	/// <summary>
	/// Needs an object tagged hintword with children wordpannel0 to wordpannel8, and a targetword
	/// of at least nine letters; each panel gets the texture under "pixel/" named by one letter.
	/// </summary>
	public virtual void hintinit()
	{
		hintword = GameObject.FindGameObjectWithTag("hintword").gameObject;
		for (int i = 0; i < 9; i++)
		{
			hintword.transform.FindChild(RuntimeServices.op_Addition("wordpannel", i.ToString())).renderer.material.mainTexture = (Texture)Resources.Load(RuntimeServices.op_Addition("pixel/", targetword.Substring(i, 1)), typeof(Texture));
		}
		// Each boat shows the letter at its secret position; for example, "nightmare" with
		// password {3,7,1} loads 'g', 'a' and 'n' (indices 2, 6 and 0).
		boatword0.gameObject.renderer.material.mainTexture = (Texture)Resources.Load(RuntimeServices.op_Addition("pixel/", targetword.Substring(password[0] - 1, 1)), typeof(Texture));
		boatword1.gameObject.renderer.material.mainTexture = (Texture)Resources.Load(RuntimeServices.op_Addition("pixel/", targetword.Substring(password[1] - 1, 1)), typeof(Texture));
		boatword2.gameObject.renderer.material.mainTexture = (Texture)Resources.Load(RuntimeServices.op_Addition("pixel/", targetword.Substring(password[2] - 1, 1)), typeof(Texture));
	}

	public virtual void puzzleopen()
	{
		string puzzlename = "bedroom";
		// The resource path becomes "Flashs/numl_bedroom.swf:background"; the background is drawn
		// at four times the screen scale and centred.
		puzzleback = new pumpkin.display.MovieClip(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Flashs/numl_", puzzlename), ".swf:"), "background"));
		puzzleback.x = ww / 2f;
		puzzleback.y = hh / 2f;
		puzzleback.name = "puzzleback";
		puzzleback.scaleX = 4f * per_x;
		puzzleback.scaleY = 4f * per_y;
		puzzleback.looping = false;
		stage.addChild(puzzleback);
		// The three wheels share one x and differ only slightly in y, so they overlap in one spot
		// rather than form a column.
		num0clip = new pumpkin.display.MovieClip(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Flashs/numl_", puzzlename), ".swf:"), "wheel0"));
		num0clip.x = 622f * per_x;
		num0clip.y = 652f * per_y;
		num0clip.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition("num", "0"), "clip");
		puzzleswfinit(num0clip);
		num1clip = new pumpkin.display.MovieClip(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Flashs/numl_", puzzlename), ".swf:"), "wheel1"));
		num1clip.x = 622f * per_x;
		num1clip.y = 656f * per_y;
		num1clip.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition("num", "1"), "clip");
		puzzleswfinit(num1clip);
		num2clip = new pumpkin.display.MovieClip(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Flashs/numl_", puzzlename), ".swf:"), "wheel2"));
		num2clip.x = 622f * per_x;
		num2clip.y = 661f * per_y;
		num2clip.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition("num", "2"), "clip");
		puzzleswfinit(num2clip);
		puzzlemask = new pumpkin.display.MovieClip(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Flashs/numl_", puzzlename), ".swf:"), "mask"));
		puzzlemask.x = ww / 2f;
		puzzlemask.y = hh / 2f;
		puzzlemask.name = "mask";
		puzzlemask.scaleX = per_x;
		puzzlemask.scaleY = per_y;
		puzzlemask.looping = false;
		stage.addChild(puzzlemask);
		// The listener calls a method on this GameObject whose name is built as "up" + index +
		// "btnpress", so renaming up0btnpress breaks the button. The clip name "up0btn" is what
		// puzzleremove and successarrange look up.
		up0btn = new pumpkin.display.MovieClip(RuntimeServices.op_Addition("Flashs/numlcommon.swf:", "upbtn"));
		up0btn.x = ww / 2f + 185f * per_x;
		up0btn.y = 220f * per_y;
		up0btn.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, gameObject, RuntimeServices.op_Addition(RuntimeServices.op_Addition("up", "0"), "btnpress"));
		up0btn.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition("up", "0"), "btn");
		puzzleswfinit(up0btn);
		up1btn = new pumpkin.display.MovieClip(RuntimeServices.op_Addition("Flashs/numlcommon.swf:", "upbtn"));
		up1btn.x = ww / 2f + 185f * per_x;
		up1btn.y = 375f * per_y;
		up1btn.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, gameObject, RuntimeServices.op_Addition(RuntimeServices.op_Addition("up", "1"), "btnpress"));
		up1btn.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition("up", "1"), "btn");
		puzzleswfinit(up1btn);
		up2btn = new pumpkin.display.MovieClip(RuntimeServices.op_Addition("Flashs/numlcommon.swf:", "upbtn"));
		up2btn.x = ww / 2f + 185f * per_x;
		up2btn.y = 530f * per_y;
		up2btn.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, gameObject, RuntimeServices.op_Addition(RuntimeServices.op_Addition("up", "2"), "btnpress"));
		up2btn.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition("up", "2"), "btn");
		puzzleswfinit(up2btn);
		// The down arrows sit to the left of centre, in the same three rows (220, 375, 530) as the
		// up arrows.
		down0btn = new pumpkin.display.MovieClip(RuntimeServices.op_Addition("Flashs/numlcommon.swf:", "downbtn"));
		down0btn.x = ww / 2f + -220f * per_x;
		down0btn.y = 220f * per_y;
		down0btn.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, gameObject, RuntimeServices.op_Addition(RuntimeServices.op_Addition("down", "0"), "btnpress"));
		down0btn.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition("down", "0"), "btn");
		puzzleswfinit(down0btn);
		down1btn = new pumpkin.display.MovieClip(RuntimeServices.op_Addition("Flashs/numlcommon.swf:", "downbtn"));
		down1btn.x = ww / 2f + -220f * per_x;
		down1btn.y = 375f * per_y;
		down1btn.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, gameObject, RuntimeServices.op_Addition(RuntimeServices.op_Addition("down", "1"), "btnpress"));
		down1btn.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition("down", "1"), "btn");
		puzzleswfinit(down1btn);
		down2btn = new pumpkin.display.MovieClip(RuntimeServices.op_Addition("Flashs/numlcommon.swf:", "downbtn"));
		down2btn.x = ww / 2f + -220f * per_x;
		down2btn.y = 530f * per_y;
		down2btn.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, gameObject, RuntimeServices.op_Addition(RuntimeServices.op_Addition("down", "2"), "btnpress"));
		down2btn.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition("down", "2"), "btn");
		puzzleswfinit(down2btn);
		num0clip.gotoAndStop(localword[0]);
		num1clip.gotoAndStop(localword[1]);
		num2clip.gotoAndStop(localword[2]);
		// A 0 is possible only from loaded state, because passwordinit never produces one; it is
		// shown on frame 10.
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
		returnbtn = new pumpkin.display.MovieClip(RuntimeServices.op_Addition("Flashs/numlcommon.swf:", "returnbtn"));
		returnbtn.x = 140f * per_x;
		returnbtn.y = hh - 140f * per_y;
		// Unlike the other buttons, the return button responds on MOUSE_UP.
		returnbtn.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_UP, gameObject, "returnbtnpress");
		returnbtn.name = "returnbtn";
		puzzleswfinit(returnbtn);
		unpackbtn = new pumpkin.display.MovieClip(RuntimeServices.op_Addition("Flashs/numlcommon.swf:", "unpackbtn"));
		unpackbtn.x = ww - 140f * per_x;
		unpackbtn.y = hh - 140f * per_y;
		unpackbtn.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, gameObject, "unpackbtnpress");
		unpackbtn.name = "unpackbtn";
		puzzleswfinit(unpackbtn);
		// The green overlay sits exactly on unpackbtn and is parked on its last frame;
		// unpackbtnpress replays it from frame 1 after a miss.
		unpackbtngr = new pumpkin.display.MovieClip(RuntimeServices.op_Addition("Flashs/numlcommon.swf:", "unpackbtngreen"));
		unpackbtngr.x = ww - 140f * per_x;
		unpackbtngr.y = hh - 140f * per_y;
		unpackbtngr.name = "unpackbtngr";
		puzzleswfinit(unpackbtngr);
		unpackbtngr.gotoAndStop(unpackbtngr.totalFrames);
		wheelfresh();
	}

	/// <summary>
	/// Sets each wheel's frame to its current digit.
	/// </summary>
	public virtual void wheelfresh()
	{
		num0clip.gotoAndStop(localword[0]);
		num1clip.gotoAndStop(localword[1]);
		num2clip.gotoAndStop(localword[2]);
	}

	public virtual void puzzleremove()
	{
		// Index 3 has no clips, and removeswf skips names that are missing. hintclip is not in
		// this list, so a visible hint stays on the stage.
		for (int i = 0; i < 4; i++)
		{
			removeswf(RuntimeServices.op_Addition(RuntimeServices.op_Addition("num", i.ToString()), "clip"));
			removeswf(RuntimeServices.op_Addition(RuntimeServices.op_Addition("up", i.ToString()), "btn"));
			removeswf(RuntimeServices.op_Addition(RuntimeServices.op_Addition("down", i.ToString()), "btn"));
		}
		removeswf("puzzleback");
		removeswf("unpackbtn");
		removeswf("returnbtn");
		removeswf("successclip");
		removeswf("unpackbtngr");
		removeswf("mask");
	}

	/// <summary>
	/// Steps the first wheel up through 8, 9, 0, 1; 0 is drawn on frame 10. Frame 2 starts the
	/// button's press animation, because puzzleswfinit left the button stopped.
	/// </summary>
	public virtual void up0btnpress()
	{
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
		up0btn.gotoAndPlay(2);
		randomtak();
	}

	/// <summary>
	/// Same stepping as up0btnpress, for the second wheel.
	/// </summary>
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

	/// <summary>
	/// Same stepping as up0btnpress, for the third wheel.
	/// </summary>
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

	/// <summary>
	/// Steps the first wheel down through 2, 1, 0, 9, 8; 0 is drawn on frame 10 and 9 on frame 9.
	/// </summary>
	public virtual void down0btnpress()
	{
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

	/// <summary>
	/// Same stepping as down0btnpress, for the second wheel.
	/// </summary>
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

	/// <summary>
	/// Same stepping as down0btnpress, for the third wheel.
	/// </summary>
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

	/// <summary>
	/// Asks the object tagged gamemanager to close this puzzle, passing this object's parent;
	/// successdelete also calls this method.
	/// </summary>
	public virtual void returnbtnpress()
	{
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "click_back");
		GameObject.FindGameObjectWithTag("gamemanager").SendMessage("puzzleclose", transform.parent.gameObject);
	}

	public virtual void unpackbtnpress()
	{
		// The runtime compares the secret with the dialled digits; if they match, the success
		// sequence runs instead of counting a miss.
		if (RuntimeServices.op_Equality(password, localword))
		{
			successarrange();
		}
		else
		{
			missnumber++;
			// With difficult 0 (PlayerPrefs gives 0 when the key is unset), the first hint comes
			// on the 7th miss; the count then drops to 5, so every 2 more misses bring another
			// hint. With difficult 1 the limit is 11 and the count drops to 7, so hints come on
			// miss 12 and then every 5 misses.
			if (missnumber > 6 + PlayerPrefs.GetInt("difficult") * 5)
			{
				missnumber -= 2 + PlayerPrefs.GetInt("difficult") * 3;
				showhint();
			}
			unpackbtngr.gotoAndPlay(1);
			GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "click_numlfalse");
		}
	}

	/// <summary>
	/// Places a centred hint clip held on frame 5; a tap on it starts the fade in hintpress.
	/// </summary>
	public virtual void showhint()
	{
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "good_combine");
		hintclip = new pumpkin.display.MovieClip(RuntimeServices.op_Addition("Flashs/numlcommon.swf:", "hintclip"));
		hintclip.gotoAndStop(5);
		hintclip.x = ww / 2f;
		hintclip.y = hh / 2f;
		hintclip.scaleX = per_x * 2f;
		hintclip.scaleY = per_y * 2.2f;
		hintclip.name = "hintclip";
		hintclip.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, gameObject, "hintpress");
		// Starting at 3 rather than 1 lengthens the fade: at 0.02 per frame, about 146 frames pass
		// before alpha falls below 0.1.
		hintclip.alpha = 3f;
		stage.addChild(hintclip);
	}

	/// <summary>
	/// Removing the mouse listener first keeps repeated taps from adding more per-frame fade
	/// listeners.
	/// </summary>
	public virtual void hintpress()
	{
		hintclip.removeGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, gameObject, "hintpress");
		hintclip.addEventListener(pumpkin.events.CEvent.ENTER_FRAME, e => hintdelete());
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "click_back");
	}

	/// <summary>
	/// Runs every frame once the hint is tapped; when alpha falls below 0.1, the clip is taken off
	/// the stage.
	/// </summary>
	public virtual void hintdelete()
	{
		hintclip.alpha -= 0.02f;
		if (!(hintclip.alpha >= 0.1f))
		{
			removeswf("hintclip");
		}
	}

	/// <summary>
	/// Removes the dials, arrows, unpack button and return button, but keeps the background, mask
	/// and green overlay visible under the success animation. It then tells the parent object that
	/// the lock is open.
	/// </summary>
	public virtual void successarrange()
	{
		for (int i = 0; i < 4; i++)
		{
			removeswf(RuntimeServices.op_Addition(RuntimeServices.op_Addition("num", i.ToString()), "clip"));
			removeswf(RuntimeServices.op_Addition(RuntimeServices.op_Addition("up", i.ToString()), "btn"));
			removeswf(RuntimeServices.op_Addition(RuntimeServices.op_Addition("down", i.ToString()), "btn"));
		}
		removeswf("unpackbtn");
		removeswf("returnbtn");
		transform.parent.gameObject.SendMessage("unlocksuccess");
		unpackbtngr.gotoAndStop(unpackbtngr.totalFrames);
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "good_numl");
		successclip = new pumpkin.display.MovieClip(RuntimeServices.op_Addition("Flashs/numlcommon.swf:", "successclip"));
		successclip.x = ww / 2f;
		successclip.y = hh / 2f;
		successclip.name = "successclip";
		// The per-frame listener is added before puzzleswfinit stops the clip; gotoAndPlay(1) then
		// starts the animation.
		successclip.addEventListener(pumpkin.events.CEvent.ENTER_FRAME, e => successdelete());
		puzzleswfinit(successclip);
		successclip.gotoAndPlay(1);
	}

	/// <summary>
	/// Ends the sequence two frames before the clip's end (a 30-frame clip ends at frame 28). It
	/// closes the puzzle through returnbtnpress and sends flashgo with 2 to the object tagged
	/// ui_screen.
	/// </summary>
	public virtual void successdelete()
	{
		if (successclip.currentFrame >= successclip.totalFrames - 2)
		{
			removeswf("successclip");
			returnbtnpress();
			GameObject.FindGameObjectWithTag("ui_screen").SendMessage("flashgo", 2);
		}
	}

	/// <summary>
	/// Fisher–Yates shuffle in place; Range(0, i + 1) gives 0..i, so each element can stay or swap
	/// with any earlier one.
	/// </summary>
	public virtual void shuffle(int[] target)
	{
		for (int i = target.Length - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			int temp = target[i];
			target[i] = target[j];
			target[j] = temp;
		}
	}

	public virtual void Main()
	{
	}
}
