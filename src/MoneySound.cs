/*
 * Keeps an audio source across scene loads and plays its assigned clip on request.
 */
using UnityEngine;

public class MoneySound : MonoBehaviour {

	public AudioClip clip;
	// Use this for initialization
	void Start () {
		audio.clip = clip;
		DontDestroyOnLoad (this.gameObject);
	}
	public void Play()
	{
		audio.Play ();	
	}

}
