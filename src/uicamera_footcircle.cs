/*
 * Drives a footer HUD on the overlay stage. It shows an hp circle sized by hpinit, a door circle
 * for the current path, a pause button, a save-point button and, in some cases, store buttons.
 * Clicks on these clips become messages to the parent game object: moverequest, movestoprequest,
 * escapepress and savepointpress. Public methods such as localpathing, movestartassent,
 * movestopassent and movesuccessbefore add or remove the matching clips. Clips are found on the
 * stage by the names set here, and Start must run first because it creates the hpcircle that
 * hpinit looks up.
 */
using System;
using pumpkin.display;
using pumpkin.events;

[Serializable]
public class uicamera_footcircle : UnityEngine.MonoBehaviour
{
    private float ww;
    private float hh;
    private float per_x;
    private float per_y;
    private Stage stage;

    public UnityEngine.GameObject localpath;
    private float visiblehp;

    public MovieClip footcircle;

    public MovieClip doorin_active;
    public MovieClip doorout_active;
    public MovieClip doorin_appear;
    public MovieClip doorout_appear;
    public MovieClip doorin_try;
    public MovieClip doorout_try;

    public MovieClip hpcircle;
    public MovieClip inoutcircle;
    public MovieClip appearcircle;
    public MovieClip movingcircle;
    public MovieClip movebackclip;
    public MovieClip hpimpactcircle;
    public MovieClip pausebutton;
    public MovieClip pausebuttonframe;
    public MovieClip googleplaybtn;
    public MovieClip appstorebtn;
    public MovieClip savepointbtn;

    public virtual void Start()
    {
        // Seeding visiblehp with the same 140 passed to hpinit below means the first call shows no
        // damage effect.
        visiblehp = 140;

        stage = this.GetComponent<MovieClipOverlayCameraBehaviour>().stage;
        ww = UnityEngine.Screen.width;
        hh = UnityEngine.Screen.height;
        // Scale factors against a 1280x800 layout; for example, a screen 1920 wide gives per_x
        // 1.5.
        per_x = ww / 1280;
        per_y = hh / 800;

        footcircle = new MovieClip("Flashs/footcircle.swf:" + "footcircle_background");
        hpcircle = new MovieClip("Flashs/footcircle.swf:" + "hpcircle");

        footcircle.name = "footcircle";
        hpcircle.name = "hpcircle";

        footswfinit(footcircle);
        footswfinit(hpcircle);
        hpinit(140);

        pausebuttoninit();

        // Store buttons appear when the device preference is "pc" or the payment preference is 0.
        if (UnityEngine.PlayerPrefs.GetString("device") == "pc" || UnityEngine.PlayerPrefs.GetInt("payment") == 0)
        {
            googleplaybtn = new MovieClip("Flashs/footcircle.swf:" + "googleplaybtn");
            googleplaybtn.x = 100 * per_x;
            googleplaybtn.y = 10 * per_y;
            googleplaybtn.scaleX = per_x;
            // Both axes use per_x so the buttons keep their shape on screens with a different
            // aspect ratio.
            googleplaybtn.scaleY = per_x;
            googleplaybtn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN,  this.gameObject, "googleplaybtnpress");
            stage.addChild(googleplaybtn);

            appstorebtn = new MovieClip("Flashs/footcircle.swf:" + "appstorebtn");
            appstorebtn.x = 333 * per_x;
            appstorebtn.y = 10 * per_y;
            appstorebtn.scaleX = per_x;
            appstorebtn.scaleY = per_x;
            appstorebtn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN,  this.gameObject, "appstorebtnpress");
            stage.addChild(appstorebtn);
        }
    }

    /// <summary>
    /// ExternalEval runs the given script in the hosting web page, which opens the store page in a
    /// new window.
    /// </summary>
    public virtual void googleplaybtnpress()                                                               { UnityEngine.Application.ExternalEval("w=window.open('https://play.google.com/store/apps/details?id=com.example.game','_blank')"); }
    public virtual void appstorebtnpress()                                                                 { UnityEngine.Application.ExternalEval("w=window.open('https://itunes.apple.com/app/example-game/id000000000?mt=8','_blank')"); }

    public virtual void pausebuttoninit()
    {
        // Removing the old clips first lets this method run again without stacking duplicates.
        removeswf("pausebutton");
        removeswf("pausebuttonframe");
        pausebutton = new MovieClip("Flashs/intro.swf:" + "flags");
        pausebuttonframe = new MovieClip("Flashs/intro.swf:" + "flagframe");

        pausebutton.x = 60 * per_x;
        pausebutton.y = 60 * per_y;
        pausebutton.scaleX = per_x * 0.7f;
        pausebutton.scaleY = per_x * 0.7f;
        pausebutton.name = "pausebutton";
        // The langnumber preference picks which flag frame is shown.
        pausebutton.gotoAndStop(UnityEngine.PlayerPrefs.GetInt("langnumber"));
        stage.addChild(pausebutton);

        pausebuttonframe.x = pausebutton.x;
        pausebuttonframe.y = pausebutton.y;
        pausebuttonframe.scaleX = per_x * 0.7f;
        pausebuttonframe.scaleY = per_x * 0.7f;
        pausebuttonframe.name = "pausebuttonframe";
        // The frame overlay rests on its last frame and takes the clicks, which pausebuttonpress
        // turns into escapepress.
        pausebuttonframe.gotoAndStop(pausebuttonframe.totalFrames);
        pausebuttonframe.addGameObjectEventListener(MouseEvent.MOUSE_DOWN,  this.gameObject, "pausebuttonpress");
        stage.addChild(pausebuttonframe);
    }

    public virtual void pathfard(UnityEngine.GameObject path)
    {
        stage.removeChild(stage.getChildByName("inoutcircle"));
    }

    public virtual void footswfinit(MovieClip targetswf)
    {
        targetswf.scaleX = per_x;
        // Using per_x for scale and for the vertical offset keeps the circle round and anchored
        // near the bottom-left corner; for example, per_x 1.5 places it at x 234, y hh - 210.
        targetswf.scaleY = per_x;
        targetswf.x = 156 * per_x;
        targetswf.y = hh - 140 * per_x;
        stage.addChild(targetswf);
    }

    public virtual void screenswfinit(MovieClip targetswf)
    {
        // Full-screen cover at eight times the layout scale, centred.
        targetswf.scaleX = per_x * 8;
        targetswf.scaleY = per_y * 8;
        targetswf.x = ww / 2;
        targetswf.y = hh / 2;
        targetswf.buttonMode = false;
        stage.addChild(targetswf);
    }

    public virtual void localpathing(UnityEngine.GameObject path)
    {
        // The previous door circle is removed first so that only the current path's circle is
        // kept.
        if (stage.getChildByName("inoutcircle") != null)             stage.removeChild(stage.getChildByName("inoutcircle"));

        localpath = path;

        // Clip names use the two characters at index 5 and 6 of the path's name, so the name needs
        // at least seven characters or Substring throws; for example, characters "12" select
        // door12_active and door12_appear.
        inoutcircle = new MovieClip("Flashs/footcircle.swf:door" + path.name.Substring(5, 2) + "_active");
        appearcircle = new MovieClip("Flashs/footcircle.swf:door" + path.name.Substring(5, 2) + "_appear");
        inoutcircle.name = "inoutcircle";
        inoutcircle.buttonMode = true;
        inoutcircle.addGameObjectEventListener(MouseEvent.MOUSE_DOWN,  this.gameObject, "movebtnpress");

        appearcircle.name = "appearcircle";
        // The non-looping appear clip removes itself near its end through appeardelete.
        appearcircle.addEventListener(CEvent.ENTER_FRAME, appeardelete);
        appearcircle.looping = false;
        appearcircle.buttonMode = false;
        footswfinit(appearcircle);

        footswfinit(inoutcircle);
    }

    public virtual void movestartassent(UnityEngine.GameObject targetpath)
    {
        // Builds the name from localpath, not from the argument, so localpathing must have set
        // localpath first; a null localpath throws here.
        movingcircle = new MovieClip("Flashs/footcircle.swf:door" + localpath.name.Substring(5, 2).ToString() + "_try");
        movingcircle.name = "movingcircle";
        movingcircle.buttonMode = false;
        footswfinit(movingcircle);

        movebackclip = new MovieClip("Flashs/footcircle.swf:" + "blackin");
        movebackclip.looping = false;
        movebackclip.name = "movebackclip";
        screenswfinit(movebackclip);
        movebackclip.buttonMode = true;
        // Releasing the pointer on the cover sends movestoprequest to the parent.
        movebackclip.addGameObjectEventListener(MouseEvent.MOUSE_UP,  this.gameObject, "movebackcliprelease");
    }

    public virtual void movebackcliprelease()                                                              { this.gameObject.transform.parent.gameObject.SendMessage("movestoprequest"); }

    public virtual void appeardelete()
    {
        // Removed once it reaches its second-to-last frame or any later frame.
        if (appearcircle.currentFrame >= appearcircle.totalFrames - 2)                             removeswf("appearcircle");
    }

    private void appeardelete(CEvent e)
    {
        appeardelete();
    }

    public virtual void impactdelete()
    {
        // The damage ring removes itself in the same way once it reaches its second-to-last frame.
        if (hpimpactcircle.currentFrame >= hpimpactcircle.totalFrames - 2)                         removeswf("hpimpactcircle");
    }

    private void impactdelete(CEvent e)
    {
        impactdelete();
    }

    public virtual void removeswf(string namae)
    {
        if (stage.getChildByName(namae) != null)                                                 stage.removeChild(stage.getChildByName(namae));
    }

    public virtual void movestopassent()
    {
        // Undoes movestartassent and also clears any appear clip still playing.
        removeswf("movingcircle");
        removeswf("movebackclip");
        removeswf("appearcircle");
    }

    public virtual void movebtnpress()
    {
        // Sends moverequest with the stored path to the parent.
        if (stage.getChildByName("inoutcircle").name != null)                                    this.gameObject.transform.parent.gameObject.SendMessage("moverequest", localpath);
    }

    public virtual void hpinit(float num)
    {
        // Circle scale is 0.1 plus num/100; for example, 140 gives 1.5 and 50 gives 0.6.
        stage.getChildByName("hpcircle").scaleX = 0.1f + num / 100;
        stage.getChildByName("hpcircle").scaleY = 0.1f + num / 100;

        // Only a drop below the last shown value spawns the damage ring, sized to the new value; a
        // rise or an equal value just resizes the circle.
        if (visiblehp > num)
        {
            hpimpactcircle = new MovieClip("Flashs/footcircle.swf:hpcircle_damage_run");
            hpimpactcircle.name = "hpimpactcircle";
            hpimpactcircle.addEventListener(CEvent.ENTER_FRAME, impactdelete);
            hpimpactcircle.looping = false;
            hpimpactcircle.buttonMode = false;
            footswfinit(hpimpactcircle);
            hpimpactcircle.scaleX = 0.1f + num / 100;
            hpimpactcircle.scaleY = 0.1f + num / 100;
        }

        // Stores the shown value for the next comparison.
        visiblehp = num;
    }

    public virtual void savepillarenter()
    {
        // Replaces any existing save button so that repeated entries don't stack copies.
        removeswf("pointbtn");
        savepointbtn = new MovieClip("Flashs/save.swf:pointbtn");
        savepointbtn.name = "pointbtn";
        savepointbtn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN,  this.gameObject, "savepointbtnpress");
        footswfinit(savepointbtn);
        // footswfinit places the button at the footer corner, and these lines then move it to
        // bottom centre.
        savepointbtn.x = 640 * per_x;
        savepointbtn.y = 660 * per_y;
        savepointbtn.looping = false;
    }

    public virtual void savepillarexit()                                                                   { removeswf("pointbtn"); }
    public virtual void savepointbtnpress()                                                                { this.transform.parent.gameObject.SendMessage("savepointpress"); }
    public virtual void pausebuttonpress()                                                             { this.transform.parent.gameObject.SendMessage("escapepress"); }

    public virtual void movesuccessbefore()
    {
        // Acts only when a path is set: it removes the door circle and then forgets the path.
        if (localpath != null)
        {
            pathfard(localpath);
            localpath = null;
        }
    }
}
