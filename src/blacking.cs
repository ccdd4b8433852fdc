/*
 * Fades a body and face to black over many frames, then restores their colours, resets position
 * and animation, asks the game manager to run idleinit and disables itself. Start captures the
 * body's starting colour once, and Update darkens from that value.
 */
using UnityEngine;

[System.Serializable]
public class blacking : MonoBehaviour
{
	public Color colort;
	public Color coloro;
	public GameObject body;
	public GameObject face;

	public virtual void Start()
	{
		colort.r = body.gameObject.renderer.materials[0].GetColor("_Color").r;
		colort.g = body.gameObject.renderer.materials[0].GetColor("_Color").g;
		colort.b = body.gameObject.renderer.materials[0].GetColor("_Color").b;
		Debug.Log("???");
		coloro.r = colort.r;
		coloro.g = colort.g;
		coloro.b = colort.b;
	}
	public virtual void Update()
	{
		// Each frame lowers RGB by 0.01 while red stays non-negative, so a starting red of 0.5
		// takes about 51 frames.
		if (colort.r >= 0)
		{
			colort.r -= 0.01f;
			colort.g -= 0.01f;
			colort.b -= 0.01f;
			body.renderer.materials[0].SetColor("_Color", colort);
			face.renderer.materials[0].SetColor("_Color", colort);
		}
		else
		{
			transform.position = new Vector3(0, 10, 0);
			body.renderer.materials[0].SetColor("_Color", coloro);
			face.renderer.materials[0].SetColor("_Color", coloro);
			colort.r = coloro.r;
			colort.g = coloro.g;
			colort.b = coloro.b;
			transform.position = new Vector3(0, 10, 0);
			animation.Rewind();
			animation.Stop();
			GameObject.FindGameObjectWithTag("gamemanager").SendMessage("idleinit");
			enabled = false;
		}
	}
}
