using UnityEngine;

public class Purchase : MonoBehaviour {

	public string sku;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Starts a store purchase for this product id; the coin grant is handled elsewhere.
	/// </summary>
	void OnClick()
	{
		GoogleIAB.Instance().Purchase(sku);
	}

}
