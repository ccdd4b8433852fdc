/*
 * Runs a button-mashing struggle overlay on the stage. repeatgo reads hit points and level from
 * the parent gamemanager, then builds two closing panels, a power gauge and two buttons. Every
 * frame, toplift moves the panels toward each other while power decays. Each press through
 * repeat_l or repeat_r calls btnpress, which raises power and pushes the panels apart. The
 * struggle ends in one of two ways: the top panel passes a lower limit and gameover is sent to the
 * parent, or it is pushed past an upper limit and struggleoff is sent to the gamemanager; both
 * paths call repeatclear.
 */
using System;
using pumpkin.display;
using pumpkin.events;

[Serializable]
public class struggle_repeat : UnityEngine.MonoBehaviour
{
    private float ww;
    private float hh;
    private float per_x;
    private float per_y;
    private Stage stage;

    public UnityEngine.AudioClip badsound;
    public UnityEngine.AudioClip sucesssound;
    public UnityEngine.AudioClip clearsound;

    public MovieClip btn_left;
    public MovieClip btnflash_left;
    public MovieClip btn_right;
    public MovieClip btnflash_right;
    public MovieClip closingtop;
    public MovieClip closingbottom;
    public MovieClip gameovertext;
    public MovieClip powguage;

    public float locallevel;
    public float myhp;
    public float power;
    private float bonus;
    private int btncount;
    private UnityEngine.AudioClip oneshotsoundclip;

    public virtual void Start()
    {
        // Layout is written for a 1280x800 screen, and per_x and per_y scale it; for example, a
        // 1920x1200 screen gives 1.5 for both.
        stage = this.GetComponent<MovieClipOverlayCameraBehaviour>().stage;
        ww = UnityEngine.Screen.width;
        hh = UnityEngine.Screen.height;
        per_x = ww / 1280;
        per_y = hh / 800;
    }

    public virtual void removeswf(string namae)
    {
        // Does nothing if no child has that name, so repeatclear can call it for clips that were
        // never added or are already gone.
        if (stage.getChildByName(namae) != null)                             stage.removeChild(stage.getChildByName(namae));
    }

    public virtual void swfinit(MovieClip targetswf)
    {
        // Expects x and y in 1280x800 layout units and converts them in place, so callers set
        // positions before calling it; a second call would scale them again.
        targetswf.scaleX = per_x;
        targetswf.scaleY = per_y;
        stage.addChild(targetswf);
        targetswf.looping = false;
        targetswf.stop();
        targetswf.x *= per_x;
        targetswf.y *= per_y;
    }

    public virtual void screeninit(MovieClip targetswf)
    {
        // Panels are drawn at twice the layout scale and centred horizontally, and the caller sets
        // y.
        targetswf.scaleX = per_x * 2;
        targetswf.scaleY = per_y * 2;
        targetswf.looping = false;
        targetswf.stop();
        targetswf.x = ww / 2;
        stage.addChild(targetswf);
    }

    public virtual void oneshotsound(string namae)
    {
        oneshotsoundclip = (UnityEngine.AudioClip)UnityEngine.Resources.Load("sound/" + namae);
        UnityEngine.AudioSource.PlayClipAtPoint(oneshotsoundclip, this.transform.position, 1.0f);
    }

    public virtual void repeatswfload()
    {
        closingtop = new MovieClip("Flashs/struggle_repeat.swf:closingbg");
        screeninit(closingtop);
        // Negative scale flips the shared panel art so that it faces down from the top.
        closingtop.scaleX *= -1;
        closingtop.scaleY *= -1;
        // Only the top panel carries the per-frame listener, and that listener moves both panels.
        closingtop.addEventListener(CEvent.ENTER_FRAME, toplift);
        closingtop.name = "closingtop";
        // The higher myhp is, the further apart the panels start; for example, myhp 70 puts the
        // top at -20 and the bottom at hh + 20.
        closingtop.y = 50 - myhp;

        closingbottom = new MovieClip("Flashs/struggle_repeat.swf:closingbg");
        screeninit(closingbottom);
        closingbottom.name = "closingbottom";
        closingbottom.y = hh - 50 + myhp;

        powguage = new MovieClip("Flashs/struggle_repeat.swf:powguage");
        powguage.name = "powguage";
        powguage.x = 640;
        powguage.y = 710;
        swfinit(powguage);

        btn_left = new MovieClip("Flashs/struggle_repeat.swf:btn");
        btn_left.x = 225;
        btn_left.y = 630;
        btn_left.colorTransform = new UnityEngine.Vector4(0, 0, 0.8f, 1);
        btn_left.name = "btn_left";
        swfinit(btn_left);

        btn_right = new MovieClip("Flashs/struggle_repeat.swf:btn");
        btn_right.x = 1055;
        btn_right.y = 630;
        btn_right.colorTransform = new UnityEngine.Vector4(0.8f, 0, 0, 1);
        btn_right.name = "btn_right";
        swfinit(btn_right);
    }

    public virtual void repeat_l()
    {
        // Presses are ignored unless the gamemanager's playerstate is "repeat".
        if ((this.transform.parent.GetComponent<gamemanager>().playerstate) == "repeat")
        {
            btnflash_left = new MovieClip("Flashs/struggle_repeat.swf:btnflash");
            btnflash_left.colorTransform = new UnityEngine.Vector4(0, 0, 0.8f, 1);
            swfinit(btnflash_left);
            // Position is copied after swfinit because btn_left's coordinates are already scaled;
            // copying it before would scale it twice.
            btnflash_left.x = btn_left.x;
            btnflash_left.y = btn_left.y;
            btnflash_left.gotoAndPlay(2);
            btnflash_left.name = "btnflash_left";
            // The flash removes itself near the end of its animation through leftdelete.
            btnflash_left.addEventListener(CEvent.ENTER_FRAME, leftdelete);

            btn_left.gotoAndPlay(2);

            btnpress();
        }
    }

    public virtual void repeat_r()
    {
        if ((this.transform.parent.GetComponent<gamemanager>().playerstate) == "repeat")
        {
            btnflash_right = new MovieClip("Flashs/struggle_repeat.swf:btnflash");
            btnflash_right.colorTransform = new UnityEngine.Vector4(0.8f, 0, 0, 1);
            swfinit(btnflash_right);
            btnflash_right.x = btn_right.x;
            btnflash_right.y = btn_right.y;
            btnflash_right.gotoAndPlay(2);
            btnflash_right.name = "btnflash_right";
            btnflash_right.addEventListener(CEvent.ENTER_FRAME, rightdelete);

            btn_right.gotoAndPlay(2);

            btnpress();
        }
    }

    public virtual void repeatgo()
    {
        btncount = 0;
        // myhp must be read before repeatswfload, because it places the panels.
        myhp = this.transform.parent.GetComponent<gamemanager>().myhp;
        locallevel = this.transform.parent.GetComponent<gamemanager>().workprocess;

        repeatswfload();
        // Starting power is hp divided by 7, and the gauge stops on the frame labelled with the
        // rounded value; for example, myhp 70 gives power 10 and label "10".
        power = myhp / 7;
        powguage.gotoAndStop(UnityEngine.Mathf.Round(power).ToString());
    }

    public virtual void leftdelete()
    {
        // Removes the flash once it reaches its second-to-last frame or any later frame.
        if (btnflash_left.currentFrame >= btnflash_left.totalFrames - 1)   removeswf("btnflash_left");
    }

    /// <summary>
    /// Adapts the event listener signature to the parameterless method.
    /// </summary>
    private void leftdelete(CEvent e)
    {
        leftdelete();
    }

    public virtual void rightdelete()
    {
        if (btnflash_right.currentFrame >= btnflash_right.totalFrames - 1) removeswf("btnflash_right");
    }

    private void rightdelete(CEvent e)
    {
        rightdelete();
    }

    public virtual void toplift()
    {
        // Closing speed per frame grows with the difficult preference and the level, and shrinks
        // with power; for example, difficult 0, level 0 and power 10 give 1.3 - 0.27 = 1.03 layout
        // units per frame.
        closingtop.y += ((1.3f + UnityEngine.PlayerPrefs.GetInt("difficult") + (locallevel * 0.2f - power * 0.027f)) * per_y);
        closingbottom.y -= ((1.3f + UnityEngine.PlayerPrefs.GetInt("difficult") + (locallevel * 0.2f - power * 0.027f)) * per_y);

        // Power decays by 0.06 plus 0.025 per level each frame; it can dip below zero for one
        // frame before the else branch resets it to 0.
        if (power > 0)   power -= 0.06f + locallevel * 0.025f;

        else           power = 0;
        powguage.gotoAndStop(UnityEngine.Mathf.Round(power).ToString());

        // Losing condition: the listener is removed first so toplift stops, and then the clips are
        // cleared.
        if (closingtop.y > 400 * per_y)
        {
            closingtop.removeEventListener(CEvent.ENTER_FRAME, toplift);
            repeatclear();
            this.transform.parent.SendMessage("gameover");
        }
    }

    private void toplift(CEvent e)
    {
        toplift();
    }

    public virtual void btnpress()
    {
        // btncount is reset only in repeatgo, so later presses in a struggle give larger gains.
        btncount += 1;

        // Below 19, a press adds 1 plus 0.025 per level plus 0.02 per press so far; for example,
        // the fifth press at level 0 adds 1.1.
        if (power < 19)
        {
            power += 1 + locallevel * 0.025f + btncount * 0.02f;
            bonus = 0;
        }
        else
        {
            // At 19 or more, bonus grows with each press, power jumps to about 22 for a large push
            // of power/2.8, the panels animate, and power is then pinned at 21 for the shared push
            // below.
            bonus += 0.06f + btncount * 0.05f;
            power = 22 + locallevel * 0.04f + bonus;
            closingtop.y -= power / 2.8f * per_y;
            closingbottom.y += power / 2.8f * per_y;

            closingtop.gotoAndPlay(2);
            closingbottom.gotoAndPlay(2);
            power = 21;

            // Winning condition: the object tagged gamemanager receives struggleoff with myhp.
            if (closingtop.y < -180 * per_y)
            {
                UnityEngine.GameObject.FindGameObjectWithTag("gamemanager").SendMessage("struggleoff", myhp);
                repeatclear();
            }
        }

        // Both branches end with a push of power/4, so higher power separates the panels more on
        // each press.
        closingtop.y -= power / 4 * per_y;
        closingbottom.y += power / 4 * per_y;
        // Integer Random.Range excludes its upper bound, so one of seven clips, tak0 to tak6,
        // plays.
        int rannumbering = UnityEngine.Random.Range(0, 7);
        oneshotsound("tak" + rannumbering.ToString());
    }

    public virtual void repeatclear()
    {
        removeswf("btn_left");
        removeswf("btn_right");
        removeswf("btnflash_left");
        removeswf("btnflash_right");
        removeswf("closingtop");
        removeswf("closingbottom");
        removeswf("powguage");
    }
}
