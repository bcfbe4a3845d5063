/*
 * Sets up the Admob plugin on Awake, publishes itself in the static _AdmobSet and routes plugin
 * events to handlers that log and show ads as loads complete. Interstitials are paced by a counter
 * that Update raises once per 30-second interval. Reaching the limit calls ShowInterstitial, which
 * shows a ready ad or requests a load that onInterstitialEvent shows when it arrives. ShowBanner
 * and ShowInterstitial first check CheckSafeNoAds. Log lines go to the Unity console and, through
 * AddLogs, to a text object.
 */
using UnityEngine;
using UnityEngine.UI;
using admob;

public class AdmobSet : MonoBehaviour {
	//--------------------------variable admob-----------------------------------
	Admob ad;

	public static AdmobSet _AdmobSet;
	public Text _TextLogs;

	private string appID = string.Empty;
	private string bannerID = string.Empty;
	private string interstitialID = string.Empty;
	private string videoID = string.Empty;
	private string nativeBannerID = string.Empty;

	/// <summary>
	/// Starts one below the limit of 10, so the first show attempt comes about 30 seconds after
	/// launch; after a show it restarts at 0, which means about 300 seconds until the next attempt.
	/// </summary>
	public static int _CounterInterstitial = 9;
	private float _TimeShowInterstitial = 30;
	private float _timerShowInterstitial = 30;
	private int _LimitCounterInterstitial = 10;


	//--------------------------function admob-----------------------------------
	void Start() {
	} 


	/// <summary>
	/// _TextLogs must be assigned in the Inspector, since its Logs component is fetched here before
	/// the rest of setup. The static instance is set in Awake so other scripts can reach it from
	/// their Start.
	/// </summary>
	void Awake() {
		classProcedures.RemoveNoAds();

		_AdmobSet = this;
		_TextLogs.GetComponent<Logs>().SetStaticLogs();
		Debug.Log("start unity AdMob-------------");
			AddLogs("start unity AdMob-------------");
		initAdmob();
	}

	private void OnEnable() {
		Debug.Log("start unity AdmobSet OnEnable");
				AddLogs("start unity AdmobSet OnEnable.");
	}

	// Update is called once per frame
	void Update() {
		if (_timerShowInterstitial < 0) {
			_CounterInterstitial++;
			_timerShowInterstitial = _TimeShowInterstitial;
		}
		else {
			_timerShowInterstitial = _timerShowInterstitial - Time.deltaTime;
		}
		// While the counter stays at or above the limit this runs every frame; only a show or a
		// completed load sets it back to 0.
		if (_CounterInterstitial >= _LimitCounterInterstitial) {
			ShowInterstitial();
		}
	}

	void initAdmob() {
		appID = "YOUR_ADMOB_APP_ID";
		//баннер вверху по центру
		bannerID = "YOUR_ADMOB_BANNER_ID";
		//межстраничный
		interstitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
		//вознаграждение
		videoID = "YOUR_ADMOB_REWARDED_VIDEO_ID";

		AdProperties properties = new AdProperties();
		properties.isTesting = false;

		ad = Admob.Instance ();
		ad.bannerEventHandler += onBannerEvent;
		ad.interstitialEventHandler += onInterstitialEvent;
		ad.rewardedVideoEventHandler += onRewardedVideoEvent;
        ad.nativeBannerEventHandler += onNativeBannerEvent;

        ad.initSDK(appID,properties);
    }

	void onInterstitialEvent(string eventName, string msg) {
		Debug.Log ("handler onAdmobEvent---" + eventName + "   " + msg);
						AddLogs("handler onAdmobEvent---" + eventName + "   " + msg);
		// Shows the interstitial as soon as a load requested by ShowInterstitial completes, and
		// restarts the interval from this show.
		if (eventName == AdmobEvent.onAdLoaded) {
			_CounterInterstitial = 0;
			Admob.Instance ().showInterstitial();
		}
	}

	void onBannerEvent(string eventName, string msg) {
		Debug.Log ("handler onAdmobBannerEvent---" + eventName + "   " + msg);
						AddLogs("handler onAdmobBannerEvent---" + eventName + "   " + msg);
	}

	void onRewardedVideoEvent(string eventName, string msg) {
		Debug.Log ("handler onRewardedVideoEvent---" + eventName + "  rewarded: " + msg);
						AddLogs("onRewardedVideoEvent. handler onRewardedVideoEvent---" + eventName + "  rewarded: " + msg);
		if(eventName == AdmobEvent.onRewardedVideoStarted){
						AddLogs("onRewardedVideoStarted. handler onRewardedVideoEvent---" + eventName + "  rewarded: " + msg);
		}

		// A rewarded video is shown as soon as its load, requested by ShowRewardVideo, completes.
		if (eventName == AdmobEvent.onAdLoaded) {
						AddLogs("onAdLoaded. handler onRewardedVideoEvent---" + eventName + "  rewarded: " + msg);
			Admob.Instance().showRewardedVideo();
		}

		if(eventName == AdmobEvent.onRewarded){
						AddLogs("onRewarded. handler onRewardedVideoEvent---" + eventName + "  rewarded: " + msg);
		}
					
		if(eventName == AdmobEvent.onAdFailedToLoad){
						AddLogs("onAdFailedToLoad. handler onRewardedVideoEvent---" + eventName + "  rewarded: " + msg);
		}
	}

	void onNativeBannerEvent(string eventName, string msg) {
		Debug.Log ("handler onAdmobNativeBannerEvent---" + eventName + "   " + msg);
	}
		


	public void ShowBanner() {
		if (classProcedures.CheckSafeNoAds() == false) {
				Debug.Log("ShowBanner...");
				AddLogs("ShowBanner...");
			// The "defaultBanner" name must match the one RemoveBanner passes.
			Admob.Instance().showBannerRelative(bannerID, AdSize.SMART_BANNER, AdPosition.TOP_CENTER, 0,"defaultBanner");
		}
	}

	/// <summary>
	/// Unlike ShowBanner, this does not consult CheckSafeNoAds.
	/// </summary>
	public void ShowBannerBottom() {
		Admob.Instance().showBannerRelative(bannerID, AdSize.SMART_BANNER, AdPosition.BOTTOM_CENTER, 0,"defaultBanner");
	}

	public void ShowInterstitial() {
					Debug.Log("ShowInterstitial...");
					AddLogs("ShowInterstitial...");
		if (classProcedures.CheckSafeNoAds() == false) {
			if (ad.isInterstitialReady()) {
				_CounterInterstitial = 0;

				ad.showInterstitial();
			} else {
				ad.loadInterstitial(interstitialID);
			}
		}
	}

	/// <summary>
	/// Shows a ready rewarded video, otherwise starts a load that onRewardedVideoEvent shows on
	/// arrival; the no-ads check is not applied here.
	/// </summary>
	public void ShowRewardVideo() {
					Debug.Log("touch video revarded button -------------");
					AddLogs("touch video revarded button -------------");

			if (ad.isRewardedVideoReady())
				ad.showRewardedVideo();
			else
				ad.loadRewardedVideo(videoID);

	}

	public void RemoveBanner() {
		Admob.Instance().removeBanner("defaultBanner");
	}



	/// <summary>
	/// Prefers the text from the shared Logs object when there is one; the line is always appended,
	/// and the log is shown only while log viewing is on.
	/// </summary>
	private void AddLogs(string _text) {
		if (Logs._Logs != null) {
			_TextLogs = Logs._Logs.GetComponent<Text>();

		}

		if (_TextLogs != null) {
			if (classProcedures.CheckViewLogs() == true) {
				_TextLogs.gameObject.SetActive (true);

				if (_TextLogs != null) {
					_TextLogs.text = _TextLogs.text + " \n" + _text;
				}
			} else {
				_TextLogs.gameObject.SetActive (false);

				if (_TextLogs != null) {
					_TextLogs.text = _TextLogs.text + " \n" + _text;
				}
			}
		}
	}
}
