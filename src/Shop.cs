/*
 * Upgrade button for one part of the selected car. Start reads the part's level from PlayerPrefs
 * under the part key plus car index, then shows that level and the price of the next step. OnClick
 * pays cost[level] from the rounded money, and Upgrade raises SelectedCar's counter for that part
 * and saves it under the same key.
 */
using UnityEngine;
	
public class Shop : MonoBehaviour {
	public enum Detail{engine, weight, rotation, fuel, tieres}
	public Detail detail;
	public int[] cost;
	public UILabel levelLabel;
	public UILabel costLabel;
	public GameObject coin;
	public AudioSource audio;
	private string type;
	private SelectedCar sc;
	public int level;
	// Use this for initialization
	void Start () {
		sc = GameObject.Find ("SelectedCar").GetComponent<SelectedCar>();
		if (detail == Detail.engine) 
		{
			level =PlayerPrefs.GetInt("engine" + sc.carIndex);
			type = "Motor";
		} 
		else if (detail == Detail.weight) 
		{
			level =PlayerPrefs.GetInt("weight" + sc.carIndex);
			type = "Suspension";
		} 
		else if (detail == Detail.rotation) 
		{
			level = PlayerPrefs.GetInt("rotation" + sc.carIndex);
			type = "Rotation";
		}
		else if (detail == Detail.fuel) 
		{
			level = PlayerPrefs.GetInt("fuel" + sc.carIndex);	
			type = "Gas";
		} 
		else if (detail == Detail.tieres) 
		{
			level = PlayerPrefs.GetInt("tieres" + sc.carIndex);
			type = "Tieres";
		}
		// Level 9 is the last; any other level needs cost to have more than level entries.
		if (level == 9) 
		{
			levelLabel.text = "Max";
			costLabel.text = " ";	
			coin.SetActive(false);
		} 
		else 
		{
			levelLabel.text = (level + 1) + "/10";
			costLabel.text = cost[level].ToString();
		}	
	}
	private void Upgrade(int level)
	{
		Debug.Log ("Detail: " + detail);
		switch (detail) 
		{
			case Detail.engine:
				// The saved value is SelectedCar's own counter after the increment, not the level
				// argument.
				sc.engine++;
				PlayerPrefs.SetInt("engine" + sc.carIndex, sc.engine);
			break;
			case Detail.weight:
				sc.weight++;
				PlayerPrefs.SetInt("weight" + sc.carIndex, sc.weight);
			break;
			case Detail.rotation:
				sc.rotation++;
				PlayerPrefs.SetInt("rotation" + sc.carIndex, sc.rotation);
			break;
			case Detail.fuel:
				sc.fuel++;
				PlayerPrefs.SetInt("fuel" + sc.carIndex, sc.fuel);
			break;
			case Detail.tieres:
				sc.tieres++;
				PlayerPrefs.SetInt("tieres" + sc.carIndex, sc.tieres);
			break;
		}
		if (level == 9) 
		{
			levelLabel.text = "Max";
			coin.SetActive(false);
			costLabel.text = " ";
		} 
		else 
		{
			levelLabel.text = (level + 1) + "/10";
			costLabel.text = cost[level].ToString();
		}
	}
	void OnClick()
	{
		float money = PlayerPrefs.GetFloat ("money");
		money = Mathf.Round (money);
		// With ten costs, a click at level 8 passes (9 < 10) and reaches level 9. At level 9 it
		// returns, so the level stops at 9. Money below the price also returns with nothing
		// changed.
		if (level + 1 >= cost.Length || cost[level] > money) {
			return;
		}

		money -= cost[level];
		level++;
		PlayerPrefs.SetFloat ("money", Mathf.Round(money));
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Upgrade_" + sc.carIndex + "_" + type + "_" + level);
		}
		audio.Play ();
		Upgrade (level);
		if (level + 1 >= 10) {
			levelLabel.text = "Max";
			
		}
	}

	public void SetCost(int[] c)
	{
		cost = c;	
		// Level 9 has no next price, so the label is blanked.
		costLabel.text = level == 9 ? " " : cost[level].ToString();
	}
}
