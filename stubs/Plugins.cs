// Stand-ins for the ad (AdmobAd), billing (GoogleIAB), analytics (GoogleAnalytics) and pop-up
// (StartSession) plug-ins: plain stand-ins that log each call and show, sell or send nothing.
using UnityEngine;

public class AdmobAd
{
  public enum BannerAdType { SmartBanner }
  public enum AdLayout { BottomCenter }

  static readonly AdmobAd instance = new AdmobAd();
  public static AdmobAd Instance() { return instance; }

  public void LoadBannerAd(BannerAdType type, AdLayout layout, bool hide = false) { Debug.Log("AdmobAd.LoadBannerAd " + type + " " + layout + " hidden " + hide); }
  public void ShowBannerAd() { Debug.Log("AdmobAd.ShowBannerAd"); }
  public void HideBannerAd() { Debug.Log("AdmobAd.HideBannerAd"); }
  public void LoadInterstitialAd(bool hide) { Debug.Log("AdmobAd.LoadInterstitialAd"); }
  public void ShowInterstitialAd() { Debug.Log("AdmobAd.ShowInterstitialAd"); }
}

/// <summary>The store: every purchase is answered unpaid and grants nothing.</summary>
public class GoogleIAB
{
  static readonly GoogleIAB instance = new GoogleIAB();
  public static GoogleIAB Instance() { return instance; }

  public void Purchase(string sku) { Debug.Log("GoogleIAB.Purchase " + sku + ": unpaid"); }
}

public class GoogleAnalytics : MonoBehaviour
{
  public static GoogleAnalytics instance;

  void Awake() { instance = this; }

  public void LogScreen(string title) { Debug.Log("GoogleAnalytics.LogScreen " + title); }
}

public class StartSession : MonoBehaviour
{
  public void showPopUp() { Debug.Log("StartSession.showPopUp"); }
}
