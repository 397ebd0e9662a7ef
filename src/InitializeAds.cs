/*
 * Sets up the ad services and forwards show and hide requests to AdsManager. In Awake, the first
 * instance in the process marks the banner for the left side, registers two banner units and one
 * interstitial unit with AdsManager, and starts Unity Ads. Later instances skip that setup because
 * of a static flag, but they still call MobileAds.Initialize.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InitializeAds : MonoBehaviour
{
    [SerializeField]
    private string appId;
    [SerializeField]
    private string BannerId;

    [SerializeField]
    private string BannerId1;

    [SerializeField]
    private string InterstitialId;

    [SerializeField]
    private string unityID;

    /// <summary>
    /// Being static, the flag survives scene reloads, so the one-time setup in Awake runs for the
    /// first instance only.
    /// </summary>
    public static bool initializeOnce = true;

    void Awake()
    {
        // Time.timeScale persists across scenes, so a value of 0 left by an earlier pause is reset
        // here.
        Time.timeScale = 1;

        if (initializeOnce)
        {
            initializeOnce = false;
            AdsManager.BannerAtLeft = true;
            AdsManager.Instance.initAdmobBanner(BannerId);
            AdsManager.Instance.initAdmobBanner1(BannerId1);
            AdsManager.Instance.initAdmobInterstitial(InterstitialId);
            InitUnityadd(unityID);
        }
        // This sits outside the guard, so it runs on every Awake.
        MobileAds.Initialize(appId);
    }

    public void InitUnityadd(string _unityid)
    {
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize(_unityid);
        }
    }

    public void hideInterstitial()
    {
        AdsManager.Instance.HideAdmobInterstitial();
    }

    public void showAdmobBanner()
    {
        AdsManager.Instance.showBanner();
    }
    public void hideAdmobBanner()
    {
        AdsManager.Instance.hideBanner();
    }

    public void showAdmobBanner1()
    {
        AdsManager.Instance.showBanner1();
    }

    public void hideAdmobBanner1()
    {
        AdsManager.Instance.hideBanner1();
    }

    public void showAdmobInterstitial()
    {
        AdsManager.Instance.ShowInterstitail();
    }

    public void unityAdmobFb()
    {
    }

}
