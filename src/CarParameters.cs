/*
 * Reads the selected car's upgrade levels from SelectedCar, the start values from StartParametres
 * and the tuning arrays from ParamsController, all on the SelectedCar object. It turns them into
 * torque, tilt, rotation and speed limits on this object's Vehicle2D. It runs once in Start, so
 * later upgrades apply only to the next spawned car.
 */
using UnityEngine;

public class CarParameters : MonoBehaviour {

  private Vehicle2D vehicle;
  private float deltaTill;
  private float deltaTorque;
  private ParamsController pc;
  public Rigidbody backWheel;
  public Rigidbody frontWheel;
  public float minTill;
  public float maxTill;
  public float minTorque;
  public float maxTorque;

  private SelectedCar sc;
  private StartParametres sp;
  private GameObject sc_gameObj;

  void Start()
  {
    vehicle = GetComponent<Vehicle2D>();
    sc_gameObj = GameObject.Find("SelectedCar");
    sc = sc_gameObj.GetComponent<SelectedCar>();
    pc = sc_gameObj.GetComponent<ParamsController>();
    sp = sc_gameObj.GetComponent<StartParametres>();
    float delta_engine = pc.carParams.delta_motor[sc.carIndex];
    float delta_rotation = pc.carParams.delta_rotate[sc.carIndex];
    float delta_tires = pc.carParams.delta_tieres[sc.carIndex];
    float delta_suspension = pc.carParams.delta_suspension[sc.carIndex];
    float max_engine = pc.carParams.max_motor[sc.carIndex];
    float max_rotation = pc.carParams.max_rotate[sc.carIndex];
    float max_tires = pc.carParams.max_tieres[sc.carIndex];
    float max_suspension = pc.carParams.max_suspension[sc.carIndex];
    
    // Each stat moves from its start value toward the tuning value by a factor that runs linearly
    // from delta (level 0) to max (level 10). Example: delta 0.2, max 0.7, level 4 gives 0.2 +
    // 0.5/10*4 = 0.4. With sp.motor 100 and motor 200, that is 100 + 100*0.4 = 140.
    float newEngine = sp.motor + (pc.carParams.motor - sp.motor) * 
                       (delta_engine + (max_engine - delta_engine)/10.0f * sc.engine);
    float newRotation = sp.rotate + (pc.carParams.rotate - sp.rotate) *
                        (delta_rotation + (max_rotation - delta_rotation) / 10.0f * sc.rotation);
    // This is the same blend written as start minus the gap. Tires use the tieres level and
    // suspension uses the weight level.
    float newTires = sp.tires - (sp.tires - pc.carParams.tieres) *
                       (delta_tires + (max_tires - delta_tires) / 10.0f * sc.tieres);
    float newSuspension = sp.suspens - (sp.suspens - pc.carParams.suspension) *
                       (delta_suspension + (max_suspension - delta_suspension) / 10.0f * sc.weight);
    float newWeight = newTires + newSuspension;
    // Example: engine 140 and sp.speed 20 give (20 + 14) * 0.25 = 8.5. That value caps both body
    // speed and wheel spin.
    float newSpeed = (sp.speed + newEngine / 10.0f) * 0.25f;
    
    vehicle.torque = newEngine;
    vehicle.tiltPower = newWeight;
    vehicle.maxAngularVelocity = newRotation;
    vehicle.maxSpeed = newSpeed;
    vehicle.maxWheelsRotationSpeed = newSpeed;

  }
}
