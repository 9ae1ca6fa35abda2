/*
 * Toggles the shared InputManager.torque between 0 and +1 or -1 (by forward) on each press, and
 * resets torque and time scale when the scene starts.
 */
using UnityEngine;

public class CarButtonController : MonoBehaviour
{
  
  public float torque;
  public bool forward = true;

  void Awake()
  {
    torque = 0;
    InputManager.torque = torque;
    
  }

  void Start()
  {
    Time.timeScale = 1;
    torque = 0;
    InputManager.torque = torque;
  }

  void OnPress()
  {
    Debug.Log("Press");
    // Any non-zero torque means the car is driving, so a press stops it.
    if(InputManager.torque > 0 || InputManager.torque < 0)
    {
      OnClick();
    }
    else
    {
      if(forward) InputManager.torque = 1;
      else InputManager.torque = -1;
    }
  }

  void OnClick()
  {
    Debug.Log("Click");
    InputManager.torque = 0;
  }

}
