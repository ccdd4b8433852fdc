/*
 * Eases the view camera toward whatever targetcamera holds, at a rate set by speed, and crossfades
 * the background audio to fit each game event. Event handlers reached by SendMessage change
 * targetcamera, speed and audio together, and the stop and off handlers send the camera back to
 * idlecamera. In Update, a decaying random shake can replace the eased pose, and the transon and
 * surpon coroutines pin the camera to a transform for a fixed number of frames. oldaudio tracks
 * the source that audiofade last faded in.
 */
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using pumpkin.display;
using pumpkin.events;
using pumpkin.geom;
using pumpkin.text;
using pumpkin.tweener;
using pumpkin.utils;

[System.Serializable]
public partial class viewcameraact : MonoBehaviour
{
	private AudioSource movaudio;
	private AudioSource blocaudio;
	private AudioSource rainaudio;
	private AudioSource tryaudio;
	private AudioSource muteaudio;
	public AudioSource oldaudio;
	private AudioSource localaudio;
	private AudioSource doomaudio;
	private AudioSource idleaudio;
	private AudioSource struggleaudio;
	private AudioClip shocksoundclip;
	private AudioClip oneshotsoundclip;
	public GameObject targetcamera;
	private float speedorigin;
	private float speed;
	private Vector4 cameraAngles;
	private Vector3 cameraPos;
	private GameObject[] views;
	private GameObject idlecamera;
	private GameObject indoorcam;
	private GameObject outdoorcam;
	private GameObject getitemcam;
	private float randoma;
	public float ww;
	public float hh;
	public Vector3 originPosition;
	public Quaternion originRotation;
	public float shake_decay;
	public float shake_intensity;
	public MovieClip movecircle;
	public GameObject maincamera;
	public Texture2D img;
	public float imgnum;
	public float moveterm;
	public viewcameraact()
	{
		speed = 2;
		imgnum = 11212;
	}

	public void Update()
	{
		if (targetcamera != null)
		{
			cameraPos = targetcamera.transform.position;
			cameraAngles = (Vector4)targetcamera.transform.eulerAngles;
			// Each frame covers a fraction speed * deltaTime of the remaining gap: speed 2 at 0.02
			// seconds closes 4% per frame, so the camera eases in rather than snapping.
			transform.position = Vector3.Lerp(transform.position, cameraPos, speed * Time.deltaTime);
			Quaternion internalRotation = Quaternion.Euler((Vector3)cameraAngles);
			transform.rotation = Quaternion.Slerp(transform.rotation, internalRotation, speed * Time.deltaTime);
		}
		// While shaking, the pose is rebuilt each frame around originPosition and originRotation,
		// replacing the eased pose, and intensity drops by shake_decay until it reaches 0.
		if (!(shake_intensity <= 0))
		{
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(originRotation.x + Random.Range(-shake_intensity, shake_intensity) * 0.2f, originRotation.y + Random.Range(-shake_intensity, shake_intensity) * 0.2f, originRotation.z + Random.Range(-shake_intensity, shake_intensity) * 0.2f, originRotation.w + Random.Range(-shake_intensity, shake_intensity) * 0.2f);
			shake_intensity -= shake_decay;
		}
	}

	public void speedchange(float camspeed)
	{
		speed = camspeed;
	}

	public IEnumerator audiofade(AudioSource a2, float duration)
	{
		// Both volumes are forced first, so every fade runs from a fully audible old source to a
		// silent new one; oldaudio must already be set.
		oldaudio.volume = 1;
		a2.volume = 0;
		float v0 = oldaudio.volume;
		a2.Play();
		float t = 0;
		while (t < 1)
		{
			// t rises by deltaTime/duration, clamped at 1, so a one-second fade at 60 frames per
			// second takes about 60 frames.
			t = Mathf.Clamp01(t + Time.deltaTime / duration);
			oldaudio.volume = 1 - t;
			a2.volume = t * v0;
			yield return null;
			// Once t passes 0.9, both volumes jump to their end values.
			if (!(t <= 0.9f))
			{
				oldaudio.volume = 0;
				a2.volume = 1;
			}
		}
		// The old source keeps playing at volume 0; only the reference moves on.
		oldaudio = a2;
	}

	public void shocksound()
	{
		// The integer overload returns 1 to 5, so one of sound/shock1 to sound/shock5 is loaded.
		randoma = Random.Range(1, 6);
		shocksoundclip = (AudioClip)Resources.Load("sound/shock" + randoma, typeof(AudioClip));
		AudioSource.PlayClipAtPoint(shocksoundclip, transform.position, 1);
	}

	public void oneshotsound(string namae)
	{
		oneshotsoundclip = (AudioClip)Resources.Load("sound/" + namae);
		AudioSource.PlayClipAtPoint(oneshotsoundclip, transform.position, 1);
	}

	public void shake(float lev)
	{
		originPosition = transform.position;
		originRotation = transform.rotation;
		// lev 1 gives intensity 0.06 falling by 0.0035 per frame, so the shake lasts 18 frames;
		// lev must stay below 8 for the decay to stay positive.
		shake_intensity = 0.03f + 0.03f * lev;
		shake_decay = 0.004f - lev * 0.0005f;
	}

	public void unview(GameObject obj)
	{
		// The result includes obj itself and its active descendants; only those that have a
		// renderer are hidden.
		Component[] children = obj.gameObject.GetComponentsInChildren(typeof(Transform));
		for (int i = 0; i < children.Length; i++)
		{
			Transform child = (Transform)children[i];
			if (child.renderer != null)
			{
				child.renderer.enabled = false;
			}
		}
	}

	public void allunview()
	{
		views = GameObject.FindGameObjectsWithTag("views");
		for (int i = 0; i < views.Length; i++)
		{
			unview(views[i]);
		}
	}

	public void cloudmove(float joy)
	{
		// A joy of 1 lowers moveterm by 0.004 per call.
		moveterm -= joy / 250;
	}

	public void trystartassent(GameObject trytarget)
	{
		// Characters 5 to 8 of the name choose the case, so spot_view_door selects view; names
		// shorter than 9 characters throw, and any other code changes nothing.
		if (trytarget.name.Substring(5, 4) == "view" || trytarget.name.Substring(5, 4) == "bloc" || trytarget.name.Substring(5, 4) == "numl")
		{
			targetcamera = trytarget.transform.FindChild("_spotview").gameObject;
			StartCoroutine_Auto(audiofade(blocaudio, 1));
			speedchange(1f);
		}
		if (trytarget.name.Substring(5, 4) == "geti")
		{
			targetcamera = getitemcam;
			StartCoroutine_Auto(audiofade(tryaudio, 1));
			speedchange(1.7f);
		}
		if (trytarget.name.Substring(5, 4) == "usei")
		{
			targetcamera = trytarget.transform.FindChild("_spotview").gameObject;
			StartCoroutine_Auto(audiofade(tryaudio, 1));
			speedchange(0.7f);
		}
	}

	public void trystopassent()
	{
		targetcamera = idlecamera;
		StartCoroutine_Auto(audiofade(idleaudio, 1));
		speedchange(2);
	}

	public IEnumerator movestartassent(GameObject targetpath)
	{
		targetcamera = targetpath.transform.FindChild("_pathview").gameObject;
		StartCoroutine_Auto(audiofade(movaudio, 1));
		speedchange(2.5f);
		// Holds speed 2.5 for 22 frames, then drops it to 1 and ends.
		int a = 0;
		while (a < 30)
		{
			yield return null;
			if (a > 20)
			{
				speedchange(1);
				break;
			}
			a++;
		}
	}

	public void movestopassent()
	{
		targetcamera = idlecamera;
		speedchange(2);
		StartCoroutine_Auto(audiofade(idleaudio, 1));
	}

	public void struggle(GameObject wraith)
	{
		targetcamera = GameObject.FindGameObjectWithTag("struggle1cam");
		speedchange(3);
		shocksound();
		StartCoroutine_Auto(audiofade(struggleaudio, 1));
	}

	public void struggleoff()
	{
		oneshotsound("success_sesc");
		targetcamera = idlecamera;
		speedchange(1);
		StartCoroutine_Auto(audiofade(idleaudio, 1));
	}

	public void activestop()
	{
		StartCoroutine_Auto(audiofade(muteaudio, 1));
		gameObject.camera.enabled = false;
	}

	public void activestart()
	{
		StartCoroutine_Auto(audiofade(idleaudio, 1));
		gameObject.camera.enabled = true;
	}

	public void distancechange()
	{
		// localroad comes from the component on the parent; only a road named road__land passes
		// false to indoorbool.
		if (((v)transform.parent.gameObject.GetComponent(typeof(v))).localroad.name == "road__land")
		{
			indoorbool(false);
		}
		else
		{
			indoorbool(true);
		}
		GameObject.FindGameObjectWithTag("ui_screen").SendMessage("distancechange");
		movestopassent();
	}

	public void useisuccess()
	{
		targetcamera = idlecamera;
		speedchange(1);
	}

	public void appearon(Transform target)
	{
		shocksound();
		transform.LookAt(target.position);
	}

	public IEnumerator transon(Transform target)
	{
		int a = 0;
		while (a < 20)
		{
			// Coroutines resume after Update, so these assignments override the easing toward
			// targetcamera for 20 frames.
			transform.position = target.transform.FindChild("cam").transform.position;
			transform.LookAt(target.transform.FindChild("semihair001").transform.position);
			yield return null;
			a++;
		}
	}

	public IEnumerator surpon(Transform target)
	{
		int a = 0;
		while (a < 40)
		{
			// For 40 frames the camera copies the target's pose outright, again after Update has
			// run.
			transform.position = target.transform.position;
			transform.rotation = target.transform.rotation;
			yield return null;
			a++;
		}
	}

	public void gameover()
	{
		StartCoroutine_Auto(audiofade(muteaudio, 1));
		targetcamera = getitemcam;
		// getitemcam is pointed at the object tagged gainface through targetchange.
		getitemcam.SendMessage("targetchange", GameObject.FindGameObjectWithTag("gainface").transform);
		oneshotsound("gaindeath");
		shake(1);
		indoorbool(true);
	}

	public void Main()
	{
	}
}
