using UnityEngine;

/// <summary>
/// Pickup placed on the road; with money false it refills fuel to the maximum, otherwise it plays
/// the coin sound and adds addmoney.
/// </summary>
public class AddFuelAndMoney : MonoBehaviour {

	
	private MainController parrent;
	public float addmoney = 1;

	public bool money=false;
	private bool taken = false;
	
	public MoneySound clip;
	
	void Start()
	{
		clip = GameObject.Find("Audiomoney").GetComponent<MoneySound>();
		parrent = GameObject.FindWithTag("Player2").GetComponent<MainController>();
	}
	
	
	
	
	void OnTriggerEnter (Collider col)
	{
    Debug.Log("tag: " + col.tag + "     " + col.gameObject);
		if((col.tag == "Player" || col.tag == "Player2") && !taken)
		{
			taken = true;
			if(money==false)
			{
				
				parrent.fuel = parrent.maxFuel;
			}else
			{
				
			clip.Play();
			parrent.addMoney(addmoney);
			
			
			
			}
			// Taken on the first player contact, so each pickup pays out only once even when body and
			// wheel touch it in the same step; the destroy comes at the end of the frame.
			Destroy(gameObject);
		}
	}
	
	
	
	
	
}
