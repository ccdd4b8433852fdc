/*
 * Keeps this object turned toward a target transform, set directly or as the first active object
 * carrying a given tag.
 */
using UnityEngine;

[System.Serializable]
public class followcamera : MonoBehaviour
{
	private Transform target;

	public virtual void targetchange(Transform newtarget)
	{
		target = newtarget;
	}

	public virtual void struggleon(string facetag)
	{
		target = GameObject.FindGameObjectWithTag(facetag).transform;
	}

	public virtual void Update()
	{
		if (target != null) transform.LookAt(target.position);
	}
}
