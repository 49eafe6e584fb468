// Stand-in for the ad plugin, which can't be had here: it shows no ad and prints what it is asked for.
using UnityEngine;

public static class TestAds {
	// The store pages that the menus open: a setting, pointing at no real product.
	public static string RateUsUrl = "https://store.example.com/rate-us", MoreAppsUrl = "https://store.example.com/more-apps";

	public static string rateUsLink () { return RateUsUrl; }
	public static string moreAppsLink () { return MoreAppsUrl; }
}

public enum BannerPosition { TOP }

public class Advertisements {
	public static readonly Advertisements Instance = new Advertisements();

	public void ShowBanner (BannerPosition position) { Debug.Log("Ad: banner at " + position); }
	public void HideBanner () { Debug.Log("Ad: banner hidden"); }
	public void ShowInterstitial () { Debug.Log("Ad: interstitial"); }
}
