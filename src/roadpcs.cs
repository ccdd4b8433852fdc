/*
 * Moves its object 0.12 units toward negative z every frame, and once z drops below -86 puts it
 * back at z 55.3, so the piece loops.
 */
using System;
using UnityEngine;

[Serializable()]
public class roadpcs : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		float z = transform.position.z - 0.12f;
		Vector3 position = transform.position;
		position.z = z;
		transform.position = position;
		if (transform.position.z >= -86f)
		{
			return;
		}
		Vector3 wrapped = transform.position;
		wrapped.z = 55.3f;
		transform.position = wrapped;
	}
}
