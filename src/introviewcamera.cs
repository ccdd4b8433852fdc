/*
 * Plays a scripted intro cutscene by easing this camera toward whichever object targetcamera
 * currently points at, using speed times deltaTime as the blend factor. Each call to nextcinema
 * advances cinemastep and runs that step's block. A block usually retargets to one of ca1m to
 * ca14m, snaps to it, starts animations and a sound from Resources "sound/", and calls delay.
 * Update counts that delay down and calls nextcinema when it expires, so the steps chain
 * themselves. Because nextterm starts at zero, the chain begins only when nextcinema or delay is
 * called from outside this class.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable()]
public class introviewcamera : MonoBehaviour
{
	public AudioClip recordsoundclip;

	public AudioClip onesoundclip;

	public GameObject targetcamera;

	private float speedorigin;

	private float speed;

	private Vector4 cameraAngles;

	private Vector3 cameraPos;

	private GameObject menucamera;

	public Vector3 originPosition;

	public Quaternion originRotation;

	public float shake_decay;

	public float shake_intensity;

	public GameObject car;

	public GameObject carmini;

	public GameObject ca1m;

	public GameObject ca2m;

	public GameObject ca3m;

	public GameObject ca4m;

	public GameObject ca5m;

	public GameObject ca6m;

	public GameObject ca7m;

	public GameObject ca8m;

	public GameObject ca9m;

	public GameObject ca10m;

	public GameObject ca11m;

	public GameObject ca12m;

	public GameObject ca13m;

	public GameObject ca14m;

	/// <summary>
	/// Number of the last step nextcinema ran; zero before the first call.
	/// </summary>
	public int cinemastep;

	public GameObject semi;

	public GameObject heri;

	public GameObject gain;

	private int scanstep;

	/// <summary>
	/// Countdown in tenths of a second until the next step; zero means no step is pending.
	/// </summary>
	private float nextterm;

	public introviewcamera()
	{
		speed = 0.2f;
	}

	public virtual void clipsound(string namae)
	{
		// The name is appended to "sound/", so "record01" loads "sound/record01" and replaces
		// whatever clip this object's AudioSource was playing.
		recordsoundclip = (AudioClip)Resources.Load(RuntimeServices.op_Addition("sound/", namae));
		audio.clip = recordsoundclip;
		audio.Play();
	}

	public virtual void oneshotsound(string namae)
	{
		onesoundclip = (AudioClip)Resources.Load(RuntimeServices.op_Addition("sound/", namae));
		// PlayClipAtPoint uses its own temporary source, so the clip started by clipsound keeps
		// playing alongside it.
		AudioSource.PlayClipAtPoint(onesoundclip, transform.position, 1);
	}

	public virtual void Start()
	{
		// These effect objects stay hidden until steps 5, 9 and 12 enable them.
		semi.SetActive(false);
		heri.SetActive(false);
		gain.SetActive(false);
		menucamera = GameObject.FindGameObjectWithTag("intromenucamera");
	}

	public virtual void speedchange(float camspeed)
	{
		speed = camspeed;
	}

	public virtual void Update()
	{
		cameraPos = targetcamera.transform.position;
		cameraAngles = targetcamera.transform.eulerAngles;
		// Blending by speed times deltaTime gives an exponential ease, not a fixed duration. At
		// speed 2 and 60 fps the factor is about 0.033, so each frame covers about 3% of the
		// remaining gap.
		transform.position = Vector3.Lerp(transform.position, cameraPos, speed * Time.deltaTime);
		Quaternion rotation = Quaternion.Euler(cameraAngles);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, speed * Time.deltaTime);
		// While shaking, the pose is rebuilt around the one saved by shake, overriding the eased
		// position and rotation for that frame.
		if (!(shake_intensity <= 0))
		{
			transform.position = originPosition + Random.insideUnitSphere*shake_intensity;
			transform.rotation = new Quaternion(originRotation.x + Random.Range((0f - shake_intensity), shake_intensity) * 0.2f, originRotation.y + Random.Range((0f - shake_intensity), shake_intensity) * 0.2f, originRotation.z + Random.Range((0f - shake_intensity), shake_intensity) * 0.2f, originRotation.w + Random.Range((0f - shake_intensity), shake_intensity) * 0.2f);
			// The decay is subtracted once per frame, so the shake's length depends on frame rate.
			shake_intensity -= shake_decay;
		}
		if (nextterm != 0)
		{
			// At 10 units per second, delay(65) waits about 6.5 seconds.
			nextterm -= 10 * Time.deltaTime;
			Debug.Log(nextterm);
			if (nextterm >= 1)
			{
				return;
			}
			// nextterm is zeroed before nextcinema runs, so the new delay that nextcinema sets
			// survives and the chain continues.
			nextterm = 0;
			nextcinema();
		}
	}

	public virtual void delay(int term)
	{
		nextterm = term;
	}

	public virtual void nextcinema()
	{
		// Only the block matching the new value runs. A step above 16 matches none and does
		// nothing.
		cinemastep++;
		Debug.Log(RuntimeServices.op_Addition("cinemastep  :  ", cinemastep.ToString()));
		if (cinemastep == 1)
		{
			speed = 2;
			car.animation.Play("intro1");
			targetcamera = ca1m;
			// Only the position is snapped here, so the rotation still eases toward ca1m at speed
			// 2.
			transform.position = ca1m.transform.position;
			ca1m.animation.Rewind();
			ca1m.animation.Play();
			clipsound("record01");
			delay(65);
			GameObject.FindGameObjectWithTag("introsmi").SendMessage("smiappear", "01");
			GameObject.FindGameObjectWithTag("introsmi").SendMessage("smistart", "01");
		}
		if (cinemastep == 2)
		{
			targetcamera = ca2m;
			transform.position = ca2m.transform.position;
			transform.rotation = ca2m.transform.rotation;
			ca2m.animation.Rewind();
			ca2m.animation.Play();
			clipsound("record02");
			delay(90);
			GameObject.FindGameObjectWithTag("introsmi").SendMessage("smiappear", "02");
		}
		if (cinemastep == 3)
		{
			speed = 0.3f;
			targetcamera = ca3m;
			transform.position = ca3m.transform.position;
			transform.rotation = ca3m.transform.rotation;
			ca3m.animation.Rewind();
			ca3m.animation.Play();
			clipsound("record03");
			delay(70);
			GameObject.FindGameObjectWithTag("introsmi").SendMessage("smiappear", "03");
		}
		if (cinemastep == 4)
		{
			speed = 0.3f;
			car.animation.Play("isaku4");
			targetcamera = ca4m;
			transform.position = ca4m.transform.position;
			transform.rotation = ca4m.transform.rotation;
			clipsound("record04");
			ca4m.animation.Rewind();
			ca4m.animation.Play();
			delay(80);
			GameObject.FindGameObjectWithTag("introsmi").SendMessage("smiappear", "04");
		}
		if (cinemastep == 5)
		{
			// This step does not snap, so at speed 6 the camera glides quickly from the previous
			// shot to ca5m.
			semi.SetActive(true);
			semi.animation.Play();
			speed = 6;
			targetcamera = ca5m;
			clipsound("record05");
			ca5m.animation.Play();
			delay(33);
			GameObject.FindGameObjectWithTag("introsmi").SendMessage("thishide");
		}
		if (cinemastep == 6)
		{
			semi.SetActive(false);
			targetcamera = ca6m;
			car.animation.Play("isaku6");
			transform.position = ca6m.transform.position;
			transform.rotation = ca6m.transform.rotation;
			// Using oneshotsound leaves record05 playing on the AudioSource.
			oneshotsound("record07");
			delay(7);
		}
		if (cinemastep == 7)
		{
			// This step only changes the target and speed, with no snap and no sound.
			speed = 4;
			car.animation.Play("carzig");
			targetcamera = ca7m;
			delay(31);
		}
		if (cinemastep == 8)
		{
			car.animation.Rewind();
			transform.position = ca8m.transform.position;
			transform.rotation = ca8m.transform.rotation;
			targetcamera = ca8m;
			clipsound("record08");
			// Resetting carzig to time zero makes it start from its beginning the next time it
			// plays.
			car.animation.Rewind("carzig");
			car.animation["carzig"].time = 0;
			car.animation.Play("isaku8");
			delay(22);
			GameObject.FindGameObjectWithTag("introsmi").SendMessage("smiappear", "05");
		}
		if (cinemastep == 9)
		{
			heri.SetActive(true);
			heri.animation.Play();
			transform.position = ca9m.transform.position;
			transform.rotation = ca9m.transform.rotation;
			targetcamera = ca9m;
			clipsound("record09");
			delay(20);
			GameObject.FindGameObjectWithTag("introsmi").SendMessage("thishide");
		}
		if (cinemastep == 10)
		{
			speed = 6;
			transform.position = ca10m.transform.position;
			transform.rotation = ca10m.transform.rotation;
			targetcamera = ca10m;
			clipsound("record10");
			carmini.animation.Play("brokencaranim");
			ca10m.animation.Play();
			delay(33);
			// shake saves the pose just snapped to ca10m, so the jitter is centred on that shot.
			shake(2);
		}
		if (cinemastep == 11)
		{
			transform.position = ca11m.transform.position;
			transform.rotation = ca11m.transform.rotation;
			targetcamera = ca11m;
			carmini.animation.Play("carend");
			clipsound("record11");
			delay(100);
			shake(4);
		}
		if (cinemastep == 12)
		{
			gain.SetActive(true);
			transform.position = ca12m.transform.position;
			transform.rotation = ca12m.transform.rotation;
			targetcamera = ca12m;
			clipsound("record12");
			ca12m.animation.Play();
			delay(90);
		}
		if (cinemastep == 13)
		{
			gain.animation.Play();
			transform.position = ca13m.transform.position;
			transform.rotation = ca13m.transform.rotation;
			targetcamera = ca13m;
			clipsound("record13");
			delay(90);
			ca13m.animation.Play();
		}
		if (cinemastep == 14)
		{
			gain.animation.Play("idle");
			transform.position = ca14m.transform.position;
			transform.rotation = ca14m.transform.rotation;
			targetcamera = ca14m;
			clipsound("record14");
			ca14m.animation.Play();
			delay(90);
		}
		if (cinemastep == 15)
		{
			// No delay is set here, so the automatic chain stops at step 15. Step 16 runs only if
			// nextcinema is called again.
			GameObject.FindGameObjectWithTag("introsmi").SendMessage("tuto1appear");
			Debug.Log("endendend");
		}
		if (cinemastep == 16)
		{
			// Loads the scene at build index 1.
			Application.LoadLevel(1);
			Debug.Log("endendend");
		}
	}

	public virtual void shake(float lev)
	{
		originPosition = transform.position;
		originRotation = transform.rotation;
		// For lev 2, intensity is 0.09 and decay 0.003, so the shake lasts about 30 frames. For
		// lev 4, intensity is 0.15 and decay 0.002, so it lasts about 75 frames.
		shake_intensity = 0.03f + 0.03f * lev;
		shake_decay = 0.004f - lev * 0.0005f;
	}
}
