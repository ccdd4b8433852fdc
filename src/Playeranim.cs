using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class Playeranim : MonoBehaviour {
	private AudioClip walksoundclip;
	private AudioClip huesoundclip;
	private GameObject semicharacter;
	private float progress;
	private Quaternion rotateorigin;
	private GameObject manager;
	private bool trybool;
	private AnimationClip struggleclip;
	private AnimationClip useiclip;
	private AnimationClip escapeclip;
	private GameObject localwraith;
	private float hp;
	public virtual void Start () {
		manager = GameObject.FindGameObjectWithTag("gamemanager");
		// Registering idle and view under these names lets CrossFade and the wrapMode line find
		// the states before any spot or wraith supplies a real clip.
		animation.AddClip(animation.GetClip("idle"), "usei");
		animation.AddClip(animation.GetClip("idle"), "struggle");
		animation.AddClip(animation.GetClip("idle"), "escape");
		animation.AddClip(animation.GetClip("view"),"bloc");
		animation["struggle"].wrapMode = WrapMode.Loop;
	}
	public virtual void walksound () {
		if ( (manager.GetComponent(typeof(gamemanager)) as gamemanager).playerstate == "freeact" ) {
			// Random.Range with ints excludes the upper bound, so this picks foot_01 to foot_05.
			int soundnum = Random.Range(1, 6);
			walksoundclip = Resources.Load(("sound/foot_0" + soundnum), typeof(AudioClip)) as AudioClip;
			AudioSource.PlayClipAtPoint(walksoundclip, transform.position,0.4f);
			gameObject.transform.parent.gameObject.SendMessage("askspot");
			manager.SendMessage("walk");
			// Cancels any offset the walk animation left, so the figure stays on its parent's
			// origin.
			transform.localPosition = new Vector3(0,0,0);
		}
	}
	public virtual void runsound () {
		if ( (manager.GetComponent(typeof(gamemanager)) as gamemanager).playerstate == "freeact" ) {
			// Unlike walksound, the manager hears run first, the volume is 0.8, and the local
			// position is not reset.
			manager.SendMessage("run");
			int soundnum = Random.Range(1, 6);
			walksoundclip = Resources.Load(("sound/foot_0" + soundnum), typeof(AudioClip)) as AudioClip;
			AudioSource.PlayClipAtPoint(walksoundclip, transform.position,0.8f);
			gameObject.transform.parent.gameObject.SendMessage("askspot");
		}
	}
	public virtual void rest () {
		manager.SendMessage("rest");
	}
	public virtual void hue () {
		hp = (manager.GetComponent(typeof(gamemanager)) as gamemanager).myhp;
		int soundnum = Random.Range(1, 5);
		huesoundclip = Resources.Load(("sound/vo_hue" + soundnum), typeof(AudioClip)) as AudioClip;
		// Volume falls as myhp rises: hp 20 gives 0.35, hp 50 gives 0.2.
		AudioSource.PlayClipAtPoint(huesoundclip, transform.position,0.45f - 0.005f * hp);
		transform.localPosition = new Vector3(0,0,0);
	}
	public virtual void trystartassent ( GameObject spot ) {
		rotateorigin = transform.localRotation;
		AnimationClip targetclip;
		// The action is read from characters 5 to 8 of the spot's name, so a name shorter than
		// nine characters makes Substring throw.
		if ((((spot.name).Substring(5,4) == "geti")))
        {
			animation.Rewind("tryitem");	
			transform.position = new Vector3(transform.position.x,transform.position.y, (spot.transform.position.z + 0.13f));
			transform.LookAt(new Vector3(spot.transform.position.x,transform.position.y, (spot.transform.position.z)));
			animation.CrossFade("tryitem");
		}
		else {
			if (( ( (spot.name).Substring(5,4) == "view" ) || ( (spot.name).Substring(5,4) == "bloc" ) || ( (spot.name).Substring(5,4) == "numl" ) )) {
				transform.LookAt(new Vector3(spot.transform.FindChild("_spottarget").transform.position.x,transform.position.y, (spot.transform.FindChild("_spottarget").transform.position.z)));
			}
			if ((((spot.name).Substring(5,4) == "usei")))
        	{
				// A usei spot carries its own clip, played from the spot's exact position and
				// rotation.
				targetclip = (spot.GetComponent(typeof(Animation)) as Animation).animation.GetClip("usei");	
				animation.AddClip(targetclip, "usei");
				transform.position = spot.transform.position;
				transform.rotation = spot.transform.rotation;
				spot.SendMessage("unblocktry");
			}
			// For every non-geti spot the four-letter code is itself the state name, so it must
			// match a clip added here or in Start.
			animation.Rewind((spot.name).Substring(5,4));	
			animation.CrossFade((spot.name).Substring(5,4));
		}
	}
	public virtual void trystopassent () {
		transform.localPosition = new Vector3(0,0,0);
		animation.CrossFade("idle");
		// Sent through walksound, so the footstep and askspot happen only in the freeact state.
		SendMessage("walksound");
		// A yaw of 45 becomes 90, while exactly 0, 180 or 300 become 270.
		if ( transform.eulerAngles.y > 0 && transform.eulerAngles.y < 180 ) {
			transform.eulerAngles = new Vector3(0,90,0);
		}
		else {
			transform.eulerAngles = new Vector3(0,270,0);
		}
	}
	public virtual void trysuccess () {
		manager.SendMessage("trysucess");
		animation.CrossFade("gain_idle");
	}
	public virtual void movestartassent ( GameObject targetpath ) {
		AnimationClip pathclip = (targetpath.GetComponent(typeof(Animation)) as Animation).animation.GetClip("path");	
		animation.AddClip(pathclip, "movingclip");
		animation.CrossFade("movingclip");
		transform.position = targetpath.transform.position;
		transform.rotation = targetpath.transform.rotation;
	}
	public virtual void movestopassent () {
		transform.localPosition = new Vector3(0,0,0);
		animation.CrossFade("idle", 0.5f);
		SendMessage("walksound");
		transform.eulerAngles =new Vector3(0,180,0);
	}
	public virtual void struggle ( GameObject targetwraith ) {
		var clipsuffix = "a";
		var struggleclip = (targetwraith.GetComponent(typeof(Animation)) as Animation).animation.GetClip(("struggle_" + clipsuffix));	
		animation.AddClip(struggleclip, "struggle");
		animation["struggle"].wrapMode = WrapMode.Loop;
		animation["struggle"].time = 0;
		animation.CrossFade("struggle",0.2f);
		// Kept so struggleoff can take the escapesuccess clip from the same wraith.
		localwraith = targetwraith;
	}
	public virtual IEnumerator struggleoff () {
		gameObject.transform.localPosition = new Vector3(0,0,0);
		AnimationClip tempclip = (localwraith.GetComponent(typeof(Animation)) as Animation).animation.GetClip("escapesuccess");
		animation.AddClip(tempclip, "escape");
		animation.CrossFade("escape", 0.3f);
		// The break fires at i = 8, so escapeend runs after nine 0.1 s waits, about 0.9 s.
		for(int i = 0; i<70; i++) {
			yield return new WaitForSeconds(0.1f);
			if( i>7 ) {
				escapeend();
				break;
			}
		}
		transform.localPosition = new Vector3(0,0,0);
	}
	public virtual void idleinit () {
		animation.CrossFade("idle",3);
	}
	public virtual void escapeend () {
		manager.SendMessage("escapeassent");
	}
	public virtual void jackevade () {
		animation.Rewind("jackevade");
		animation.CrossFade("jackevade",0.1f);
		int soundnum = Random.Range(1, 5);
		huesoundclip = Resources.Load(("sound/vo_huk" + soundnum), typeof(AudioClip)) as AudioClip;
		AudioSource.PlayClipAtPoint(huesoundclip, transform.position,1f);
	}
	public virtual void rotateforce ( Transform target ) {
		// Turning is suppressed while playerstate is arrow or repeat; otherwise the figure yaws
		// toward the target at its own height.
		if ( ( (manager.GetComponent(typeof(gamemanager)) as gamemanager).playerstate != "arrow" ) && ( (manager.GetComponent(typeof(gamemanager)) as gamemanager).playerstate != "repeat" ) ) {
			transform.LookAt(new Vector3(target.position.x,transform.position.y, target.position.z));
		}
	}}
