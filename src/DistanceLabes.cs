using UnityEngine;

/// <summary>
/// A level button that either selects an owned level or buys a locked one with saved coins.
/// </summary>
public class DistanceLabes : MonoBehaviour
{
    public int levelNumber;                                      // Номер используемого уровня
    public int cost;                                             // Стоимость уровня
    public UILabel label;                                        // Метка, обозначающая предыдущий максимальный результат
    public UILabel levelLable;                                   // Метка, указывающая номер следующего уровня
    public UILabel nextPoint;                                    // Метка, обозначающая максимальный результат достигнутый в текущем уровне
    public UILabel levelName;                                    // Метка, указывающая название текущего уровня
    public UITexture sprite;                                     // Спрайт кнопки
    public GameObject show;                                      // Игровое окно, ктоторое необходимо отображать при нажатии на кнопку
    public GameObject hide;                                      // Игровое окно, ктоторое необходимо скрывать при нажатии на кнопку
    public GameObject lockText;                                  // Текста указывающий на то, что данный уровень еще не доступен
    public GameObject coin;                                      // Изображение монетки
    public GameObject buy;                                       // Кнопка, располагающаяся с права и предназначенная для передачи информацию об уровне в скрипт отображения игровой сцены.
    public Texture on;                                           // Текстура кнопки для купленного уровня
    public Texture off;                                          // Текстура кнопки для некупленного уровня
    private float distance;                                      // Максимальный результат для уровня
    private SelectedCar sc;
    private bool locked = true;                                  // Показывает, заблокировано или нет данная кнопка
    // Use this for initialization
    void Start()
    {
        // Level 1 is always marked owned, so it never shows as locked.
        PlayerPrefs.SetInt("levellock1", 1);
        if (PlayerPrefs.GetInt("levellock" + levelNumber) == 1)     // Проверка на то, заблокирован ли уровень
        {
            locked = false;
            distance = PlayerPrefs.GetFloat("level" + levelNumber);
            label.text = "Best: " + distance.ToString ("0");
            float next = PlayerPrefs.GetFloat("checkPoint" + levelNumber);
            Debug.Log("Level " + levelNumber + " " + distance);
            nextPoint.text = "Reach: " + next.ToString();
            // One displayed level per 200 m checkpoint reached.
            levelLable.text = "Level " + (distance / 200).ToString("0");
            buy.SetActive(true);
        }
        else
        {
            locked = true;
            levelLable.enabled = true;
            lockText.SetActive(true);
            coin.SetActive(true);
            label.enabled = false;
            nextPoint.enabled = false;
            levelLable.text = cost.ToString();
            buy.SetActive(false);
            sprite.mainTexture = off;
        }
        
        // Level 1 stays selectable even if the saved flag were missing.
        if (levelNumber == 1)                                      // Если уровень первый, то он не блокируется
        {
            locked = false;
        }
        sc = GameObject.Find("SelectedCar").GetComponent<SelectedCar>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // Есть два варианта - выбрать необходимый уровень, который ранее УЖЕ был куплен или купить не заблокированный уровень
    public void Buy()
    {
        if (!locked)
        {
            sc.levelIndex = levelNumber;
            show.SetActive(true);
            hide.SetActive(false);
            if (GoogleAnalytics.instance) {
                GoogleAnalytics.instance.LogScreen("Used_Level_#" + levelNumber);
            }
        }
        else
        {
            // Coins are read from storage each time, so the balance shown elsewhere stays the
            // source.
            float money = PlayerPrefs.GetFloat("money");
            if (money >= cost) {
                money -= cost;
                locked = false;
                levelLable.enabled = false;
                lockText.SetActive(false);
                coin.SetActive(false);
                label.enabled = true;
                nextPoint.enabled = true;
                distance = PlayerPrefs.GetFloat("level" + levelNumber);
                label.text = "Best: " + distance.ToString("0");
                float next = PlayerPrefs.GetFloat("checkPoint" + levelNumber);
                Debug.Log("Level " + levelNumber + " " + distance);
                nextPoint.text = "Reach: " + next.ToString();
                levelLable.text = "Level " + (distance / 200).ToString("0");
                buy.SetActive(true);
                // Lock flag and new balance are both written only when the price is covered.
                PlayerPrefs.SetInt("levellock" + levelNumber, 1);
                PlayerPrefs.SetFloat("money", money);
                levelLable.text = "Level " + (levelNumber + 1);
                sprite.mainTexture = on;
                audio.Play();
                if (GoogleAnalytics.instance)
                {
                    GoogleAnalytics.instance.LogScreen("Level_" + levelNumber + "_Buy");
                }
            }
        }
    }

    void OnClick()
    {
        Buy();
    }

    /// <summary>
    /// Called from the settings loader; the price label is only shown while the level is unbought.
    /// </summary>
    public void SetNameAndCost(string n, int c)
    {
        levelName.text = n;
        cost = c;
        if (PlayerPrefs.GetInt("levellock" + levelNumber) == 0) {
            levelLable.text = cost.ToString();
        }
    }
}
