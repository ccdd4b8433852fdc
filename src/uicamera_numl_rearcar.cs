/*
 * Runs a four-dial number-lock puzzle on a Flash overlay stage, with 3D books on four shelves that
 * hint at the code. passwordinit or puzzleload fills the code strings, then hintinit parses them
 * and places books. Next, puzzleopen builds the dial clips and buttons, whose press handlers wrap
 * each dial and redraw it. unpackbtnpress then compares the dials with the code and either shows
 * hints or runs the success sequence, which closes the puzzle through the game manager. Start must
 * run first, because every later step reads the stage, the scale ratios and the books object it
 * stores.
 */
using pumpkin.events;
using pumpkin.geom;
using pumpkin.display;
using pumpkin.external;
using pumpkin.swf;
using UnityEngine;
using System;
using System.Linq;
using UnityScript.Lang;
[System.Serializable]
public class uicamera_numl_rearcar : MonoBehaviour
{
	#region Constructors
	
	/// <summary>
	/// Both codes default to 1111 and each shelf array holds slot numbers 0..9; hintinit only
	/// shuffles shelf0array and uses its order for books on every shelf.
	/// </summary>
	public uicamera_numl_rearcar()
	{
		this.password = new int[]{1, 1, 1, 1};
		this.localword = new int[]{1, 1, 1, 1};
		this.shelf0array = new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8, 9};
		this.shelf1array = new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8, 9};
		this.shelf2array = new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8, 9};
		this.shelf3array = new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8, 9};
	}

	#endregion
	
	#region Fields
	
	private float ww;

	private float hh;

	/// <summary>
	/// Ratio of screen width to the 1280-wide layout; for example, a 1920 screen gives 1.5, and
	/// every layout x coordinate is multiplied by it.
	/// </summary>
	private float per_x;

	/// <summary>
	/// Ratio of screen height to the 800-high layout, applied to every layout y coordinate.
	/// </summary>
	private float per_y;

	private Stage stage;

	public MovieClip puzzleback;

	public MovieClip unpackbtn;

	public MovieClip unpackbtngreen;

	public MovieClip returnbtn;

	public MovieClip successclip;

	public MovieClip failclip;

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
	/// Target digits parsed from passstring; each one is also the number of books hintinit puts on
	/// the matching shelf.
	/// </summary>
	private int[] password;

	/// <summary>
	/// Dialed digits, kept in 1..10 while the puzzle runs, where 10 stands for the digit 0 and is
	/// also the clip frame shown.
	/// </summary>
	public int[] localword;

	private GameObject books;

	private string localstring;

	private string passstring;

	private int[] shelf0array;

	private int[] shelf1array;

	private int[] shelf2array;

	private int[] shelf3array;

	/// <summary>
	/// Count of failed unlock attempts that drives hints; only unpackbtnpress changes it.
	/// </summary>
	private int missnumber;

	public MovieClip hintclip;

	#endregion
	
	#region Methods
		
		/// <summary>
		/// Requires a MovieClipOverlayCameraBehaviour on this object and an object tagged "books"
		/// with children shelf0..shelf3, which destroybook and hintinit look up by name.
		/// </summary>
		public virtual void Start()
		{
		this.stage = ((MovieClipOverlayCameraBehaviour)GetComponent(typeof(MovieClipOverlayCameraBehaviour))).stage;
		this.ww = UnityEngine.Screen.width;
		this.hh = UnityEngine.Screen.height;
		this.per_x = this.ww / 1280;
		this.per_y = this.hh / 800;
		this.books = GameObject.FindGameObjectWithTag("books").gameObject;
		}
		
		/// <summary>
		/// Scales the clip to the screen, adds it to the stage and stops it, so a clip only
		/// animates when code later calls gotoAndPlay.
		/// </summary>
		public virtual void puzzleswfinit(MovieClip targetswf)
		{
		targetswf.scaleX = this.per_x;
		targetswf.scaleY = this.per_y;
		this.stage.addChild(targetswf);
		targetswf.looping = false;
		targetswf.stop();
		}
		
		/// <summary>
		/// Does nothing when no child has that name, so removal lists can include clips that are
		/// already gone.
		/// </summary>
		public virtual void removeswf(string namae)
		{
		if (this.stage.getChildByName(namae) != null)
		{
			this.stage.removeChild(this.stage.getChildByName(namae));
		}
		}
		
		/// <summary>
		/// Saves two four-character strings under slot-prefixed keys; the % 10 turns the 10 used
		/// for zero back into a 0 digit, so dials {10,3,1,2} are saved as "0312".
		/// </summary>
		public virtual void puzzlesave(int slot)
		{
		PlayerPrefs.SetString(slot.ToString() + "slotpass_6", this.password[0].ToString() + this.password[1].ToString() + this.password[2].ToString() + this.password[3].ToString());
		PlayerPrefs.SetString(slot.ToString() + "slotlocal_6", (this.localword[0] % 10).ToString() + (this.localword[1] % 10).ToString() + (this.localword[2] % 10).ToString() + (this.localword[3] % 10).ToString());
		}
		
		/// <summary>
		/// Old books are destroyed first, then hintinit rebuilds books from the loaded code; the
		/// loop afterwards turns saved 0 digits back into 10 so the up/down wrap logic, which only
		/// knows 1..10, keeps working.
		/// </summary>
		public virtual void puzzleload(int slot)
		{
		this.destroybook();
		this.passstring = PlayerPrefs.GetString(slot.ToString() + "slotpass_6");
		this.localstring = PlayerPrefs.GetString(slot.ToString() + "slotlocal_6");
		this.hintinit();
		for (int i = 0; i < 4; ++i)
		{
			if (this.localword[i] == 0)
			{
				this.localword[i] = 10;
			}
		}
		}
		
		public virtual void randomtak()
		{
		// The integer Range excludes its upper bound, so the sound name runs from tak0 to tak6.
		int tak = UnityEngine.Random.Range(0, 7);
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "tak" + tak.ToString());
		}
		
		/// <summary>
		/// Range excludes its upper bound, so on difficulty 0 the code digits are 1–5, 1–4, 1–2 and
		/// 1–4, and the starting dials are 1–2; any other difficulty gives code digits 2–8 and
		/// dials 1–8. No code digit is 0, so each shelf gets at least one book.
		/// </summary>
		public virtual void passwordinit()
		{
		if (PlayerPrefs.GetInt("difficult") == 0)
		{
			this.passstring = UnityEngine.Random.Range(1, 6).ToString() + UnityEngine.Random.Range(1, 5).ToString() + UnityEngine.Random.Range(1, 3).ToString() + UnityEngine.Random.Range(1, 5).ToString();
			this.localstring = UnityEngine.Random.Range(1, 3).ToString() + UnityEngine.Random.Range(1, 3).ToString() + UnityEngine.Random.Range(1, 3).ToString() + UnityEngine.Random.Range(1, 3).ToString();
		}
		else
		{
			this.passstring = UnityEngine.Random.Range(2, 9).ToString() + UnityEngine.Random.Range(2, 9).ToString() + UnityEngine.Random.Range(2, 9).ToString() + UnityEngine.Random.Range(2, 9).ToString();
			this.localstring = UnityEngine.Random.Range(1, 9).ToString() + UnityEngine.Random.Range(1, 9).ToString() + UnityEngine.Random.Range(1, 9).ToString() + UnityEngine.Random.Range(1, 9).ToString();
		}
		this.hintinit();
		}
		
		public virtual void hintinit()
		{
		// Takes one character per digit, so passstring and localstring need at least four
		// characters each.
		this.password[0] = UnityBuiltins.parseInt(this.passstring.Substring(0, 1));
		this.password[1] = UnityBuiltins.parseInt(this.passstring.Substring(1, 1));
		this.password[2] = UnityBuiltins.parseInt(this.passstring.Substring(2, 1));
		this.password[3] = UnityBuiltins.parseInt(this.passstring.Substring(3, 1));
		this.localword[0] = UnityBuiltins.parseInt(this.localstring.Substring(0, 1));
		this.localword[1] = UnityBuiltins.parseInt(this.localstring.Substring(1, 1));
		this.localword[2] = UnityBuiltins.parseInt(this.localstring.Substring(2, 1));
		this.localword[3] = UnityBuiltins.parseInt(this.localstring.Substring(3, 1));
		// The slots are shuffled once, and the same order is used on all four shelves.
		this.shuffle(this.shelf0array);
		for (int a = 0; a < 4; ++a)
		{
			// The shelf index matches the code position, so counting books reveals the code; at
			// most 8 books are placed, which fits the 10 slots.
			for (int i = 0; i < this.password[a]; ++i)
			{
				GameObject obj = (GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("prefab/book" + UnityEngine.Random.Range(0, 3).ToString(), typeof(GameObject)));
				obj.transform.parent = this.books.transform.FindChild("shelf" + a.ToString()).transform;
				// Slot 5 gives z = 0.14; the x jitter is 0, 0.01, 0.02 or 0.03.
				obj.transform.localPosition = new Vector3(0.01f * UnityEngine.Random.Range(0, 4), 0, this.shelf0array[i] * 0.028f);
				// flag is 0..4, so about one book in five gets the other yaw.
				int flag = UnityEngine.Random.Range(0, 5);
				if (flag == 0)
				{
					obj.transform.eulerAngles = new Vector3(270, 90, 0);
				}
				else
				{
					obj.transform.eulerAngles = new Vector3(270, 270, 0);
				}
			}
		}
		}
		
		/// <summary>
		/// Destroy takes effect at the end of the frame, so childCount and child indexes stay fixed
		/// during the loop and every child is visited.
		/// </summary>
		public virtual void destroybook()
		{
		for (int a = 0; a < 4; ++a)
		{
			for (int i = 0; i < this.books.transform.FindChild("shelf" + a.ToString()).childCount; ++i)
			{
				UnityEngine.Object.Destroy(this.books.transform.FindChild("shelf" + a.ToString()).GetChild(i).gameObject);
			}
		}
		}
		
		public virtual void puzzleopen()
		{
		string puzzlename = "rearcar";
		this.puzzleback = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "background");
		this.puzzleback.x = this.ww / 2;
		this.puzzleback.y = this.hh / 2;
		this.puzzleback.name = "puzzleback";
		// Only the background is drawn at twice the screen scale; the other clips use the plain
		// ratio.
		this.puzzleback.scaleX = 2 * this.per_x;
		this.puzzleback.scaleY = 2 * this.per_y;
		this.puzzleback.looping = false;
		this.stage.addChild(this.puzzleback);
		this.num0clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "numberclip");
		// The four columns sit at x = 465, 593, 721 and 849 in the 1280 layout, 128 apart; the
		// digit, up and down clips of a column share its x.
		this.num0clip.x = 465 * this.per_x;
		this.num0clip.y = 365 * this.per_y;
		this.num0clip.name = "num" + "0" + "clip";
		this.puzzleswfinit(this.num0clip);
		this.num1clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "numberclip");
		this.num1clip.x = 593 * this.per_x;
		this.num1clip.y = 365 * this.per_y;
		this.num1clip.name = "num" + "1" + "clip";
		this.puzzleswfinit(this.num1clip);
		this.num2clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "numberclip");
		this.num2clip.x = 721 * this.per_x;
		this.num2clip.y = 365 * this.per_y;
		this.num2clip.name = "num" + "2" + "clip";
		this.puzzleswfinit(this.num2clip);
		this.num3clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "numberclip");
		this.num3clip.x = 849 * this.per_x;
		this.num3clip.y = 365 * this.per_y;
		this.num3clip.name = "num" + "3" + "clip";
		this.puzzleswfinit(this.num3clip);
		this.up0btn = new MovieClip("Flashs/numlcommon.swf:" + "upbtn");
		this.up0btn.x = 465 * this.per_x;
		this.up0btn.y = 180 * this.per_y;
		// The handler is found by its method name string, so renaming an up/down method breaks its
		// button.
		this.up0btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "up" + "0" + "btnpress");
		this.up0btn.name = "up" + "0" + "btn";
		this.puzzleswfinit(this.up0btn);
		this.up1btn = new MovieClip("Flashs/numlcommon.swf:" + "upbtn");
		this.up1btn.x = 593 * this.per_x;
		this.up1btn.y = 180 * this.per_y;
		this.up1btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "up" + "1" + "btnpress");
		this.up1btn.name = "up" + "1" + "btn";
		this.puzzleswfinit(this.up1btn);
		this.up2btn = new MovieClip("Flashs/numlcommon.swf:" + "upbtn");
		this.up2btn.x = 721 * this.per_x;
		this.up2btn.y = 180 * this.per_y;
		this.up2btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "up" + "2" + "btnpress");
		this.up2btn.name = "up" + "2" + "btn";
		this.puzzleswfinit(this.up2btn);
		this.up3btn = new MovieClip("Flashs/numlcommon.swf:" + "upbtn");
		this.up3btn.x = 849 * this.per_x;
		this.up3btn.y = 180 * this.per_y;
		this.up3btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "up" + "3" + "btnpress");
		this.up3btn.name = "up" + "3" + "btn";
		this.puzzleswfinit(this.up3btn);
		this.down0btn = new MovieClip("Flashs/numlcommon.swf:" + "downbtn");
		this.down0btn.x = 465 * this.per_x;
		this.down0btn.y = 540 * this.per_y;
		this.down0btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "down" + "0" + "btnpress");
		this.down0btn.name = "down" + "0" + "btn";
		this.puzzleswfinit(this.down0btn);
		this.down1btn = new MovieClip("Flashs/numlcommon.swf:" + "downbtn");
		this.down1btn.x = 593 * this.per_x;
		this.down1btn.y = 540 * this.per_y;
		this.down1btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "down" + "1" + "btnpress");
		this.down1btn.name = "down" + "1" + "btn";
		this.puzzleswfinit(this.down1btn);
		this.down2btn = new MovieClip("Flashs/numlcommon.swf:" + "downbtn");
		this.down2btn.x = 721 * this.per_x;
		this.down2btn.y = 540 * this.per_y;
		this.down2btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "down" + "2" + "btnpress");
		this.down2btn.name = "down" + "2" + "btn";
		this.puzzleswfinit(this.down2btn);
		this.down3btn = new MovieClip("Flashs/numlcommon.swf:" + "downbtn");
		this.down3btn.x = 849 * this.per_x;
		this.down3btn.y = 540 * this.per_y;
		this.down3btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "down" + "3" + "btnpress");
		this.down3btn.name = "down" + "3" + "btn";
		this.puzzleswfinit(this.down3btn);
		this.num0clip.gotoAndStop(this.localword[0]);
		this.num1clip.gotoAndStop(this.localword[1]);
		this.num2clip.gotoAndStop(this.localword[2]);
		this.num3clip.gotoAndStop(this.localword[3]);
		// A dial value of 0 is shown on frame 10, the frame the buttons use for zero.
		if (this.localword[0] == 0)
		{
			this.num0clip.gotoAndStop(10);
		}
		if (this.localword[1] == 0)
		{
			this.num1clip.gotoAndStop(10);
		}
		if (this.localword[2] == 0)
		{
			this.num2clip.gotoAndStop(10);
		}
		if (this.localword[3] == 0)
		{
			this.num3clip.gotoAndStop(10);
		}
		this.returnbtn = new MovieClip("Flashs/numlcommon.swf:" + "returnbtn");
		this.returnbtn.x = 140 * this.per_x;
		// The return button sits 140 scaled units from the bottom-left corner, and the unpack
		// buttons sit at the same distance from the bottom-right corner.
		this.returnbtn.y = this.hh - 140 * this.per_y;
		// Return fires on release, while the dials and unpack fire on press.
		this.returnbtn.addGameObjectEventListener(MouseEvent.MOUSE_UP, this.gameObject, "returnbtnpress");
		this.returnbtn.name = "returnbtn";
		this.puzzleswfinit(this.returnbtn);
		this.unpackbtn = new MovieClip("Flashs/numlcommon.swf:" + "unpackbtn");
		this.unpackbtn.x = this.ww - 140 * this.per_x;
		this.unpackbtn.y = this.hh - 140 * this.per_y;
		this.unpackbtn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "unpackbtnpress");
		this.unpackbtn.name = "unpackbtn";
		this.puzzleswfinit(this.unpackbtn);
		// The green overlay shares the unpack button's position and rests on its last frame until
		// a failed attempt replays it.
		this.unpackbtngr = new MovieClip("Flashs/numlcommon.swf:" + "unpackbtngreen");
		this.unpackbtngr.x = this.ww - 140 * this.per_x;
		this.unpackbtngr.y = this.hh - 140 * this.per_y;
		this.unpackbtngr.name = "unpackbtngr";
		this.puzzleswfinit(this.unpackbtngr);
		this.unpackbtngr.gotoAndStop(this.unpackbtngr.totalFrames);
		}
		
		/// <summary>
		/// Removes by the names puzzleopen assigned, so names changed in one method must also be
		/// changed in the other.
		/// </summary>
		public virtual void puzzleremove()
		{
		for (int i = 0; i < 4; ++i)
		{
			this.removeswf("num" + i.ToString() + "clip");
			this.removeswf("up" + i.ToString() + "btn");
			this.removeswf("down" + i.ToString() + "btn");
		}
		this.removeswf("puzzleback");
		this.removeswf("unpackbtn");
		this.removeswf("unpackbtngr");
		this.removeswf("returnbtn");
		this.removeswf("successclip");
		this.removeswf("unpackbtngreen");
		}
		
		public virtual void up0btnpress()
		{
		// Wraps 10 to 1, otherwise adds 1; the frame shown equals the new value. Button frame 2
		// starts its press animation.
		if (this.localword[0] == 10)
		{
			this.localword[0] = 1;
		}
		else
		{
			this.localword[0] = this.localword[0] + 1;
		}
		this.num0clip.gotoAndStop(this.localword[0]);
		this.up0btn.gotoAndPlay(2);
		this.randomtak();
		}
		
		/// <summary>
		/// Same as up0btnpress for column 1.
		/// </summary>
		public virtual void up1btnpress()
		{
		if (this.localword[1] == 10)
		{
			this.localword[1] = 1;
		}
		else
		{
			this.localword[1] = this.localword[1] + 1;
		}
		this.num1clip.gotoAndStop(this.localword[1]);
		this.up1btn.gotoAndPlay(2);
		this.randomtak();
		}
		
		public virtual void up2btnpress()
		{
		if (this.localword[2] == 10)
		{
			this.localword[2] = 1;
		}
		else
		{
			this.localword[2] = this.localword[2] + 1;
		}
		this.num2clip.gotoAndStop(this.localword[2]);
		this.up2btn.gotoAndPlay(2);
		this.randomtak();
		}
		
		public virtual void up3btnpress()
		{
		if (this.localword[3] == 10)
		{
			this.localword[3] = 1;
		}
		else
		{
			this.localword[3] = this.localword[3] + 1;
		}
		this.num3clip.gotoAndStop(this.localword[3]);
		this.up3btn.gotoAndPlay(2);
		this.randomtak();
		}
		
		public virtual void down0btnpress()
		{
		// Wraps 1 to 10 (the zero), otherwise subtracts 1.
		if (this.localword[0] == 1)
		{
			this.localword[0] = 10;
		}
		else
		{
			this.localword[0] = this.localword[0] - 1;
		}
		this.num0clip.gotoAndStop(this.localword[0]);
		this.down0btn.gotoAndPlay(2);
		this.randomtak();
		}
		
		/// <summary>
		/// Same as down0btnpress for column 1.
		/// </summary>
		public virtual void down1btnpress()
		{
		if (this.localword[1] == 1)
		{
			this.localword[1] = 10;
		}
		else
		{
			this.localword[1] = this.localword[1] - 1;
		}
		this.num1clip.gotoAndStop(this.localword[1]);
		this.down1btn.gotoAndPlay(2);
		this.randomtak();
		}
		
		public virtual void down2btnpress()
		{
		if (this.localword[2] == 1)
		{
			this.localword[2] = 10;
		}
		else
		{
			this.localword[2] = this.localword[2] - 1;
		}
		this.num2clip.gotoAndStop(this.localword[2]);
		this.down2btn.gotoAndPlay(2);
		this.randomtak();
		}
		
		public virtual void down3btnpress()
		{
		if (this.localword[3] == 1)
		{
			this.localword[3] = 10;
		}
		else
		{
			this.localword[3] = this.localword[3] - 1;
		}
		this.num3clip.gotoAndStop(this.localword[3]);
		this.down3btn.gotoAndPlay(2);
		this.randomtak();
		}
		
		public virtual void returnbtnpress()
		{
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "click_back");
		// Passes this object's parent to the game manager, so this object must have a parent.
		GameObject.FindGameObjectWithTag("gamemanager").SendMessage("puzzleclose", this.transform.parent.gameObject);
		}
		
		public virtual void unpackbtnpress()
		{
		// Compares element by element; since the code has no 0 and the dials use 10 only for zero,
		// a match needs every digit to be equal.
		if (this.password.SequenceEqual(this.localword))
		{
			this.successarrange();
		}
		else
		{
			this.missnumber++;
			// On difficulty 0 the 7th miss shows a hint and drops the count to 5, so a hint
			// follows every 2 misses after that; on difficulty 1 the 12th miss shows a hint and
			// drops the count to 7, so one follows every 5 misses.
			if (this.missnumber > 6 + PlayerPrefs.GetInt("difficult") * 5)
			{
				this.missnumber -= 2 + PlayerPrefs.GetInt("difficult") * 3;
				this.showhint();
			}
			this.unpackbtngr.gotoAndPlay(1);
			GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "click_numlfalse");
		}
		}
		
		public virtual void showhint()
		{
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "good_combine");
		this.hintclip = new MovieClip("Flashs/numlcommon.swf:" + "hintclip");
		this.hintclip.gotoAndStop(6);
		this.hintclip.x = this.ww / 2;
		this.hintclip.y = this.hh / 2;
		this.hintclip.scaleX = this.per_x * 2;
		this.hintclip.scaleY = this.per_y * 2.2f;
		this.hintclip.name = "hintclip";
		this.hintclip.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "hintpress");
		// hintdelete takes 0.02 off per frame and removes the clip below 0.1, so from alpha 3
		// about 146 frames pass after the tap before it disappears.
		this.hintclip.alpha = 3;
		this.stage.addChild(this.hintclip);
		}
		
		public virtual void hintpress()
		{
		// Dropping the tap listener stops further taps from adding more fade handlers.
		this.hintclip.removeGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "hintpress");
		this.hintclip.addEventListener(CEvent.ENTER_FRAME, e => this.hintdelete());
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "click_back");
		}
		
		public virtual void hintdelete()
		{
		// Runs once per frame through the ENTER_FRAME handler that hintpress adds.
		this.hintclip.alpha = this.hintclip.alpha - 0.02f;
		if (this.hintclip.alpha >= 0.1f)
		{
			return;
		}
		this.removeswf("hintclip");
		return;
		}
		
		public virtual void successarrange()
		{
		// Removes the dials and their buttons, plus unpack and return below; the background and
		// green overlay stay until the puzzle closes.
		for (int i = 0; i < 4; ++i)
		{
			this.removeswf("num" + i.ToString() + "clip");
			this.removeswf("up" + i.ToString() + "btn");
			this.removeswf("down" + i.ToString() + "btn");
		}
		this.removeswf("unpackbtn");
		this.removeswf("returnbtn");
		this.transform.parent.gameObject.SendMessage("unlocksuccess");
		this.unpackbtngr.gotoAndStop(this.unpackbtngr.totalFrames);
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "good_numl");
		this.successclip = new MovieClip("Flashs/numlcommon.swf:" + "successclip");
		this.successclip.x = this.ww / 2;
		this.successclip.y = this.hh / 2;
		this.successclip.name = "successclip";
		// The handler is attached before the clip goes on the stage; successdelete then checks the
		// playback position every frame.
		this.successclip.addEventListener(CEvent.ENTER_FRAME, e => this.successdelete());
		this.puzzleswfinit(this.successclip);
		this.successclip.gotoAndPlay(1);
		}
		
		public virtual void successdelete()
		{
		// Waits until the clip is within two frames of its end; with 30 frames this means frame
		// 28. Then it removes the clip, closes through returnbtnpress (which also plays its sound)
		// and sends flashgo 3 to the ui_screen object.
		if (this.successclip.currentFrame < this.successclip.totalFrames - 2)
		{
			return;
		}
		this.removeswf("successclip");
		this.returnbtnpress();
		GameObject obj = GameObject.FindGameObjectWithTag("ui_screen");
		obj.SendMessage("flashgo", 3);
		}
		
		/// <summary>
		/// Shuffles the array in place, walking from the end; Range(0, a + 1) includes a, so an
		/// element can stay where it is.
		/// </summary>
		public virtual void shuffle(int[] target)
		{
		for (int a = target.Length - 1; a > 0; --a)
		{
			int i = UnityEngine.Random.Range(0, a + 1);
			int temp = target[a];
			target[a] = target[i];
			target[i] = temp;
		}
		}
	#endregion
}
