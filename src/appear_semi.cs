/*
 * Controls a figure that appears one unit behind the player's spot on z, drifts toward it once
 * running, and fades out; reaching the spot sends strugglego with the object tagged semi to the
 * manager. Speeds, drift and trigger radii all grow with the "difficult" preference. rungo starts
 * the run only once, guarded by run, and Update moves the figure only after that; hue may be
 * called repeatedly, each call darkening the shared colort further.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class appear_semi : MonoBehaviour {
	public Color colort;
	public Color coloro;
	public GameObject body;
	public GameObject face;
	public GameObject skirt;
	public AudioSource appearaudio;
	private GameObject gain;
	private float distance;
	private bool run;
	private int huenum;
	public virtual void Start () {
		animation["semiappear"].wrapMode = WrapMode.Loop;
		transform.position = new Vector3(transform.position.x,transform.position.y, (GameObject.FindGameObjectWithTag("playerspot").transform.position.z - 1));
		colort.r = body.gameObject.renderer.materials[0].GetColor("_Color").r;
		colort.g = body.gameObject.renderer.materials[0].GetColor("_Color").g;
		colort.b = body.gameObject.renderer.materials[0].GetColor("_Color").b;
		coloro.r = colort.r;
		coloro.g = colort.g;
		coloro.b = colort.b;
		// Difficulty 1 gives appear speed 1.3 and run speed 1.7.
		animation["semiappear"].speed = 1 + PlayerPrefs.GetInt("difficult") * 0.3f;
		animation["semirun"].speed = 1.2f + PlayerPrefs.GetInt("difficult") * 0.5f;
	}
	public virtual void strugglescan () {
		distance = Vector3.Distance(GameObject.FindGameObjectWithTag("playerspot").transform.position, gameObject.transform.position);
		// Radius is 0.4 plus 0.1 per difficulty level, slightly smaller than snap's 0.42 base.
		if ( distance < (PlayerPrefs.GetInt("difficult")*0.1f+0.4f) ) {
			GameObject.Destroy(gameObject);
			GameObject.FindGameObjectWithTag("gamemanager").SendMessage("strugglego",GameObject.FindGameObjectWithTag("semi"));
		}
	}
	public virtual void Update () {
		if ( run == true ) {
			// Drift is per frame: difficulty 1 moves 0.02 units each frame, so its speed follows
			// the frame rate.
			transform.position = new Vector3(transform.position.x,transform.position.y, (transform.position.z + (0.01f + PlayerPrefs.GetInt("difficult")*0.01f)));
		}
	}
	public virtual IEnumerator rungo () {
		int ran = Random.Range(0,2);
		if ( run == false ) {
			run = true;
			animation.CrossFade("semirun",0.3f);
			GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound","semirun");
			// Restores the starting colour so darkening from earlier hue calls does not carry into
			// the run fade.
			colort.r = coloro.r;
			colort.g = coloro.g;
			colort.b = coloro.b;
			GameObject.FindGameObjectWithTag("viewcamera").SendMessage("transon",gameObject.transform);
			// Seventeen 0.05 s steps, each checking for contact and darkening by 0.08; the object
			// is destroyed on the last step, about 0.8 s in.
			for(int i = 0; i<17; i++) {
				snap();
				colort.r = colort.r - 0.08f;
				colort.g = colort.g - 0.08f;
				colort.b = colort.b - 0.08f;
				body.renderer.materials[0].SetColor("_Color",colort);
				face.renderer.materials[0].SetColor("_Color",colort);
				skirt.renderer.materials[0].SetColor("_Color",colort);
				if( i>15 ) GameObject.Destroy(gameObject);
				yield return new WaitForSeconds(0.05f);
			}
		}
	}
	public virtual void snap () {
		distance = Vector3.Distance(GameObject.FindGameObjectWithTag("playerspot").transform.position, gameObject.transform.position);
		if ( distance < (PlayerPrefs.GetInt("difficult") * 0.1f + 0.42f) ) {
			// Unity destroys the object at the end of the frame, so the messages below are still
			// sent.
			GameObject.Destroy(gameObject);
			GameObject.FindGameObjectWithTag("playerfigure").SendMessage("rotateforce",transform);
			GameObject.FindGameObjectWithTag("gamemanager").SendMessage("strugglego",GameObject.FindGameObjectWithTag("semi"));
		}
	}
	public virtual IEnumerator hue () {
		huenum = huenum + 1;
		colort.r = colort.r - 0.1f;
		colort.g = colort.g - 0.1f;
		colort.b = colort.b - 0.1f;
		body.renderer.materials[0].SetColor("_Color",colort);
		face.renderer.materials[0].SetColor("_Color",colort);
		skirt.renderer.materials[0].SetColor("_Color",colort);
		// The fifth call destroys at once; otherwise the colour fades by 0.01 every 0.2 s and the
		// object goes at step 34, about 6.8 s later.
		if( huenum>4 ) GameObject.Destroy(gameObject);
		for(int i = 0; i<35; i++) {
			colort.r = colort.r - 0.01f;
			colort.g = colort.g - 0.01f;
			colort.b = colort.b - 0.01f;
			body.renderer.materials[0].SetColor("_Color",colort);
			face.renderer.materials[0].SetColor("_Color",colort);
			skirt.renderer.materials[0].SetColor("_Color",colort);
			if( i>33 ) GameObject.Destroy(gameObject);
			yield return new WaitForSeconds(0.2f);
		}
	}
}
