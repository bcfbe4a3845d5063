// Stand-in for the AdMob plug-in (namespace admob), an ad service with no ad network here. Requests
// are logged; no ad is ever ready, and every load answers onAdFailedToLoad through its handler.
namespace admob
{
    public delegate void AdmobEventHandler(string eventName, string msg);

    public static class AdmobEvent
    {
        public const string onAdLoaded = "onAdLoaded";
        public const string onAdFailedToLoad = "onAdFailedToLoad";
        public const string onRewardedVideoStarted = "onRewardedVideoStarted";
        public const string onRewarded = "onRewarded";
    }

    public class AdProperties
    {
        public bool isTesting;
    }

    public class AdSize
    {
        public static readonly AdSize SMART_BANNER = new AdSize();
    }

    public static class AdPosition
    {
        public const int TOP_CENTER = 1;
        public const int BOTTOM_CENTER = 7;
    }

    public class Admob
    {
        static Admob _instance;

        public event AdmobEventHandler bannerEventHandler;
        public event AdmobEventHandler interstitialEventHandler;
        public event AdmobEventHandler rewardedVideoEventHandler;
        public event AdmobEventHandler nativeBannerEventHandler;

        public static Admob Instance()
        {
            return _instance ?? (_instance = new Admob());
        }

        internal static void ResetInstance()
        {
            _instance = null;
        }

        static void Log(string request)
        {
            UnityEngine.Debug.Log("Admob: " + request);
        }

        public void initSDK(string appID, AdProperties properties) { Log("initSDK " + appID); }

        public void showBannerRelative(string adUnitID, AdSize size, int position, int marginY, string instanceName)
        {
            Log("showBannerRelative " + instanceName + " at " + (position == AdPosition.TOP_CENTER ? "top" : "bottom"));
        }

        public void removeBanner(string instanceName) { Log("removeBanner " + instanceName); }

        public bool isInterstitialReady() { return false; }

        public void showInterstitial() { Log("showInterstitial"); }

        public void loadInterstitial(string adUnitID)
        {
            Log("loadInterstitial " + adUnitID);
            interstitialEventHandler?.Invoke(AdmobEvent.onAdFailedToLoad, "no ad network");
        }

        public bool isRewardedVideoReady() { return false; }

        public void showRewardedVideo() { Log("showRewardedVideo"); }

        public void loadRewardedVideo(string adUnitID)
        {
            Log("loadRewardedVideo " + adUnitID);
            rewardedVideoEventHandler?.Invoke(AdmobEvent.onAdFailedToLoad, "no ad network");
        }
    }
}
