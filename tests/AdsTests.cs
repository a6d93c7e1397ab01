using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests
{
    /// <summary>
    /// Only OpenURL entries are kept, so ad calls recorded in the same run do not disturb the link
    /// checks.
    /// </summary>
    static string[] Opened => Engine.Asked.Where(a => a.StartsWith("OpenURL")).ToArray();

    [Fact]
    public void AdsAreSetUpOnceAndShownOnRequest()
    {
        Build.Clean();
        Build.Ads();
        Engine.Run(0.02f);
        Build.Ads("later-scene");
        Engine.Run(0.02f);
        // The second manager and frame add nothing, so the expected list holds the seven set-up
        // requests once.
        Assert.Equal(new[] { "BannerView banner-unit Top", "BannerView.LoadAd child-directed", "BannerView.Show", "InterstitialAd interstitial-unit",
            "InterstitialAd.LoadAd child-directed", "Advertisement.Initialize unity-game", "Chartboost.cacheInterstitial Default" }, Engine.Asked);
        // Clearing the record leaves only the five static calls below, in call order.
        Engine.Asked.Clear();
        TsAdsManager.HideAdmob();
        TsAdsManager.VisibleAdmob();
        TsAdsManager.ShowAdmobInterstitial();
        TsAdsManager.ShowUnityAd();
        TsAdsManager.ShowChartboost();
        Assert.Equal(new[] { "BannerView.Hide", "BannerView.Show", "InterstitialAd.Show", "Advertisement.Show video", "Chartboost.showInterstitial Default" }, Engine.Asked);
    }

    [Fact]
    public void VideoFallsBackToInterstitialBannerGoesToBottomAndOnly2DIsChildDirected()
    {
        Build.Clean();
        var ads = Build.Ads("");
        // These are set before the frame that starts the manager, so the banner is built at Bottom
        // and a Game3D request is "plain" rather than child-directed.
        ads.BannerPosition = AMPosition.Bottom;
        ads.GameGenre = GameType.Game3D;
        Engine.Run(0.02f);
        Assert.Contains("BannerView banner-unit Bottom", Engine.Asked);
        Assert.Contains("BannerView.LoadAd plain", Engine.Asked);
        Engine.Asked.Clear();
        TsAdsManager.ShowUnityAd();
        // The video falls back to the interstitial: it is shown, then a new one is created and
        // loaded.
        Assert.Equal(new[] { "InterstitialAd.Show", "InterstitialAd interstitial-unit", "InterstitialAd.LoadAd plain" }, Engine.Asked);
    }

    [Fact]
    public void StoreLinksOpenTheGameAndTheAccountsGames()
    {
        Build.Clean();
        Build.Ads().GameAccount = AccountName.SelvaLin;
        Engine.Run(0.02f);
        TsAdsManager.RateUs();
        TsAdsManager.LoadMoreFun();
        Assert.Equal(new[] { "OpenURL market://details?id=com.example.bus", "OpenURL market://search?q=pub:Logic Peak" }, Opened);
    }

    [Fact]
    public void StoreLinksOpenNothingUnderTheExitDialogOrForAnUnknownAccount()
    {
        Build.Clean();
        Build.Ads().GameAccount = AccountName.SelvaLin;
        Engine.Run(0.02f);
        // With the exit dialog flagged, neither link is expected to open.
        GameManager.Instance.b_ExitDialogEnable = true;
        TsAdsManager.RateUs();
        TsAdsManager.LoadMoreFun();
        Assert.Empty(Opened);
        Build.Clean();
        // 99 is not one of the seven declared accounts (0 to 6), so no store search is expected.
        Build.Ads().GameAccount = (AccountName)99;
        Engine.Run(0.02f);
        TsAdsManager.LoadMoreFun();
        Assert.Empty(Opened);
    }
}
