using UnityEngine;

/// <summary>
/// Sends the shared torque to Vehicle2D every frame. Tilt uses the opposite sign, so gas tips the
/// car back.
/// </summary>
public class InputManager : MonoBehaviour {

	// static means we don't have to store a reference to the current object
	public static float torque;

  public ParticleSystem p;
  public ParticleSystem pw;

	private Vehicle2D _vehicle;
	
	public Vehicle2D vehicle {
		get {
			if(_vehicle == null) {
				_vehicle = GetComponent<Vehicle2D>();
			}
			return _vehicle;
		}
	}

  private Flips fs;

	// Use this for initialization
	void Start () {
		_vehicle = vehicle;

    fs = GetComponent<Flips>();
	}
	
	// Update is called once per frame
	void Update () {
    
    // Wheel particles only on the ground: p when driving forward, pw when reversing.
    if (fs.isGround && torque > 0) p.Emit(1);
    
      else if (fs.isGround && torque < 0) pw.Emit(1);
    

    _vehicle.SetTorque(torque);
    
    _vehicle.SetTilt(-torque);

	}
}
