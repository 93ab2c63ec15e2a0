// Stand-ins for the ad and analytics plugins: nothing is served or sent, each call is logged.
using UnityEngine;

static class MoPubAds
{
	public const string _interstitialOnStartId = "start", _interstitialOnSelectionId = "selection", _interstitialOnExit = "exit",
		_locMainMenuScene = "MainMenu", _locSelectionScene = "Selection", _locGameExit = "GameExit", _locGameOver = "GameOver";
	public static void showAd(string id, string location) => Debug.Log($"showAd({id}, {location})");
	public static void loadAd(string id, string location) => Debug.Log($"loadAd({id}, {location})");
	public static void destroyAd(string location) => Debug.Log($"destroyAd({location})");
}

static class MoPubAndroid
{
	public static void hideBanner(bool hide) => Debug.Log($"hideBanner({hide})");
}

static class AGameUtils
{
	public static void initAnalytics() => Debug.Log("initAnalytics()");
	public static void closeAnalytics() => Debug.Log("closeAnalytics()");
	public static void moreAppsLink() => Debug.Log("moreAppsLink()");
}
