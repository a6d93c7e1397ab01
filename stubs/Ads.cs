// Stand-ins for the ad services (Google Mobile Ads, Unity Ads, Chartboost): they show nothing and record in
// Engine.Asked what they were asked. Unity Ads has a video ready once it was initialised with a game id.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public bool childDirected;

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder TagForChildDirectedTreatment(bool tag)
            {
                request.childDirected = tag;
                return this;
            }

            public AdRequest Build() => request;
        }

        public override string ToString() => childDirected ? "child-directed" : "plain";
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => Engine.Ask("BannerView " + adUnitId + " " + position);
        public void LoadAd(AdRequest request) => Engine.Ask("BannerView.LoadAd " + request);
        public void Show() => Engine.Ask("BannerView.Show");
        public void Hide() => Engine.Ask("BannerView.Hide");
    }

    public class InterstitialAd
    {
        public InterstitialAd(string adUnitId) => Engine.Ask("InterstitialAd " + adUnitId);
        public void LoadAd(AdRequest request) => Engine.Ask("InterstitialAd.LoadAd " + request);
        public void Show() => Engine.Ask("InterstitialAd.Show");
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        /// <summary>
        /// This is fixed at true here, whereas Unity Ads reports true only on the platforms it
        /// supports.
        /// </summary>
        public static bool isSupported => true;

        public static void Initialize(string gameId)
        {
            initialized = !string.IsNullOrEmpty(gameId);
            Engine.Ask("Advertisement.Initialize " + gameId);
        }

        /// <summary>
        /// The placement id is ignored and the answer comes from initialisation alone, whereas
        /// Unity Ads reports readiness per placement once its content has loaded.
        /// </summary>
        public static bool IsReady(string placementId) => initialized;
        public static void Show(string placementId) => Engine.Ask("Advertisement.Show " + placementId);
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
        public override string ToString() => "Default";
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) => Engine.Ask("Chartboost.cacheInterstitial " + location);
        public static void showInterstitial(CBLocation location) => Engine.Ask("Chartboost.showInterstitial " + location);
    }
}
