using UnityEngine;

/// <summary>
/// Vehicle button that selects an owned car or buys a locked one with saved coins.
/// </summary>
public class VehicleBtn : MonoBehaviour
{
    public int carIndex;         // Индекс выбранной машины
    public GameObject show;      // Игровое окно, ктоторое необходимо отображать при нажатии на кнопку
    public GameObject hide;      // Игровое окно, ктоторое необходимо скрывать при нажатии на кнопку
    public UILabel label;        // Имя выбранной машины
    public int cost;             // Стоимость машины
    public UITexture sprite;     // Спрайт выбранной машины
    public UILabel costLabel;    // Метка, обозначающая стоимость машины
    public GameObject[] lockObjects;        // Объекты, указывающие на то, что машина не куплена и надо произвести покупку
    public bool debug;           // Переменная, указывающая на доступность всех машин (при установки значения true)
    public Texture on;           // Текстура кнопки для купленного автомобиля
    public Texture off;          // Текстура кнопки для некупленного автомобиля
    private SelectedCar sc;
    private bool locked = true;  // Показывает, заблокирован ли выбранный автомобиль
    // Use this for initialization
    void Start()
    {
        // Debug unlocks every car without touching saved flags.
        if(debug == true)
        {
            locked = false;
        }
        else
        {
            // Car 0 is always owned.
            PlayerPrefs.SetInt("car0", 1);
            if (PlayerPrefs.GetInt("car" + carIndex) == 1)
            {
                locked = false;
            }
            else
            {
                locked = true;
                costLabel.enabled = true;
                foreach (GameObject l in lockObjects)
                {
                    l.SetActive(true);
                }
                costLabel.enabled = true;
                costLabel.text = cost.ToString();
                sprite.mainTexture = off;
            }
        }
        sc = GameObject.Find("SelectedCar").GetComponent<SelectedCar>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        if (!locked)
        {
            show.SetActive(true);
            hide.SetActive(false);
            sc.SelectCar(carIndex);
            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen("Used_Car_#" + carIndex);
            }
        }
        else
        {
            // Purchase only goes through when the saved balance covers the price; nothing is saved
            // otherwise.
            float money = PlayerPrefs.GetFloat("money");
            if (money >= cost)
            {
                foreach (GameObject l in lockObjects) {
                    l.SetActive(false);
                }
                sprite.mainTexture = on;
                costLabel.enabled = false;
                money -= cost;
                locked = false;
                PlayerPrefs.SetInt("car" + carIndex, 1);
                PlayerPrefs.SetFloat("money", money);
                label.text = "Vehicle " + (carIndex + 1);
                if (GoogleAnalytics.instance)
                {
                    GoogleAnalytics.instance.LogScreen("Car_" + carIndex + "_Buy");
                }
                audio.Play();
            }
        }
    }

    /// <summary>
    /// Called from the settings loader to apply name and price.
    /// </summary>
    public void SetNameAndCost(string n, int c)
    {
        label.text = n;
        cost = c;
        costLabel.text = cost.ToString();
    }

}
