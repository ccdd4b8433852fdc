/*
 * An empty MonoBehaviour whose Start and Update do nothing.
 */
using System;
using UnityEngine;

[Serializable()]
public class roadset : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
