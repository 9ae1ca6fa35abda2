/*
 * Params is the car tuning block that CarParameters reads. ParamsController only stores it on a
 * component, so it can be found through the SelectedCar object.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class Params
{
  public float motor;
  public float rotate;
  public float tieres;
  public float suspension;
  public float gas;
  public float[] delta_motor;
  public float[] delta_rotate;
  public float[] delta_tieres;
  public float[] delta_suspension;
  public float[] delta_gas;
  public float[] max_motor;
  public float[] max_rotate;
  public float[] max_tieres;
  public float[] max_suspension;
  public float[] max_gas;
}

public class ParamsController : MonoBehaviour
{
  /// <summary>
  /// CarParameters indexes each array here by SelectedCar.carIndex, so every array needs an entry
  /// for each car.
  /// </summary>
  public Params carParams;

  public void Start()
  {

  }

  void Update()
  {
    
  }
}
