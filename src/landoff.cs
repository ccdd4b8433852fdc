/*
 * Start runs as a coroutine that waits one frame, then ends.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[System.Serializable]
public class landoff : MonoBehaviour
{
	public virtual IEnumerator Start ()
	{
		yield return 0;
	}
}
