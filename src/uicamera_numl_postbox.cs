/*
 * Runs an eight-switch toggle puzzle drawn as SWF clips on the overlay camera's stage. Start must
 * run first, since every other method relies on the cached stage and scale factors. puzzleopen
 * builds the clips and routes their mouse events to methods on this object by name; each press
 * flips one entry of localword, and buttonfresh shows that entry as its clip's alpha.
 * unpackbtnpress compares localword with password: a match leads to successarrange, while repeated
 * misses bring up a hint. Both arrays are saved per slot through PlayerPrefs, and sounds and close
 * requests go to tagged objects through SendMessage.
 */
using UnityEngine;
using System;
using System.Linq;
using pumpkin.swf;
using pumpkin.events;
using pumpkin.display;
using pumpkin.text;
using pumpkin.geom;
using UnityScript.Lang;
[Serializable]
public class uicamera_numl_postbox : MonoBehaviour
{
    /// <summary>
    /// Screen size cached at Start; clip positions below are written for a 1280x800 layout and
    /// multiplied by per_x/per_y, e.g. a 1920x1200 screen gives 1.5 for both.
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
    public MovieClip num1clip;
    public MovieClip num2clip;
    public MovieClip num3clip;
    public MovieClip num4clip;
    public MovieClip num5clip;
    public MovieClip num6clip;
    public MovieClip num7clip;
    public MovieClip num8clip;
    private string hintname;
    /// <summary>
    /// Target pattern, one 0/1 per switch; passwordinit only permutes it, so it keeps four 1s and
    /// four 0s, which hintinit needs to find four zero positions.
    /// </summary>
    public int[] password =  new int[]{1, 1, 1, 1, 0, 0, 0, 0};
    /// <summary>
    /// Current switch states compared against password; 1 shows the switch clip, 0 hides it.
    /// </summary>
    public int[] localword =  new int[]{1, 1, 1, 0, 0, 0, 0, 0};
    public int[] hintword =  new int[4];
    private GameObject hintgroup;
    public GameObject hintnum0;
    public GameObject hintnum1;
    public GameObject hintnum2;
    public GameObject hintnum3;
    public string localstring;
    public string passstring;
    /// <summary>
    /// Failed unlock attempts; lowered each time a hint is shown, so hints recur at a fixed
    /// spacing.
    /// </summary>
    private int missnumber;
    public MovieClip hintclip;
    
    public virtual void  Start()
    {
        stage = ((MovieClipOverlayCameraBehaviour) GetComponent(typeof(MovieClipOverlayCameraBehaviour))).stage;
        ww = Screen.width;
        hh = Screen.height;
        per_x = ww / 1280;
        per_y = hh / 800;
    }
    
    public virtual void  puzzlesave(int slot)
    {
        // Stores each array as one eight-digit string, e.g. {1,0,1,1,0,0,1,0} becomes "10110010";
        // the "_4" suffix keeps these keys apart from other slot keys.
        PlayerPrefs.SetString(slot.ToString() + "slotpass_4", password[0].ToString() + password[1].ToString() + password[2].ToString() + password[3].ToString() + password[4].ToString() + password[5].ToString() + password[6].ToString() + password[7].ToString());
        PlayerPrefs.SetString(slot.ToString() + "slotlocal_4", localword[0].ToString() + localword[1].ToString() + localword[2].ToString() + localword[3].ToString() + localword[4].ToString() + localword[5].ToString() + localword[6].ToString() + localword[7].ToString());
    }
    
    public virtual void  puzzleload(int slot)
    {
        passstring = PlayerPrefs.GetString(slot.ToString() + "slotpass_4");
        localstring = PlayerPrefs.GetString(slot.ToString() + "slotlocal_4");
        // Reads one character per switch, so the slot must have been saved with puzzlesave first;
        // a shorter string makes Substring throw.
        for (int i = 0; i < 8; i++)
        {
            password[i] = UnityBuiltins.parseInt(passstring.Substring(i, 1));
            localword[i] = UnityBuiltins.parseInt(localstring.Substring(i, 1));
        }
        // Rebuilds the hint textures because password has just been replaced.
        hintinit();
    }
    public virtual void  puzzleswfinit(MovieClip targetswf)
    {
        // Shared setup for every clip: scale to the screen, add to the stage, and hold on the
        // first frame without looping.
        targetswf.scaleX = per_x;
        targetswf.scaleY = per_y;
        stage.addChild(targetswf);
        targetswf.looping = false;
        targetswf.stop();
    }
    public virtual void  removeswf(string namae)
    {
        // Looks the child up by name, so removing a name that was never added or is already gone
        // does nothing.
        if (stage.getChildByName(namae) != null)
            stage.removeChild(stage.getChildByName(namae));
    }
    public virtual void  randomtak()
    {
        // The integer overload excludes the upper bound, so this picks one of seven sounds, tak0
        // through tak6.
        int rnd = UnityEngine.Random.Range(0, 7);
        GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "tak" + rnd.ToString());
    }
    public virtual void  passwordinit()
    {
        // Difficulty 0 starts with every switch on; otherwise five of eight are on, and the
        // shuffle below scatters them.
        if (PlayerPrefs.GetInt("difficult") == 0)
            localword = new int[]{1, 1, 1, 1, 1, 1, 1, 1};
        else
            localword = new int[]{1, 0, 1, 0, 0, 1, 1, 1};
        // Both arrays are shuffled in place, so password keeps its count of zeros while their
        // positions change.
        shuffle(password);
        shuffle(localword);
        hintinit();
    }
    public virtual void  hintinit()
    {
        passstring = string.Empty;
        // Collects the 1-based positions of zeros in password, e.g. {1,0,1,1,0,0,1,0} gives
        // "2568"; the four Substring calls below throw if fewer than four zeros exist.
        for (int i = 0; i < 8; i++)
            if (password[i] == 0)
                passstring = passstring + (i + 1).ToString();
        shuffle(hintword);
        // Each hint object shows the hand texture for one zero position, taken in ascending order.
        hintnum0.renderer.material.mainTexture = (Texture) UnityEngine.Resources.Load("pixel/hand" + passstring.Substring(0, 1), typeof(Texture));
        hintnum1.renderer.material.mainTexture = (Texture) UnityEngine.Resources.Load("pixel/hand" + passstring.Substring(1, 1), typeof(Texture));
        hintnum2.renderer.material.mainTexture = (Texture) UnityEngine.Resources.Load("pixel/hand" + passstring.Substring(2, 1), typeof(Texture));
        hintnum3.renderer.material.mainTexture = (Texture) UnityEngine.Resources.Load("pixel/hand" + passstring.Substring(3, 1), typeof(Texture));
    }
    public virtual void  puzzleopen()
    {
        string puzzlename = "postbox";
        // The background is centred on the screen and scaled directly, since it is set up by hand
        // rather than through puzzleswfinit.
        puzzleback = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "background");
        puzzleback.x = ww / 2;
        puzzleback.y = hh / 2;
        puzzleback.name = "puzzleback";
        puzzleback.scaleX = per_x;
        puzzleback.scaleY = per_y;
        puzzleback.looping = false;
        stage.addChild(puzzleback);
        num1clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "number1");
        num1clip.x = 510 * per_x;
        num1clip.y = 254 * per_y;
        // Each switch clip gets the name "numNclip", which buttonfresh, puzzleremove and
        // successarrange use to find it on the stage.
        num1clip.name = "num" + "1" + "clip";
        num1clip.addGameObjectEventListener(MouseEvent.MOUSE_UP, gameObject, "num1press");
        puzzleswfinit(num1clip);
        num2clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "number2");
        num2clip.x = 510 * per_x;
        num2clip.y = 337 * per_y;
        num2clip.name = "num" + "2" + "clip";
        num2clip.addGameObjectEventListener(MouseEvent.MOUSE_UP, gameObject, "num2press");
        puzzleswfinit(num2clip);
        num3clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "number3");
        num3clip.x = 510 * per_x;
        num3clip.y = 415 * per_y;
        num3clip.name = "num" + "3" + "clip";
        num3clip.addGameObjectEventListener(MouseEvent.MOUSE_UP, gameObject, "num3press");
        puzzleswfinit(num3clip);
        num4clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "number4");
        num4clip.x = 510 * per_x;
        num4clip.y = 492 * per_y;
        num4clip.name = "num" + "4" + "clip";
        num4clip.addGameObjectEventListener(MouseEvent.MOUSE_UP, gameObject, "num4press");
        puzzleswfinit(num4clip);
        num5clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "number5");
        num5clip.x = 656 * per_x;
        num5clip.y = 273 * per_y;
        num5clip.name = "num" + "5" + "clip";
        num5clip.addGameObjectEventListener(MouseEvent.MOUSE_UP, gameObject, "num5press");
        puzzleswfinit(num5clip);
        num6clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "number6");
        num6clip.x = 656 * per_x;
        num6clip.y = 358 * per_y;
        num6clip.name = "num" + "6" + "clip";
        num6clip.addGameObjectEventListener(MouseEvent.MOUSE_UP, gameObject, "num6press");
        puzzleswfinit(num6clip);
        num7clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "number7");
        num7clip.x = 655 * per_x;
        num7clip.y = 440 * per_y;
        num7clip.name = "num" + "7" + "clip";
        num7clip.addGameObjectEventListener(MouseEvent.MOUSE_UP, gameObject, "num7press");
        puzzleswfinit(num7clip);
        num8clip = new MovieClip("Flashs/numl_" + puzzlename + ".swf:" + "number8");
        num8clip.x = 655 * per_x;
        num8clip.y = 512 * per_y;
        num8clip.name = "num" + "8" + "clip";
        num8clip.addGameObjectEventListener(MouseEvent.MOUSE_UP, gameObject, "num8press");
        puzzleswfinit(num8clip);
        returnbtn = new MovieClip("Flashs/numlcommon.swf:" + "returnbtn");
        returnbtn.x = 140 * per_x;
        // Positioned relative to the bottom-left corner, so it stays 140 scaled units in from that
        // corner at any resolution.
        returnbtn.y = hh - 140 * per_y;
        returnbtn.addGameObjectEventListener(MouseEvent.MOUSE_UP, gameObject, "returnbtnpress");
        returnbtn.name = "returnbtn";
        puzzleswfinit(returnbtn);
        unpackbtn = new MovieClip("Flashs/numlcommon.swf:" + "unpackbtn");
        unpackbtn.x = ww - 140 * per_x;
        unpackbtn.y = hh - 140 * per_y;
        unpackbtn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "unpackbtnpress");
        unpackbtn.name = "unpackbtn";
        puzzleswfinit(unpackbtn);
        // Second clip drawn over the unpack button's spot; it rests on its last frame and is
        // replayed from frame 1 on each failed attempt.
        unpackbtngr = new MovieClip("Flashs/numlcommon.swf:" + "unpackbtngreen");
        unpackbtngr.x = ww - 140 * per_x;
        unpackbtngr.y = hh - 140 * per_y;
        unpackbtngr.name = "unpackbtngr";
        puzzleswfinit(unpackbtngr);
        unpackbtngr.gotoAndStop(unpackbtngr.totalFrames);
        // Hides the switches whose localword entry is 0, so the opened puzzle shows the loaded or
        // freshly initialised state.
        buttonfresh();
    }
    public virtual void  puzzleremove()
    {
        // Loop bounds 1..8 match the clip names built in puzzleopen.
        for (int i = 1; i < 9; i++)
            removeswf("num" + i.ToString() + "clip");
        removeswf("puzzleback");
        removeswf("unpackbtn");
        removeswf("returnbtn");
        removeswf("successclip");
        removeswf("unpackbtngr");
    }

    public virtual void num1press() => press(1);

    public virtual void num2press() => press(2);

    public virtual void num3press() => press(3);

    public virtual void num4press() => press(4);

    public virtual void num5press() => press(5);

    public virtual void num6press() => press(6);

    public virtual void num7press() => press(7);

    public virtual void num8press() => press(8);

    public virtual void  press(int table)
    {
        // The table argument is 1-based, matching the numNpress handlers.
        if (localword[table - 1] == 0)
            localword[table - 1] = 1;
        else
            localword[table - 1] = 0;
        randomtak();
        buttonfresh();
        return ;
    }
    public virtual void  buttonfresh()
    {
        for (int i = 0; i < 8; i++)
        {
            // Only exact 0 and 1 change the alpha; any other value leaves the clip as it was.
            if (localword[i] == 0)
                stage.getChildByName("num" + (i + 1).ToString() + "clip").alpha = 0;
            if (localword[i] == 1)
                stage.getChildByName("num" + (i + 1).ToString() + "clip").alpha = 1;
        }
    }
    public virtual void  returnbtnpress()
    {
        GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "click_back");
        // Hands the parent object to the game manager, which receives the close request.
        GameObject.FindGameObjectWithTag("gamemanager").SendMessage("puzzleclose", transform.parent.gameObject);
    }
    public virtual void  unpackbtnpress()
    {
        if (password.SequenceEqual(localword))
            successarrange();
        else
        {
            missnumber++;
            // Difficulty 0: the 7th miss (count above 6) shows a hint, and subtracting 2 leaves 5,
            // so each later hint comes after 2 more misses. Difficulty 1: the 12th miss shows a
            // hint, and subtracting 5 leaves 7, so later hints come every 5 misses.
            if (missnumber > 6 + PlayerPrefs.GetInt("difficult") * 5)
            {
                missnumber -= 2 + PlayerPrefs.GetInt("difficult") * 3;
                showhint();
            }
            unpackbtngr.gotoAndPlay(1);
            GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "click_numlfalse");
        }
    }
    public virtual void  showhint()
    {
        GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "good_combine");
        hintclip = new MovieClip("Flashs/numlcommon.swf:" + "hintclip");
        hintclip.gotoAndStop(4);
        hintclip.x = ww / 2;
        hintclip.y = hh / 2;
        hintclip.scaleX = per_x * 2;
        hintclip.scaleY = per_y * 2.2f;
        hintclip.name = "hintclip";
        // The hint uses MOUSE_DOWN to start its fade-out through hintpress.
        hintclip.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "hintpress");
        hintclip.alpha = 3.0f;
        stage.addChild(hintclip);
    }
    public virtual void  hintpress()
    {
        // The click listener is dropped first, so repeated taps cannot stack extra fade listeners.
        hintclip.removeGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "hintpress");
        hintclip.addEventListener(CEvent.ENTER_FRAME, e => hintdelete());
        GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "click_back");
        return ;
    }
    public virtual void  hintdelete()
    {
        // Fades by 0.02 per frame and is removed once alpha drops below 0.1; from the starting 3.0
        // this takes about 145 frames.
        hintclip.alpha = hintclip.alpha - 0.02f;
        if (hintclip.alpha < 0.1f)
            removeswf("hintclip");
        return ;
    }
    public virtual void  successarrange()
    {
        // Takes the switches and buttons off the stage so the solved puzzle can no longer be
        // changed while the success clip plays.
        for (int i = 1; i < 9; i++)
        {
            removeswf("num" + i.ToString() + "clip");
            removeswf("up" + i.ToString() + "btn");
            removeswf("down" + i.ToString() + "btn");
        }
        removeswf("unpackbtn");
        removeswf("returnbtn");
        // Tells the parent object the lock is open before the animation starts.
        transform.parent.gameObject.SendMessage("unlocksuccess");
        // Parks the green overlay on its last frame in case a failure animation was still running.
        unpackbtngr.gotoAndStop(unpackbtngr.totalFrames);
        GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "good_numl");
        successclip = new MovieClip("Flashs/numlcommon.swf:" + "successclip");
        successclip.x = ww / 2;
        successclip.y = hh / 2;
        successclip.name = "successclip";
        successclip.addEventListener(CEvent.ENTER_FRAME, e => successdelete());
        puzzleswfinit(successclip);
        successclip.gotoAndPlay(1);
    }
    public virtual void  successdelete()
    {
        // Polled every frame; the clip is removed two frames before its end, then the puzzle is
        // closed through the same path as the return button, which also plays its click sound.
        if (successclip.currentFrame >= (successclip.totalFrames - 2))
        {
            removeswf("successclip");
            returnbtnpress();
            GameObject.FindGameObjectWithTag("ui_screen").SendMessage("flashgo", 1);
        }
    }
    public virtual void  shuffle(int[] target)
    {
        // Fisher–Yates shuffle: j is drawn from 0..i inclusive, so every permutation is equally
        // likely and the counts of each value stay the same.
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
