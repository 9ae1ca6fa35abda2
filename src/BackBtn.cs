/*
 * Clicking shows the show object, then hides the hide object.
 */
using UnityEngine;

public class BackBtn : MonoBehaviour {

	public GameObject show;
	public GameObject hide;
		
	void OnClick()
	{
		show.SetActive (true);
		hide.SetActive (false);
	}
}
