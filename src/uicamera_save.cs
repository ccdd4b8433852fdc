/*
 * Runs the in-game pause, save and load menu, drawn as pumpkin MovieClips on the stage of this
 * object's overlay camera, and keeps three save slots in PlayerPrefs. Start fades the screen in,
 * then either loads the slot named by the "startstate" preference or resets the puzzles.
 * pannelopen builds the main panel, and its buttons call handlers here by method name: yes/no
 * prompts, tutorial pages, the costume picker or the slot chooser. Saving and loading send
 * "statesave" or "stateload" with the slot number to tagged scene objects and write per-slot keys
 * such as "1_savecount", "1_date" and "1_time". Each clip is found again only by the stage name
 * the init helpers give it, so every removeswf call must use those exact names.
 */
using System;

using System.Collections;

using System.Collections.Generic;



using UnityEngine;

using pumpkin.events;

using pumpkin.text;

using pumpkin.display;

using Boo.Lang.Runtime;

using UnityScript.Lang;

[Serializable]
public class uicamera_save : MonoBehaviour {
    public MovieClip savepointbtn;
    /// <summary>
    /// These arrays are refilled with FindGameObjectsWithTag on every save or load, so they carry
    /// no state from one call to the next.
    /// </summary>
    public GameObject[] saveitems;
    public GameObject[] saveblocs;
    public GameObject[] savenumls;
    public GameObject[] savesurps;
    /// <summary>
    /// Found by tag in Start. It receives the sound requests ("oneshotsound") and the activestop,
    /// activestart and distancechange messages sent from this class.
    /// </summary>
    public GameObject viewcamera;
    public GameObject screencamera;
    public int selectedslot;
    public MovieClip blackout;
    public MovieClip blackin;
    /// <summary>
    /// Read from the "currentcostume" preference each time wearfresh runs. It sets the costume
    /// frame shown first in the picker.
    /// </summary>
    public int currentcostume;
    public MovieClip background;
    public MovieClip text_close;
    public MovieClip text_main;
    public MovieClip text_tuto;
    public MovieClip text_load;
    public MovieClip text_back;
    public MovieClip text_save;
    public MovieClip text_flags;
    public MovieClip frame_close;
    public MovieClip frame_main;
    public MovieClip frame_tuto;
    public MovieClip frame_load;
    public MovieClip frame_back;
    public MovieClip frame_save;
    public MovieClip frame_language;
    public MovieClip flagsframe;
    public MovieClip wear_girlimage;
    public MovieClip wear_circlebutton;
    public MovieClip wear_wearbutton;
    public MovieClip wear_info;
    public MovieClip yesnoback;
    public MovieClip text_yesnoask;
    public MovieClip yesbutton;
    public MovieClip nobutton;
    public MovieClip tutoclip;
    public MovieClip tutotext;
    public MovieClip arrowleft;
    public MovieClip arrowright;
    /// <summary>
    /// The tutorial page now shown. Pages 1 to 4 draw content; tutoinit treats 0 and 5 as leaving
    /// the tutorial.
    /// </summary>
    public int tutopage;
    public int difficult;
    public MovieClip chooseslottext;
    public MovieClip slotblood;
    public MovieClip slottext;
    public MovieClip slotwindow;
    public MovieClip number;
    public MovieClip difficulticon;
    public MovieClip returnbtn;
    /// <summary>
    /// Screen size in pixels, captured once in Start. A resize after Start is not picked up.
    /// </summary>
    float ww;
    float hh;
    /// <summary>
    /// Scale factors from the 1280x800 layout that all hard-coded coordinates in this class use.
    /// For example, a 1920x1200 screen gives per_x = per_y = 1.5, so layout x 640 lands at pixel
    /// 960.
    /// </summary>
    float per_x;
    float per_y;
    /// <summary>
    /// The overlay stage that every clip is added to and removed from by name.
    /// </summary>
    pumpkin.display.Stage stage;
    /// <summary>
    /// Which prompt or sub-screen is active ("gameclose", "gomain", "tutorial" or a panel kind).
    /// yesnoask uses it to pick the question clip, and yesbuttonpress uses it to choose the action.
    /// </summary>
    string localwindow;
    /// <summary>
    /// The kind last passed to pannelopen. The tutorial and the slot chooser reopen that same panel
    /// when they close.
    /// </summary>
    string localkind;
    /// <summary>
    /// A save counter shared by all slots. savego increments it before writing, and loadgo resets
    /// it from the loaded slot.
    /// </summary>
    int savecount;
    public uicamera_save () {}
    /// <summary>
    /// Coroutine started by Unity. It needs the parent to have a "ui_screen" child and this object
    /// to have a MovieClipOverlayCameraBehaviour, because both are read before the first yield.
    /// </summary>
    public virtual IEnumerator Start() {
        viewcamera = GameObject.FindGameObjectWithTag("viewcamera");
        screencamera = transform.parent.transform.FindChild("ui_screen").gameObject;
        stage = GetComponent<MovieClipOverlayCameraBehaviour>().stage;
        ww = UnityEngine.Screen.width;
        hh = UnityEngine.Screen.height;
        per_x = ww / 1280;
        per_y = hh / 800;
        camera.enabled = false;
        camera.enabled = true;
        blackout = new MovieClip("Flashs/fade.swf:blackout");
        screenswfinit(blackout, "blackout");
        // screenswfinit has just set a 2x scale; this doubles it to 4x so the fade clip covers
        // more than the screen.
        blackout.scaleX = 4 * per_x;
        blackout.scaleY = 4 * per_y;
        // The fade is held on its first frame until the wait below finishes.
        blackout.stop();
        {
            var i = 0;
            // The yield comes before the check, so startstatedetect and the fade start only after
            // the fifth frame has passed. That gives the scene objects a few frames before they
            // are sent load messages.
            for (;i < 5; i++) {
                yield return null;
                if (i == 4) {
                    startstatedetect();
                    blackout.play();
                    // The handler runs every frame of the fade and removes the clip once it nears
                    // its end.
                    blackout.addEventListener(CEvent.ENTER_FRAME, e => blackoutdelete());
                }
            }
        }
    }
    
    public virtual void blackoutdelete() {
        // The clip is removed when it reaches one of its last two frames. For example, with 30
        // total frames it goes at frame 28 or later.
        if (blackout.currentFrame >= blackout.totalFrames - 2) {
            removeswf("blackout");
        }
    }
    /// <summary>
    /// Makes sure all three slots have default keys, then either restores the slot stored in
    /// "startstate" or resets the puzzles for a new game.
    /// </summary>
    public virtual void startstatedetect() {
        savefiledetect();
        UnityEngine.Debug.Log("Game Start State is : " + UnityEngine.PlayerPrefs.GetInt("startstate"));
        // nothing is state, restart game
        if ((PlayerPrefs.GetInt("startstate") == 0) || RuntimeServices.EqualityOperator(PlayerPrefs.GetInt("startstate"), null)) {
            allpasswordinit();
        } else {
            loadgo(PlayerPrefs.GetInt("startstate"));
            // The request is cleared after loading so the next scene start does not load the same
            // slot again.
            UnityEngine.PlayerPrefs.SetInt("startstate", 0);
        }
    }
    /// <summary>
    /// For each of slots 1 to 3 that has no "_savecount" key, it writes placeholder values so
    /// slotrefresh can always read a date, a time and a count.
    /// </summary>
    public virtual void savefiledetect() {
        // Counts the slots that already hold data. It starts at 3 and drops by one for each slot
        // that gets placeholders.
        int slotcount = 3;
        {
            var slot = 1;
            for (;slot < 4; slot++) {
                if (!UnityEngine.PlayerPrefs.HasKey(slot.ToString() + "_savecount")) {
                    UnityEngine.Debug.Log(slot.ToString() + "slot nothing save");
                    UnityEngine.PlayerPrefs.SetInt(slot.ToString() + "_savecount", 0);
                    UnityEngine.PlayerPrefs.SetFloat(slot.ToString() + "_workprocess", 0f);
                    UnityEngine.PlayerPrefs.SetInt(slot.ToString() + "_difficult", 0);
                    // The placeholders use the same character positions as real saves, so
                    // slotrefresh's fixed Substring offsets still work and show zeros.
                    UnityEngine.PlayerPrefs.SetString(slot.ToString() + "_date", "00/00/0000");
                    UnityEngine.PlayerPrefs.SetString(slot.ToString() + "_time", "00:00:00");
                    slotcount--;
                }
            }
        }
        
        // if all slots are not exist, then it has meaning that this is 1st play
        if (slotcount < 1) {
            // The default language is set only when none of the three slots had a key. Language 3
            // is stored as "america" by setlocallanguage.
            setlocallanguage(3);
        }
    }
/// <summary>
/// Sends "passwordinit" to the "puzzle" child of every object tagged "numl". Each of those objects
/// must have such a child.
/// </summary>
public virtual void allpasswordinit() {
    savenumls = GameObject.FindGameObjectsWithTag("numl");
    {
        var i = 0;
        for (;i < savenumls.Length; i++) {
            savenumls[i].transform.FindChild("puzzle").SendMessage("passwordinit");
        }
    }
}
/// <summary>
/// Maps 1 to 10 to a language string. Any other value leaves "language" unchanged but still writes
/// "langnumber". For example, 11 stores langnumber 11 and keeps the old string.
/// </summary>
public virtual void setlocallanguage(float num) {
    if (num == 1) {
        UnityEngine.PlayerPrefs.SetString("language", "korea");
    }
    if (num == 2) {
        UnityEngine.PlayerPrefs.SetString("language", "japan");
    }
    if (num == 3) {
        UnityEngine.PlayerPrefs.SetString("language", "america");
    }
    if (num == 4) {
        UnityEngine.PlayerPrefs.SetString("language", "spain");
    }
    if (num == 5) {
        UnityEngine.PlayerPrefs.SetString("language", "france");
    }
    if (num == 6) {
        UnityEngine.PlayerPrefs.SetString("language", "russia");
    }
    if (num == 7) {
        UnityEngine.PlayerPrefs.SetString("language", "germany");
    }
    if (num == 8) {
        UnityEngine.PlayerPrefs.SetString("language", "indonesia");
    }
    if (num == 9) {
        UnityEngine.PlayerPrefs.SetString("language", "thai");
    }
    if (num == 10) {
        UnityEngine.PlayerPrefs.SetString("language", "china");
    }
    // "langnumber" doubles as the frame index that localized text clips jump to, so text clip
    // frames must follow the same 1 to 10 order.
    UnityEngine.PlayerPrefs.SetInt("langnumber", (int) num);
}

/// <summary>
/// Places a full-screen clip at the screen centre at twice the layout scale, with no looping or
/// hand cursor. Its position does not depend on any value set before the call.
/// </summary>
public virtual void screenswfinit(MovieClip targetswf, string namae) {
  targetswf.scaleX = per_x * 2;
  targetswf.scaleY = per_y * 2;
  targetswf.x = ww / 2;
  targetswf.y = hh / 2;
  targetswf.looping = false;
  targetswf.buttonMode = false;
  targetswf.name = namae;
  stage.addChild(targetswf);
}

/// <summary>
/// Scales the clip and converts its already-set x and y from 1280x800 layout units to pixels.
/// Position must be set before the call, and a second call on the same clip would scale its
/// position again.
/// </summary>
public virtual void saveswfinit(MovieClip targetswf, string namae) {
  targetswf.scaleX = per_x;
  targetswf.scaleY = per_y;
  targetswf.x = targetswf.x * per_x;
  targetswf.y = targetswf.y * per_y;
  targetswf.name = namae;
  stage.addChild(targetswf);
  targetswf.looping = false;
  // Names that start or end with "text" are treated as localized and jump to the current language
  // frame. For example, "text_close" and "slot1text" do, and "frame_close" does not. Names must be
  // at least four characters long for these Substring calls.
  if (targetswf.name.Substring(0, 4) == "text" || targetswf.name.Substring(targetswf.name.Length - 4, 4) == "text") {
    targetswf.gotoAndStop(UnityEngine.PlayerPrefs.GetInt("langnumber"));
  }
}
/// <summary>
/// Like saveswfinit but leaves x and y untouched. Callers pass positions already in screen pixels,
/// usually offsets from a clip that saveswfinit has already scaled.
/// </summary>
public virtual void slotswfinit(MovieClip targetswf, string namae) {
  targetswf.scaleX = per_x;
  targetswf.scaleY = per_y;
  stage.addChild(targetswf);
  targetswf.looping = false;
  targetswf.name = namae;
  if (targetswf.name.Substring(0, 4) == "text" || targetswf.name.Substring(targetswf.name.Length - 4, 4) == "text") {
    UnityEngine.Debug.Log("this is global" + targetswf.name);
    targetswf.gotoAndStop(UnityEngine.PlayerPrefs.GetInt("langnumber"));
  }
}
/// <summary>
/// Does nothing when no child has that name. That lets the bulk removers call it for clips that may
/// never have been created.
/// </summary>
public virtual void removeswf(string namae) {
    if (stage.getChildByName(namae) != null) {
        stage.removeChild(stage.getChildByName(namae));
    }
}
/// <summary>
/// Deleting only the count key is enough: savefiledetect then finds the slot missing and overwrites
/// all five of its keys with placeholders.
/// </summary>
public virtual void removedata(int slot) {
    UnityEngine.Debug.Log("removedata said");
    UnityEngine.PlayerPrefs.DeleteKey(slot.ToString() + "_savecount");
    savefiledetect();
}
/// <summary>
/// Creates fresh clip objects for the panel but does not place or add them; pannelopen does that.
/// All frame clips share the "buttonframe" symbol, and the matching text clip carries each label.
/// </summary>
public virtual void allmenuload() {
    // save game menu open sound
    viewcamera.SendMessage("oneshotsound", "click_entermenu");
    // 기본 메뉴 버튼들
    text_close = new MovieClip("Flashs/save.swf:btntext_close");
    text_main = new MovieClip("Flashs/save.swf:btntext_main");
    text_tuto = new MovieClip("Flashs/save.swf:btntext_tuto");
    text_load = new MovieClip("Flashs/save.swf:btntext_load");
    text_back = new MovieClip("Flashs/save.swf:btntext_back");
    text_save = new MovieClip("Flashs/save.swf:btntext_save");
    text_flags = new MovieClip("Flashs/save.swf:flags");
    text_close.name = "text_close";
    text_main.name = "text_main";
    text_tuto.name = "text_tuto";
    text_load.name = "text_load";
    text_back.name = "text_back";
    text_save.name = "text_save";
    text_flags.name = "text_flags";
    frame_close = new MovieClip("Flashs/save.swf:buttonframe");
    frame_main = new MovieClip("Flashs/save.swf:buttonframe");
    frame_tuto = new MovieClip("Flashs/save.swf:buttonframe");
    frame_load = new MovieClip("Flashs/save.swf:buttonframe");
    frame_back = new MovieClip("Flashs/save.swf:buttonframe");
    frame_save = new MovieClip("Flashs/save.swf:buttonframe");
    frame_language = new MovieClip("Flashs/save.swf:buttonframe");
    frame_close.name = "frame_close";
    frame_main.name = "frame_main";
    frame_tuto.name = "frame_tuto";
    frame_load.name = "frame_load";
    frame_back.name = "frame_back";
    frame_save.name = "frame_save";
    frame_language.name = "frame_language";
    // wear menu
    wear_girlimage = new MovieClip("Flashs/save.swf:wear_girlimage");
    wear_circlebutton = new MovieClip("Flashs/save.swf:wear_backcircle");
    wear_wearbutton = new MovieClip("Flashs/save.swf:wear_wearingbtn");
    wear_info = new MovieClip("Flashs/save.swf:wear_info");
}
/// <summary>
/// Removes every name any screen in this class can add, so it can be called whatever is showing.
/// </summary>
public virtual void allmenuremove() {
    {
        removeswf("background");
        // 기본 메뉴 버튼들
        removeswf("frame_close");
        removeswf("frame_main");
        removeswf("frame_tuto");
        removeswf("frame_load");
        removeswf("frame_back");
        removeswf("frame_save");
        removeswf("frame_language");
        removeswf("text_close");
        removeswf("text_main");
        removeswf("text_tuto");
        removeswf("text_load");
        removeswf("text_back");
        removeswf("text_save");
        removeswf("text_flags");
        // tuto
        removeswf("tutoclip");
        removeswf("arrowleft");
        removeswf("arrowright");
        removeswf("tutotext");
        removeswf("chooseslottext");
        removeswf("arrowleft");
        {
            // Slots 0 to 3 and number indexes 0 to 14 cover every name slotrefresh and slotinit
            // create, which are slots 1 to 3 and numbers 0 to 13.
            var slot = 0;
            for (;slot < 4; slot++) {
                removeswf("slot" + slot.ToString() + "blood");
                removeswf("slot" + slot.ToString() + "text");
                removeswf("slot" + slot.ToString() + "window");
                for (var i = 0; i < 15; i++) {
                    removeswf("slot" + slot.ToString() + "number" + i.ToString());
                }
                removeswf(slot.ToString() + "difficulticon");
                removeswf("slot" + slot.ToString() + "language");
            }
        }
        // This is the return button that slotinit adds to the slot chooser.
        removeswf("textbtn_lastback");
        // wear menu
        removeswf("wear_circlebutton");
        removeswf("wear_girlimage");
        removeswf("wear_wearbutton");
        removeswf("wear_info");
    }
}
/// <summary>
/// Coroutine that rebuilds the panel of the given kind. It pauses the view through "activestop" and
/// records the kind so the tutorial and the slot chooser can come back to it.
/// </summary>
public virtual IEnumerator pannelopen(string kind) {
    allmenuremove();
    // Old clips are removed before new objects replace the fields, so no stage child is left
    // behind with a reused name.
    allmenuload();
    localwindow = kind;
    viewcamera.SendMessage("activestop");
    background = new MovieClip("Flashs/save.swf:" + kind + "_bg");
    screenswfinit(background, "background");
    localkind = kind;
    // Only "escape" adds the language button and only "point" adds the save button. Any other kind
    // gets just the shared buttons below.
    if (kind == "escape") {
        text_flags.x = 872;
        text_flags.y = 510;
        frame_language.x = 1026;
        frame_language.y = 520;
        frame_language.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "languagepress");
        text_flags.gotoAndStop(UnityEngine.PlayerPrefs.GetInt("langnumber"));
        saveswfinit(text_flags, "text_flags");
        saveswfinit(frame_language, "frame_language");
    }
    if (kind == "point") {
        text_save.x = 1026;
        text_save.y = 520;
        frame_save.x = text_save.x;
        frame_save.y = text_save.y;
        frame_save.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "gamesavepress");
        saveswfinit(text_save, "text_save");
        saveswfinit(frame_save, "frame_save");
    }
    screenswfinit(background, "background");
    // Coordinates are in the 1280x800 layout; saveswfinit converts them to pixels.
    frame_close.x = 280;
    frame_close.y = 113;
    text_close.x = frame_close.x;
    text_close.y = frame_close.y;
    frame_close.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "gameclosepress");
    saveswfinit(text_close, "text_close");
    saveswfinit(frame_close, "frame_close");
    frame_main.x = 1026;
    frame_main.y = 113;
    text_main.x = frame_main.x;
    text_main.y = frame_main.y;
    frame_main.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "gomainpress");
    saveswfinit(text_main, "text_main");
    saveswfinit(frame_main, "frame_main");
    frame_tuto.x = 280;
    frame_tuto.y = 316;
    text_tuto.x = frame_tuto.x;
    text_tuto.y = frame_tuto.y;
    frame_tuto.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "tutorialpress");
    saveswfinit(text_tuto, "text_tuto");
    saveswfinit(frame_tuto, "frame_tuto");
    frame_load.x = 1026;
    frame_load.y = 316;
    text_load.x = frame_load.x;
    text_load.y = frame_load.y;
    frame_load.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "gameloadpress");
    saveswfinit(text_load, "text_load");
    saveswfinit(frame_load, "frame_load");
    {
        wearfresh();
    }
    frame_back.x = 280;
    frame_back.y = 520;
    text_back.x = frame_back.x;
    text_back.y = frame_back.y;
    saveswfinit(text_back, "text_back");
    saveswfinit(frame_back, "frame_back");
    {
        // The back button's listener is attached only after ten frames, so a press during that
        // time does nothing.
        var i = 0;
        for (;i < 10; i++) {
            yield return null;
        }
    }
    frame_back.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "gamereturnpress");
}
/// <summary>
/// Adds the costume picker to the open panel, starting on the saved costume frame, then draws its
/// info and wear button.
/// </summary>
public virtual void wearfresh() {
    currentcostume = UnityEngine.PlayerPrefs.GetInt("currentcostume");
    wear_circlebutton.x = 660;
    wear_circlebutton.y = 730;
    saveswfinit(wear_circlebutton, "wear_circlebutton");
    // These overwrite the scale that saveswfinit set: the circle stays at layout scale and the
    // figure is drawn at twice that.
    wear_circlebutton.scaleX = per_x;
    wear_circlebutton.scaleY = per_y;
    wear_girlimage.x = 660;
    wear_girlimage.y = 730;
    saveswfinit(wear_girlimage, "wear_girlimage");
    wear_girlimage.scaleX = per_x * 2;
    wear_girlimage.scaleY = per_y * 2;
    wear_girlimage.gotoAndStop(currentcostume);
    // The press listener is on the figure image, not on the circle clip, and it calls
    // circlebuttonpress.
    wear_girlimage.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "circlebuttonpress");
    wearinfofresh();
}
/// <summary>
/// Steps through costume frames 1 to 5 and wraps 5 back to 1. The info and wear button are then
/// rebuilt for the new frame.
/// </summary>
public virtual void circlebuttonpress() {
    if (wear_girlimage.currentFrame < 5) {
        wear_girlimage.gotoAndStop(wear_girlimage.currentFrame + 1);
    } else {
        wear_girlimage.gotoAndStop(1);
    }
    // Both clips are removed first because wearinfofresh adds them to the stage again.
    removeswf("wear_info");
    removeswf("wear_wearbutton");
    wearinfofresh();
    viewcamera.SendMessage("oneshotsound", "click_confirm");
}
/// <summary>
/// Sets the info and wear button frames from the costume now shown. Wear button frame 1 means the
/// clear count is not high enough, frame 3 means this is already the current costume, and frame 2
/// means the costume can be chosen.
/// </summary>
public virtual void wearinfofresh() {
    wear_wearbutton.x = 165;
    wear_wearbutton.y = 730;
    saveswfinit(wear_wearbutton, "wear_wearbutton");
    wear_info.x = 1075;
    wear_info.y = 730;
    saveswfinit(wear_info, "wear_info");
    // Costumes 1 and 2 have no requirement; the info clip shows frame 1 for them.
    if (wear_girlimage.currentFrame == 1 || wear_girlimage.currentFrame == 2) {
        wear_info.gotoAndStop(1);
        if (wear_girlimage.currentFrame == UnityEngine.PlayerPrefs.GetInt("currentcostume")) {
            wear_wearbutton.gotoAndStop(3);
        } else {
            wear_wearbutton.gotoAndStop(2);
        }
    }
    // Costume 3 needs "clearnumber" of at least 1, costume 4 needs 2 and costume 5 needs 3. Below
    // that, the info clip shows the costume's own frame.
    if (wear_girlimage.currentFrame == 3) {
        if (UnityEngine.PlayerPrefs.GetInt("clearnumber") < 1) {
            // not enough... 
            wear_info.gotoAndStop(wear_girlimage.currentFrame);
            wear_wearbutton.gotoAndStop(1);
        } else {
            wear_info.gotoAndStop(1);
            if (wear_girlimage.currentFrame == UnityEngine.PlayerPrefs.GetInt("currentcostume")) {
                wear_wearbutton.gotoAndStop(3);
            } else {
                wear_wearbutton.gotoAndStop(2);
            }
        }}
    if (wear_girlimage.currentFrame == 4) {
        if (UnityEngine.PlayerPrefs.GetInt("clearnumber") < 2) {
            // not enough... 
            wear_info.gotoAndStop(wear_girlimage.currentFrame);
            wear_wearbutton.gotoAndStop(1);
        } else {
            wear_info.gotoAndStop(1);
            if (wear_girlimage.currentFrame == UnityEngine.PlayerPrefs.GetInt("currentcostume")) {
                wear_wearbutton.gotoAndStop(3);
            } else {
                wear_wearbutton.gotoAndStop(2);
            }
        }}
    if (wear_girlimage.currentFrame == 5) {
        if (UnityEngine.PlayerPrefs.GetInt("clearnumber") < 3) {
            // not enough... 
            wear_info.gotoAndStop(wear_girlimage.currentFrame);
            wear_wearbutton.gotoAndStop(1);
        } else {
            wear_info.gotoAndStop(1);
            if (wear_girlimage.currentFrame == UnityEngine.PlayerPrefs.GetInt("currentcostume")) {
                wear_wearbutton.gotoAndStop(3);
            } else {
                wear_wearbutton.gotoAndStop(2);
            }
        }}
    // Only frame 2 gets the press listener, so the current costume and costumes not yet earned
    // cannot be worn.
    if (wear_wearbutton.currentFrame == 2) {
        wear_wearbutton.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "wearbuttonpress");
    } else {
        wear_wearbutton.removeGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "wearbuttonpress");
    }
}
/// <summary>
/// Sends the chosen costume frame to the parent as "figureset", then closes the menu as the back
/// button would.
/// </summary>
public virtual void wearbuttonpress() {
    // post player costume and set
    transform.parent.gameObject.SendMessage("figureset", wear_girlimage.currentFrame);
    viewcamera.SendMessage("oneshotsound", "click_saveok");
    gamereturnpress();
}
/// <summary>
/// Closes the menu: removes all clips, sends "flashshow" to the parent, resumes the view with
/// "activestart" and asks the "ui_foot" child to reset its pause button.
/// </summary>
public virtual void gamereturnpress() {
    allmenuremove();
    transform.parent.gameObject.SendMessage("flashshow");
    viewcamera.SendMessage("activestart");
    allmenuremove();
    viewcamera.SendMessage("oneshotsound", "click_back");
    transform.parent.FindChild("ui_foot").SendMessage("pausebuttoninit");
}
/// <summary>
/// Advances to the next language and wraps 10 back to 1. For example, 4 becomes 5 and 10 becomes 1.
/// </summary>
public virtual void languagepress() {
    UnityEngine.Debug.Log("language change");
    viewcamera.SendMessage("oneshotsound", "click_confirm");
    int curlang = UnityEngine.PlayerPrefs.GetInt("langnumber");
    if (curlang == 10) {
        curlang = 1;
    } else {
        curlang++;
    }
    setlocallanguage(curlang);
    // Only these panel labels change right away. Other clips pick up the new frame when they are
    // next created.
    text_flags.gotoAndStop(curlang);
    text_close.gotoAndStop(curlang);
    text_main.gotoAndStop(curlang);
    text_tuto.gotoAndStop(curlang);
    text_load.gotoAndStop(curlang);
    text_back.gotoAndStop(curlang);
}

/// <summary>
/// Draws a confirmation over the open panel. localwindow must be set first, because it selects the
/// question clip "text_ask" plus that value and gives the clip the same name.
/// </summary>
public virtual void yesnoask() {
    viewcamera.SendMessage("oneshotsound", "click_confirm");
    yesnoback = new MovieClip("Flashs/save.swf:yesnoback");
    screenswfinit(yesnoback, "yesnoback");
    yesnoback.gotoAndPlay(1);
    text_yesnoask = new MovieClip("Flashs/save.swf:text_ask" + localwindow);
    text_yesnoask.x = 640;
    text_yesnoask.y = 300;
    saveswfinit(text_yesnoask, "text_ask" + localwindow);
    yesbutton = new MovieClip("Flashs/save.swf:yesbutton");
    yesbutton.x = 380;
    yesbutton.y = 450;
    yesbutton.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "yesbuttonpress");
    // The "text_" prefix on the yes and no button names makes saveswfinit put them on the current
    // language frame.
    saveswfinit(yesbutton, "text_yesbutton");
    nobutton = new MovieClip("Flashs/save.swf:nobutton");
    nobutton.x = 865;
    nobutton.y = 450;
    nobutton.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "nobuttonpress");
    saveswfinit(nobutton, "text_nobutton");
}
public virtual void gameclosepress() {
    localwindow = "gameclose";
    yesnoask();
}
public virtual void gomainpress() {
    localwindow = "gomain";
    yesnoask();
}
/// <summary>
/// Removes the prompt by the same names yesnoask used. The name holds localwindow, so localwindow
/// must not change while the prompt is open.
/// </summary>
public virtual void yesbuttonpress() {
    viewcamera.SendMessage("oneshotsound", "click_confirm");
    removeswf("yesnoback");
    removeswf("text_ask" + localwindow);
    removeswf("text_yesbutton");
    removeswf("text_nobutton");
    if (localwindow == "gameclose") {
        Application.Quit();
    }
    if (localwindow == "gomain") {
        // Scene index 0 is the first scene in the build settings.
        Application.LoadLevel(0);
    }
}
/// <summary>
/// Removes only the prompt and leaves the panel under it as it was.
/// </summary>
public virtual void nobuttonpress() {
    viewcamera.SendMessage("oneshotsound", "click_back");
    removeswf("yesnoback");
    removeswf("text_ask" + localwindow);
    removeswf("text_yesbutton");
    removeswf("text_nobutton");
}
/// <summary>
/// Starts the tutorial at page 1 after clearing the panel.
/// </summary>
public virtual void tutorialpress() {
    viewcamera.SendMessage("oneshotsound", "click_confirm");
    localwindow = "tutorial";
    tutopage = 1;
    allmenuremove();
    tutoinit(tutopage);
}
public virtual void tutoremove() {
    removeswf("tutoclip");
    removeswf("tutotext");
    removeswf("arrowleft");
    removeswf("arrowright");
}
/// <summary>
/// Draws one tutorial page. Page 0 or 5 rebuilds the panel of the last recorded kind instead. Each
/// press moves one page, so no other values arrive here.
/// </summary>
public virtual void tutoinit(int page) {
    tutoremove();
    if (page == 0 || page == 5) {
        StartCoroutine_Auto(pannelopen(localkind));
    } else {
        tutoclip = new MovieClip("Flashs/savenext.swf:tutoclip");
        screenswfinit(tutoclip, "tutoclip");
        tutoclip.gotoAndStop(page);
        // The text symbol is chosen from the tutopage field, not the parameter. Every caller
        // passes tutopage, so the two always match.
        tutotext = new MovieClip("Flashs/savenext.swf:tuto" + tutopage.ToString() + "text");
        tutotext.gotoAndStop(UnityEngine.PlayerPrefs.GetInt("langnumber"));
        screenswfinit(tutotext, "tutotext");
        // On page 1 the left button is a back icon: pressing it moves to page 0 and returns to the
        // panel. On page 4 the right button likewise leads to page 5.
        if (page == 1) {
            arrowleft = new MovieClip("Flashs/savenext.swf:backicon");
        } else {
            arrowleft = new MovieClip("Flashs/savenext.swf:arrow_left");
        }
        arrowleft.x = 100;
        arrowleft.y = 400;
        arrowleft.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "tutoleftpress");
        saveswfinit(arrowleft, "arrowleft");
        if (page == 4) {
            arrowright = new MovieClip("Flashs/savenext.swf:finishicon");
        } else {
            arrowright = new MovieClip("Flashs/savenext.swf:arrow_right");
        }
        arrowright.x = 1180;
        arrowright.y = 400;
        arrowright.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "tutorightpress");
        saveswfinit(arrowright, "arrowright");
    }
}
public virtual void tutoleftpress() {
    viewcamera.SendMessage("oneshotsound", "click_back");
    tutopage--;
    tutoinit(tutopage);
}
public virtual void tutorightpress() {
    viewcamera.SendMessage("oneshotsound", "click_confirm");
    tutopage++;
    tutoinit(tutopage);
}
/// <summary>
/// Writes the whole game state into the given slot (1 to 3). Tagged objects save their own state
/// through "statesave", and this method then writes the slot's count, progress, difficulty, date
/// and time keys.
/// </summary>
public virtual void savego(float slot) {
    viewcamera.SendMessage("oneshotsound", "click_saveok");
    // The counter is shared across slots, so saving into slot 2 after loading slot 1 with count 3
    // stores 4 in slot 2.
    savecount++;
    saveitems = GameObject.FindGameObjectsWithTag("geti");
    {
        var i = 0;
        for (; i < saveitems.Length; i++) {
            saveitems[i].SendMessage("statesave", slot);
        }
    }
    saveblocs = GameObject.FindGameObjectsWithTag("bloc");
    {
        var i = 0;
        for (; i < saveblocs.Length; i++) {
            saveblocs[i].SendMessage("statesave", slot);
        }
    }
    savenumls = GameObject.FindGameObjectsWithTag("numl");
    {
        var i = 0;
        for (; i < savenumls.Length; i++) {
            savenumls[i].SendMessage("statesave", slot);
        }
    }
    savesurps = GameObject.FindGameObjectsWithTag("surp");
    {
        var i = 0;
        for (; i < savesurps.Length; i++) {
            savesurps[i].SendMessage("statesave", slot);
        }
    }
    // A single object tagged "playerspot" must exist, or this call fails.
    GameObject.FindGameObjectWithTag("playerspot").SendMessage("statesave", slot);
    UnityEngine.PlayerPrefs.SetInt(slot.ToString() + "_savecount", savecount);
    UnityEngine.PlayerPrefs.SetFloat(slot.ToString() + "_workprocess", transform.parent.gameObject.GetComponent<gamemanager>().workprocess);
    // save progress INFORMATION
    // difficult/save date/save time
    string datestring = DateTime.Now.ToString("MM/dd/yyyy");
    string timestring = DateTime.Now.ToString("HH:mm:ss");
    // The slot takes the current global difficulty, which loadgo later copies back.
    UnityEngine.PlayerPrefs.SetInt(slot.ToString() + "_difficult", UnityEngine.PlayerPrefs.GetInt("difficult"));
    UnityEngine.PlayerPrefs.SetString(slot.ToString() + "_date", datestring);
    UnityEngine.PlayerPrefs.SetString(slot.ToString() + "_time", timestring);
}
/// <summary>
/// Restores a slot only when its count is at least 1. An empty or placeholder slot does nothing,
/// including when startstatedetect asks for it.
/// </summary>
public virtual void loadgo(float slot) {
    // at least 1 progress is existed
    if (UnityEngine.PlayerPrefs.GetInt(slot.ToString() + "_savecount") >= 1) {
        // The fade and UI movement requests go out before the tagged objects receive "stateload".
        transform.parent.FindChild("ui_screen").gameObject.SendMessage("fadeout");
        transform.parent.FindChild("ui_hand").SendMessage("movesuccessbefore");
        transform.parent.FindChild("ui_foot").SendMessage("movesuccessbefore");
        if (UnityEngine.PlayerPrefs.GetInt(slot.ToString() + "_savecount") >= 1) {
            saveitems = GameObject.FindGameObjectsWithTag("geti");
            {
                var i = 0;
                for (; i < saveitems.Length; i++) {
                    saveitems[i].SendMessage("stateload", slot);
                }
            }
            saveblocs = GameObject.FindGameObjectsWithTag("bloc");
            {
                var i = 0;
                for (; i < saveblocs.Length; i++) {
                    saveblocs[i].SendMessage("stateload", slot);
                }
            }
            savenumls = GameObject.FindGameObjectsWithTag("numl");
            {
                var i = 0;
                for (; i < savenumls.Length; i++) {
                    savenumls[i].SendMessage("stateload", slot);
                }
            }
            savesurps = GameObject.FindGameObjectsWithTag("surp");
            {
                var i = 0;
                for (; i < savesurps.Length; i++) {
                    savesurps[i].SendMessage("stateload", slot);
                }
            }
            GameObject.FindGameObjectWithTag("playerspot").SendMessage("stateload", slot);
            viewcamera.SendMessage("distancechange");
            transform.parent.FindChild("ui_item").SendMessage("armedfresh");
            // The counter resumes from the loaded slot, so the next save continues from that
            // number.
            savecount = UnityEngine.PlayerPrefs.GetInt(slot.ToString() + "_savecount");
            // The slot's difficulty becomes the global "difficult" value again, and the progress
            // value goes back to the parent's gamemanager.
            UnityEngine.PlayerPrefs.SetInt("difficult", UnityEngine.PlayerPrefs.GetInt(slot.ToString() + "_difficult"));
            transform.parent.gameObject.GetComponent<gamemanager>().workprocess = UnityEngine.PlayerPrefs.GetFloat(slot.ToString() + "_workprocess");
            transform.parent.FindChild("ui_screen").gameObject.SendMessage("distancechange");
            // A load also closes the menu and resumes play.
            gamereturnpress();
        }
    }
}
/// <summary>
/// Leaves the slot chooser. It removes the chooser's clips and reopens the panel of the recorded
/// kind; that panel's allmenuremove also clears the return button.
/// </summary>
public virtual void slotremove() {
    removeswf("chooseslottext");
    removeswf("arrowleft");
    {
        var slot = 1;
        for (; slot < 4; slot++) {
            removeswf("slot" + slot.ToString() + "blood");
            removeswf("slot" + slot.ToString() + "text");
            removeswf("slot" + slot.ToString() + "window");
            removeswf(slot.ToString() + "difficulticon");
            {
                var i = 0;
                for (; i < 15; i++) {
                    removeswf("slot" + slot.ToString() + "number" + i.ToString());
                }
            }
        }
    }
    StartCoroutine_Auto(pannelopen(localkind));
}

/// <summary>
/// Opens the chooser in save mode, so each slot window calls slotNsave.
/// </summary>
public virtual void gamesavepress() {
    viewcamera.SendMessage("oneshotsound", "click_confirm");
    background.playBackwards();
    slotinit("save");
}

public virtual void gameloadpress() {
    viewcamera.SendMessage("oneshotsound", "click_confirm");
    background.playBackwards();
    slotinit("load");
}
/// <summary>
/// Saves, then redraws that slot so its new date, time, count and difficulty show at once.
/// </summary>
public virtual void slot1save() {
    UnityEngine.Debug.Log("select slot : 1");
    savego(1);
    slotrefresh(1);
}
public virtual void slot2save() {
    UnityEngine.Debug.Log("select slot : 2");
    savego(2);
    slotrefresh(2);
}
public virtual void slot3save() {
    UnityEngine.Debug.Log("select slot : 3");
    savego(3);
    slotrefresh(3);
}
/// <summary>
/// Load handlers only try the load. An empty slot leaves the chooser open with nothing changed.
/// </summary>
public virtual void slot1load() {
    UnityEngine.Debug.Log("select slot : 1");
    loadgo(1);
}
public virtual void slot2load() {
    UnityEngine.Debug.Log("select slot : 2");
    loadgo(2);
}
public virtual void slot3load() {
    UnityEngine.Debug.Log("select slot : 3");
    loadgo(3);
}
/// <summary>
/// Redraws slot i (1 to 3) from its keys: a backing clip, a label, 14 digit clips and, if the slot
/// has data, a difficulty icon. Old clips with the same names are removed first so a redraw never
/// duplicates them.
/// </summary>
public virtual void slotrefresh(int i) {
    {
        // if there is one previous number... remove to fresh
        int countremove = 0;
        for (; countremove < 15; countremove++) {
            removeswf("slot" + i.ToString() + "number" + countremove.ToString());
        }
    }
    // difficult mark removing
    removeswf(i.ToString() + "difficulticon");
    removeswf("slot" + i.ToString() + "blood");
    removeswf("slot" + i.ToString() + "text");
    slotblood = new MovieClip("Flashs/savenext.swf:slotblood");
    // Layout x is 220, 640 and 1060 for slots 1 to 3, then scaled by saveswfinit.
    slotblood.x = 420 * i - 200;
    slotblood.y = 380;
    saveswfinit(slotblood, "slot" + i.ToString() + "blood");
    slottext = new MovieClip("Flashs/savenext.swf:slottext");
    // Later clips are placed from the scaled position read back from the stage, with per-axis
    // scaled offsets, so slotswfinit must not scale positions again.
    slottext.x = stage.getChildByName("slot" + i.ToString() + "blood").x;
    slottext.y = stage.getChildByName("slot" + i.ToString() + "blood").y;
    slotswfinit(slottext, "slot" + i.ToString() + "text");
    number = new MovieClip("Flashs/savenext.swf:number");
    number.x = stage.getChildByName("slot" + i.ToString() + "blood").x + -100 * per_x;
    number.y = stage.getChildByName("slot" + i.ToString() + "blood").y - 70 * per_y;
    // Date digits come from indexes 0,1 (month), 3,4 (day) and 8,9 (last two year digits). For
    // "05/17/2024" these are 0,5,1,7,2,4.
    string number1 = UnityEngine.PlayerPrefs.GetString(i.ToString() + "_date").Substring(0, 1);
    numberinit(number, number1);
    slotswfinit(number, "slot" + i.ToString() + "number0");
    number = new MovieClip("Flashs/savenext.swf:number");
    number.x = stage.getChildByName("slot" + i.ToString() + "blood").x + -70 * per_x;
    number.y = stage.getChildByName("slot" + i.ToString() + "blood").y - 70 * per_y;
    string number2 = UnityEngine.PlayerPrefs.GetString(i.ToString() + "_date").Substring(1, 1);
    numberinit(number, number2);
    slotswfinit(number, "slot" + i.ToString() + "number1");
    number = new MovieClip("Flashs/savenext.swf:number");
    number.x = stage.getChildByName("slot" + i.ToString() + "blood").x + -20 * per_x;
    number.y = stage.getChildByName("slot" + i.ToString() + "blood").y - 70 * per_y;
    string number3 = UnityEngine.PlayerPrefs.GetString(i.ToString() + "_date").Substring(3, 1);
    numberinit(number, number3);
    slotswfinit(number, "slot" + i.ToString() + "number2");
    number = new MovieClip("Flashs/savenext.swf:number");
    number.x = stage.getChildByName("slot" + i.ToString() + "blood").x + 10 * per_x;
    number.y = stage.getChildByName("slot" + i.ToString() + "blood").y - 70 * per_y;
    string number4 = UnityEngine.PlayerPrefs.GetString(i.ToString() + "_date").Substring(4, 1);
    numberinit(number, number4);
    slotswfinit(number, "slot" + i.ToString() + "number3");
    number = new MovieClip("Flashs/savenext.swf:number");
    number.x = stage.getChildByName("slot" + i.ToString() + "blood").x + 60 * per_x;
    number.y = stage.getChildByName("slot" + i.ToString() + "blood").y - 70 * per_y;
    string number5 = UnityEngine.PlayerPrefs.GetString(i.ToString() + "_date").Substring(8, 1);
    numberinit(number, number5);
    slotswfinit(number, "slot" + i.ToString() + "number4");
    number = new MovieClip("Flashs/savenext.swf:number");
    number.x = stage.getChildByName("slot" + i.ToString() + "blood").x + 90 * per_x;
    number.y = stage.getChildByName("slot" + i.ToString() + "blood").y - 70 * per_y;
    string number6 = UnityEngine.PlayerPrefs.GetString(i.ToString() + "_date").Substring(9, 1);
    numberinit(number, number6);
    slotswfinit(number, "slot" + i.ToString() + "number5");
    number = new MovieClip("Flashs/savenext.swf:number");
    number.x = stage.getChildByName("slot" + i.ToString() + "blood").x + -100 * per_x;
    number.y = stage.getChildByName("slot" + i.ToString() + "blood").y + 25 * per_y;
    // Time digits come from indexes 0,1, 3,4 and 6,7 of "HH:mm:ss", which skips the colons.
    string number7 = UnityEngine.PlayerPrefs.GetString(i.ToString() + "_time").Substring(0, 1);
    numberinit(number, number7);
    slotswfinit(number, "slot" + i.ToString() + "number6");
    number = new MovieClip("Flashs/savenext.swf:number");
    number.x = stage.getChildByName("slot" + i.ToString() + "blood").x + -70 * per_x;
    number.y = stage.getChildByName("slot" + i.ToString() + "blood").y + 25 * per_y;
    string number8 = UnityEngine.PlayerPrefs.GetString(i.ToString() + "_time").Substring(1, 1);
    numberinit(number, number8);
    slotswfinit(number, "slot" + i.ToString() + "number7");
    number = new MovieClip("Flashs/savenext.swf:number");
    number.x = stage.getChildByName("slot" + i.ToString() + "blood").x + -20 * per_x;
    number.y = stage.getChildByName("slot" + i.ToString() + "blood").y + 25 * per_y;
    string number9 = UnityEngine.PlayerPrefs.GetString(i.ToString() + "_time").Substring(3, 1);
    numberinit(number, number9);
    slotswfinit(number, "slot" + i.ToString() + "number8");
    number = new MovieClip("Flashs/savenext.swf:number");
    number.x = stage.getChildByName("slot" + i.ToString() + "blood").x + 10 * per_x;
    number.y = stage.getChildByName("slot" + i.ToString() + "blood").y + 25 * per_y;
    string number10 = UnityEngine.PlayerPrefs.GetString(i.ToString() + "_time").Substring(4, 1);
    numberinit(number, number10);
    slotswfinit(number, "slot" + i.ToString() + "number9");
    number = new MovieClip("Flashs/savenext.swf:number");
    number.x = stage.getChildByName("slot" + i.ToString() + "blood").x + 60 * per_x;
    number.y = stage.getChildByName("slot" + i.ToString() + "blood").y + 25 * per_y;
    string number11 = UnityEngine.PlayerPrefs.GetString(i.ToString() + "_time").Substring(6, 1);
    numberinit(number, number11);
    slotswfinit(number, "slot" + i.ToString() + "number10");
    number = new MovieClip("Flashs/savenext.swf:number");
    number.x = stage.getChildByName("slot" + i.ToString() + "blood").x + 90 * per_x;
    number.y = stage.getChildByName("slot" + i.ToString() + "blood").y + 25 * per_y;
    string number12 = UnityEngine.PlayerPrefs.GetString(i.ToString() + "_time").Substring(7, 1);
    numberinit(number, number12);
    slotswfinit(number, "slot" + i.ToString() + "number11");
    number = new MovieClip("Flashs/savenext.swf:number");
    number.x = stage.getChildByName("slot" + i.ToString() + "blood").x + 55 * per_x;
    number.y = stage.getChildByName("slot" + i.ToString() + "blood").y + 125 * per_y;
    // The count is formatted to two digits, so 7 becomes "07" and shows as 0 and 7. A count of 100
    // or more shows only its first two digits.
    string number13 = UnityEngine.PlayerPrefs.GetInt(i.ToString() + "_savecount").ToString("00").Substring(0, 1);
    numberinit(number, number13);
    slotswfinit(number, "slot" + i.ToString() + "number12");
    number = new MovieClip("Flashs/savenext.swf:number");
    number.x = stage.getChildByName("slot" + i.ToString() + "blood").x + 85 * per_x;
    number.y = stage.getChildByName("slot" + i.ToString() + "blood").y + 125 * per_y;
    string number14 = UnityEngine.PlayerPrefs.GetInt(i.ToString() + "_savecount").ToString("00").Substring(1, 1);
    numberinit(number, number14);
    slotswfinit(number, "slot" + i.ToString() + "number13");
    // Empty slots, with a count of 0, get no difficulty icon.
    if (UnityEngine.PlayerPrefs.GetInt(i.ToString() + "_savecount") >= 1) {
        difficulticon = new MovieClip("Flashs/savenext.swf:slotdifficult");
        difficulticon.x = stage.getChildByName("slot" + i.ToString() + "blood").x + -90 * per_x;
        difficulticon.y = stage.getChildByName("slot" + i.ToString() + "blood").y + 125 * per_y;
        // Difficulty values start at 0 and frames start at 1, so difficulty 0 shows frame 1.
        difficulticon.gotoAndStop(UnityEngine.PlayerPrefs.GetInt(i.ToString() + "_difficult") + 1);
        slotswfinit(difficulticon, i.ToString() + "difficulticon");
    }
}
/// <summary>
/// Shows the three slot windows in place of the panel. process is "save" or "load" and sets which
/// handler each window calls.
/// </summary>
public virtual void slotinit(string process) {
    allmenuremove();
    chooseslottext = new MovieClip("Flashs/savenext.swf:choosesaveslottext");
    chooseslottext.x = 640;
    chooseslottext.y = 120;
    saveswfinit(chooseslottext, "chooseslottext");
    returnbtn = new MovieClip("Flashs/intro.swf:btntext_lastback");
    returnbtn.x = 150;
    returnbtn.y = 690;
    // The return button calls slotremove, which rebuilds the panel.
    returnbtn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "slotremove");
    saveswfinit(returnbtn, "textbtn_lastback");
    {
        var i = 1;
        for (;i < 4; i++) {
            // slotrefresh must run first, because the window is placed on the backing clip it
            // adds.
            slotrefresh(i);
            slotwindow = new MovieClip("Flashs/savenext.swf:slotwindow");
            slotwindow.x = stage.getChildByName("slot" + i.ToString() + "blood").x;
            slotwindow.y = stage.getChildByName("slot" + i.ToString() + "blood").y;
            // The handler is chosen by name, for example "slot2load", so a handler with that name
            // must exist for each slot and process.
            slotwindow.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "slot" + i.ToString() + process);
            slotswfinit(slotwindow, "slot" + i.ToString() + "window");
        }
    }
}
/// <summary>
/// Shows one digit character. Digits 1 to 9 use frames 1 to 9 and digit 0 uses frame 10, so "0"
/// ends on frame 10. A non-digit string makes int.Parse throw.
/// </summary>
public virtual void numberinit(MovieClip target, string frame) {
    target.gotoAndStop(int.Parse(frame));
    if (int.Parse(frame) == 0) {
        target.gotoAndStop(10);
    }
}
}
