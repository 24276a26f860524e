/*
 * Sets up AdMob banner and interstitial ads, Unity Ads and Chartboost, and opens store links, all
 * from one scene object. Start copies the inspector values into static fields once per process,
 * guarded by FirstTimeFlag. After that, the static show, hide and open methods can be called from
 * anywhere without an instance. They depend on Start having run first, because banner,
 * interstitial and the copied strings are null until then.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using ChartboostSDK;

public enum AMPosition
{
	Top,
	Bottom 
}

public enum AccountName
{
	JalvaNex,
	GarleTec,
	BrameFen,
	TalriZa,
	BrataLio,
	SelvaLin,
	RenbeBex
}

#pragma warning disable 618
public class TsAdsManager : MonoBehaviour {

	[Header("Google Ad Id's")]
	public string PSBannerID = string.Empty;
	[Space (8f)]
	public string PSInterstitialID = string.Empty;
	[Space (8f)]
	public string PSUnityID = string.Empty;

	[Space (20f)]
	public string GooglePackage = string.Empty;


	[Header("Apple Ad Id's")]
	[Space (8f)]
	public string APBannerID = string.Empty;
	[Space (8f)]
	public string APInterstitialID = string.Empty;
	[Space (8f)]
	public string APUnityID = string.Empty;
	[Space (8f)]
	public string AppleURL = string.Empty;

	[Space (20)]
	public AMPosition BannerPosition;

	[Space (20)]
	public AccountName GameAccount = AccountName.JalvaNex;
	public bool IOSBannerTest;

	/// <summary>
	/// Static copies of inspector settings, filled by Start so the static methods can read them
	/// without a component reference.
	/// </summary>
	private static string AMBannerLoc;
	private static string AMInterstitialLoc;
	private static string AndroidUnityIDLoc;
	private static string IOSUnityIDLoc;
	private static string AppleUrlLoc;
	private static string BannerPosLoc;
	private static string GooglePackageLoc;
	private static string AccountNameLoc;
	private static bool BannerTestLoc;

	public static bool FirstTimeFlag;

	public static BannerView banner;
	public static InterstitialAd interstitial;



	void Start ()
	{

		// Only the first Start per process initializes; later instances of this component, for
		// example after a scene reload, reuse the existing ads.
		if (!FirstTimeFlag) {
			FirstTimeFlag = true;
			BannerPosLoc = BannerPosition.ToString ();
			AccountNameLoc = GameAccount.ToString ();
			AMBannerLoc = PSBannerID;
			AMInterstitialLoc = PSInterstitialID;
			AndroidUnityIDLoc = PSUnityID;
			GooglePackageLoc = GooglePackage;
			InitializeAdmobBanner ();
			InitializeAdmobInterstitial ();
			InitializeUnityAds ();
			InitializeChartboost ();
		}

	}

	private static void InitializeAdmobBanner()
	{
		// The position is parsed by name, so Top becomes AdPosition.Top and Bottom becomes
		// AdPosition.Bottom; an AMPosition name with no matching AdPosition member makes Parse
		// throw.
		banner = new BannerView (AMBannerLoc, AdSize.SmartBanner, (AdPosition)System.Enum.Parse (typeof(AdPosition), BannerPosLoc));
		banner.LoadAd (createAdRequest ());
	}

	public static void InitializeAdmobInterstitial()
	{
		// Replaces the static interstitial with a new one and starts loading it.
		interstitial = new InterstitialAd (AMInterstitialLoc);
		interstitial.LoadAd (createAdRequest ());
	}

	public static void ShowAdmobInterstitial(){
		// Does nothing while the ad is still loading or after loading failed, so a call may show
		// no ad.
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}

	private static AdRequest createAdRequest()
	{
		// Every request built here is tagged for child-directed treatment.
		return new AdRequest.Builder()
			.TagForChildDirectedTreatment(true)
			.Build();
	}

	public static void VisibleAdmob()
	{
		banner.Show ();
	}

	public static void HideAdmob()
	{
		banner.Hide ();
	}

	public void InitializeUnityAds()
	{
		Advertisement.Initialize (AndroidUnityIDLoc);
	}

	public static void ShowUnityAd()
	{
		Advertisement.Show ();
	}


	private void InitializeChartboost()
	{
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	public static void ShowChartboost()
	{
		Chartboost.showInterstitial (CBLocation.Default);
	}

	public static void RateUs()
	{
		Application.OpenURL ("market://details?id=" + GooglePackageLoc);
	}

	public static void LoadMoreFun()
	{
		// Compares against the enum member name stored by Start; each branch opens a publisher
		// search, the BrataLio branch searches a name other than its own, and an unmatched name
		// opens nothing.
		if (AccountNameLoc.Equals ("JalvaNex")) {
			Application.OpenURL ("market://search?q=pub:JalvaNex");
		} else if (AccountNameLoc.Equals ("GarleTec")) {
			Application.OpenURL ("market://search?q=pub:GarleTec");
		} else if (AccountNameLoc.Equals ("BrameFen")) {
			Application.OpenURL ("market://search?q=pub:BrameFen");
		} else if (AccountNameLoc.Equals ("TalriZa")) {
			Application.OpenURL ("market://search?q=pub:TalriZa");
		} else if (AccountNameLoc.Equals ("BrataLio")) {
			Application.OpenURL ("market://search?q=pub:Top 3D Gamers");
		} else if (AccountNameLoc.Equals ("SelvaLin")) {
			Application.OpenURL ("market://search?q=pub:SelvaLin");
		} else if (AccountNameLoc.Equals ("RenbeBex")) {
			Application.OpenURL ("market://search?q=pub:RenbeBex");
		}
	}
}
#pragma warning restore 618
