using UnityEngine;

/// <summary>
/// The car's component that holds the lose frame MainController shows when the run ends.
/// </summary>
public class RayChecker : MonoBehaviour {
	public GameObject LoseFrame;
}
