/*
 * Handles a lost level. It logs a screen event and runs two loss counters kept in PlayerPrefs.
 * Awake preloads the interstitial and the bottom banner, then hides the banner so it appears only
 * after a loss.
 */
using UnityEngine;

public class ReklamaFinish : MonoBehaviour
{
  private int lose;
  private StartSession startSession;

  void Awake()
  {
    startSession = GameObject.Find("Poly").GetComponent<StartSession>();

    AdmobAd.Instance().LoadInterstitialAd(true);
    AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner,AdmobAd.AdLayout.BottomCenter, true);
    AdmobAd.Instance().HideBannerAd();
  }

  public void Lose()
  {
    if(GoogleAnalytics.instance)
    {
      GoogleAnalytics.instance.LogScreen("Level_" + Application.loadedLevel + "_lose");
    }

    checkAndPopUp();
    lose = PlayerPrefs.GetInt("Lose");
    lose++;
    PlayerPrefs.SetInt("Lose", lose);
    Debug.Log("Lose: " + lose);
    // Example: with interval 3, the third loss shows the interstitial and resets "Lose" to 0.
    // Losses one and two show the banner.
    if (lose >= StaticParams.interval)
    {
      AdmobAd.Instance().ShowInterstitialAd();
      lose = 0;
      PlayerPrefs.SetInt("Lose",lose);
    }
    else AdmobAd.Instance().ShowBannerAd();
  }

  private void checkAndPopUp()
  {
    lose = PlayerPrefs.GetInt("Lose2");
    lose++;
    // A stored 15 becomes 16 here, which shows the popup and saves 0.
    if (lose > 15) 
    {
      startSession.showPopUp();
      lose = 0;
    }
    PlayerPrefs.SetInt("Lose2", lose);
  }
}
