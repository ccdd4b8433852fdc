/*
 * Empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;

[System.Serializable]
public class _memo : MonoBehaviour {
}
