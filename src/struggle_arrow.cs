/*
 * Runs an arrow-swipe minigame on a pumpkin.display stage. arrowgo fills boxarray with random
 * direction names taken from actarray and spawns one box clip per name at timed intervals. Update
 * slides the spawned boxes left, and any box that passes leftdeadzone counts as a miss. swipe
 * checks an incoming finger string against the oldest unresolved box. visiblenum counts spawned
 * boxes and unvisiblenum counts resolved ones, so their gap is the set of boxes still live.
 * boxarray and actarray are only created in Main, which must have run before arrowgo indexes them.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using pumpkin.display;
using pumpkin.events;

[Serializable]
public class struggle_arrow : MonoBehaviour
{
	private float ww;

	private float hh;

	private float wwbar;

	private float hhbar;

	private float per_x;

	private float per_y;

	private float box_x;

	private float box_y;

	private float boxwidth;

	private float boxgap;

	private UnityScript.Lang.Array boxarray;

	private UnityScript.Lang.Array actarray;

	private float visiblenum;

	private float unvisiblenum;

	private float arrowspeed;

	private float myhp;

	private float locallevel;

	private float leftdeadzone;

	public GameObject swipepad;

	private Stage stage;

	public MovieClip L_Left;

	public MovieClip L_Up;

	public MovieClip L_Right;

	public MovieClip L_Down;

	public MovieClip R_Left;

	public MovieClip R_Up;

	public MovieClip R_Right;

	public MovieClip R_Down;

	public MovieClip clearclip;

	public MovieClip badclip;

	public MovieClip orderbox;

	public MovieClip hpcircle;

	public MovieClip failclip;

	public MovieClip gameovertext;

	public MovieClip blackout;

	public AudioClip boxsound;

	public AudioClip badsound;

	public AudioClip sucesssound;

	public AudioClip clearsound;

	/// <summary>
	/// Layout is scaled against a 1280x800 reference. On a 1920x1200 screen per_x is 1.5, which
	/// makes boxwidth 112.5 and boxgap 4.5. clearclip is parked on its last frame, so it stays in
	/// its finished state until a correct swipe replays it.
	/// </summary>
	public global::System.Collections.IEnumerator Start()
	{
		badsound = (AudioClip)Resources.Load("Sound/arrowbad", typeof(AudioClip));
		stage = ((MovieClipOverlayCameraBehaviour)GetComponent(typeof(MovieClipOverlayCameraBehaviour))).stage;
		clearclip = new MovieClip("Flashs/struggle_arrow.swf:clearclip");
		clearclip.looping = false;
		stage.addChild(clearclip);
		clearclip.currentFrame = clearclip.totalFrames;
		badclip = new MovieClip("Flashs/struggle_arrow.swf:badbox");
		hpcircle = new MovieClip("Flashs/struggle_arrow.swf:hpcircle");
		failclip = new MovieClip("Flashs/struggle_arrow.swf:failclip");
		leftdeadzone = 140f;
		ww = Screen.width;
		hh = Screen.height;
		wwbar = ww / 100f;
		hhbar = hh / 100f;
		per_x = ww / 1280f;
		per_y = hh / 800f;
		boxwidth = 75f * per_x;
		boxgap = 3f * per_x;
		badclip.x = leftdeadzone;
		box_y = hh - 160f * per_y;
		badclip.y = box_y;
		badclip.gotoAndStop(badclip.totalFrames);
		badclip.looping = false;
		// Waits two frames before looking up the swipepad-tagged object and hiding it.
		yield return null;
		yield return null;
		swipepad = GameObject.FindGameObjectWithTag("swipepad").gameObject;
		swipepad.SetActive(false);
	}

	/// <summary>
	/// Scales both axes by per_x only, so the aspect ratio is kept. Callers set name and position
	/// before calling this.
	/// </summary>
	public virtual void arrowswfinit(MovieClip flashobj)
	{
		flashobj.scaleX = per_x;
		flashobj.scaleY = per_x;
		stage.addChild(flashobj);
	}

	/// <summary>
	/// Removes the child only when the name exists, so sweeping over names that were never spawned
	/// does nothing.
	/// </summary>
	public virtual void removeswf(string namae)
	{
		if (!RuntimeServices.EqualityOperator(stage.getChildByName(namae), null))
		{
			stage.removeChild(stage.getChildByName(namae));
		}
	}

	public virtual global::System.Collections.IEnumerator arrowgo()
	{
		swipepad.SetActive(true);
		// locallevel is the number of boxes in the round. With difficult 0 and workprocess 6, it
		// is 4 + round(6 / 2) = 7.
		if (PlayerPrefs.GetInt("difficult") == 1)
		{
			locallevel = 1f + Mathf.Round(((gamemanager)transform.parent.GetComponent(typeof(gamemanager))).workprocess / 3f);
		}
		else
		{
			locallevel = 4f + Mathf.Round(((gamemanager)transform.parent.GetComponent(typeof(gamemanager))).workprocess / 2f);
		}
		stage.addChild(badclip);
		visiblenum = 0f;
		unvisiblenum = 0f;
		// With difficult 0 and locallevel 7, the speed is (4 + 0 + 1.75) * per_x = 5.75 * per_x.
		arrowspeed = (4f + PlayerPrefs.GetInt("difficult") * 1.5f + locallevel * 0.25f) * per_x;
		hpcircle.x = 156f * per_x;
		hpcircle.y = hh - 140f * per_y;
		hpcircle.name = "hpcircle";
		arrowswfinit(hpcircle);
		myhp = ((gamemanager)transform.parent.GetComponent(typeof(gamemanager))).myhp;
		hpinit(myhp);
		for (int i = 0; i < locallevel; i++)
		{
			// The integer overload of Range excludes its maximum, so indices run from 0 to 7 and
			// cover all eight names.
			int num = UnityEngine.Random.Range(0, 8);
			boxarray[i] = actarray[num];
		}
		swipepad.SetActive(true);
		int numbers = 0;
		while (numbers < locallevel)
		{
			boxborn(numbers);
			// The spawn gap shrinks as the level grows. Level 7 on difficult 0 gives 1.22 - 7 *
			// 0.03 = 1.01 seconds. Spawning stops once the gamemanager's playerstate is no longer
			// "arrow".
			yield return new WaitForSeconds(1.22f - locallevel * (0.03f + PlayerPrefs.GetInt("difficult") * 0.012f));
			if (!(((gamemanager)transform.parent.GetComponent(typeof(gamemanager))).playerstate == "arrow"))
			{
				break;
			}
			numbers++;
		}
	}

	public virtual void boxborn(float numbers)
	{
		boxsound = (AudioClip)Resources.Load("Sound/boxappear", typeof(AudioClip));
		AudioSource.PlayClipAtPoint(boxsound, transform.position, 0.5f);
		orderbox = new MovieClip(RuntimeServices.op_Addition("Flashs/struggle_arrow.swf:", boxarray[(int)numbers]));
		// Each later box starts further right. At per_x 1 and numbers 2, box_x = ww - 100 - 30 +
		// 150 + 6 = ww + 26, which is past the right edge.
		box_x = ww - 100f - numbers * 15f + boxwidth * numbers + boxgap * numbers;
		orderbox.x = box_x;
		orderbox.y = box_y;
		// A float with an integral value prints as "2", so the name matches the integer-built
		// names used in the removal sweeps.
		orderbox.name = RuntimeServices.op_Addition("orderbox", numbers.ToString());
		orderbox.looping = false;
		arrowswfinit(orderbox);
		visiblenum += 1f;
	}

	/// <summary>
	/// Only boxes with indices from unvisiblenum up to visiblenum move. Multiplying deltaTime by 40
	/// makes arrowspeed a distance per fortieth of a second. Names already removed are skipped.
	/// </summary>
	public virtual void Update()
	{
		for (float i = unvisiblenum; i < visiblenum; i += 1f)
		{
			if (RuntimeServices.EqualityOperator(stage.getChildByName(RuntimeServices.op_Addition("orderbox", i.ToString())), null))
			{
				continue;
			}
			stage.getChildByName(RuntimeServices.op_Addition("orderbox", i.ToString())).x -= arrowspeed * (Time.deltaTime * 40f);
			if (stage.getChildByName(RuntimeServices.op_Addition("orderbox", i.ToString())).x < leftdeadzone)
			{
				stage.removeChild(stage.getChildByName(RuntimeServices.op_Addition("orderbox", i.ToString())));
				arrowdamage();
			}
		}
	}

	/// <summary>
	/// If hp is below 10 on a miss, the parent is sent gameover and the box names 0–39 are cleared.
	/// Otherwise the miss counts as resolved, the bad feedback plays and hp drops by 30.
	/// </summary>
	public virtual void arrowdamage()
	{
		if (myhp < 10f)
		{
			transform.parent.SendMessage("gameover");
			for (int i = 0; i < 40; i++)
			{
				removeswf(RuntimeServices.op_Addition("orderbox", i.ToString()));
			}
			swipepad.SetActive(false);
			return;
		}
		unvisiblenum += 1f;
		badclip.currentFrame = 1;
		badclip.play();
		failclip.x = 156f * per_x;
		failclip.y = hh - 140f * per_y;
		failclip.looping = false;
		failclip.gotoAndPlay(2);
		// The ENTER_FRAME handler runs impactdelete on every frame, which removes failclip near
		// its end.
		failclip.addEventListener(CEvent.ENTER_FRAME, delegate { impactdelete(); });
		failclip.name = "failclip";
		myhp -= 30;
		hpinit(myhp);
		arrowswfinit(failclip);
		AudioSource.PlayClipAtPoint(badsound, transform.position, 1);
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("shake", 1);
		// A miss on the last box still completes the round through arrowclear.
		if (unvisiblenum == locallevel)
		{
			arrowclear();
		}
	}

	public virtual void swipe(string finger)
	{
		// Only the oldest unresolved box can match, and the finger string must equal its name, for
		// example "L_Up". A wrong swipe, or one with no live box, only shakes the camera and costs
		// no hp.
		if (unvisiblenum < visiblenum && finger == boxarray[(int)unvisiblenum].ToString())
		{
			clearclip.gotoAndPlay(1);
			// clearclip is placed at the box's position before the box is removed, because the
			// position lookup needs the box to still be on the stage.
			clearclip.x = stage.getChildByName(RuntimeServices.op_Addition("orderbox", unvisiblenum)).x;
			clearclip.y = stage.getChildByName(RuntimeServices.op_Addition("orderbox", unvisiblenum)).y;
			stage.removeChild(stage.getChildByName(RuntimeServices.op_Addition("orderbox", unvisiblenum.ToString())));
			unvisiblenum += 1f;
			sucesssound = (AudioClip)Resources.Load("Sound/arrowsucess", typeof(AudioClip));
			AudioSource.PlayClipAtPoint(sucesssound, transform.position, 1);
			if (unvisiblenum == locallevel)
			{
				arrowclear();
			}
		}
		else
		{
			GameObject.FindGameObjectWithTag("viewcamera").SendMessage("shake", 1);
		}
	}

	public virtual void arrowclear()
	{
		// Reports the remaining hp to the gamemanager-tagged object through struggleoff.
		GameObject.FindGameObjectWithTag("gamemanager").SendMessage("struggleoff", myhp);
		swipepad.SetActive(false);
		for (int i = 0; i < 40; i++)
		{
			removeswf(RuntimeServices.op_Addition("orderbox", i.ToString()));
		}
		removeswf("hpcircle");
	}

	public virtual void impactdelete()
	{
		// Removes failclip once it reaches its last two frames.
		if (failclip.currentFrame >= failclip.totalFrames - 2)
		{
			removeswf("failclip");
		}
	}

	/// <summary>
	/// The scale is 0.1 + hp * 0.014, so 100 hp gives 1.5 and 0 hp gives 0.1.
	/// </summary>
	public virtual void hpinit(float num)
	{
		stage.getChildByName("hpcircle").scaleX = 0.1f + num * 1.4f / 100f;
		stage.getChildByName("hpcircle").scaleY = 0.1f + num * 1.4f / 100f;
	}

	/// <summary>
	/// Disables this component and clears the boxes and hpcircle. It then shows a blackout with
	/// game-over text, adds a second blackout after 5 seconds, and loads scene 0 after 7 more
	/// seconds.
	/// </summary>
	public virtual global::System.Collections.IEnumerator gameover()
	{
		gameObject.SendMessage("OnDisable");
		((struggle_arrow)gameObject.GetComponent(typeof(struggle_arrow))).enabled = false;
		swipepad.SetActive(false);
		for (int i = 0; i < 40; i++)
		{
			removeswf(RuntimeServices.op_Addition("orderbox", i.ToString()));
		}
		removeswf("hpcircle");
		gameObject.SendMessage("repeatclear");
		blackout = new MovieClip("Flashs/fade.swf:blackin");
		blackout.x = ww / 2f;
		blackout.y = hh / 2f;
		blackout.scaleX = 4f * per_x;
		blackout.scaleY = 4f * per_y;
		blackout.looping = false;
		stage.addChild(blackout);
		gameovertext = new MovieClip("Flashs/fade.swf:gameovertext");
		gameovertext.x = ww / 2f;
		gameovertext.y = hh / 2f;
		gameovertext.scaleX = per_x;
		gameovertext.scaleY = per_y;
		gameovertext.looping = false;
		stage.addChild(gameovertext);
		yield return new WaitForSeconds(5f);
		blackout = new MovieClip("Flashs/fade.swf:blackin");
		blackout.x = ww / 2f;
		blackout.y = hh / 2f;
		blackout.scaleX = 4f * per_x;
		blackout.scaleY = 4f * per_y;
		blackout.looping = false;
		stage.addChild(blackout);
		yield return new WaitForSeconds(7f);
		Application.LoadLevel(0);
	}

	public virtual void Main()
	{
		// boxarray starts with two empty strings. actarray's eight entries double as symbol names
		// inside struggle_arrow.swf.
		boxarray = new UnityScript.Lang.Array(new string[2]
		{
			string.Empty,
			string.Empty
		});
		actarray = new UnityScript.Lang.Array(new string[8]
		{
			"L_Left",
			"L_Up",
			"L_Right",
			"L_Down",
			"R_Left",
			"R_Up",
			"R_Right",
			"R_Down"
		});
	}
}
