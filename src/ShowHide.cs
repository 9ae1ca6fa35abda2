/*
 * On click, shows the target object or hides it and moves it to a fixed height.
 */
using UnityEngine;

public class ShowHide : MonoBehaviour {

	public bool show;
	public GameObject obj; 

	void Start () {
		
	}
	
	void Update () {
	
	}

	void OnClick()
	{

		if (show == true)
		{
			obj.SetActive(true);
		}
		else
		{
			// Only hiding resets the height; X and Z are kept.
			obj.SetActive(false);

			//blockpositionY value.
			obj.transform.position = new Vector3 (obj.transform.position.x , - 1.888695f, obj.transform.position.z);
		}

	}


}
