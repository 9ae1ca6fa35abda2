using UnityEngine;

/// <summary>
/// Spawns the car picked in the SelectedCar object at this object's position.
/// </summary>
public class CarSpawn : MonoBehaviour {

  private GameObject spawnPoint;

	// Use this for initialization
	void Start () {
    spawnPoint = GameObject.Find("FromCount");
    
    Instantiate(
    GameObject.Find("SelectedCar").GetComponent<SelectedCar>().cars[GameObject.Find("SelectedCar").GetComponent<SelectedCar>().carIndex],
      transform.position, transform.rotation);
    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
