/*
 * Fades out an appearing figure while checking whether it came close enough to the player's spot
 * to start a struggle. Start is a coroutine: it copies the body's RGB, scales animation speed and
 * step delay by the "difficult" preference, then runs a timed loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class appear_heri : MonoBehaviour {
	public Color colort;
	public Color coloro;
	public GameObject body;
	public GameObject face;
	public AudioSource appearaudio;
	private GameObject gain;
	private float distance;
	public virtual IEnumerator Start () {
		colort.r = body.gameObject.renderer.materials[0].GetColor("_Color").r;
		colort.g = body.gameObject.renderer.materials[0].GetColor("_Color").g;
		colort.b = body.gameObject.renderer.materials[0].GetColor("_Color").b;
		Debug.Log("???");
		coloro.r = colort.r;
		coloro.g = colort.g;
		coloro.b = colort.b;
		// Difficulty 1 gives speed 1.1.
		animation["appear_heri"].speed = 0.8f + PlayerPrefs.GetInt("difficult") * 0.3f;
		for(int i = 0; i<21; i++) {
			// From step 13 each step scans and darkens by 0.1; step 19 destroys the object.
			if( i>12 ) {
				strugglescan();
				colort.r = colort.r - 0.1f;
				colort.g = colort.g - 0.1f;
				colort.b = colort.b - 0.1f;
				body.renderer.materials[0].SetColor("_Color",colort);
				face.renderer.materials[0].SetColor("_Color",colort);
			}
			if( i>18 ) GameObject.Destroy(gameObject);
			// Difficulty 1 waits 0.1 s per step; difficulty 3 or more gives no positive wait.
			yield return new WaitForSeconds(0.15f - PlayerPrefs.GetInt("difficult") * 0.05f );
		}
	}
	public virtual void strugglescan () {
		distance = Vector3.Distance(GameObject.FindGameObjectWithTag("playerspot").transform.position, gameObject.transform.position);
		Debug.Log(distance);
		// Difficulty 2 makes the trigger radius 0.5; a hit turns the player toward Bip001 and
		// starts a struggle with the object tagged heri.
		if ( distance < (PlayerPrefs.GetInt("difficult")*0.1f+0.3f) ) {
			GameObject.FindGameObjectWithTag("playerfigure").SendMessage("rotateforce",transform.FindChild("Bip001").transform);
			GameObject.FindGameObjectWithTag("gamemanager").SendMessage("strugglego",GameObject.FindGameObjectWithTag("heri"));
			GameObject.Destroy(gameObject);
		}
	}
}
