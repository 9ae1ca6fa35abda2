/*
 * Counts in-air rotation of this object and pays flipMoney through MainController for each 240
 * degrees turned either way. It is grounded while downward rays from both check points hit and at
 * least one hit is named "_collider". Grounding clears the count. Leaving the ground snapshots the
 * starting angle.
 */
using UnityEngine;

public class Flips : MonoBehaviour {

	public float lastRotation = 0.0f;
	public float deltaRotation;
	
	public GameObject fromLeftCheck;
	public GameObject fromRightCheck;

	public bool isGround = false;
	
	private MainController mainController;
	
	private RaycastHit hitleft;
	private RaycastHit hitright;
	
	public float flipMoney = 50;

	// Use this for initialization
	void Start () 
	{
		mainController = gameObject.GetComponent<MainController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// If both rays hit but neither hit is "_collider", isGround keeps its previous value.
		if(Physics.Raycast(fromLeftCheck.transform.position, 
		                  -fromLeftCheck.transform.up, out hitleft, 0.5f) &&
		   Physics.Raycast(fromRightCheck.transform.position, 
		                   -fromRightCheck.transform.up, out hitright, 0.5f))
		{
			if(hitleft.collider.name == "_collider" || hitright.collider.name == "_collider")
      {
				isGround = true;
				lastRotation = 0;
				deltaRotation = 0;
				
			}
		}
		else
		{
			if(isGround)
			{
				lastRotation = gameObject.transform.eulerAngles.z;
				isGround = false;
			}
		}
		
		
		if(!isGround)
		{
			// The per-frame shortest signed difference handles wrap-around: z going from 10 to 350
			// adds +20, not -340. A falling z adds positive values.
			float delta = Mathf.DeltaAngle(transform.eulerAngles.z, lastRotation);
			
			deltaRotation +=delta;
			
			lastRotation = transform.eulerAngles.z;
			
			// Each payout resets the sum, so a 480-degree spin pays twice.
			if(deltaRotation<=-240)
			{
				Debug.Log("BackFlip!!!!");
				mainController.addMoney(flipMoney);
				
				deltaRotation = 0;
			
			}
            
			if(deltaRotation>=240)
			{
			
				Debug.Log("FrontFlip!!!!");
				mainController.addMoney(flipMoney);
        
				deltaRotation = 0;
			
			}
			
			
		}
		
		

	}
}
