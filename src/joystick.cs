/*
 * Turns a signed horizontal input into walking. A nonzero x faces the figure right (yaw 90) or
 * left (270) and plays its walk animation, and Update then moves the playerspot object along x by
 * x × 1.5 × deltaTime each frame: x = 1 at 30 frames per second gives 0.05. Zero input, OnEnable
 * and OnDisable all go back to idle.
 */
using UnityEngine;

[System.Serializable]
public class joystick : MonoBehaviour
{
	private GameObject figure;
	private float xspeed;
	private float walkspeed = 1.5f;
	private GameObject playerspot;

	public virtual void Start()
	{
		playerspot = GameObject.FindGameObjectWithTag("playerspot");
	}

	public virtual void figureset(GameObject target)
	{
		figure = target;
	}

	public virtual void xmove(float x)
	{
		if (x == 0)
		{
			walkstop();
			return;
		}
		xspeed = x;
		if (figure == null) return;
		figure.transform.eulerAngles = new Vector3(0, x > 0 ? 90 : 270, 0);
		figure.animation.CrossFade("walk");
	}

	private void walkstop()
	{
		// Cross-fading only when a walk was running keeps repeated zero input from restarting the
		// idle animation.
		if (xspeed != 0 && figure != null) figure.animation.CrossFade("idle");
		xspeed = 0;
	}

	public virtual void Update()
	{
		if (xspeed == 0 || playerspot == null) return;
		Vector3 position = playerspot.transform.position;
		position.x += xspeed * walkspeed * Time.deltaTime;
		playerspot.transform.position = position;
	}

	public virtual void OnEnable()
	{
		walkstop();
	}

	public virtual void OnDisable()
	{
		walkstop();
	}
}
