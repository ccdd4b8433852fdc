/*
 * Directs the ending camera as a numbered sequence. Each nextcinema call advances cinemastep and
 * sets up one shot by choosing a target camera, a follow speed, a sound and a delay before the
 * next call. Update eases this transform toward the current target every frame, lays a decaying
 * random shake on top after shake is called, and counts the delay down. When the count runs out it
 * calls nextcinema itself, so the sequence plays on its own once Start triggers step 1. Steps 3, 6
 * and 7 message the object tagged introcamera to show overlay images, and step 8 returns to level
 * 0.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class endingviewcamera : MonoBehaviour
{
	public AudioClip recordsoundclip;

	public AudioClip onesoundclip;

	public GameObject targetcamera;

	private float speedorigin;

	private float speed;

	private Vector4 cameraAngles;

	private Vector3 cameraPos;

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

	public int cinemastep;

	public GameObject semi;

	public GameObject heri;

	public GameObject gain;

	private float nextterm;

	private int scanstep;

	public GameObject gaineyeleft;

	public GameObject gaineyeright;

	public endingviewcamera()
	{
		speed = 0.2f;
	}

	public virtual void clipsound(string namae)
	{
		// Replaces the clip on this object's AudioSource, so each call cuts off the previous
		// track; oneshotsound instead plays at this position and can overlap.
		recordsoundclip = (AudioClip)Resources.Load(RuntimeServices.op_Addition("sound/", namae));
		audio.clip = recordsoundclip;
		audio.Play();
	}

	public virtual void oneshotsound(string namae)
	{
		onesoundclip = (AudioClip)Resources.Load(RuntimeServices.op_Addition("sound/", namae));
		AudioSource.PlayClipAtPoint(onesoundclip, transform.position, 1f);
	}

	public virtual void Start()
	{
		heri.SetActive(false);
		nextcinema();
	}

	public virtual void Update()
	{
		if (targetcamera != null)
		{
			cameraPos = targetcamera.transform.position;
			cameraAngles = (Vector4)targetcamera.transform.eulerAngles;
			// Moving by speed*deltaTime of the remaining gap gives an eased approach: at speed 0.2
			// and 60 fps, about 0.33% of the gap is closed per frame.
			transform.position = Vector3.Lerp(transform.position, cameraPos, speed * Time.deltaTime);
			Quaternion rotation = Quaternion.Euler(cameraAngles);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, speed * Time.deltaTime);
			if (shake_intensity > 0)
			{
				// While shaking, position and rotation are reset each frame to random offsets
				// around the pose saved by shake, overriding the follow step just made; intensity
				// drops by shake_decay each frame until it is no longer positive.
				transform.position = originPosition + UnityEngine.Random.insideUnitSphere * shake_intensity;
				transform.rotation = new Quaternion(originRotation.x + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f, originRotation.y + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f, originRotation.z + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f, originRotation.w + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f);
				shake_intensity -= shake_decay;
			}
			if (nextterm != 0)
			{
				// The countdown falls by 10 units per second and fires below 1, so delay(111)
				// waits about 11 s; zero means no countdown, and it only runs while targetcamera
				// is set.
				nextterm -= 10 * Time.deltaTime;
				Debug.Log(nextterm);
				if (nextterm < 1)
				{
					nextterm = 0;
					nextcinema();
				}
			}
		}
	}

	public virtual void delay(int term)
	{
		nextterm = term;
	}

	public virtual void speedchange(float camspeed)
	{
		speed = camspeed;
	}

	public virtual void nextcinema()
	{
		cinemastep++;
		Debug.Log(RuntimeServices.op_Addition("localcinema number : ", cinemastep));
		if (cinemastep == 1)
		{
			targetcamera = ca1m;
			speed = 0.4f;
			ca1m.animation.Rewind();
			ca1m.animation.Play();
			clipsound("ending01");
			delay(111);
		}
		if (cinemastep == 2)
		{
			heri.SetActive(true);
			// Cuts straight to ca2m's pose, then eases toward ca3m.
			transform.position = ca2m.transform.position;
			transform.rotation = ca2m.transform.rotation;
			speed = 0.25f;
			targetcamera = ca3m;
			clipsound("ending02");
			delay(35);
		}
		if (cinemastep == 3)
		{
			GameObject.FindGameObjectWithTag("introcamera").SendMessage("flashgo");
			delay(124);
			heri.animation.Play();
		}
		if (cinemastep == 4)
		{
			semi.animation.Play("ending03");
			targetcamera = ca4m;
			transform.position = ca4m.transform.position;
			transform.rotation = ca4m.transform.rotation;
			clipsound("ending03");
			delay(20);
		}
		if (cinemastep == 5)
		{
			// The textures are crossed, with the left eye taking the right-facing image, the same
			// pairing introgain.eyes_right uses.
			gaineyeleft.renderer.material.mainTexture = (Texture)Resources.Load(RuntimeServices.op_Addition("eyes/", "gaineyes_right"), typeof(Texture));
			gaineyeright.renderer.material.mainTexture = (Texture)Resources.Load(RuntimeServices.op_Addition("eyes/", "gaineyes_left"), typeof(Texture));
			speed = 0.6f;
			transform.position = ca5m.transform.position;
			transform.rotation = ca5m.transform.rotation;
			targetcamera = ca6m;
			delay(36);
		}
		if (cinemastep == 6)
		{
			GameObject.FindGameObjectWithTag("introcamera").SendMessage("darkin");
			delay(40);
		}
		if (cinemastep == 7)
		{
			GameObject.FindGameObjectWithTag("introcamera").SendMessage("titlego");
			delay(130);
		}
		if (cinemastep == 8)
		{
			// Steps 8 and 9 do the same thing; step 8 is reached from step 7's countdown, and no
			// delay is set afterwards.
			camera.enabled = false;
			Application.LoadLevel(0);
		}
		if (cinemastep == 9)
		{
			camera.enabled = false;
			Application.LoadLevel(0);
		}
	}

	public virtual void shake(float lev)
	{
		originPosition = transform.position;
		originRotation = transform.rotation;
		// For lev = 2, intensity starts at 0.09 and falls by 0.003 per frame, ending after 30
		// frames; at lev = 8 the decay is 0 and the shake does not fade.
		shake_intensity = 0.03f + 0.03f * lev;
		shake_decay = 0.004f - lev * 0.0005f;
	}

	public virtual void OnGUI()
	{
	}

	public virtual void Main()
	{
	}
}
