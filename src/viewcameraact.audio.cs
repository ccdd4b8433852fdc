/*
 * On Awake, finds the three sibling cameras and loads six looping sounds from Resources under
 * sound/, with idle recorded as oldaudio. indoorbool then picks the indoor or outdoor camera as
 * both the idle camera and the target camera.
 */
using UnityEngine;

public partial class viewcameraact
{
	public void Awake()
	{
		indoorcam = transform.parent.FindChild("indoorcam").gameObject;
		outdoorcam = transform.parent.FindChild("outdoorcam").gameObject;
		getitemcam = transform.parent.FindChild("getitemcam").gameObject;
		movaudio = loopaudio("mov");
		blocaudio = loopaudio("bloc");
		tryaudio = loopaudio("try");
		muteaudio = loopaudio("mute");
		idleaudio = loopaudio("idle");
		struggleaudio = loopaudio("struggle");
		oldaudio = idleaudio;
	}

	private AudioSource loopaudio(string namae)
	{
		// Each call adds a new AudioSource, so Awake leaves six of them on this object.
		AudioSource source = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		source.clip = (AudioClip)Resources.Load("sound/" + namae, typeof(AudioClip));
		source.loop = true;
		return source;
	}

	public void indoorbool(bool indoor)
	{
		idlecamera = indoor ? indoorcam : outdoorcam;
		targetcamera = idlecamera;
	}
}
