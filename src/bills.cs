/*
 * Empty component with no fields or behaviour; attaching it only adds its presence.
 */
using UnityEngine;

[System.Serializable]
public class bills : MonoBehaviour
{
	
}
