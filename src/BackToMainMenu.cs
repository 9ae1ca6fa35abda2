using UnityEngine;

public class BackToMainMenu : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick() {
        // Level index 7 makes the loading scene return to the menu with menu music.
        GameObject.Find("SelectedCar").GetComponent<SelectedCar>().levelIndex = 7;
        Application.LoadLevel("Loading");
    }
}
