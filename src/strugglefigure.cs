/*
 * Puts a figure into a looping struggle animation at the player figure's pose, then on release
 * crossfades it to escapesuccess at the player spot. The blacking component stays disabled from
 * Start until struggleoff.
 */
using UnityEngine;
using Boo.Lang;
[System.Serializable]
public class strugglefigure : MonoBehaviour
{
	public GameObject playerspot;
	public GameObject playerfigure;
	public void Start()
	{
		((blacking)GetComponent(typeof(blacking))).enabled = false;
		playerspot = GameObject.FindGameObjectWithTag("playerspot").gameObject;
		animation.Stop();
	}

	public void struggle()
	{
		string clipsuffix = "a";
		animation["struggle_" + clipsuffix].wrapMode = WrapMode.Loop;
		// Resetting time to 0 makes every struggle start from the first frame of the clip, blended
		// in over 0.5 seconds.
		animation["struggle_" + clipsuffix].time = 0;
		animation.CrossFade("struggle_" + clipsuffix, 0.5f);
		transform.position = playerspot.transform.FindChild("playerfigure").transform.position;
		transform.rotation = playerspot.transform.FindChild("playerfigure").transform.rotation;
	}

	public void struggleoff()
	{
		animation.CrossFade("escapesuccess", 0.3f);
		transform.position = playerspot.transform.position;
		((blacking)GetComponent(typeof(blacking))).enabled = true;
	}

	public void Main()
	{
	}
}
