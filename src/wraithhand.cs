/*
 * A wraith hand that loops its animation and, in Start, plays one of five wraith_jack clips.
 * Higher saved difficulty makes it quieter: difficulty 1 gives volume 0.8 and difficulty 2 gives
 * 0.6. terminate destroys it.
 */
using UnityEngine;
using Boo.Lang;
[System.Serializable]
public class wraithhand : MonoBehaviour
{
	AudioSource jackaudio;
public wraithhand()
{
}

public void Start()
{
	animation.wrapMode = WrapMode.Loop;
	// The added source only holds the loaded clip; PlayClipAtPoint plays it through a temporary
	// source of its own.
	jackaudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
	int randoma = Random.Range(0, 5);
	jackaudio.clip = (AudioClip)Resources.Load("Sound/wraith_jack" + randoma, typeof(AudioClip));
	float credif = PlayerPrefs.GetInt("difficult") * 0.2f;
	AudioSource.PlayClipAtPoint(jackaudio.clip, transform.position, 1 - credif);
}

public void terminate()
{
	Object.Destroy(gameObject);
}

public void Main()
{
}
}
