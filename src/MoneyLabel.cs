using UnityEngine;

/// <summary>
/// Shows the saved coin balance, reread every frame so purchases appear at once.
/// </summary>
public class MoneyLabel : MonoBehaviour {
	private UILabel moneyLabel;
	// Use this for initialization
	void Start () {
		moneyLabel = GetComponent<UILabel>();
		float money = PlayerPrefs.GetFloat ("money");
		money = Mathf.Round (money);
		moneyLabel.text = money.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		float money = PlayerPrefs.GetFloat ("money");
		money = Mathf.Round (money);
		moneyLabel.text = money.ToString();
		

	}
}
