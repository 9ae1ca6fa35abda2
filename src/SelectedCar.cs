/*
 * Persists across scene loads and carries the chosen car, its upgrade levels and a level index
 * between scenes. CarSpawn and CarParameters find it by name.
 */
using UnityEngine;

public class SelectedCar : MonoBehaviour
{
  public GameObject[] cars;
  public GameObject car;
  public int carIndex;
  public int levelIndex;
  public int engine,
             rotation,
             weight,
             fuel,
             tieres;

  void Start()
  {
    // When a scene brings a second tagged copy, the newer copy destroys itself and the persisted
    // one keeps its state.
    if (GameObject.FindGameObjectsWithTag("SelectedCar").Length > 1) Destroy(gameObject);
    DontDestroyOnLoad(gameObject);
  }

  public void SelectCar(int index)
  {
    carIndex = index;
    // The PlayerPrefs keys are the stat name plus the car index, for example "engine2". A missing
    // key reads as 0.
    engine = PlayerPrefs.GetInt("engine" + carIndex);    
    weight = PlayerPrefs.GetInt("weight" + carIndex);
    rotation = PlayerPrefs.GetInt("rotation" + carIndex);
    fuel = PlayerPrefs.GetInt("fuel" + carIndex);
    tieres = PlayerPrefs.GetInt("tieres" + carIndex);
  }

  public void CreateCar(Vector3 pos)
  {
    // The car always spawns at (-400, 0, 0) as a child of this object, so it survives scene loads
    // with it.
    GameObject go = Instantiate(cars[carIndex], new Vector3(-400, 0, 0), Quaternion.identity) as GameObject;
    
    go.transform.parent = gameObject.transform;
    
    car = go;
  }
}
