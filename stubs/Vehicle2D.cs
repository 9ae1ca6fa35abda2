// Stand-in for the vehicle physics asset: a small working replacement with no wheels and no ground
// contact. It keeps the settings that CarParameters writes, drives along x and turns about z.
using UnityEngine;

public class Vehicle2D : MonoBehaviour
{
  public float torque;
  public float tiltPower;
  public float maxAngularVelocity;
  public float maxSpeed;
  public float maxWheelsRotationSpeed;
  float speed;
  float angularVelocity;

  /// <summary>
  /// Brings the speed along x toward input × maxSpeed by at most torque × deltaTime, and moves.
  /// </summary>
  public void SetTorque(float input)
  {
    speed = Mathf.MoveTowards(speed, input * maxSpeed, torque * Time.deltaTime);
    transform.position = transform.position + new Vector3(speed * Time.deltaTime, 0);
  }

  /// <summary>
  /// Brings the turning speed about z (radians a second) toward input × maxAngularVelocity by at
  /// most tiltPower × deltaTime, and turns.
  /// </summary>
  public void SetTilt(float input)
  {
    angularVelocity = Mathf.MoveTowards(angularVelocity, input * maxAngularVelocity, tiltPower * Time.deltaTime);
    transform.rotation = Quaternion.Euler(0, 0, angularVelocity * Mathf.Rad2Deg * Time.deltaTime) * transform.rotation;
  }
}
