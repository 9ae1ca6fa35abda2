/*
 * At scene start it shows a bottom smart banner when show is set, and otherwise hides any banner.
 */
using UnityEngine;

public class ReklamaSwitch : MonoBehaviour
{

  public bool show = false;

  void Start()
  {
    if (show)
    {
      AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.BottomCenter);
      AdmobAd.Instance().ShowBannerAd();
    }
    else
    {
      AdmobAd.Instance().HideBannerAd();
    }
  }

  void Update()
  {

  }
}
