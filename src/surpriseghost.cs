/*
 * A hidden ghost that pops out after enough triggers. Each call to success or near subtracts twice
 * the saved difficulty from zero, and typenear decides which of the two counts. Once zero drops
 * below 0, it is reset and appear shows the children, alerts the game manager, camera and player
 * figure, and plays the animation. animationend hides the ghost again and then either starts a
 * struggle or sends jackevade.
 */
using UnityEngine;
using Boo.Lang;
[System.Serializable]
public class surpriseghost : MonoBehaviour
{
	public bool typenear;
	public bool jack;
	public string ghostname;
	public int zero;
	public surpriseghost()
	{
		zero = 1;
	}

	public void Start()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).active = false;
		}
		animation.Stop();
	}

	public void animationend()
	{
		animation.Rewind();
		animation.Stop();
		GameObject.FindGameObjectWithTag("gamemanager").gameObject.SendMessage("trystoprequest");
		if (jack)
		{
			// ghostname is used here as the tag of the struggling object and in appear as the
			// sound suffix.
			GameObject.FindGameObjectWithTag("gamemanager").gameObject.SendMessage("strugglego", GameObject.FindGameObjectWithTag(ghostname).gameObject);
		}
		else
		{
			GameObject.FindGameObjectWithTag("playerfigure").SendMessage("jackevade");
		}
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).active = false;
		}
	}

	public void appear()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).active = true;
		}
		GameObject.FindGameObjectWithTag("gamemanager").gameObject.SendMessage("surpgo");
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "surp_" + ghostname);
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("shocksound");
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("surpon", transform.FindChild("cam").transform);
		GameObject.FindGameObjectWithTag("playerfigure").gameObject.SendMessage("rotateforce", transform.FindChild("cam").transform);
		animation.Play();
		GameObject.FindGameObjectWithTag("playerfigure").SendMessage("jackevade");
	}

	public void success()
	{
		if (!typenear)
		{
			// With difficulty 1 and zero at 1, the first call gives -1 and the ghost appears;
			// after the reset to 7 it takes four more calls (5, 3, 1, -1). A difficulty of 0 never
			// lowers the counter.
			zero -= PlayerPrefs.GetInt("difficult") * 2;
			if (zero < 0)
			{
				zero = 7;
				appear();
			}
		}
	}

	public void near()
	{
		if (typenear)
		{
			zero -= PlayerPrefs.GetInt("difficult") * 2;
			if (zero < 0)
			{
				// Near-type ghosts reset much higher: from 200 at difficulty 1, it takes 101 near
				// calls to appear again.
				zero = 200;
				appear();
			}
		}
	}

	public void statesave(float slot)
	{
		// The counter is stored per slot under the name past its first 15 characters.
		PlayerPrefs.SetInt(slot.ToString() + this.name.Substring(15, this.name.Length - 15) + "_zero", zero);
		Debug.Log("탱탱부랄세이");
	}

	public void stateload(float slot)
	{
		Debug.Log("탱탱로드로 드세이____" + this.name.Substring(15, this.name.Length - 15) + "_zero");
		// A missing key loads 0, so at difficulty 1 or more the next counted trigger makes the
		// ghost appear.
		zero = PlayerPrefs.GetInt(slot.ToString() + this.name.Substring(15, this.name.Length - 15) + "_zero");
	}

	public void Main()
	{
	}
}
