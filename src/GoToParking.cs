using UnityEngine;

/// <summary>
/// Button that loads the "Loading" scene in the background.
/// </summary>
public class GoToParking : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
    Application.LoadLevelAsync("Loading");
    
	}
	
}
