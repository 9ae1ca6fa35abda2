/*
 * Resets the time scale and loads the scene whose build index SelectedCar holds, choosing the
 * music by whether that index is 7. When no SelectedCar component is found, it loads MainMenu
 * instead.
 */
using UnityEngine;

public class LoadingLogic : MonoBehaviour {
	private SelectedCar sc;
	private GameObject go;
	private int level;
	private float timer;
	private SoundController soundCont;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		go = GameObject.Find ("SelectedCar");
		if (go == null) {
			level = 7;	
		} else {
			sc = go.GetComponent<SelectedCar>();
			level = sc.levelIndex;
			soundCont = go.GetComponent<SoundController>();
		}
		
		
		
		
		
		Debug.Log ("LEVEL #"+level);
		if (sc != null) {
			Application.LoadLevel(level);
			if(level == 7)
				soundCont.changeMusic(true);
			else
				soundCont.changeMusic(false);
		} else {
			Application.LoadLevel("MainMenu");
		}
			
	}
	
	
}
