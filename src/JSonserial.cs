/*
 * Applies game balance data from JSON. On start it parses the text saved under the PlayerPrefs key
 * json, or the built-in default when none is saved, and copies the values into the
 * ParamsController on the SelectedCar object and into StaticParams. The same pass gives names and
 * costs to five vehicle, level and shop buttons and counts to four in-app labels, then redraws the
 * active indicators tagged Indi. Ser does the same for new text and saves it so later starts reuse
 * it.
 */
using UnityEngine;
using Newtonsoft.Json;

public class JSonserial : MonoBehaviour {
	public VehicleBtn[] vehicle;
	public DistanceLabes[] levelsButton;
	public Shop[] shop;
	public UILabel[] inAppCount;
	public UILabel[] inAppPrice;
	public GameObject vehicles;
	private string lastAnsw;
	private int level;
	private int lastLevel;
	private string answer = "{\"motor\":200.0,\"rotate\":6.5,\"tieres\":140.0,\"suspension\":140.0,\"gas\":165.0,\"delta_motor\":[0.06,0.09,0.15,0.16,0.23],\"delta_rotate\":[0.06,0.1,0.1,0.11,0.18],\"delta_tieres\":[0.04,0.08,0.11,0.12,0.21],\"delta_suspension\":[0.09,0.11,0.08,0.09,0.2],\"delta_gas\":[0.04,0.07,0.11,0.06,0.1],\"max_motor\":[0.1,0.15,0.2,0.21,0.3],\"max_rotate\":[0.1,0.15,0.15,0.2,0.25],\"max_tieres\":[0.09,0.13,0.17,0.22,0.29],\"max_suspension\":[0.15,0.17,0.14,0.17,0.29],\"max_gas\":[0.1,0.13,0.19,0.21,0.2],\"levels\":[{\"name\":\"Forrest\",\"cost\":1},{\"name\":\"Duna\",\"cost\":10000},{\"name\":\"Lava\",\"cost\":20000},{\"name\":\"Ice\",\"cost\":30000},{\"name\":\"Road\",\"cost\":40000}],\"cars\":[{\"name\":\"Jeap\",\"cost\":1},{\"name\":\"SUV\",\"cost\":5000},{\"name\":\"Passenger\",\"cost\":10000},{\"name\":\"F1\",\"cost\":20000},{\"name\":\"Motorcycle\",\"cost\":25000}],\"updates\":[{\"cost\":[500,1000,1500,1500,2000,2000,2000,2500,2500,2500]},{\"cost\":[500,1000,2000,4000,5000,8000,10000,12000,14000,15000]},{\"cost\":[500,1000,1500,1500,2000,2000,2000,2500,2500,2500]},{\"cost\":[500,1000,1500,1500,2000,2000,2000,2500,2500,2500]},{\"cost\":[500,1000,1500,1500,2000,2000,2000,2500,2500,2500]}],\"interval\":5,\"analityc\":1,\"inapp\":[{\"count\":1000,\"price\":\"0.99\"},{\"count\":3000,\"price\":\"1.49\"},{\"count\":5000,\"price\":\"2.49\"},{\"count\":10000,\"price\":\"2.99\"}]}";
	// Use this for initialization
	void Start () {
		
		// Parameters are applied before Show re-enables the vehicles object.
		WithOutinternet();
		Show();
	}
	
	public void WithOutinternet()
	{
		string json = PlayerPrefs.GetString("json");
		// GetString returns an empty string for a missing key, so a first run falls back to the
		// built-in text.
		if (json != string.Empty) 
		{
			SerializateWithoutSave(json);
		} 
		else 
		{		
			SerializateWithoutSave(answer);
		}	
	}
		
	public void Show() 
	{
		if (!vehicles) {
			return;	
		}
		// Turning it off and on again makes its components receive OnDisable and OnEnable.
		vehicles.SetActive (false);
		vehicles.SetActive (true);
	}
		
	void Update () {
		
	}
	public void Ser(string text)
	{
		Debug.Log ("Ser");
		// Text that fails to parse throws here, before the save below, so the stored copy is only
		// replaced by text that parsed.
		Parameters jsonResult = JsonConvert.DeserializeObject<Parameters>(text);
		
		PlayerPrefs.SetString("json", text);
		
		SetParams(jsonResult);
		lastAnsw = text;
		
	}
	public void SerializateWithoutSave(string text)
	{
		Debug.Log ("WithOut: " +text);
		Parameters jsonResult = JsonConvert.DeserializeObject<Parameters>(text);
		
		SetParams (jsonResult);
	}
	
	private void SetParams(Parameters par)
	{
		ParamsController paramCont = GameObject.Find ("SelectedCar").GetComponent<ParamsController>();
		
		paramCont.carParams.gas = par.gas;
		paramCont.carParams.motor = par.motor;
		paramCont.carParams.rotate = par.rotate;
		paramCont.carParams.tieres = par.tieres;
		paramCont.carParams.suspension = par.suspension;
		
		paramCont.carParams.delta_gas = par.delta_gas;
		paramCont.carParams.delta_motor = par.delta_motor;
		paramCont.carParams.delta_rotate = par.delta_rotate;
		paramCont.carParams.delta_suspension = par.delta_suspension;
		paramCont.carParams.delta_tieres = par.delta_tieres;
		
		paramCont.carParams.max_gas = par.max_gas;
		paramCont.carParams.max_motor = par.max_motor;
		paramCont.carParams.max_rotate = par.max_rotate;
		paramCont.carParams.max_suspension = par.max_suspension;
		paramCont.carParams.max_tieres = par.max_tieres;
		
		StaticParams.analistyc = par.analityc;
		StaticParams.interval = par.interval;
		// Expects at least five cars, levels, updates and buttons of each kind, plus four in-app
		// entries and labels; fewer throws an index error.
		for (int i = 0; i < 5; i++) 
		{
			vehicle[i].SetNameAndCost(par.cars[i].name, par.cars[i].cost);
			levelsButton[i].SetNameAndCost(par.levels[i].name, par.levels[i].cost);
			shop[i].SetCost(par.updates[i].cost);
			if (i < 4) {
				inAppCount[i].text = par.inapp[i].count.ToString();
				Debug.Log("Цена "+ par.inapp[i].price + "        " + par.inapp[i].count);
			}
		}
		
		
		// Only active objects are found, so inactive indicators are not redrawn here.
		GameObject[] indicators = GameObject.FindGameObjectsWithTag ("Indi");
		foreach (GameObject i in indicators) {
			i.GetComponent<Indicators>().Set();
		}
	}
	
	
	
}
