using UnityEngine;


public class MainController : MonoBehaviour {

    private float distance;                            // Дистанция, пройденная пользователем
    private float nextCheckPoint;                      // Следующая контрольная точка
    private float bestDistance;                        // Лучшая дистанция пройденная пользователем для уровня
    private GameObject fromCount;                      // От куда считать дистанцию
    private UILabel distanceLabel;                     // Дистанция пройденная за эту игрой
    private UILabel moneyLabel;                        // Деньги набранные за эту игрой
    private GameObject fuelObject;                     // Полоска с топливом
    public int pickUpCoins;
    public Texture2D fuelTexture;
    public float money;                                // Деньги набранные за эту игрой
	public float moneyInMenu;						   // Деньги в меню
	public float flips;								   // Счетчик сальт (для рекламы)
	public GameObject pause;                          // Кнопка паузы
    public GameObject left;                            // Стрелки налево и направо во время паузы
    public GameObject ringt;
    private GameObject sc_gameObj;
    public float maxFuel = 100;                        // Максимальное кол-во топлива
    public float fuel = 100f;                          // Кол-во топлива
    private StartParametres sp;                        // Класс с базовыми параметрами машин (уровень 0);
    private SelectedCar sc;                            // Класс, хранящий параметры сконфигурированной машины настоящего времени
    private RayChecker rc;                             // Задний луч(для определения переворота)
	// Use this for initialization
	void Start () {
        sc_gameObj = GameObject.Find("SelectedCar");
        ParamsController pc = sc_gameObj.GetComponent<ParamsController>();

        sc = sc_gameObj.GetComponent<SelectedCar>();
        sp = sc_gameObj.GetComponent<StartParametres>();
        float delta = pc.carParams.delta_gas[sc.carIndex];
        float max = pc.carParams.max_gas[sc.carIndex];

        // Fuel scales from the base value toward the tuned value by the upgrade share; with base
        // 100, tuned 165, delta 0.04, max 0.1 and fuel level 5 it gives 100 + 65 × (0.04 + 0.006 × 5)
        // = 104.55.
        maxFuel = sp.gas + (pc.carParams.gas - sp.gas) * (delta + ((max - delta) / 10) * sc.fuel);
        fromCount = GameObject.Find("FromCount");
        distanceLabel = GameObject.Find("Count").GetComponent<UILabel>();
        // Checkpoints and best distance are stored per scene index, so the same index must be used
        // by the level buttons.
        nextCheckPoint = PlayerPrefs.GetFloat("checkPoint" + Application.loadedLevel.ToString());
        bestDistance = PlayerPrefs.GetFloat("level" + Application.loadedLevel.ToString());
        moneyLabel = GameObject.Find("Money").GetComponent<UILabel>();
        pause = GameObject.Find("Pause");
        left = GameObject.Find("LeftGameUIAncor");
        ringt = GameObject.Find("RightGameUIAncor");
        if (pause != null) {
            pause.SetActive(false);
        }
        fuelObject = GameObject.Find("FuelObject");
        fuel = maxFuel;
        // An unset key reads 0, so a new level starts at the first 200 m checkpoint.
        if (nextCheckPoint == 0) {
            nextCheckPoint = 200;
        }
        moneyInMenu = PlayerPrefs.GetFloat("money");
        flips = 0;
		if (GoogleAnalytics.instance) {
			Debug.Log ("Analityc");
			GoogleAnalytics.instance.LogScreen("Level_" + Application.loadedLevel + "_started");
		}
		// Called with no amount just to draw the initial counter.
		addMoney ();
	
	}
	
	// Update is called once per frame
	void Update () {
        distance = Vector3.Distance(transform.position, fromCount.transform.position);
        distanceLabel.text = distance.ToString("0.0") + "m" + " / " + nextCheckPoint + "m";
        // -- Проверка топлива --
        if (fuel > 0) {
            // Burns 4 units per second, so the default 100 lasts 25 seconds.
            fuel -= Time.deltaTime * 4f;
            
        } else {
            // rc stays null until the first empty-tank frame, so the lose screen is shown only
            // once.
            if (rc == null)
            {
                Time.timeScale = 0;
                rc = this.gameObject.GetComponent<RayChecker>();
                CheckBestDIstance();
                SaveMoney();
                rc.LoseFrame.SetActive(true);
                rc.LoseFrame.gameObject.GetComponent<ReklamaFinish>().Lose();
                pause.SetActive(false);
                left.SetActive(false);
                ringt.SetActive(false);
            }
        }
        // -- Проверка контрольной точки(каждые 200 м) --
        if (distance >= nextCheckPoint) {
            addMoney(20);
            PlayerPrefs.SetFloat("checkPoint" + Application.loadedLevel.ToString(), nextCheckPoint + 200);
            nextCheckPoint += 200;
        }
        // -- Для полоски с топливом --
        if (fuelObject != null) {
            fuelObject.transform.localScale = new Vector3(fuel, 28);
        }
        
	}

    public void addMoney(float _money = 0) {
        money += _money;
        moneyLabel.text = money.ToString();
    }

    /// <summary>
    /// Called once when the run ends; only a greater distance overwrites the record.
    /// </summary>
    public void CheckBestDIstance() {
        if (distance > bestDistance) {
            PlayerPrefs.SetFloat("level" + Application.loadedLevel.ToString(), distance);
        }
    }

    /// <summary>
    /// Adds this run's coins to the saved balance.
    /// </summary>
    public void SaveMoney() {
        moneyInMenu = Mathf.Round(moneyInMenu);
        money = Mathf.Round(money);
        moneyInMenu += money;
        PlayerPrefs.SetFloat("money", moneyInMenu);
    }
}
