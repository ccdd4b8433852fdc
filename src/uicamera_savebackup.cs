/// <summary>
/// Drives an in-game menu panel drawn with MovieClips on the camera's overlay stage: close, main,
/// tutorial, load, back, plus a language button or a save button depending on the panel kind. It
/// also handles a yes/no confirmation, a four-page tutorial and a three-slot save/load screen. Save
/// data lives in PlayerPrefs under keys such as "1_savecount", "1_date" and "1_time". Saving and
/// loading send "statesave" or "stateload" with the slot number to every object tagged geti, bloc
/// or numl and to the playerspot object. Every clip is added under a fixed name, so later removal
/// goes through removeswf by that name, and panels are rebuilt by removing everything and loading
/// fresh clips. Start must run first, because it caches the stage and the screen scale factors that
/// every layout method uses.
/// </summary>
[System.Serializable]
public class uicamera_savebackup : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Screen width and height in pixels, read once in Start; a later resolution change does not
    /// update them.
    /// </summary>
    private float ww;
    private float hh;
    /// <summary>
    /// Ratio of the real screen to a 1280 by 800 layout, so layout coordinates times per_x and
    /// per_y give screen pixels.
    /// </summary>
    private float per_x;
    private float per_y;
    private pumpkin.display.Stage stage;
    /// <summary>
    /// Names what the panel is currently doing: the panel kind at first, then "gameclose", "gomain"
    /// or "tutorial". yesnoask and the yes/no handlers use it to build and remove the question
    /// clip's name.
    /// </summary>
    private string localwindow;
    /// <summary>
    /// Panel kind passed to pannelopen, kept apart from localwindow so the tutorial and slot
    /// screens can reopen the same panel when they close.
    /// </summary>
    private string localkind;
    /// <summary>
    /// Running count of saves, written into the slot on every save and reloaded from the slot on
    /// load, so numbering continues from the loaded game.
    /// </summary>
    private int savecount;
    public pumpkin.display.MovieClip savepointbtn;
    /// <summary>
    /// Filled again by each save or load with the objects found by tag at that moment.
    /// </summary>
    public UnityEngine.GameObject[] saveitems;
    public UnityEngine.GameObject[] saveblocs;
    public UnityEngine.GameObject[] savenumls;
    public UnityEngine.GameObject viewcamera;
    public UnityEngine.GameObject screencamera;
    public int selectedslot;
    public pumpkin.display.MovieClip background;
    public pumpkin.display.MovieClip text_close;
    public pumpkin.display.MovieClip text_main;
    public pumpkin.display.MovieClip text_tuto;
    public pumpkin.display.MovieClip text_load;
    public pumpkin.display.MovieClip text_back;
    public pumpkin.display.MovieClip text_save;
    public pumpkin.display.MovieClip text_flags;
    public pumpkin.display.MovieClip frame_close;
    public pumpkin.display.MovieClip frame_main;
    public pumpkin.display.MovieClip frame_tuto;
    public pumpkin.display.MovieClip frame_load;
    public pumpkin.display.MovieClip frame_back;
    public pumpkin.display.MovieClip frame_save;
    public pumpkin.display.MovieClip frame_language;
    public pumpkin.display.MovieClip flagsframe;
    public pumpkin.display.MovieClip yesnoback;
    public pumpkin.display.MovieClip text_yesnoask;
    public pumpkin.display.MovieClip yesbutton;
    public pumpkin.display.MovieClip nobutton;
    public pumpkin.display.MovieClip tutoclip;
    public pumpkin.display.MovieClip tutotext;
    public pumpkin.display.MovieClip arrowleft;
    public pumpkin.display.MovieClip arrowright;
    /// <summary>
    /// Current tutorial page; pages 1 to 4 are shown, and moving to 0 or 5 leaves the tutorial.
    /// </summary>
    public int tutopage;
    /// <summary>
    /// Difficulty written into a slot on save; slotrefresh shows it as icon frame difficult + 1, so
    /// 0 shows frame 1.
    /// </summary>
    public int difficult;
    public pumpkin.display.MovieClip chooseslottext;
    public pumpkin.display.MovieClip slotblood;
    public pumpkin.display.MovieClip slottext;
    public pumpkin.display.MovieClip slotwindow;
    public pumpkin.display.MovieClip number;
    public pumpkin.display.MovieClip difficulticon;
    public pumpkin.display.MovieClip returnbtn;
    /// <summary>
    /// Caches the camera objects, the overlay stage and the scale factors, then makes sure all
    /// three save slots have default keys.
    /// </summary>
    public virtual void Start()
    {
        this.viewcamera = UnityEngine.GameObject.FindGameObjectWithTag("viewcamera");
        this.screencamera = this.transform.parent.transform.FindChild("ui_screen").gameObject;
        // All clips in this class are added to and removed from this stage, so it must exist on
        // the same GameObject as this script.
        this.stage = ((MovieClipOverlayCameraBehaviour)(this.GetComponent(typeof(MovieClipOverlayCameraBehaviour)))).stage;
        this.ww = UnityEngine.Screen.width;
        this.hh = UnityEngine.Screen.height;
        // Example: on a 1920 by 1200 screen per_x is 1920 / 1280 = 1.5 and per_y is 1200 / 800 =
        // 1.5.
        this.per_x = this.ww / 1280;
        this.per_y = this.hh / 800;
        // Disables and then re-enables the camera component within the same call.
        this.camera.enabled = false;
        this.camera.enabled = true;
        // Runs last so slot keys exist before any slot screen reads dates and times from them.
        this.savefiledetect();
    }
    /// <summary>
    /// For slots 1 to 3, writes default values when the slot's save count reads 0, which is also
    /// what GetInt returns for a missing key. Slots that hold a save keep their data.
    /// </summary>
    public virtual void savefiledetect()
    {
        for (int i = 1; i < 4; i++)
        {
            if (0 == UnityEngine.PlayerPrefs.GetInt(i + "_savecount") || UnityEngine.PlayerPrefs.GetInt(i + "_savecount") == null)
            {
                UnityEngine.PlayerPrefs.SetInt((i + "_savecount"), 0);
                UnityEngine.PlayerPrefs.SetFloat((i + "_workprocess"), 0);
                UnityEngine.PlayerPrefs.SetInt((i + "_difficult"), 0);
                // These zero strings keep the fixed character positions that slotrefresh reads, so
                // an empty slot draws as all zero digits.
                UnityEngine.PlayerPrefs.SetString((i + "_date"), "00/00/00");
                UnityEngine.PlayerPrefs.SetString((i + "_time"), "00:00:00");
            }
        }
    }
    /// <summary>
    /// Maps 1 to 10 to a language name in "language" and always stores the number in "langnumber".
    /// A number outside 1 to 10 sets no name but is still stored.
    /// </summary>
    public virtual void setlocallanguage(float num)
    {
        if (1 == num)
        {
            UnityEngine.PlayerPrefs.SetString("language", "korea");
        }
        if (2 == num)
        {
            UnityEngine.PlayerPrefs.SetString("language", "japan");
        }
        if (3 == num)
        {
            UnityEngine.PlayerPrefs.SetString("language", "america");
        }
        if (4 == num)
        {
            UnityEngine.PlayerPrefs.SetString("language", "spain");
        }
        if (5 == num)
        {
            UnityEngine.PlayerPrefs.SetString("language", "france");
        }
        if (6 == num)
        {
            UnityEngine.PlayerPrefs.SetString("language", "russia");
        }
        if (7 == num)
        {
            UnityEngine.PlayerPrefs.SetString("language", "germany");
        }
        if (8 == num)
        {
            UnityEngine.PlayerPrefs.SetString("language", "indonesia");
        }
        if (9 == num)
        {
            UnityEngine.PlayerPrefs.SetString("language", "portugal");
        }
        if (10 == num)
        {
            UnityEngine.PlayerPrefs.SetString("language", "china");
        }
        // Text clips use langnumber directly as their frame, so frame 1 is the first language and
        // frame 10 the last.
        UnityEngine.PlayerPrefs.SetInt("langnumber", ((int)(num)));
    }
    /// <summary>
    /// Places a full-screen clip centred on the screen at twice the layout scale, with looping and
    /// button mode off, and adds it to the stage. Any x and y already set on the clip are
    /// overwritten.
    /// </summary>
    public virtual void screenswfinit(pumpkin.display.MovieClip targetswf)
    {
        targetswf.scaleX = this.per_x * 2;
        targetswf.scaleY = this.per_y * 2;
        targetswf.x = this.ww / 2;
        targetswf.y = this.hh / 2;
        targetswf.looping = false;
        targetswf.buttonMode = false;
        this.stage.addChild(targetswf);
    }
    /// <summary>
    /// Scales a clip and its position from the 1280 by 800 layout to the screen and adds it to the
    /// stage. Callers set x and y in layout units first.
    /// </summary>
    public virtual void saveswfinit(pumpkin.display.MovieClip targetswf)
    {
        targetswf.scaleX = this.per_x;
        targetswf.scaleY = this.per_y;
        // Example: x = 966 on a 1920-wide screen becomes 966 * 1.5 = 1449. The existing value is
        // multiplied, so a second call on the same clip would scale its position again.
        targetswf.x = targetswf.x * this.per_x;
        targetswf.y = targetswf.y * this.per_y;
        this.stage.addChild(targetswf);
        targetswf.looping = false;
        // Any clip whose name begins or ends with "text" jumps to the current language frame.
        // Names must be at least four characters long for both Substring calls.
        if ("text" == targetswf.name.Substring(0, 4) || "text" == targetswf.name.Substring(targetswf.name.Length - 4, 4))
        {
            targetswf.gotoAndStop(UnityEngine.PlayerPrefs.GetInt("langnumber"));
        }
    }
    /// <summary>
    /// Same as saveswfinit, except the position is left as is, so callers pass coordinates that are
    /// already in screen pixels.
    /// </summary>
    public virtual void slotswfinit(pumpkin.display.MovieClip targetswf)
    {
        targetswf.scaleX = this.per_x;
        targetswf.scaleY = this.per_y;
        this.stage.addChild(targetswf);
        targetswf.looping = false;
        if ("text" == targetswf.name.Substring(0, 4) || "text" == targetswf.name.Substring(targetswf.name.Length - 4, 4))
        {
            targetswf.gotoAndStop(UnityEngine.PlayerPrefs.GetInt("langnumber"));
        }
    }
    /// <summary>
    /// Removes the named child if the stage has one. A missing name does nothing, so removing the
    /// same name twice is harmless.
    /// </summary>
    public virtual void removeswf(string namae)
    {
        if (!(null == this.stage.getChildByName(namae)))
        {
            this.stage.removeChild(this.stage.getChildByName(namae));
        }
    }
    /// <summary>
    /// Deleting the save count makes savefiledetect see 0 for this slot and rewrite all five of its
    /// keys to defaults.
    /// </summary>
    public virtual void removedata(int slot)
    {
        UnityEngine.Debug.Log("removedata said");
        UnityEngine.PlayerPrefs.DeleteKey(slot + "_savecount");
        this.savefiledetect();
    }
    /// <summary>
    /// Creates fresh menu clips and names them, but adds none to the stage; pannelopen positions
    /// them and adds them through saveswfinit. All seven frames come from the same buttonframe
    /// symbol and differ only by name and later position.
    /// </summary>
    public virtual void allmenuload()
    {
        this.viewcamera.SendMessage("oneshotsound", "click_entermenu");
        this.text_close = new pumpkin.display.MovieClip("Flashs/save.swf:" + "btntext_close");
        this.text_main = new pumpkin.display.MovieClip("Flashs/save.swf:" + "btntext_main");
        this.text_tuto = new pumpkin.display.MovieClip("Flashs/save.swf:" + "btntext_tuto");
        this.text_load = new pumpkin.display.MovieClip("Flashs/save.swf:" + "btntext_load");
        this.text_back = new pumpkin.display.MovieClip("Flashs/save.swf:" + "btntext_back");
        this.text_save = new pumpkin.display.MovieClip("Flashs/save.swf:" + "btntext_save");
        this.text_flags = new pumpkin.display.MovieClip("Flashs/save.swf:" + "flags");
        this.text_close.name = "text_close";
        this.text_main.name = "text_main";
        this.text_tuto.name = "text_tuto";
        this.text_load.name = "text_load";
        this.text_back.name = "text_back";
        this.text_save.name = "text_save";
        this.text_flags.name = "text_flags";
        this.frame_close = new pumpkin.display.MovieClip("Flashs/save.swf:" + "buttonframe");
        this.frame_main = new pumpkin.display.MovieClip("Flashs/save.swf:" + "buttonframe");
        this.frame_tuto = new pumpkin.display.MovieClip("Flashs/save.swf:" + "buttonframe");
        this.frame_load = new pumpkin.display.MovieClip("Flashs/save.swf:" + "buttonframe");
        this.frame_back = new pumpkin.display.MovieClip("Flashs/save.swf:" + "buttonframe");
        this.frame_save = new pumpkin.display.MovieClip("Flashs/save.swf:" + "buttonframe");
        this.frame_language = new pumpkin.display.MovieClip("Flashs/save.swf:" + "buttonframe");
        this.frame_close.name = "frame_close";
        this.frame_main.name = "frame_main";
        this.frame_tuto.name = "frame_tuto";
        this.frame_load.name = "frame_load";
        this.frame_back.name = "frame_back";
        this.frame_save.name = "frame_save";
        this.frame_language.name = "frame_language";
    }
    /// <summary>
    /// Removes every clip the panel, tutorial and slot screens can add, by name. The slot loop
    /// covers indexes 0 to 3 and digit names 0 to 14, so all slot names built by slotrefresh are
    /// included.
    /// </summary>
    public virtual void allmenuremove()
    {
        this.removeswf("background");
        this.removeswf("frame_close");
        this.removeswf("frame_main");
        this.removeswf("frame_tuto");
        this.removeswf("frame_load");
        this.removeswf("frame_back");
        this.removeswf("frame_save");
        this.removeswf("frame_language");
        this.removeswf("text_close");
        this.removeswf("text_main");
        this.removeswf("text_tuto");
        this.removeswf("text_load");
        this.removeswf("text_back");
        this.removeswf("text_save");
        this.removeswf("text_flags");
        this.removeswf("tutoclip");
        this.removeswf("arrowleft");
        this.removeswf("arrowright");
        this.removeswf("tutotext");
        this.removeswf("chooseslottext");
        this.removeswf("arrowleft");
        for (int i = 0; i < 4; i++)
        {
            this.removeswf("slot" + i + "blood");
            this.removeswf("slot" + i + "text");
            this.removeswf("slot" + i + "window");
            for (int j = 0; j < 15; j++)
            {
                this.removeswf("slot" + i + "number" + j);
            }
            this.removeswf(i + "difficulticon");
            this.removeswf("slot" + i + "language");
        }
        // Return button added by slotinit on the slot screen.
        this.removeswf("textbtn_lastback");
    }
    /// <summary>
    /// Coroutine that rebuilds the whole panel for the given kind and pauses the view camera. The
    /// background symbol is kind + "_bg", for example "escape_bg". The back button gets its
    /// listener only after ten frames.
    /// </summary>
    public virtual System.Collections.IEnumerator pannelopen(string kind)
    {
        // Clearing before loading means a reopened panel has no leftover clips with the same names
        // on the stage.
        this.allmenuremove();
        this.allmenuload();
        this.localwindow = kind;
        // Paired with "activestart" in gamereturnpress, which resumes the view camera when the
        // panel closes.
        this.viewcamera.SendMessage("activestop");
        this.background = new pumpkin.display.MovieClip("Flashs/save.swf:" + kind + "_bg");
        this.screenswfinit(this.background);
        this.localkind = kind;
        // The escape panel places the language button at the bottom right and shows the flag for
        // the current language.
        if ("escape" == kind)
        {
            this.text_flags.x = 812;
            this.text_flags.y = 660;
            this.frame_language.x = 966;
            this.frame_language.y = 670;
            this.frame_language.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, this.gameObject, "languagepress");
            this.text_flags.gotoAndStop(UnityEngine.PlayerPrefs.GetInt("langnumber"));
            this.saveswfinit(this.text_flags);
            this.saveswfinit(this.frame_language);
        }
        // The point panel puts the save button in that same bottom-right spot instead.
        if ("point" == kind)
        {
            this.text_save.x = 966;
            this.text_save.y = 670;
            this.frame_save.x = 966;
            this.frame_save.y = 670;
            this.frame_save.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, this.gameObject, "gamesavepress");
            this.saveswfinit(this.text_save);
            this.saveswfinit(this.frame_save);
        }
        this.screenswfinit(this.background);
        // Buttons sit on a two-column, three-row layout grid: x 343 or 966, y 153, 411 or 670, in
        // 1280 by 800 units.
        this.frame_close.x = 343;
        this.frame_close.y = 153;
        this.text_close.x = 343;
        this.text_close.y = 153;
        this.frame_close.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, this.gameObject, "gameclosepress");
        this.saveswfinit(this.text_close);
        this.saveswfinit(this.frame_close);
        this.frame_main.x = 966;
        this.frame_main.y = 153;
        this.text_main.x = 966;
        this.text_main.y = 153;
        this.frame_main.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, this.gameObject, "gomainpress");
        this.saveswfinit(this.text_main);
        this.saveswfinit(this.frame_main);
        this.frame_tuto.x = 343;
        this.frame_tuto.y = 411;
        this.text_tuto.x = 343;
        this.text_tuto.y = 411;
        this.frame_tuto.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, this.gameObject, "tutorialpress");
        this.saveswfinit(this.text_tuto);
        this.saveswfinit(this.frame_tuto);
        this.frame_load.x = 966;
        this.frame_load.y = 411;
        this.text_load.x = 966;
        this.text_load.y = 411;
        this.frame_load.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, this.gameObject, "gameloadpress");
        this.saveswfinit(this.text_load);
        this.saveswfinit(this.frame_load);
        this.frame_back.x = 343;
        this.frame_back.y = 670;
        this.text_back.x = 343;
        this.text_back.y = 670;
        this.saveswfinit(this.text_back);
        this.saveswfinit(this.frame_back);
        {
            int i = 0;
            while (10 > i)
            {
                yield return null;
                i += 1;
            }
        }
        this.frame_back.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, this.gameObject, "gamereturnpress");
    }
    /// <summary>
    /// Closes the panel, asks the parent to show its flash UI again and resumes the view camera.
    /// loadgo also calls it to leave the menu after a load.
    /// </summary>
    public virtual void gamereturnpress()
    {
        this.allmenuremove();
        this.transform.parent.gameObject.SendMessage("flashshow");
        this.viewcamera.SendMessage("activestart");
        this.allmenuremove();
        this.viewcamera.SendMessage("oneshotsound", "click_back");
    }
    /// <summary>
    /// Steps to the next language, wrapping from 10 back to 1, and switches the flag and the close,
    /// main, tutorial, load and back labels to the new frame.
    /// </summary>
    public virtual void languagepress()
    {
        UnityEngine.Debug.Log("language change");
        this.viewcamera.SendMessage("oneshotsound", "click_confirm");
        // Example: langnumber 3 becomes 4; langnumber 10 becomes 1.
        int current = UnityEngine.PlayerPrefs.GetInt("langnumber");
        if (10 == current)
        {
            current = 1;
        }
        else
        {
            current++;
        }
        this.setlocallanguage(current);
        this.text_flags.gotoAndStop(current);
        this.text_close.gotoAndStop(current);
        this.text_main.gotoAndStop(current);
        this.text_tuto.gotoAndStop(current);
        this.text_load.gotoAndStop(current);
        this.text_back.gotoAndStop(current);
    }
    /// <summary>
    /// Overlays a confirmation: a full-screen backdrop, a question clip named "text_ask" +
    /// localwindow, and yes and no buttons. The caller sets localwindow first, so "gameclose" loads
    /// and names the clip "text_askgameclose".
    /// </summary>
    public virtual void yesnoask()
    {
        this.viewcamera.SendMessage("oneshotsound", "click_confirm");
        this.yesnoback = new pumpkin.display.MovieClip("Flashs/save.swf:" + "yesnoback");
        this.yesnoback.name = "yesnoback";
        this.screenswfinit(this.yesnoback);
        this.yesnoback.gotoAndPlay(1);
        this.text_yesnoask = new pumpkin.display.MovieClip("Flashs/save.swf:" + "text_ask" + this.localwindow);
        this.text_yesnoask.x = this.ww / 2;
        this.text_yesnoask.y = 300;
        this.text_yesnoask.name = "text_ask" + this.localwindow;
        this.saveswfinit(this.text_yesnoask);
        this.yesbutton = new pumpkin.display.MovieClip("Flashs/save.swf:" + "yesbutton");
        // Both button names start with "text", so saveswfinit sets them to the current language
        // frame.
        this.yesbutton.name = "text_yesbutton";
        this.yesbutton.x = 380;
        this.yesbutton.y = 450;
        this.yesbutton.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, this.gameObject, "yesbuttonpress");
        this.saveswfinit(this.yesbutton);
        this.nobutton = new pumpkin.display.MovieClip("Flashs/save.swf:" + "nobutton");
        this.nobutton.name = "text_nobutton";
        this.nobutton.x = 865;
        this.nobutton.y = 450;
        this.nobutton.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, this.gameObject, "nobuttonpress");
        this.saveswfinit(this.nobutton);
    }
    /// <summary>
    /// Marks the pending action as quitting, then asks for confirmation.
    /// </summary>
    public virtual void gameclosepress()
    {
        this.localwindow = "gameclose";
        this.yesnoask();
    }
    public virtual void gomainpress()
    {
        this.localwindow = "gomain";
        this.yesnoask();
    }
    /// <summary>
    /// Removes the confirmation clips, then acts on localwindow: "gameclose" quits the application
    /// and "gomain" loads scene 0. Any other value only closes the dialog.
    /// </summary>
    public virtual void yesbuttonpress()
    {
        this.viewcamera.SendMessage("oneshotsound", "click_confirm");
        this.removeswf("yesnoback");
        this.removeswf("text_ask" + this.localwindow);
        this.removeswf("text_yesbutton");
        this.removeswf("text_nobutton");
        if ("gameclose" == this.localwindow)
        {
            UnityEngine.Application.Quit();
        }
        if ("gomain" == this.localwindow)
        {
            UnityEngine.Application.LoadLevel(0);
        }
    }
    /// <summary>
    /// Closes the confirmation without acting; localwindow keeps its value until another button
    /// sets it.
    /// </summary>
    public virtual void nobuttonpress()
    {
        this.viewcamera.SendMessage("oneshotsound", "click_back");
        this.removeswf("yesnoback");
        this.removeswf("text_ask" + this.localwindow);
        this.removeswf("text_yesbutton");
        this.removeswf("text_nobutton");
    }
    /// <summary>
    /// Hides the panel and opens the tutorial at page 1. localkind stays unchanged, so leaving the
    /// tutorial reopens the same panel kind.
    /// </summary>
    public virtual void tutorialpress()
    {
        this.viewcamera.SendMessage("oneshotsound", "click_confirm");
        this.localwindow = "tutorial";
        this.tutopage = 1;
        this.allmenuremove();
        this.tutoinit(this.tutopage);
    }
    public virtual void tutoremove()
    {
        this.removeswf("tutoclip");
        this.removeswf("tutotext");
        this.removeswf("arrowleft");
        this.removeswf("arrowright");
    }
    /// <summary>
    /// Shows a tutorial page, or reopens the panel when the page is 0 or 5. Each call first removes
    /// the previous page's clips, so arrows and texts never stack.
    /// </summary>
    public virtual void tutoinit(int page)
    {
        this.tutoremove();
        if (0 == page || 5 == page)
        {
            this.StartCoroutine(this.pannelopen(this.localkind));
        }
        else
        {
            this.tutoclip = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "tutoclip");
            this.tutoclip.name = "tutoclip";
            this.screenswfinit(this.tutoclip);
            this.tutoclip.gotoAndStop(page);
            // The text symbol is built from tutopage and not from page; every caller passes
            // tutopage, so both are the same.
            this.tutotext = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "tuto" + this.tutopage + "text");
            this.tutotext.name = "tutotext";
            this.tutotext.gotoAndStop(UnityEngine.PlayerPrefs.GetInt("langnumber"));
            this.screenswfinit(this.tutotext);
            // On page 1 the left button is a back icon; pressing it takes tutopage to 0, which
            // reopens the panel.
            if (1 == page)
            {
                this.arrowleft = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "backicon");
            }
            else
            {
                this.arrowleft = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "arrow_left");
            }
            this.arrowleft.name = "arrowleft";
            this.arrowleft.x = 100;
            this.arrowleft.y = 400;
            this.arrowleft.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, this.gameObject, "tutoleftpress");
            this.saveswfinit(this.arrowleft);
            // On page 4 the right button is a finish icon; pressing it takes tutopage to 5, which
            // also reopens the panel.
            if (4 == page)
            {
                this.arrowright = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "finishicon");
            }
            else
            {
                this.arrowright = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "arrow_right");
            }
            this.arrowright.name = "arrowright";
            this.arrowright.x = 1180;
            this.arrowright.y = 400;
            this.arrowright.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, this.gameObject, "tutorightpress");
            this.saveswfinit(this.arrowright);
        }
    }
    /// <summary>
    /// Goes back one page with the back sound; tutoinit handles leaving at page 0.
    /// </summary>
    public virtual void tutoleftpress()
    {
        this.viewcamera.SendMessage("oneshotsound", "click_back");
        this.tutopage--;
        this.tutoinit(this.tutopage);
    }
    /// <summary>
    /// Goes forward one page with the confirm sound; tutoinit handles leaving at page 5.
    /// </summary>
    public virtual void tutorightpress()
    {
        this.viewcamera.SendMessage("oneshotsound", "click_confirm");
        this.tutopage++;
        this.tutoinit(this.tutopage);
    }
    /// <summary>
    /// Writes the current game into a slot: each tagged object stores its own state for that slot,
    /// then this method writes the save count, progress, difficulty, date and time.
    /// </summary>
    public virtual void savego(float slot)
    {
        this.viewcamera.SendMessage("oneshotsound", "click_saveok");
        // Incremented before it is stored, so the first save of a fresh session writes 1, which
        // loadgo and slotrefresh treat as an occupied slot.
        this.savecount++;
        this.saveitems = UnityEngine.GameObject.FindGameObjectsWithTag("geti");
        for (int i = 0; i < this.saveitems.Length; i++)
        {
            // Objects are found by tag at call time, so only objects active in the scene at that
            // moment are saved.
            this.saveitems[i].SendMessage("statesave", slot);
        }
        this.saveblocs = UnityEngine.GameObject.FindGameObjectsWithTag("bloc");
        for (int j = 0; j < this.saveblocs.Length; j++)
        {
            this.saveblocs[j].SendMessage("statesave", slot);
        }
        this.savenumls = UnityEngine.GameObject.FindGameObjectsWithTag("numl");
        for (int k = 0; k < this.savenumls.Length; k++)
        {
            this.savenumls[k].SendMessage("statesave", slot);
        }
        UnityEngine.GameObject.FindGameObjectWithTag("playerspot").SendMessage("statesave", slot);
        // A float slot of 1 formats as "1", so the keys match the "1_savecount" keys that the
        // int-based methods use.
        UnityEngine.PlayerPrefs.SetInt((slot + "_savecount"), this.savecount);
        // Progress is read from the gamemanager component on the parent object.
        UnityEngine.PlayerPrefs.SetFloat((slot + "_workprocess"), ((gamemanager)(this.transform.parent.gameObject.GetComponent(typeof(gamemanager)))).workprocess);
        // Fixed-width formats put the digits at character positions 0, 1, 3, 4, 6 and 7, which
        // slotrefresh reads one by one.
        string present_date = System.DateTime.Now.ToString("MM/dd/yy");
        string present_time = System.DateTime.Now.ToString("HH:mm:ss");
        UnityEngine.PlayerPrefs.SetInt((slot + "_difficult"), this.difficult);
        UnityEngine.PlayerPrefs.SetString((slot + "_date"), present_date);
        UnityEngine.PlayerPrefs.SetString((slot + "_time"), present_time);
    }
    /// <summary>
    /// Restores the game from a slot, but only when its save count is non-zero, so an empty slot
    /// does nothing and the slot screen stays open.
    /// </summary>
    public virtual void loadgo(float slot)
    {
        if (UnityEngine.PlayerPrefs.GetInt(slot + "_savecount") != 0 && !(null == UnityEngine.PlayerPrefs.GetInt(slot + "_savecount")))
        {
            this.saveitems = UnityEngine.GameObject.FindGameObjectsWithTag("geti");
            for (int i = 0; i < this.saveitems.Length; i++)
            {
                this.saveitems[i].SendMessage("stateload", slot);
            }
            this.saveblocs = UnityEngine.GameObject.FindGameObjectsWithTag("bloc");
            for (int j = 0; j < this.saveblocs.Length; j++)
            {
                this.saveblocs[j].SendMessage("stateload", slot);
            }
            this.savenumls = UnityEngine.GameObject.FindGameObjectsWithTag("numl");
            for (int k = 0; k < this.savenumls.Length; k++)
            {
                this.savenumls[k].SendMessage("stateload", slot);
            }
            UnityEngine.GameObject.FindGameObjectWithTag("playerspot").SendMessage("stateload", slot);
            // After object states are restored, the camera, item UI, screen UI and hand UI are
            // notified so they refresh from the new state.
            this.viewcamera.SendMessage("distancechange");
            this.transform.parent.FindChild("ui_item").SendMessage("armedfresh");
            // Taking the slot's count means the next save continues numbering from the loaded
            // game.
            this.savecount = UnityEngine.PlayerPrefs.GetInt(slot + "_savecount");
            ((gamemanager)(this.transform.parent.gameObject.GetComponent(typeof(gamemanager)))).workprocess = UnityEngine.PlayerPrefs.GetFloat(slot + "_workprocess");
            this.transform.parent.FindChild("ui_screen").gameObject.SendMessage("distancechange");
            this.transform.parent.FindChild("ui_hand").SendMessage("movesuccess");
            // Leaves the menu once loading has finished.
            this.gamereturnpress();
        }
    }
    /// <summary>
    /// Return button on the slot screen: removes slots 1 to 3 and their digits, then reopens the
    /// panel kind kept in localkind.
    /// </summary>
    public virtual void slotremove()
    {
        this.removeswf("chooseslottext");
        this.removeswf("arrowleft");
        for (int i = 1; i < 4; i++)
        {
            this.removeswf("slot" + i + "blood");
            this.removeswf("slot" + i + "text");
            this.removeswf("slot" + i + "window");
            this.removeswf(i + "difficulticon");
            for (int j = 0; j < 15; j++)
            {
                this.removeswf("slot" + i + "number" + j);
            }
        }
        this.StartCoroutine(this.pannelopen(this.localkind));
    }
    /// <summary>
    /// Plays the panel background in reverse and opens the slot screen in save mode.
    /// </summary>
    public virtual void gamesavepress()
    {
        this.viewcamera.SendMessage("oneshotsound", "click_confirm");
        this.background.playBackwards();
        this.slotinit("save");
    }
    /// <summary>
    /// Same as gamesavepress but opens the slot screen in load mode.
    /// </summary>
    public virtual void gameloadpress()
    {
        this.viewcamera.SendMessage("oneshotsound", "click_confirm");
        this.background.playBackwards();
        this.slotinit("load");
    }
    /// <summary>
    /// Handler named by slotinit for save mode; it saves, then redraws only slot 1 so the new date,
    /// time and count show.
    /// </summary>
    public virtual void slot1save()
    {
        UnityEngine.Debug.Log("select slot : 1");
        this.savego(1);
        this.slotrefresh(1);
    }
    public virtual void slot2save()
    {
        UnityEngine.Debug.Log("select slot : 2");
        this.savego(2);
        this.slotrefresh(2);
    }
    public virtual void slot3save()
    {
        UnityEngine.Debug.Log("select slot : 3");
        this.savego(3);
        this.slotrefresh(3);
    }
    /// <summary>
    /// Handler named by slotinit for load mode; after a successful load the menu closes through
    /// gamereturnpress.
    /// </summary>
    public virtual void slot1load()
    {
        UnityEngine.Debug.Log("select slot : 1");
        this.loadgo(1);
    }
    public virtual void slot2load()
    {
        UnityEngine.Debug.Log("select slot : 2");
        this.loadgo(2);
    }
    public virtual void slot3load()
    {
        UnityEngine.Debug.Log("select slot : 3");
        this.loadgo(3);
    }
    /// <summary>
    /// Rebuilds one slot's display from PlayerPrefs: a background clip, a label, twelve date and
    /// time digits, two save-count digits and, for used slots, a difficulty icon. The slot window
    /// and its listener are left alone, so a refresh after saving keeps the slot clickable.
    /// </summary>
    public virtual void slotrefresh(int i)
    {
        int j = 0;
        for (; j < 15; j++)
        {
            this.removeswf("slot" + i + "number" + j);
        }
        this.removeswf(i + "difficulticon");
        this.removeswf("slot" + i + "blood");
        this.removeswf("slot" + i + "text");
        this.slotblood = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "slotblood");
        // Layout x is 220, 640 or 1060 for slots 1, 2 and 3; saveswfinit then scales it to the
        // screen.
        this.slotblood.x = -200 + 420 * i;
        this.slotblood.y = 380;
        this.slotblood.name = "slot" + i + "blood";
        this.saveswfinit(this.slotblood);
        this.slottext = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "slottext");
        this.slottext.x = this.stage.getChildByName("slot" + i + "blood").x;
        this.slottext.y = this.stage.getChildByName("slot" + i + "blood").y;
        this.slottext.name = "slot" + i + "text";
        this.slotswfinit(this.slottext);
        this.number = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "number");
        // Digit positions come from the already-scaled slot clip, so the offsets are multiplied by
        // per_x and per_y here and placed with slotswfinit, which does not scale them again.
        this.number.x = this.stage.getChildByName("slot" + i + "blood").x + -100 * this.per_x;
        this.number.y = this.stage.getChildByName("slot" + i + "blood").y - 70 * this.per_y;
        // Date digits come from positions 0, 1, 3, 4, 6 and 7, skipping the separators, and sit in
        // one row 70 layout units above the slot centre.
        System.String numb0 = UnityEngine.PlayerPrefs.GetString(i + "_date").Substring(0, 1);
        this.numberinit(this.number, numb0);
        this.number.name = "slot" + i + "number0";
        this.slotswfinit(this.number);
        this.number = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "number");
        this.number.x = this.stage.getChildByName("slot" + i + "blood").x + -70 * this.per_x;
        this.number.y = this.stage.getChildByName("slot" + i + "blood").y - 70 * this.per_y;
        System.String numb1 = UnityEngine.PlayerPrefs.GetString(i + "_date").Substring(1, 1);
        this.numberinit(this.number, numb1);
        this.number.name = "slot" + i + "number1";
        this.slotswfinit(this.number);
        this.number = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "number");
        this.number.x = this.stage.getChildByName("slot" + i + "blood").x + -20 * this.per_x;
        this.number.y = this.stage.getChildByName("slot" + i + "blood").y - 70 * this.per_y;
        System.String numb2 = UnityEngine.PlayerPrefs.GetString(i + "_date").Substring(3, 1);
        this.numberinit(this.number, numb2);
        this.number.name = "slot" + i + "number2";
        this.slotswfinit(this.number);
        this.number = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "number");
        this.number.x = this.stage.getChildByName("slot" + i + "blood").x + 10 * this.per_x;
        this.number.y = this.stage.getChildByName("slot" + i + "blood").y - 70 * this.per_y;
        System.String numb3 = UnityEngine.PlayerPrefs.GetString(i + "_date").Substring(4, 1);
        this.numberinit(this.number, numb3);
        this.number.name = "slot" + i + "number3";
        this.slotswfinit(this.number);
        this.number = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "number");
        this.number.x = this.stage.getChildByName("slot" + i + "blood").x + 60 * this.per_x;
        this.number.y = this.stage.getChildByName("slot" + i + "blood").y - 70 * this.per_y;
        System.String numb4 = UnityEngine.PlayerPrefs.GetString(i + "_date").Substring(6, 1);
        this.numberinit(this.number, numb4);
        this.number.name = "slot" + i + "number4";
        this.slotswfinit(this.number);
        this.number = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "number");
        this.number.x = this.stage.getChildByName("slot" + i + "blood").x + 90 * this.per_x;
        this.number.y = this.stage.getChildByName("slot" + i + "blood").y - 70 * this.per_y;
        System.String numb5 = UnityEngine.PlayerPrefs.GetString(i + "_date").Substring(7, 1);
        this.numberinit(this.number, numb5);
        this.number.name = "slot" + i + "number5";
        this.slotswfinit(this.number);
        this.number = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "number");
        this.number.x = this.stage.getChildByName("slot" + i + "blood").x + -100 * this.per_x;
        this.number.y = this.stage.getChildByName("slot" + i + "blood").y + 25 * this.per_y;
        // Time digits use the same positions in a row 25 units below the centre; for "14:05:09"
        // they read 1, 4, 0, 5, 0, 9.
        System.String numb6 = UnityEngine.PlayerPrefs.GetString(i + "_time").Substring(0, 1);
        this.numberinit(this.number, numb6);
        this.number.name = "slot" + i + "number6";
        this.slotswfinit(this.number);
        this.number = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "number");
        this.number.x = this.stage.getChildByName("slot" + i + "blood").x + -70 * this.per_x;
        this.number.y = this.stage.getChildByName("slot" + i + "blood").y + 25 * this.per_y;
        System.String numb7 = UnityEngine.PlayerPrefs.GetString(i + "_time").Substring(1, 1);
        this.numberinit(this.number, numb7);
        this.number.name = "slot" + i + "number7";
        this.slotswfinit(this.number);
        this.number = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "number");
        this.number.x = this.stage.getChildByName("slot" + i + "blood").x + -20 * this.per_x;
        this.number.y = this.stage.getChildByName("slot" + i + "blood").y + 25 * this.per_y;
        System.String numb8 = UnityEngine.PlayerPrefs.GetString(i + "_time").Substring(3, 1);
        this.numberinit(this.number, numb8);
        this.number.name = "slot" + i + "number8";
        this.slotswfinit(this.number);
        this.number = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "number");
        this.number.x = this.stage.getChildByName("slot" + i + "blood").x + 10 * this.per_x;
        this.number.y = this.stage.getChildByName("slot" + i + "blood").y + 25 * this.per_y;
        System.String numb9 = UnityEngine.PlayerPrefs.GetString(i + "_time").Substring(4, 1);
        this.numberinit(this.number, numb9);
        this.number.name = "slot" + i + "number9";
        this.slotswfinit(this.number);
        this.number = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "number");
        this.number.x = this.stage.getChildByName("slot" + i + "blood").x + 60 * this.per_x;
        this.number.y = this.stage.getChildByName("slot" + i + "blood").y + 25 * this.per_y;
        System.String numb10 = UnityEngine.PlayerPrefs.GetString(i + "_time").Substring(6, 1);
        this.numberinit(this.number, numb10);
        this.number.name = "slot" + i + "number10";
        this.slotswfinit(this.number);
        this.number = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "number");
        this.number.x = this.stage.getChildByName("slot" + i + "blood").x + 90 * this.per_x;
        this.number.y = this.stage.getChildByName("slot" + i + "blood").y + 25 * this.per_y;
        System.String numb11 = UnityEngine.PlayerPrefs.GetString(i + "_time").Substring(7, 1);
        this.numberinit(this.number, numb11);
        this.number.name = "slot" + i + "number11";
        this.slotswfinit(this.number);
        this.number = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "number");
        this.number.x = this.stage.getChildByName("slot" + i + "blood").x + 55 * this.per_x;
        this.number.y = this.stage.getChildByName("slot" + i + "blood").y + 125 * this.per_y;
        // "{0:00}" pads the count to two digits, so 7 gives "07", drawn as digits 0 and 7. A count
        // of 100 or more yields three characters, and only the first two are drawn.
        System.String numb12 = string.Format("{0:00}", UnityEngine.PlayerPrefs.GetInt(i + "_savecount")).Substring(0, 1);
        this.numberinit(this.number, numb12);
        this.number.name = "slot" + i + "number12";
        this.slotswfinit(this.number);
        this.number = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "number");
        this.number.x = this.stage.getChildByName("slot" + i + "blood").x + 85 * this.per_x;
        this.number.y = this.stage.getChildByName("slot" + i + "blood").y + 125 * this.per_y;
        System.String numb13 = string.Format("{0:00}", UnityEngine.PlayerPrefs.GetInt(i + "_savecount")).Substring(1, 1);
        this.numberinit(this.number, numb13);
        this.number.name = "slot" + i + "number13";
        this.slotswfinit(this.number);
        // The difficulty icon appears only for slots with a non-zero save count.
        if (UnityEngine.PlayerPrefs.GetInt(i + "_savecount") != 0 && !(null == UnityEngine.PlayerPrefs.GetInt(i + "_savecount")))
        {
            this.difficulticon = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "slotdifficult");
            this.difficulticon.x = this.stage.getChildByName("slot" + i + "blood").x + -90 * this.per_x;
            this.difficulticon.y = this.stage.getChildByName("slot" + i + "blood").y + 125 * this.per_y;
            this.difficulticon.gotoAndStop(UnityEngine.PlayerPrefs.GetInt(i + "_difficult") + 1);
            this.difficulticon.name = i + "difficulticon";
            this.slotswfinit(this.difficulticon);
        }
    }
    /// <summary>
    /// Replaces the panel with the slot screen: title, return button and three slots. process is
    /// "save" or "load" and picks which slot handlers the windows call.
    /// </summary>
    public virtual void slotinit(string process)
    {
        this.allmenuremove();
        this.chooseslottext = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "choosesaveslottext");
        this.chooseslottext.x = 640;
        this.chooseslottext.y = 120;
        this.chooseslottext.name = "chooseslottext";
        this.saveswfinit(this.chooseslottext);
        this.returnbtn = new pumpkin.display.MovieClip("Flashs/intro.swf:" + "btntext_lastback");
        this.returnbtn.name = "textbtn_lastback";
        this.returnbtn.x = 150;
        this.returnbtn.y = 690;
        this.returnbtn.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, this.gameObject, "slotremove");
        this.saveswfinit(this.returnbtn);
        for (int i = 1; i < 4; i++)
        {
            // Each slot is built before its window, because the window copies the slot clip's
            // position from the stage.
            this.slotrefresh(i);
            this.slotwindow = new pumpkin.display.MovieClip("Flashs/savenext.swf:" + "slotwindow");
            this.slotwindow.x = this.stage.getChildByName("slot" + i + "blood").x;
            this.slotwindow.y = this.stage.getChildByName("slot" + i + "blood").y;
            // The handler name becomes "slot1save", "slot2load" and so on, so it must match one of
            // the six slot methods.
            this.slotwindow.addGameObjectEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, this.gameObject, "slot" + i + process);
            this.slotwindow.name = "slot" + i + "window";
            this.slotswfinit(this.slotwindow);
        }
    }
    /// <summary>
    /// Shows a single digit by frame: digits 1 to 9 use frames 1 to 9 and 0 uses frame 10.
    /// int.Parse throws on anything that is not a number.
    /// </summary>
    public virtual void numberinit(pumpkin.display.MovieClip target, string frame)
    {
        target.gotoAndStop(int.Parse(frame));
        if (0 == int.Parse(frame))
        {
            target.gotoAndStop(10);
        }
    }
    public virtual void Main()
    {
    }
}
