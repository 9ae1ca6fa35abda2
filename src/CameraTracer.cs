/*
 * Each frame this camera follows the object tagged Player2 at z -10. It never goes below y
 * 129.1886 or left of x 22.76125, and it drags the FailCamera object along with it. Both objects
 * are looked up while the car reference is null, so following starts one frame after the car
 * exists.
 */
using UnityEngine;

public class CameraTracer : MonoBehaviour 
{

  private GameObject car;
  private GameObject failCamera;

  void Update()
  {
    if (car == null)
    {
      car = GameObject.FindGameObjectWithTag("Player2");
      failCamera = GameObject.Find("FailCamera");
    }
    else
    {
      if (car.transform.position.y >= 129.1886f)
      {
        transform.position = new Vector3(car.transform.position.x,
                                             car.transform.position.y, -10f);
      }
      else
      {
        transform.position = new Vector3(car.transform.position.x,
                                             129.1886f, -10f);
      }
      if (car.transform.position.y <= 124.0f)
      {
        // Once the car drops to y 124 or lower, FailCamera keeps this camera's x and z and hovers
        // 3.7 above the car.
        failCamera.transform.position = new Vector3(transform.position.x,
                                                    car.transform.position.y + 3.7f, transform.position.z);        
      }
      else
      {
        failCamera.transform.position = new Vector3(car.transform.position.x,
                                             car.transform.position.y, -10f);        
      }
    }
    if (transform.position.x < 22.76125f)
    {
      transform.position = new Vector3(22.76125f, transform.position.y, transform.position.z);
    }
  }
}
