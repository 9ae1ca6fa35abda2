/*
 * Draws one upgrade bar of a car's stat panel. The bar's x scale grows with the upgrade level read
 * from the same PlayerPrefs keys the shop writes (engine, fuel, rotation, weight or tieres plus
 * car index), and a marker object is placed by the stat's max value. Start captures the original
 * width and draws once, Set redraws the same way when new parameters arrive, and Update refreshes
 * the ParamsController reference that Set needs.
 */
using UnityEngine;

public class Indicators : MonoBehaviour {
	public IndType type;
	public GameObject ind;
	public int carIndex;
	private ParamsController pc;
	/// <summary>
	/// One tenth of the bar's original x scale, taken in Start before the first redraw replaces
	/// that scale; Set keeps using it.
	/// </summary>
	private float maxSize;
	private float size;
	private int level;
	private float pos;
	/// <summary>
	/// One upgrade step: a tenth of the gap between the stat's max and delta values.
	/// </summary>
	private float shag;
	/// <summary>
	/// Redraws from the current parameters and does nothing until Start or Update has found the
	/// ParamsController.
	/// </summary>
	public void Set()
	{
		// Reset so repeated calls don't add onto the previous width.
		size = 0;
		if (pc != null) {
			if (type == IndType.engine) {
				shag = (pc.carParams.max_motor[carIndex] - pc.carParams.delta_motor[carIndex]) / 10;
				level = PlayerPrefs.GetInt("engine" + carIndex);
				// Runs level + 2 times: the base delta term, then level + 1 steps. With maxSize 1,
				// delta 0.06, max 0.1 and level 0, shag is 0.004 and size is 0.6 + 0.04 = 0.64; at
				// level 9 the sum reaches maxSize × 10 × max, the full width for that stat.
				for (int i = 0; i <= level + 1; i++) {
					
					
					if (i == 0) {
						size += maxSize * pc.carParams.delta_motor[carIndex] * 10;
						
					} else {
						size += maxSize * shag * 10;
						
					}
					
				}
				// The marker offset depends on the stat's max value only, not on the level: a max
				// of 0.1 gives -28 × 0.9 = -25.2.
				pos = -28 * (1 - pc.carParams.max_motor[carIndex]);
			}
			if (type == IndType.gas) {
				shag = (pc.carParams.max_gas[carIndex] - pc.carParams.delta_gas[carIndex]) / 10;
				level = PlayerPrefs.GetInt("fuel" + carIndex);
				for (int i = 0; i <= level + 1; i++) {
					if (i == 0) {
						size += maxSize * pc.carParams.delta_gas[carIndex] * 10;
					}
					else {
						size += maxSize * shag * 10;						
					}
				}
				pos = -28 * (1 - pc.carParams.max_gas[carIndex]);
			}
			if (type == IndType.rotation) {
				shag = (pc.carParams.max_rotate[carIndex] - pc.carParams.delta_rotate[carIndex]) / 10;
				level = PlayerPrefs.GetInt("rotation" + carIndex);
				for (int i = 0; i <= level + 1; i++) {
					if (i == 0) {
						size += maxSize * pc.carParams.delta_rotate[carIndex] * 10;
					} else {
						size += maxSize * shag * 10;
					}					
				}
				pos = -28 * (1 - pc.carParams.max_rotate[carIndex]);
			}
			if (type == IndType.susp) {
				shag = (pc.carParams.max_suspension[carIndex] - pc.carParams.delta_suspension[carIndex]) / 10;
				level = PlayerPrefs.GetInt("weight" + carIndex);
				for (int i = 0; i <= level + 1; i++) {
					if (i == 0) {
						size = maxSize * pc.carParams.delta_suspension[carIndex] * 10;
					}
					else {
						size += maxSize * shag * 10;
					}
				}
				pos = -28 * (1 - pc.carParams.max_suspension[carIndex]);
			}
			if (type == IndType.wheels) {
				shag = (pc.carParams.max_tieres[carIndex] - pc.carParams.delta_tieres[carIndex]) / 10;
				level = PlayerPrefs.GetInt("tieres" + carIndex);
				for (int i = 0; i <= level + 1; i++) {
					if (i == 0) {
						size += maxSize * pc.carParams.delta_tieres[carIndex] * 10;
					} else {
						size += maxSize * shag * 10;
					}
				}
				pos = -28 * (1 - pc.carParams.max_tieres[carIndex]);
			}
			
			
			// Only x changes; the bar keeps its y scale.
			transform.localScale = new Vector3(size, transform.localScale.y);
			ind.transform.localPosition = new Vector3(pos, ind.transform.localPosition.y, 0.00006587507F);
		}
	}
	void Start () {
		// Throws if the scene has no object named SelectedCar.
		pc = GameObject.Find ("SelectedCar").GetComponent<ParamsController>();
		maxSize = transform.localScale.x / 10;
		
		// Same computation as Set, run once here with size starting at its default 0.
		if (type == IndType.engine) {
			shag = (pc.carParams.max_motor[carIndex] - pc.carParams.delta_motor[carIndex]) / 10;
			level = PlayerPrefs.GetInt("engine" + carIndex);
			for (int i = 0; i <= level + 1; i++) {
				
				
				if (i == 0) {
					size += maxSize * pc.carParams.delta_motor[carIndex] * 10;
					
				} else {
					size += maxSize * shag * 10;

				}
				
			}
			pos = -28 * (1 - pc.carParams.max_motor[carIndex]);
		}
		if (type == IndType.gas) {
			shag = (pc.carParams.max_gas[carIndex] - pc.carParams.delta_gas[carIndex]) / 10;
			level = PlayerPrefs.GetInt("fuel" + carIndex);
			for (int i = 0; i <= level + 1; i++) {
				if (i == 0) {
					size += maxSize * pc.carParams.delta_gas[carIndex] * 10;
				}
				else {
					size += maxSize * shag * 10;						
				}
			}
			pos = -28 * (1 - pc.carParams.max_gas[carIndex]);
		}
		if (type == IndType.rotation) {
			shag = (pc.carParams.max_rotate[carIndex] - pc.carParams.delta_rotate[carIndex]) / 10;
			level = PlayerPrefs.GetInt("rotation" + carIndex);
			for (int i = 0; i <= level + 1; i++) {
				if (i == 0) {
					size += maxSize * pc.carParams.delta_rotate[carIndex] * 10;
				} else {
					size += maxSize * shag * 10;
				}					
			}
			pos = -28 * (1 - pc.carParams.max_rotate[carIndex]);
		}
		if (type == IndType.susp) {
			shag = (pc.carParams.max_suspension[carIndex] - pc.carParams.delta_suspension[carIndex]) / 10;
			level = PlayerPrefs.GetInt("weight" + carIndex);
			for (int i = 0; i <= level + 1; i++) {
				if (i == 0) {
					size = maxSize * pc.carParams.delta_suspension[carIndex] * 10;
				}
				else {
					size += maxSize * shag * 10;
				}
			}
			pos = -28 * (1 - pc.carParams.max_suspension[carIndex]);
		}
		if (type == IndType.wheels) {
			shag = (pc.carParams.max_tieres[carIndex] - pc.carParams.delta_tieres[carIndex]) / 10;
			level = PlayerPrefs.GetInt("tieres" + carIndex);
			for (int i = 0; i <= level + 1; i++) {
				if (i == 0) {
					size += maxSize * pc.carParams.delta_tieres[carIndex] * 10;
				} else {
					size += maxSize * shag * 10;
				}
			}
			pos = -28 * (1 - pc.carParams.max_tieres[carIndex]);
		}
						
					
		transform.localScale = new Vector3(size, transform.localScale.y);
		ind.transform.localPosition = new Vector3(pos, ind.transform.localPosition.y, 0.00006587507F);
	}
	
	// Update is called once per frame
	void Update () {
		// Re-fetched each frame so Set uses the SelectedCar object present now.
		pc = GameObject.Find ("SelectedCar").GetComponent<ParamsController>();
	}
}
