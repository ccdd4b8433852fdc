/*
 * Debug menu for the title scene. Start records the current time fields, asks the object tagged
 * intromenucamera to remove the company screen and lay out the main menu, and then derives a month
 * count from the date. OnGUI draws the recorded values, plus buttons that start a new game at a
 * chosen difficulty, load save slots, drive the cinema and wipe PlayerPrefs. Update quits on Left
 * Shift or Escape.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class introgui : MonoBehaviour
{
	public object theTime;

	public object theDate;

	public object theYear;

	public object theMonth;

	public object theDay;

	public object theHour;

	public object theMinute;

	public int localage;

	public int localday;

	public virtual IEnumerator Start()
	{
		// hh is the 12-hour clock, so afternoon times look the same as morning ones.
		theTime = DateTime.Now.ToString("hh:mm:ss");
		theDate = DateTime.Now.ToString("MM/dd/yyyy");
		theYear = DateTime.Now.Year;
		theMonth = DateTime.Now.Month;
		theDay = DateTime.Now.Day;
		theHour = DateTime.Now.Hour;
		theMinute = DateTime.Now.Minute;
		yield return new WaitForSeconds(0.2f);
		GameObject.FindGameObjectWithTag("intromenucamera").SendMessage("companyremove");
		GameObject.FindGameObjectWithTag("intromenucamera").SendMessage("mainmenuarrange");
		yield return new WaitForSeconds(0.2f);
		// In the MM/dd/yyyy string, characters 6 to 9 are the year and 0 to 1 the month, so
		// localage = year*12 + month, and localday multiplies that by 31, treating every month as
		// 31 days.
		localage = UnityBuiltins.parseInt(((string)theDate).Substring(6, 4)) * 12 + UnityBuiltins.parseInt(((string)theDate).Substring(0, 2));
		localday = localage * 31;
		Debug.Log(localday);
	}

	public virtual void OnGUI()
	{
		GUI.Label(new Rect(120, 220, 100, 30), theTime.ToString());
		GUI.Label(new Rect(120, 260, 100, 30), theDate.ToString());
		GUI.Label(new Rect(120, 300, 100, 30), theMonth.ToString());
		GUI.Label(new Rect(120, 340, 100, 30), theDay.ToString());
		GUI.Label(new Rect(120, 380, 100, 30), theHour.ToString());
		GUI.Label(new Rect(120, 420, 100, 30), theMinute.ToString());
		GUI.Label(new Rect(120, 460, 100, 30), DateTime.Now.Second.ToString());
		if (GUI.Button(new Rect(20, 0, 100, 30), "newgame h"))
		{
			// difficult is set to 1 for the h button and 0 for m; both buttons then load level 1.
			PlayerPrefs.SetInt("difficult", 1);
			Application.LoadLevel(1);
		}
		if (GUI.Button(new Rect(120, 0, 100, 30), "newgame m"))
		{
			PlayerPrefs.SetInt("difficult", 0);
			Application.LoadLevel(1);
		}
		if (GUI.Button(new Rect(20, 30, 100, 30), "slot1load"))
		{
			GameObject.FindGameObjectWithTag("intromenucamera").SendMessage("slot1load");
		}
		if (GUI.Button(new Rect(20, 60, 100, 30), "slot2load"))
		{
			GameObject.FindGameObjectWithTag("intromenucamera").SendMessage("slot2load");
		}
		if (GUI.Button(new Rect(20, 90, 100, 30), "slot3load"))
		{
			GameObject.FindGameObjectWithTag("intromenucamera").SendMessage("slot3load");
		}
		if (GUI.Button(new Rect(20, 120, 100, 30), "cinemastart"))
		{
			GameObject.FindGameObjectWithTag("intromenucamera").SendMessage("cinemastart");
		}
		if (GUI.Button(new Rect(20, 150, 100, 30), "nextcinema"))
		{
			GameObject.FindGameObjectWithTag("viewcamera").SendMessage("nextcinema");
		}
		if (GUI.Button(new Rect(0, 200, 100, 30), "deletedata"))
		{
			// Both deletedata buttons wipe every saved PlayerPrefs key, including language and
			// difficulty.
			PlayerPrefs.DeleteAll();
		}
		if (GUI.Button(new Rect(340, 30, 100, 30), "deletedata"))
		{
			PlayerPrefs.DeleteAll();
		}
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public virtual void Main()
	{
	}
}
