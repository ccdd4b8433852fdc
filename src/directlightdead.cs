/*
 * Destroys its own game object as soon as it starts.
 */
using UnityEngine;

[System.Serializable]
public class directlightdead : MonoBehaviour
{
	public virtual void Start()
	{
		Object.Destroy(this.gameObject);
	}
}
