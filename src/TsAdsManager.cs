/*
 * Sets up and shows mobile ads from AdMob (banner and interstitial), Unity Ads video and
 * Chartboost, and opens store pages. The first Start copies the Inspector settings into static
 * fields and initializes each network. FirstTimeFlag makes later instances skip this step, so the
 * static show and hide methods keep using the first configuration. The static methods need that
 * first Start to have run, because banner, interstitial and the copied strings are null until
 * then.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class TsAdsManager : MonoBehaviour
{
	
	[Space(20)]
	public AMPosition BannerPosition;
	/// <summary>
	/// Copied from PSInterstitialID in Start and read each time the interstitial is created.
	/// </summary>
	private static string AMInterstitialLoc=null;
	[Space(20)]
	public AccountName GameAccount;
	[Space(20)]
	public GameType GameGenre;
	


	//Banner test only for iOS
	public bool IOSBannerTest;
	
	[Header("Google Ad Id's")]
	public string PSBannerID = string.Empty;
	[Space(8)]
	public string PSInterstitialID = string.Empty;
	[Space(8)]
	public string PSUnityID = string.Empty;
	[Space(20)]
	public string  GooglePackage = string.Empty;
	
	[Header("Apple Ad Id's")]
	[Space(8)]
	public string APBannerID = string.Empty;
	[Space(8)]
	public string APInterstitialID = string.Empty;
	[Space(8)]
	public string APUnityID = string.Empty;
	[Space(8)]
	public string AppleURL = string.Empty;

    
    //Private Variables of script
    private static string AndroidUnityIDLoc ;
    private static string IOSUnityIDLoc;
    private static string AppleUrlLoc;
    private static string BannerPosLoc;
    
    private static string GooglePackageLoc;
    private static string AccountNameLoc;
    private static string GameGenreLoc;
    private static bool BannerTestLoc;
    /// <summary>
    /// Set by the first Start, so ad setup happens once per run even if more managers are created.
    /// </summary>
    public static bool FirstTimeFlag;
  
    public static BannerView banner;

	//Initialize
	// Use this for initialization
	void Start ()
	{
        
        if (FirstTimeFlag == false)
        {
            FirstTimeFlag = true;


            //define banner position
            BannerPosLoc = BannerPosition.ToString();
            AccountNameLoc = GameAccount.ToString();
            GameGenreLoc = GameGenre.ToString();

            //Admob
            AMBannerLoc = PSBannerID;
            AMInterstitialLoc = PSInterstitialID;
            //Unity
            AndroidUnityIDLoc = PSUnityID;


            GooglePackageLoc = GooglePackage;


            //Initializing Adsmanager
            InitializeAdmobBanner();
            InitializeAdmobInterstitial();
            
            InitializeUnityAds();

            InitializeChartboost();
           

        }
	}


    #region BANNER_AD

    static string AMBannerLoc = null;
    /// <summary>
    /// Reads BannerPosLoc and AMBannerLoc, so it must run after Start has copied them.
    /// </summary>
    private static void InitializeAdmobBanner()
    {

        // Any position other than Top puts the SmartBanner at the bottom.
        if (BannerPosLoc.Equals("Top"))
        {
            banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
            
        }
        else
        {
            banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
            
        }

       
        // The banner is shown right after the load request, without waiting for the ad to arrive.
        banner.LoadAd(createAdRequest());

        banner.Show();

    }




    #endregion

    #region INTERSTITIAL_AD

    public static InterstitialAd interstitial;

    public static void InitializeAdmobInterstitial()
    {
        // Each call replaces the interstitial with a new object, so after an ad has been shown
        // this must run again to have a new ad loaded.
        interstitial = new InterstitialAd(AMInterstitialLoc);

        interstitial.LoadAd(createAdRequest());
    }





    //Show Admob Interstitial Ad
    public static void ShowAdmobInterstitial()
    {
        interstitial.Show();
    }

    //create ad request
    private static AdRequest createAdRequest()
    {

        // Game2D requests are tagged for child-directed treatment; Game3D and any other genre send
        // a plain request.
        if (GameGenreLoc.Equals("Game2D"))
        {
           
            return new AdRequest.Builder()
            .TagForChildDirectedTreatment(true)
            .Build();
        }

        if (GameGenreLoc.Equals("Game3D"))
        {

            return new AdRequest.Builder()
            
            .Build();
        }

        return new AdRequest.Builder()
            
            .Build();
    }


    //Visible Admob banner
    public static void VisibleAdmob()
    {
        banner.Show();
    }
    //hidd Admob banner
    public static void HideAdmob()
    {
        banner.Hide();
    }


    #endregion



    #region UNITY_AD

    public void InitializeUnityAds()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(AndroidUnityIDLoc);
        }

    }

    public static void ShowUnityAd()
    {

        // When no Unity video is ready, it falls back to the AdMob interstitial and then loads a
        // new interstitial for the next call.
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
        else
        {
            ShowAdmobInterstitial();
            InitializeAdmobInterstitial();

        }


    
    }

    #endregion


    #region CHARTBOOST

    void InitializeChartboost()
    {
        // Caching an interstitial at the default location lets ShowChartboost show one without
        // waiting for a load.
        Chartboost.cacheInterstitial(CBLocation.Default);
    }


    //Show Chartboost Ad
    public static void ShowChartboost()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }
    #endregion


    #region ACCOUNT

    public static void RateUs()
    {

        // Store pages open only while the exit dialog flag is off.
        if (GameManager.Instance.b_ExitDialogEnable == false)
        {
            // Opens the Play Store listing for the package name copied in Start.
            Application.OpenURL("market://details?id=" + GooglePackageLoc);
        }

    }

    public static void LoadMoreFun()
    {
        if (GameManager.Instance.b_ExitDialogEnable == false)
        {
            
            // Each known account name leads to one store publisher search; a name that matches
            // none opens nothing.
            if (AccountNameLoc.Equals("JalvaNex"))
            {
                Application.OpenURL("market://search?q=pub:Maple Works");
            }
            else if (AccountNameLoc.Equals("DorralorStudio"))
            {
                Application.OpenURL("market://search?q=pub:Harbor Apps");
            }
            else if (AccountNameLoc.Equals("BrameFen"))
            {
                Application.OpenURL("market://search?q=pub:Clinic Play Co");

            }
            else if (AccountNameLoc.Equals("TalriZa"))
            {
                Application.OpenURL("market://search?q=pub:Junior Hero Labs");
            }
            else if (AccountNameLoc.Equals("BrataLio"))
            {
                Application.OpenURL("market://search?q=pub:Tri Dimension Crew");
            }
            else if (AccountNameLoc.Equals("SelvaLin"))
            {
                Application.OpenURL("market://search?q=pub:Logic Peak");
            }
            else if (AccountNameLoc.Equals("RenbeBex"))
            {
                Application.OpenURL("market://search?q=pub:Gamma Fellow");
            }
           
        }

    }
    #endregion
}
