/*
 * Hides its object at start when the stored payment value equals 1.
 */
using UnityEngine;

[System.Serializable]
public class demobloc : MonoBehaviour
{
	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("payment") == 1)
		{
			gameObject.active = false;
		}
	}
}
