using UnityEngine;

/// <summary>
/// Turns on exactly one random child of mass. The array must not be empty.
/// </summary>
public class MoneyController : MonoBehaviour {

    public GameObject[] mass;
	
	// Use this for initialization
	void Start () {
	  for(int i = 0;i<mass.Length;i++)
    {
      mass[i].SetActive(false);
    }
    int k = Random.Range(0, mass.Length);
    mass[k].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
