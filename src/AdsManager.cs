using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

/// <summary>
/// The one place the scripts reach the ad networks: AdMob banners and interstitial, Unity Ads
/// interstitial and rewarded video. A plain class with one instance for the whole run, so the ads
/// made on the first scene outlive scene loads.
/// </summary>
public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    /// <summary>
    /// Set before the banners are made: true puts the first banner at the top left and the second
    /// at the top right, false the other way round.
    /// </summary>
    public static bool BannerAtLeft;

    private BannerView banner, banner1;
    private InterstitialAd interstitial;
    private string interstitialId;

    public void initAdmobBanner(string id)
    {
        banner = MakeBanner(id, BannerAtLeft ? AdPosition.TopLeft : AdPosition.TopRight);
    }

    public void initAdmobBanner1(string id)
    {
        banner1 = MakeBanner(id, BannerAtLeft ? AdPosition.TopRight : AdPosition.TopLeft);
    }

    private BannerView MakeBanner(string id, AdPosition position)
    {
        BannerView view = new BannerView(id, AdSize.Banner, position);
        view.LoadAd(new AdRequest.Builder().Build());
        // A loaded banner shows at once; it stays hidden until a script shows it.
        view.Hide();
        return view;
    }

    public void initAdmobInterstitial(string id)
    {
        interstitialId = id;
        interstitial = new InterstitialAd(id);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void showBanner()
    {
        banner.Show();
    }

    public void hideBanner()
    {
        banner.Hide();
    }

    public void showBanner1()
    {
        banner1.Show();
    }

    public void hideBanner1()
    {
        banner1.Hide();
    }

    /// <summary>
    /// An interstitial shows once, so the next one is loaded for the same unit.
    /// </summary>
    public void ShowInterstitail()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            initAdmobInterstitial(interstitialId);
        }
    }

    public void HideAdmobInterstitial()
    {
        interstitial.Destroy();
        initAdmobInterstitial(interstitialId);
    }

    public void showUnityInterstital()
    {
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
    }

    /// <summary>
    /// With no rewarded video ready it sets gamecontroler.poorInternet, which shows the
    /// poor-internet text.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleRewardedResult;
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            gamecontroler.poorInternet = true;
        }
    }

    /// <summary>
    /// A finished video pays the reward that gamecontroler.helth asked for: full health, and
    /// gamecontroler.given, which closes the health panel.
    /// </summary>
    private void HandleRewardedResult(ShowResult result)
    {
        if (result == ShowResult.Finished && gamecontroler.helth)
        {
            FPSPlayer.instance.hitPoints = gamecontroler.instance.health.maxValue;
            gamecontroler.helth = false;
            gamecontroler.given = true;
        }
    }
}
