/*
 * Drives the start menu on a Flash-style stage: a company intro, then a title with a language
 * flag, then a main menu whose buttons lead to a tutorial, a difficulty picker with a yes/no
 * confirm, a save-slot loader, or quitting. Start computes screen scale factors against a 1280×800
 * layout and a month-and-day counter, and stores platform and payment flags in PlayerPrefs. On
 * Android it may show an update prompt instead of the intro. Clips are added to one shared stage
 * under string names and later removed by those same names. Frame-driven steps run from
 * ENTER_FRAME handlers, and button presses reach methods by their name through
 * addGameObjectEventListener, so renaming a handler method breaks its button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using p = pumpkin.display;
using P = pumpkin.events;
using po = pumpkin.swf;

public class startmenucamera : MonoBehaviour {
	/// <summary>
	/// Screen size in pixels, read once in Start; later resolution changes are not picked up.
	/// </summary>
	private float ww;
	private float hh;
	/// <summary>
	/// Ratio of screen size to the 1280×800 layout; layout positions and scales are multiplied by
	/// these, e.g. a 1920×1200 screen gives 1.5 on both axes.
	/// </summary>
	private float per_x;
	private float per_y;
	/// <summary>
	/// Stage of the MovieClipOverlayCameraBehaviour on this object; every clip here is added to and
	/// removed from it.
	/// </summary>
	private p.Stage stage;
	private int count;
	/// <summary>
	/// Object tagged "viewcamera" that receives the "oneshotsound" sound requests and the
	/// "nextcinema" message.
	/// </summary>
	private GameObject viewcamera;
	/// <summary>
	/// Context key for the yes/no dialog ("gameclose", "zerook", "hardok", "easyok"); it picks the
	/// question clip and what yesbuttonpress does, so it must not change while the dialog is open.
	/// </summary>
	private string localwindow;
	private int age_local;
	public p.MovieClip company;
	public p.MovieClip gametitle;
	public p.MovieClip blackout;
	public p.MovieClip flags;
	public p.MovieClip flagframe;
	public p.MovieClip updateback;
	public p.MovieClip btn_update;
	public p.MovieClip btn_later;
	public p.MovieClip launchedbox;
	/// <summary>
	/// Current time and date captured in Start and stored boxed as object; the "MM/dd/yyyy" text in
	/// theDate is what localage and localday are parsed from.
	/// </summary>
	public System.Object theTime;
	public System.Object theDate;
	public System.Object theYear;
	public System.Object theMonth;
	public System.Object theDay;
	public System.Object theHour;
	public System.Object theMinute;

	/// <summary>
	/// Month counter (year × 12 + month) and day counter (localage × 31 + day) used by the
	/// update-window check.
	/// </summary>
	public int localage;
	public int localday;
	/// <summary>
	/// True when the update prompt should be shown; mirrored into the "updatebool" PlayerPrefs key.
	/// </summary>
	public bool updatebool;
	public string existurl = "http://updates.example/urlsecond.txt";
	public string pcplayurl = "http://updates.example/pcplay.txt";
	/// <summary>
	/// Start of the allowed window in localday units; with useday it forms the range period ≤
	/// localday &lt; period + useday.
	/// </summary>
	public int period;
	/// <summary>
	/// Length of that window: 300 on Android, 150 on PC; the iOS branch does not assign it.
	/// </summary>
	public int useday;

	public p.MovieClip text_tuto;
	public p.MovieClip text_newgame;
	public p.MovieClip text_close;
	public p.MovieClip text_load;
	public p.MovieClip frame_tuto;
	public p.MovieClip frame_newgame;
	public p.MovieClip frame_close;
	public p.MovieClip frame_load;
	public p.MovieClip yesnoback;
	public p.MovieClip text_yesnoask;
	public p.MovieClip yesbutton;
	public p.MovieClip nobutton;
	public p.MovieClip tutoclip;
	public p.MovieClip tutotext;
	public p.MovieClip arrowleft;
	public p.MovieClip arrowright;
	/// <summary>
	/// Current tutorial page; 1 to 4 show a page, 0 and 5 return to the main menu.
	/// </summary>
	public int tutopage;

	public p.MovieClip text_zero;
	public p.MovieClip text_hard;
	public p.MovieClip text_lastback;
	public p.MovieClip text_easy;
	public p.MovieClip frame_zero;
	public p.MovieClip frame_hard;
	public p.MovieClip frame_easy;
	public p.MovieClip chooseslottext;
	public p.MovieClip slotblood;
	public p.MovieClip slottext;
	public p.MovieClip slotwindow;
	public p.MovieClip number;
	public p.MovieClip difficulticon;
	public p.MovieClip returnbtn;
	public p.MovieClip movebackclip;
	/// <summary>
	/// Platform switches read once in Start; the first true one of is_ios, is_and, is_pc in that
	/// order decides the "device" PlayerPrefs value, while is_pay sets "payment" separately.
	/// </summary>
	public bool is_ios;
	public bool is_and;
	public bool is_pc;
	public bool is_pay;

	public IEnumerator Start(){
		
		bool trued=true;
		viewcamera = GameObject.FindGameObjectWithTag ("viewcamera").gameObject;
		// A zero "langnumber", which is also what GetInt returns for a missing key, becomes index
		// 3 before any text clip picks its language frame.
		if (PlayerPrefs.GetInt ("langnumber") == null || PlayerPrefs.GetInt ("langnumber") == 0) {
			PlayerPrefs.SetInt("langnumber",3);
		}
		stage = ((MovieClipOverlayCameraBehaviour)GetComponent (typeof(MovieClipOverlayCameraBehaviour))).stage;
		ww = Screen.width;
		hh = Screen.height;
		per_x = ww/1280;
		per_y = hh/800;
		count = 0;
		theTime = System.DateTime.Now.ToString("hh:mm:ss");
		theDate = System.DateTime.Now.ToString("MM/dd/yyyy");
		theYear = System.DateTime.Now.Year;
		theMonth = System.DateTime.Now.Month;
		theDay = System.DateTime.Now.Day;
		theHour = System.DateTime.Now.Hour;
		theMinute = System.DateTime.Now.Minute;
		// Substring(6,4) is the year, (0,2) the month and (3,2) the day. For year 100, month 2,
		// day 5: localage = 1202 and localday = 1202 × 31 + 5 = 37267. Every month takes 31
		// counter values whatever its real length.
		localage = int.Parse(theDate.ToString().Substring(6,4)) * 12 + int.Parse(theDate.ToString().Substring(0,2));
		localday = localage * 31 + int.Parse(theDate.ToString().Substring(3,2));
		// Cleared first so the flag is 0 unless a platform check below sets it.
		PlayerPrefs.SetInt ("updatebool", 0);

		period = 750298;
		if (is_ios == trued){
			PlayerPrefs.SetString ("device", "ios");
		}
		else if (is_and == trued) {
			useday = 300;
			PlayerPrefs.SetString ("device", "and");
		}
		else if (is_pc == trued) {
			useday = 150;
			PlayerPrefs.SetString ("device", "pc");
			// Started as its own coroutine because it may wait for a download; Start does not wait
			// for it, and companyarrange reacts to the flag only on Android, so the PC result only
			// changes the stored "updatebool".
			StartCoroutine(pcplaydetect());
		}
		if (is_pay == trued) {
			PlayerPrefs.SetInt ("payment", 1);
		} else {
			PlayerPrefs.SetInt ("payment", 0);
			}
		Debug.Log ("this limit day : " + (period + useday));
		if (PlayerPrefs.GetString ("device") == "and") {
			// Inside the window the prompt is skipped; before or after it the flag is set and
			// companyarrange shows the update prompt instead of the intro. With useday 300,
			// localday = period + 299 is still inside, period + 300 is not.
			if (localday > period - 1 && localday < period + useday) {
				updatebool = false;
				PlayerPrefs.SetInt ("updatebool", 0);
			} else {
				updatebool = true;
				PlayerPrefs.SetInt ("updatebool", 1);
			}
		}
		Debug.Log ("period : " + period + "    localday : " + localday);
		companyarrange ();
		// Half-second pause after the intro starts, then the save slots are checked and the
		// launched box is added.
		yield return new WaitForSeconds(0.5f);
		savefiledetect();
		sequeldetect ();
	}
	public void sequeldetect(){

		// Places the "launchedbox" clip at layout position (55, 60) converted to screen units;
		// pressing it calls updatepress by name.
		launchedbox = new p.MovieClip ("Flashs/intro.swf:" + "launchedbox");
		launchedbox.scaleX = per_x;
		launchedbox.scaleY = per_y;
		launchedbox.x = 55 * per_x;
		launchedbox.y = 60 * per_y;
		launchedbox.name = "launchedbox";
		launchedbox.addGameObjectEventListener(P.MouseEvent.MOUSE_DOWN,this.gameObject,"updatepress");
		stage.addChild (launchedbox);
	}
	public IEnumerator pcplaydetect(){
		// Same window test as Android; only outside it is the text at pcplayurl downloaded.
		if (localday > period - 1 && localday < period + useday) {
			updatebool = false;
			PlayerPrefs.SetInt("updatebool",0);
		} else {
		    updatebool = true;
			PlayerPrefs.SetInt("updatebool",1);
			WWW www = new WWW (pcplayurl);
			yield return www;
			string htmltxt = www.text;
			htmltxt.ToString();
			Debug.Log ("pcplay is :" + htmltxt);
			// A reply whose first five characters are "allow" clears the flag and anything else
			// sets it; replies shorter than five characters are compared whole, so Substring never
			// reads past the end.
			string addr = htmltxt.Length >= 5 ? htmltxt.Substring (0, 5) : htmltxt;
			if (addr == "allow") {
				updatebool = false;
				PlayerPrefs.SetInt ("updatebool", 0);
			} else {
				updatebool = true;
				PlayerPrefs.SetInt ("updatebool", 1);
			}
		}
	}
	public void savefiledetect(){
		// slotcount drops by one for each of slots 1 to 3 with no "_savecount" key, so it reaches
		// 0 only when all three are missing, and then the language is reset to index 3.
		int slotcount = 3;
		for(int slot=1; slot < 4; slot++){
			if(!PlayerPrefs.HasKey (slot + "_savecount")){slotcount--;}
			// Any slot whose count is below 1, including a missing key read as 0, gets zeroed
			// placeholders; slotrefresh reads fixed character positions of "_date" and "_time",
			// which need at least 10 and 8 characters.
			if(PlayerPrefs.GetInt (slot + "_savecount") < 1){
				PlayerPrefs.SetInt(slot + "_savecount", 0);
				PlayerPrefs.SetFloat(slot + "_workprocess", 0);
				PlayerPrefs.SetInt(slot + "_difficult", 0);
				PlayerPrefs.SetString(slot + "_date", "00/00/0000");
				PlayerPrefs.SetString(slot + "_time", "00:00:00");
			}
		}
		if( slotcount < 1 ) {setlocallanguage(3);}
		if (PlayerPrefs.GetInt ("langnumber") == 0 || PlayerPrefs.GetInt ("langnumber") == null) {setlocallanguage(3);}
	}
	/// <summary>
	/// Maps index 1 to 10 to a language name and always stores the index as "langnumber", even
	/// outside 1 to 10 where no name is written; fractional values match no name and are truncated
	/// by the cast.
	/// </summary>
	public void setlocallanguage(float num){
		if(num == 1){PlayerPrefs.SetString("language","korea");}
		if(num == 2){PlayerPrefs.SetString("language","japan");}
		if(num == 3){PlayerPrefs.SetString("language","america");}
		if(num == 4){PlayerPrefs.SetString("language","spain");}// 스페인어권
		if(num == 5){PlayerPrefs.SetString("language","france");}// 프랑스어권
		if(num == 6){PlayerPrefs.SetString("language","russia");}// 러시아
		if(num == 7){PlayerPrefs.SetString("language","germany");}// 독일어
		if(num == 8){PlayerPrefs.SetString("language","indonesia");}// 인도네시아어
		if(num == 9){PlayerPrefs.SetString("language","thai");}// 태국어
		if(num == 10){PlayerPrefs.SetString("language","china");}
		PlayerPrefs.SetInt("langnumber",(int)num);
	}
	/// <summary>
	/// Converts a clip from layout to screen units by setting scale to per_x/per_y and multiplying
	/// its current x and y, so callers set x and y in 1280×800 units before calling; a clip
	/// positioned after this call must get screen units, which is why frame clips copy the
	/// converted x/y of their text clip.
	/// </summary>
	public void introswfinit(p.MovieClip targetswf , string namae){
		targetswf.scaleX = per_x;
		targetswf.scaleY = per_y;
		targetswf.x = targetswf.x * per_x;
		targetswf.y = targetswf.y * per_y;
		targetswf.looping = false;
		targetswf.gotoAndPlay (1);
		targetswf.name = namae;
		stage.addChild(targetswf);
		// Names that begin or end with "text" (text_tuto, text_yesbutton and so on) are stopped on
		// the frame matching the language index; such clips hold one frame per language. A name
		// shorter than four characters would make Substring throw.
		if(targetswf.name.Substring(0,4) == "text" || targetswf.name.Substring(targetswf.name.Length-4,4) == "text"){targetswf.gotoAndStop(PlayerPrefs.GetInt("langnumber"));}
	}
	public void screenswfinit(p.MovieClip targetswf , string namae){
		// Centers the clip on screen at double scale; any x and y set before the call are
		// overwritten.
		targetswf.scaleX = per_x * 2;
		targetswf.scaleY = per_y * 2;
		targetswf.x = ww/2;
		targetswf.y = hh/2;
		targetswf.looping = false;
		targetswf.gotoAndPlay (1);
		targetswf.name = namae;
		stage.addChild(targetswf);
	}
	public void removeswf(string namae){
		// Missing names are ignored, so remove lists may name clips that were never added.
		if (stage.getChildByName (namae) != null) {
			stage.removeChild (stage.getChildByName (namae));
		}
	}
	public void companyremove(){
		// On frame 38 the company sound plays; once the clip is on its last two frames (with 60
		// frames, frame 59 or 60) the title is built and the company clip removed.
		if (company.currentFrame == 38) {viewcamera.SendMessage("oneshotsound","companyshot");}

		if (company.currentFrame > company.totalFrames - 2) {
			titlearrange ();
			removeswf("company");
		}
	}
	/// <summary>
	/// These private CEvent overloads are the ones registered as ENTER_FRAME handlers; each
	/// forwards to the public no-argument version.
	/// </summary>
	private void companyremove(P.CEvent e){
		companyremove();
	}
	public void blackoutremove(){
		// Reads the company clip's frame, not the blackout's, so the blackout goes away when the
		// company animation reaches its last three frames.
		if (company.currentFrame > company.totalFrames - 3) {
			removeswf("blackout");
		}
	}
	private void blackoutremove(P.CEvent e){
		blackoutremove();
	}
	public void titlefullframe(){
		// Once the title is within its last 21 frames the main menu is built, and the listener is
		// removed in the same step so mainmenuarrange runs only once for this title.
		if (gametitle.currentFrame > gametitle.totalFrames - 22) {
			mainmenuarrange();
			gametitle.removeEventListener(P.CEvent.ENTER_FRAME,titlefullframe);
		}
	}
	private void titlefullframe(P.CEvent e){
		titlefullframe();
	}
	public void flagframepress(){
		flagframe.gotoAndPlay (1);
		viewcamera.SendMessage("oneshotsound","click_confirm");
		// Cycles the language index 1 → 2 → … → 10 → 1, e.g. 3 becomes 4 and 10 becomes 1.
		int i = PlayerPrefs.GetInt("langnumber");
		if (i == 10) {
			i = 1;
		} else {
			i++;
		} 
		// setlanguage and setlocallanguage both write "language"; setlocallanguage runs last, so
		// for index 9 its name is the one that stays stored.
		setlanguage(i);
		flags.gotoAndStop(i);
		// text_tuto stays null until the main menu is built; the other text clips are created in
		// the same mainmenuarrange call, so this one check stands for all of them.
		if (text_tuto != null) {
			text_tuto.gotoAndStop (i);
			text_newgame.gotoAndStop (i);
			text_close.gotoAndStop (i);
			text_load.gotoAndStop (i);
			text_zero.gotoAndStop (i);
			text_hard.gotoAndStop (i);
			text_lastback.gotoAndStop (i);
			text_easy.gotoAndStop (i);
		}
		setlocallanguage (i);
	}
	/// <summary>
	/// Same index-to-name mapping as setlocallanguage except at index 9; also stores the index.
	/// </summary>
	public void setlanguage(float num){
		if(num == 1){PlayerPrefs.SetString("language","korea");}
		if(num == 2){PlayerPrefs.SetString("language","japan");}
		if(num == 3){PlayerPrefs.SetString("language","america");}
		if(num == 4){PlayerPrefs.SetString("language","spain");}//스페인어권
		if(num == 5){PlayerPrefs.SetString("language","france");}//프랑스어권
		if(num == 6){PlayerPrefs.SetString("language","russia");}//러시아
		if(num == 7){PlayerPrefs.SetString("language","germany");}//독일어
		if(num == 8){PlayerPrefs.SetString("language","indonesia");}//인도네시아어
		if(num == 9){PlayerPrefs.SetString("language","portugal");}// 포루투갈
		if(num == 10){PlayerPrefs.SetString("language","china");}
		PlayerPrefs.SetInt("langnumber",(int)num);
	}
	public void companyarrange(){
		bool trued=true;
		Debug.Log ("???");
		// On Android with the flag set only the update prompt is shown, so the intro, title and
		// menu never start.
		if (updatebool == trued && PlayerPrefs.GetString ("device") == "and") {
			updateopen ();
		} else {
			viewcamera.SendMessage("oneshotsound","company");
			blackout = new p.MovieClip ("Flashs/footcircle.swf:" + "blackout");
			blackout.x = 640 * per_x;
			blackout.y = 400 * per_y;
			blackout.addEventListener (P.CEvent.ENTER_FRAME, blackoutremove);
			screenswfinit (blackout, "blackout");
			// screenswfinit sets double scale and centers the clip; the blackout is then enlarged
			// to eight times the layout scale.
			blackout.scaleX = 8 * per_x;
			blackout.scaleY = 8 * per_y;
			company = new p.MovieClip ("Flashs/intro.swf:" + "company");

			// Layout units; introswfinit converts them to screen units.
			company.x = 640;
			company.y = 400;
			company.addEventListener (P.CEvent.ENTER_FRAME, companyremove);
			introswfinit (company, "company");
		}
	}
	/// <summary>
	/// Builds a centered background and two buttons at double scale; the buttons call updatepress
	/// and laterpress by name.
	/// </summary>
	public void updateopen(){
		updateback = new p.MovieClip ("Flashs/intro.swf:" + "updateback");
		updateback.looping = false;
		updateback.scaleX = per_x*2 ;
		updateback.scaleY = per_y * 2;
		updateback.x = ww / 2;
		updateback.y = hh / 2;
		updateback.name = "updateback";
		stage.addChild (updateback);
		btn_update = new p.MovieClip ("Flashs/intro.swf:" + "btn_update");
		btn_update.looping = false;
		btn_update.scaleX = per_x*2 ;
		btn_update.scaleY = per_y * 2;
		btn_update.x = 90 * per_x;
		btn_update.y = 505 * per_y;
		btn_update.addGameObjectEventListener(P.MouseEvent.MOUSE_DOWN,gameObject,"updatepress");
		stage.addChild (btn_update);
		btn_later = new p.MovieClip ("Flashs/intro.swf:" + "btn_later");
		btn_later.looping = false;
		btn_later.scaleX = per_x*2 ;
		btn_later.scaleY = per_y * 2;
		btn_later.x = 514 * per_x;
		btn_later.y = 505 * per_y;
		btn_later.addGameObjectEventListener(P.MouseEvent.MOUSE_DOWN,gameObject,"laterpress");
		stage.addChild (btn_later);
	}
	public void updatepress(){
		// Opens the store page on every platform except iOS; on iOS the press does nothing.
		if (is_ios == false) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=APP_PACKAGE_ID");
		}
	}
	public void laterpress(){
		// Declining the update closes the application.
		Application.Quit ();
	}
	public void titlearrange(){
		viewcamera.SendMessage("oneshotsound","title");
		gametitle = new p.MovieClip ("Flashs/intro.swf:" + "gametitle");
		gametitle.x = 640;
		gametitle.y = 150;
		// This listener later builds the main menu through titlefullframe.
		gametitle.addEventListener (P.CEvent.ENTER_FRAME, titlefullframe);
		introswfinit (gametitle, "gametitle");
		flags = new p.MovieClip ("Flashs/intro.swf:" + "flags");
		flags.x = 1083;
		flags.y = 135;
		introswfinit (flags, "flags");
		// The flags clip holds one frame per language; it shows the frame for the current index.
		flags.gotoAndStop (PlayerPrefs.GetInt("langnumber"));
		flagframe = new p.MovieClip ("Flashs/intro.swf:" + "flagframe");
		flagframe.addGameObjectEventListener(P.MouseEvent.MOUSE_DOWN,gameObject,"flagframepress");
		introswfinit (flagframe, "flagframe");
		// Set after conversion, so it copies the flags clip's screen position directly.
		flagframe.x = flags.x;
		flagframe.y = flags.y;
	}
	public void mainmenuarrange(){
		// Each call creates fresh clips for both the main menu and the new-game submenu;
		// newmenuarrange only positions and adds the submenu text clips, so it depends on this
		// method having run first. text_lastback is recreated without a listener, and
		// newmenuarrange or slotinit attaches the one that path needs.
		removeswf ("company");
		text_tuto = new p.MovieClip ("Flashs/save.swf:" + "btntext_tuto");
		text_newgame = new p.MovieClip ("Flashs/intro.swf:" + "btntext_newgame");
		text_close = new p.MovieClip ("Flashs/save.swf:" + "btntext_close");
		text_load = new p.MovieClip ("Flashs/save.swf:" + "btntext_load");
		frame_tuto = new p.MovieClip ("Flashs/save.swf:" + "buttonframe");
		frame_newgame = new p.MovieClip ("Flashs/save.swf:" + "buttonframe");
		frame_close = new p.MovieClip ("Flashs/save.swf:" + "buttonframe");
		frame_load = new p.MovieClip ("Flashs/save.swf:" + "buttonframe");

		text_zero = new p.MovieClip ("Flashs/intro.swf:" + "btntext_zero");
		text_hard = new p.MovieClip ("Flashs/intro.swf:" + "btntext_hard");
		text_lastback = new p.MovieClip ("Flashs/intro.swf:" + "btntext_lastback");
		text_easy = new p.MovieClip ("Flashs/intro.swf:" + "btntext_easy");
		frame_hard = new p.MovieClip ("Flashs/save.swf:" + "buttonframe");
		frame_easy = new p.MovieClip ("Flashs/save.swf:" + "buttonframe");



		text_tuto.x = 343;
		text_tuto.y = 411;
		introswfinit (text_tuto, "text_tuto");
		text_newgame.x = 966;
		text_newgame.y = 411;
		introswfinit (text_newgame, "text_newgame");
		text_close.x = 343;
		text_close.y = 670;
		introswfinit (text_close, "text_close");
		text_load.x = 966;
		text_load.y = 670;
		introswfinit (text_load, "text_load");

		frame_tuto = new p.MovieClip ("Flashs/save.swf:" + "buttonframe");
		introswfinit (frame_tuto, "frame_tuto");
		// The frame clip takes the text clip's already converted position and carries the press
		// handler; the text under it has none.
		frame_tuto.x = text_tuto.x;
		frame_tuto.y = text_tuto.y;
		frame_tuto.addGameObjectEventListener(P.MouseEvent.MOUSE_DOWN,gameObject,"tutorialpress");
		introswfinit (frame_newgame, "frame_newgame");
		frame_newgame.x = text_newgame.x;
		frame_newgame.y = text_newgame.y;
		frame_newgame.addGameObjectEventListener(P.MouseEvent.MOUSE_DOWN,gameObject,"newgamepress");
		introswfinit (frame_close, "frame_close");
		frame_close.x = text_close.x;
		frame_close.y = text_close.y;
		frame_close.addGameObjectEventListener(P.MouseEvent.MOUSE_DOWN,gameObject,"closepress");
		introswfinit (frame_load, "frame_load");
		frame_load.x = text_load.x;
		frame_load.y = text_load.y;
		frame_load.addGameObjectEventListener(P.MouseEvent.MOUSE_DOWN,gameObject,"loadpress");

	}
	public void yesnoask(){
		viewcamera.SendMessage("oneshotsound","click_confirm");
		// The question clip's symbol and stage name are both "text_ask" + localwindow, e.g.
		// "text_askgameclose"; the yes and no buttons are named with a "text" prefix so
		// introswfinit shows them in the current language.
		yesnoback = new p.MovieClip ("Flashs/save.swf:" + "yesnoback");
		yesnoback.name = "yesnoback";
		screenswfinit (yesnoback, "yesnoback");
		yesnoback.gotoAndPlay (1);
		text_yesnoask = new p.MovieClip ("Flashs/intro.swf:" + "text_ask" + localwindow);
		text_yesnoask.x = 640;
		text_yesnoask.y = 300;
		introswfinit (text_yesnoask, "text_ask" + localwindow);
		yesbutton = new p.MovieClip ("Flashs/save.swf:" + "yesbutton");
		yesbutton.x = 380;
		yesbutton.y = 450;
		yesbutton.addGameObjectEventListener(P.MouseEvent.MOUSE_DOWN,gameObject,"yesbuttonpress");
		introswfinit (yesbutton, "text_yesbutton");
		nobutton = new p.MovieClip ("Flashs/save.swf:" + "nobutton");
		nobutton.x = 865;
		nobutton.y = 450;
		nobutton.addGameObjectEventListener(P.MouseEvent.MOUSE_DOWN,gameObject,"nobuttonpress");
		introswfinit (nobutton, "text_nobutton");
	}
	public void closepress(){
		localwindow = "gameclose";
		yesnoask ();
	}
	public void tutorialpress(){
		viewcamera.SendMessage("oneshotsound","click_confirm");
		localwindow = "tutorial";
		tutopage = 1;
		mainmenuremove ();
		tutoinit (tutopage);
	}
	public void tutoremove(){
		removeswf("tutoclip");
		removeswf("tutotext");
		removeswf("arrowleft");
		removeswf("arrowright");
	}
	public void tutoinit(int page){
		// Clears the previous page first. Pages 0 and 5 return to the main menu; pages 1 to 4 show
		// the tutorial clip on that frame plus a "tuto{n}text" clip in the current language.
		tutoremove ();
		if (page == 0 || page == 5) {mainmenuarrange();}
		else {
			tutoclip = new p.MovieClip ("Flashs/savenext.swf:" + "tutoclip");
			screenswfinit (tutoclip, "tutoclip");
			tutoclip.gotoAndStop (page);
			// Builds the symbol from the tutopage field rather than page; every caller passes
			// tutopage, so both hold the same value.
			tutotext = new p.MovieClip ("Flashs/savenext.swf:" + "tuto" + tutopage.ToString() + "text");
			screenswfinit (tutotext, "tutotext");
			tutotext.gotoAndStop(PlayerPrefs.GetInt("langnumber"));
			// Page 1's left button is a back icon and page 4's right button a finish icon;
			// pressing them moves to page 0 or 5, which leave the tutorial.
			if (page == 1) {arrowleft = new p.MovieClip ("Flashs/savenext.swf:" + "backicon");} else {
				arrowleft = new p.MovieClip ("Flashs/savenext.swf:" + "arrow_left");
			}
			arrowleft.x = 100;
			arrowleft.y = 400;
			arrowleft.addGameObjectEventListener(P.MouseEvent.MOUSE_DOWN,gameObject,"tutoleftpress");
			introswfinit (arrowleft, "arrowleft");
			if (page == 4) {arrowright = new p.MovieClip ("Flashs/savenext.swf:" + "finishicon");} else {
				arrowright = new p.MovieClip ("Flashs/savenext.swf:" + "arrow_right");
			}
			arrowright.x = 1180;
			arrowright.y = 400;
			arrowright.addGameObjectEventListener(P.MouseEvent.MOUSE_DOWN,gameObject,"tutorightpress");
			introswfinit (arrowright, "arrowright");
		}
	}
	public void tutoleftpress(){
		viewcamera.SendMessage("oneshotsound","click_back");
		tutopage--;
		tutoinit (tutopage);
	}
	public void tutorightpress(){
		viewcamera.SendMessage("oneshotsound","click_confirm");
		tutopage++;
		tutoinit (tutopage);
	}
	public void mainmenuremove(){
		// Removes only the main-menu buttons; the title and flag stay on stage.
		removeswf("text_tuto");
		removeswf("text_newgame");
		removeswf("text_close");
		removeswf("text_load");
		removeswf("frame_tuto");
		removeswf("frame_newgame");
		removeswf("frame_close");
		removeswf("frame_load");
	}
	public void newgamepress(){
		viewcamera.SendMessage("oneshotsound","click_confirm");
		mainmenuremove();
		newmenuarrange ();

	}
	public void newmenuremove(){
		removeswf("text_zero");
		removeswf("text_hard");
		removeswf("text_lastback");
		removeswf("text_easy");
		removeswf("frame_zero");
		removeswf("frame_hard");
		removeswf("frame_easy");
	}
	public void newmenuarrange(){
		// Positions in layout units before introswfinit converts them.
		text_zero.x = 343;
		text_zero.y = 411;
		introswfinit (text_zero, "text_zero");
		text_hard.x = 966;
		text_hard.y = 411;
		introswfinit (text_hard, "text_hard");
		frame_zero = new p.MovieClip ("Flashs/save.swf:" + "buttonframe");
		introswfinit (frame_zero, "frame_zero");
		frame_zero.x = text_zero.x;
		frame_zero.y = text_zero.y;
		// On PC the zero and hard choices get colorTransform (0,0,0,1) and no press listener, so
		// there only easy and back respond.
		if (PlayerPrefs.GetString ("device") == "pc") {
			text_zero.colorTransform = new Vector4(0f,0f,0f,1f);}
		else {frame_zero.addGameObjectEventListener(P.MouseEvent.MOUSE_DOWN,gameObject,"zeropress");}
		frame_hard = new p.MovieClip ("Flashs/save.swf:" + "buttonframe");
		introswfinit (frame_hard, "frame_hard");
		frame_hard.x = text_hard.x;
		frame_hard.y = text_hard.y;
		if (PlayerPrefs.GetString ("device") == "pc") {
			text_hard.colorTransform = new Vector4(0f,0f,0f,1f);}
		else {frame_hard.addGameObjectEventListener(P.MouseEvent.MOUSE_DOWN,gameObject,"hardpress");}
		text_lastback.x = 343;
		text_lastback.y = 670;
		text_lastback.addGameObjectEventListener (P.MouseEvent.MOUSE_DOWN, gameObject, "lastbackpress");
		introswfinit (text_lastback, "text_lastback");
		text_easy.x = 966;
		text_easy.y = 670;
		introswfinit (text_easy, "text_easy");
		frame_easy = new p.MovieClip ("Flashs/save.swf:" + "buttonframe");
		introswfinit (frame_easy, "frame_easy");
		frame_easy.x = text_easy.x;
		frame_easy.y = text_easy.y;
		frame_easy.addGameObjectEventListener(P.MouseEvent.MOUSE_DOWN,gameObject,"easypress");
	}
	public void lastbackpress(){
		viewcamera.SendMessage("oneshotsound","click_back");
		newmenuremove ();
		mainmenuarrange ();
	}
	public void zeropress(){
		localwindow = "zerook";
		yesnoask ();
	}
	public void hardpress(){
		localwindow = "hardok";
		yesnoask ();
	}
	public void easypress(){
		localwindow = "easyok";
		yesnoask ();
	}
	public void yesbuttonpress(){
		viewcamera.SendMessage("oneshotsound","click_confirm");
		// Removes the dialog clips by the same names yesnoask gave them, then acts on localwindow:
		// "gameclose" quits, and each difficulty stores "difficult" as 0 for zero, 1 for easy, 2
		// for hard before starting the cinema.
		removeswf ("yesnoback");
		removeswf ("text_ask" + localwindow);
		removeswf ("text_yesbutton");
		removeswf ("text_nobutton");

		if (localwindow == "gameclose") {Application.Quit ();}
		if (localwindow == "zerook") {Debug.Log("zerook");PlayerPrefs.SetInt("difficult",0); cinemastart (); }
		if (localwindow == "hardok") {Debug.Log("hardok");PlayerPrefs.SetInt("difficult",2);cinemastart ();}
		if (localwindow == "easyok") {Debug.Log("easyok");PlayerPrefs.SetInt("difficult",1); cinemastart ();}
	}
	public void nobuttonpress(){
		viewcamera.SendMessage("oneshotsound","click_back");
		removeswf ("yesnoback");
		removeswf ("text_ask" + localwindow);
		removeswf ("text_yesbutton");
		removeswf ("text_nobutton");
	}
	public void cinemastart(){
		// Clears every menu clip, then asks the view camera for the next cinema.
		removeswf ("gametitle");
		removeswf ("flags");
		removeswf ("flagframe");
		removeswf ("company");
		newmenuremove ();
		mainmenuremove ();
		viewcamera.SendMessage ("nextcinema");
	}
	public void loadpress(){
		viewcamera.SendMessage("oneshotsound","click_confirm");
		mainmenuremove();
		// Opens the slot screen in "load" mode, which names each slot's press handler.
		slotinit ("load");
	}
	/// <summary>
	/// Like introswfinit but without restarting playback at frame 1; it still converts layout x and
	/// y.
	/// </summary>
	public void saveswfinit(p.MovieClip targetswf, string namae){
		targetswf.scaleX = per_x;
		targetswf.scaleY = per_y;
		targetswf.x = targetswf.x * per_x;
		targetswf.y = targetswf.y * per_y;
		targetswf.name = namae;
		stage.addChild (targetswf);
		targetswf.looping = false;
		if (targetswf.name.Substring (0, 4) == "text" || targetswf.name.Substring (targetswf.name.Length - 4, 4) == "text") {
			targetswf.gotoAndStop (PlayerPrefs.GetInt ("langnumber"));
		}
	}
	/// <summary>
	/// Unlike saveswfinit it leaves x and y untouched, so callers pass screen positions taken from
	/// the already converted slot background.
	/// </summary>
	public void slotswfinit(p.MovieClip targetswf, string namae){
		targetswf.scaleX = per_x;
		targetswf.scaleY = per_y;
		stage.addChild (targetswf);
		targetswf.looping = false;
		targetswf.name = namae;
		if (targetswf.name.Substring (0, 4) == "text" || targetswf.name.Substring (targetswf.name.Length - 4, 4) == "text") {
			Debug.Log ("this is global" + targetswf.name);
			targetswf.gotoAndStop (PlayerPrefs.GetInt ("langnumber"));
		}
	}
	public void numberinit(p.MovieClip target,string frame){
		// frame must be a digit string or int.Parse throws; digits 1 to 9 map to the frame of the
		// same number and 0 maps to frame 10.
		target.gotoAndStop (int.Parse(frame));
		if (int.Parse(frame) == 0) {target.gotoAndStop(10);}
	}
	public void slotrefresh(int i){
		// Removes the slot's old digit and icon clips first so a refresh does not stack them.
		for (int k = 0; k < 15; k++) {
			removeswf("slot" + i.ToString() + "number" + k.ToString());
		}
		removeswf(i.ToString()+"difficulticon");
		slotblood = new p.MovieClip ("Flashs/savenext.swf:" + "slotblood");
		// Layout x = −200 + 420 × i gives 220, 640 and 1060 for slots 1 to 3; digit offsets below
		// are multiplied by per_x/per_y because the background position is already in screen
		// units.
		slotblood.x = -200 + 420 * i;
		slotblood.y = 380;
		saveswfinit (slotblood, "slot" + i.ToString() + "blood");
		slottext = new p.MovieClip ("Flashs/savenext.swf:" + "slottext");
		slottext.x = stage.getChildByName ("slot" + i.ToString () + "blood").x;
		slottext.y = stage.getChildByName ("slot" + i.ToString () + "blood").y;
		slotswfinit (slottext, "slot" + i.ToString () + "text");
		number = new p.MovieClip ("Flashs/savenext.swf:" + "number");
		number.x = stage.getChildByName ("slot" + i.ToString () + "blood").x +-100 * per_x;
		number.y = stage.getChildByName ("slot" + i.ToString () + "blood").y -70 * per_y;
		// Date digits come from positions 0, 1, 3, 4, 8 and 9: in "MM/dd/yyyy" form that is month,
		// day and the last two year digits, so the placeholder "00/00/0000" shows all zeros.
		string digit = PlayerPrefs.GetString (i.ToString () + "_date").Substring (0, 1);
			numberinit(number,digit);
		slotswfinit (number, "slot" + i.ToString () + "number0");
		number = new p.MovieClip ("Flashs/savenext.swf:" + "number");
		number.x = stage.getChildByName ("slot" + i.ToString () + "blood").x +-70 * per_x;
		number.y = stage.getChildByName ("slot" + i.ToString () + "blood").y -70 * per_y;
		digit = PlayerPrefs.GetString (i.ToString () + "_date").Substring (1, 1);
		numberinit(number,digit);
		slotswfinit (number, "slot" + i.ToString () + "number1");
		number = new p.MovieClip ("Flashs/savenext.swf:" + "number");
		number.x = stage.getChildByName ("slot" + i.ToString () + "blood").x + -20 * per_x;
		number.y = stage.getChildByName ("slot" + i.ToString () + "blood").y -70 * per_y;
		digit = PlayerPrefs.GetString (i.ToString () + "_date").Substring (3, 1);
		numberinit(number,digit);
		slotswfinit (number, "slot" + i.ToString () + "number2");
		number = new p.MovieClip ("Flashs/savenext.swf:" + "number");
		number.x = stage.getChildByName ("slot" + i.ToString () + "blood").x + 10 * per_x;
		number.y = stage.getChildByName ("slot" + i.ToString () + "blood").y -70 * per_y;
		digit = PlayerPrefs.GetString (i.ToString () + "_date").Substring (4, 1);
		numberinit(number,digit);
		slotswfinit (number, "slot" + i.ToString () + "number3");
		number = new p.MovieClip ("Flashs/savenext.swf:" + "number");
		number.x = stage.getChildByName ("slot" + i.ToString () + "blood").x + 60 * per_x;
		number.y = stage.getChildByName ("slot" + i.ToString () + "blood").y -70 * per_y;
		digit = PlayerPrefs.GetString (i.ToString () + "_date").Substring (8, 1);
		numberinit(number,digit);
		slotswfinit (number, "slot" + i.ToString () + "number4");
		number = new p.MovieClip ("Flashs/savenext.swf:" + "number");
		number.x = stage.getChildByName ("slot" + i.ToString () + "blood").x + 90 * per_x;
		number.y = stage.getChildByName ("slot" + i.ToString () + "blood").y -70 * per_y;
		digit = PlayerPrefs.GetString (i.ToString () + "_date").Substring (9, 1);
		numberinit(number,digit);
		slotswfinit (number, "slot" + i.ToString () + "number5");

		number = new p.MovieClip ("Flashs/savenext.swf:" + "number");
		number.x = stage.getChildByName ("slot" + i.ToString () + "blood").x +-100 * per_x;
		number.y = stage.getChildByName ("slot" + i.ToString () + "blood").y +25 * per_y;
		// Time digits come from positions 0, 1, 3, 4, 6 and 7, the hours, minutes and seconds of
		// "hh:mm:ss".
		digit = PlayerPrefs.GetString (i.ToString () + "_time").Substring (0, 1);
		numberinit(number,digit);
		slotswfinit (number, "slot" + i.ToString () + "number6");
		number = new p.MovieClip ("Flashs/savenext.swf:" + "number");
		number.x = stage.getChildByName ("slot" + i.ToString () + "blood").x +-70 * per_x;
		number.y = stage.getChildByName ("slot" + i.ToString () + "blood").y +25 * per_y;
		digit = PlayerPrefs.GetString (i.ToString () + "_time").Substring (1, 1);
		numberinit(number,digit);
		slotswfinit (number, "slot" + i.ToString () + "number7");
		number = new p.MovieClip ("Flashs/savenext.swf:" + "number");
		number.x = stage.getChildByName ("slot" + i.ToString () + "blood").x + -20 * per_x;
		number.y = stage.getChildByName ("slot" + i.ToString () + "blood").y +25 * per_y;
		digit = PlayerPrefs.GetString (i.ToString () + "_time").Substring (3, 1);
		numberinit(number,digit);
		slotswfinit (number, "slot" + i.ToString () + "number8");
		number = new p.MovieClip ("Flashs/savenext.swf:" + "number");
		number.x = stage.getChildByName ("slot" + i.ToString () + "blood").x + 10 * per_x;
		number.y = stage.getChildByName ("slot" + i.ToString () + "blood").y +25 * per_y;
		digit = PlayerPrefs.GetString (i.ToString () + "_time").Substring (4, 1);
		numberinit(number,digit);
		slotswfinit (number, "slot" + i.ToString () + "number9");
		number = new p.MovieClip ("Flashs/savenext.swf:" + "number");
		number.x = stage.getChildByName ("slot" + i.ToString () + "blood").x + 60 * per_x;
		number.y = stage.getChildByName ("slot" + i.ToString () + "blood").y +25 * per_y;
		digit = PlayerPrefs.GetString (i.ToString () + "_time").Substring (6, 1);
		numberinit(number,digit);
		slotswfinit (number, "slot" + i.ToString () + "number10");
		number = new p.MovieClip ("Flashs/savenext.swf:" + "number");
		number.x = stage.getChildByName ("slot" + i.ToString () + "blood").x + 90 * per_x;
		number.y = stage.getChildByName ("slot" + i.ToString () + "blood").y +25 * per_y;
		digit = PlayerPrefs.GetString (i.ToString () + "_time").Substring (7, 1);
		numberinit(number,digit);
		slotswfinit (number, "slot" + i.ToString () + "number11");


		number = new p.MovieClip ("Flashs/savenext.swf:" + "number");
		number.x = stage.getChildByName ("slot" + i.ToString () + "blood").x + 55 * per_x;
		number.y = stage.getChildByName ("slot" + i.ToString () + "blood").y +125 * per_y;
		// The save count is padded to two digits: 7 gives "07" and shows 0 and 7; a count above 99
		// gives three characters and only the first two are shown, e.g. 123 shows 1 and 2.
		digit = string.Format("{0:00}", PlayerPrefs.GetInt(i.ToString () + "_savecount")).Substring (0, 1);
		numberinit(number,digit);
		slotswfinit (number, "slot" + i.ToString () + "number12");
		number = new p.MovieClip ("Flashs/savenext.swf:" + "number");
		number.x = stage.getChildByName ("slot" + i.ToString () + "blood").x + 85 * per_x;
		number.y = stage.getChildByName ("slot" + i.ToString () + "blood").y +125 * per_y;
		digit = string.Format("{0:00}", PlayerPrefs.GetInt(i.ToString () + "_savecount")).Substring (1, 1);
		numberinit(number,digit);
		slotswfinit (number, "slot" + i.ToString () + "number13");
		// The icon appears only for slots with a non-zero count; its frame is the stored
		// difficulty plus 1, so 0, 1, 2 show frames 1, 2, 3.
		if (PlayerPrefs.GetInt (i.ToString () + "_savecount") != 0 && PlayerPrefs.GetInt (i.ToString () + "_savecount") != null) {
			difficulticon = new p.MovieClip ("Flashs/savenext.swf:" + "slotdifficult");
			difficulticon.x = stage.getChildByName ("slot" + i.ToString () + "blood").x + -90 * per_x;
			difficulticon.y = stage.getChildByName ("slot" + i.ToString () + "blood").y +125 * per_y;
			difficulticon.gotoAndStop(PlayerPrefs.GetInt (i.ToString () + "_difficult") + 1);
			slotswfinit (difficulticon, i.ToString() + "difficulticon");
		}
	}
	public void slotinit(string process){
		// Hides the title through alpha, then adds the header, a back button wired to slotremove
		// and all three slots.
		if (gametitle != null) {gametitle.alpha = 0;}
		chooseslottext = new p.MovieClip ("Flashs/savenext.swf:" + "choosesaveslottext");
		chooseslottext.x = 640;
		chooseslottext.y = 120;
		saveswfinit (chooseslottext, "chooseslottext");

		text_lastback.x = 343;
		text_lastback.y = 670;
		text_lastback.addGameObjectEventListener (P.MouseEvent.MOUSE_DOWN, gameObject, "slotremove");
		introswfinit (text_lastback, "text_lastback");

		for (int i = 1; i < 4; i++) {
			slotrefresh (i);
			slotwindow = new p.MovieClip ("Flashs/savenext.swf:" + "slotwindow");
			slotwindow.x = stage.getChildByName ("slot" + i.ToString () + "blood").x;
			slotwindow.y = stage.getChildByName ("slot" + i.ToString () + "blood").y;
			// The handler name is "slot{i}" + process, e.g. "slot2load" calls slot2load; slots
			// with a count below 1 get no handler.
			if(PlayerPrefs.GetInt (i.ToString () + "_savecount") >=1){slotwindow.addGameObjectEventListener (P.MouseEvent.MOUSE_DOWN, gameObject, "slot" + i.ToString () + process);}
			slotswfinit (slotwindow, "slot" + i.ToString () + "window");
		}
	}
	public void slotremove(){
		// Undoes slotinit using the same clip names, restores the title and rebuilds the main
		// menu.
		if (gametitle != null) {gametitle.alpha = 1;}
		viewcamera.SendMessage("oneshotsound","click_back");
		removeswf ("chooseslottext");
		removeswf ("text_lastback");
		for (int i = 1; i < 4; i++) {
			removeswf ("slot" + i.ToString () + "blood");
			removeswf ("slot" + i.ToString () + "text");
			removeswf ("slot" + i.ToString () + "window");
			removeswf (i.ToString()+"difficulticon");
			for (int k = 0; k < 15; k++) {
				removeswf("slot" + i.ToString() + "number" + k.ToString());
			}
		}
		mainmenuarrange();
	}
	public void slot1load(){
		// "startstate" records the chosen slot, 1 to 3, for the next scene before gogame runs.
		PlayerPrefs.SetInt("startstate",1);
		gogame ();
	}
	public void slot2load(){
		PlayerPrefs.SetInt("startstate",2);
		gogame ();
	}
	public void slot3load(){
		PlayerPrefs.SetInt("startstate",3);
		gogame ();
	}
	public void gogame(){
		viewcamera.SendMessage("oneshotsound","click_confirm");
		// Adds a full-screen "blackin" transition and clears the slot screen; the scene switch
		// waits for introfinish.
		movebackclip = new p.MovieClip ("Flashs/footcircle.swf:" + "blackin");
		movebackclip.looping = false;
		movebackclip.name = "movebackclip";
		// Scale uses ww and hh themselves rather than per_x and per_y.
		movebackclip.scaleX = ww * 8;
		movebackclip.scaleY = hh * 8;
		stage.addChild (movebackclip);
		movebackclip.play();
		movebackclip.buttonMode = true;
		movebackclip.addEventListener(P.CEvent.ENTER_FRAME, introfinish);
		for (int i = 1; i < 4; i++) {
			removeswf ("slot" + i.ToString () + "blood");
			removeswf ("slot" + i.ToString () + "text");
			removeswf ("slot" + i.ToString () + "window");
			removeswf (i.ToString()+"difficulticon");
			for (int k = 0; k < 15; k++) {
				removeswf("slot" + i.ToString() + "number" + k.ToString());
			}
		}
		removeswf ("chooseslottext");
		removeswf ("text_lastback");
	}
	public void introfinish(){
		// Once the transition is within its last three frames (currentFrame ≥ totalFrames − 2)
		// scene index 1 is loaded and the listener detached.
		if (movebackclip.currentFrame >= movebackclip.totalFrames - 2) {
			Application.LoadLevel (1);
			movebackclip.removeEventListener(P.CEvent.ENTER_FRAME, introfinish);
		}
	}
	private void introfinish(P.CEvent e){
		introfinish();
	}
}
