using UnityEngine;

/// <summary>
/// Base (level 0) values of the cars, beside SelectedCar; CarParameters and MainController blend
/// them toward the remote tuning by upgrade level.
/// </summary>
public class StartParametres : MonoBehaviour {
	public float motor;
	public float rotate;
	public float tires;
	public float suspens;
	public float speed;
	public float gas;
}
