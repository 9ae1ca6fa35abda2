using UnityEngine;

/// <summary>
/// Pickup placed on the road; with money false it refills fuel to the maximum, otherwise it plays
/// the coin sound and adds addmoney.
/// </summary>
public class AddFuelAndMoney : MonoBehaviour {

	
	private MainController mainController;
	public float addmoney = 1;

	public bool money=false;
	private bool taken = false;
	
	public MoneySound clip;
	
	void Start()
	{
		clip = GameObject.Find("Audiomoney").GetComponent<MoneySound>();
		mainController = GameObject.FindWithTag("Player2").GetComponent<MainController>();
	}
	
	
	
	
	void OnTriggerEnter (Collider col)
	{
    Debug.Log("tag: " + col.tag + "     " + col.gameObject);
		if((col.tag == "Player" || col.tag == "Player2") && !taken)
		{
			taken = true;
			if(money==false)
			{
				
				mainController.fuel = mainController.maxFuel;
			}else
			{
				
			clip.Play();
			mainController.addMoney(addmoney);
			
			
			
			}
			// Taken on the first player contact, so each pickup pays out only once even when body and
			// wheel touch it in the same step; the destroy comes at the end of the frame.
			Destroy(gameObject);
		}
	}
	
	
	
	
	
}
