using UnityEngine;

/// <summary>
/// Forwards a click to the linked level button.
/// </summary>
public class BuiIT : MonoBehaviour {
	public DistanceLabes dist;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		dist.Buy ();
	}
}
