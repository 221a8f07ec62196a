/*
 * Wraps the Heyzap ad calls and forwards analytics to a GoogleAnalyticsV4 object, reached through
 * the static instance set in Awake. Init starts the SDK, shows a bottom banner unless no_ads is
 * set, and registers a listener that grants 50 coins when a rewarded ad completes. UpdateAds sets
 * no_ads, which stops banners, interstitials and video fetches but leaves rewarded ads working.
 */
using UnityEngine;

public class Ads : MonoBehaviour {

	public static Ads instance;

	public GoogleAnalyticsV4 prefab;

	public bool no_ads { get; set; }

	private void Awake() {
		instance = this;
	}

	public void Init() {
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
		if (!no_ads) {
			Heyzap.HZBannerAd.ShowWithOptions(new Heyzap.HZBannerShowOptions() {
				Position = "bottom"
			});
		}

		Heyzap.HZIncentivizedAd.AdDisplayListener listener = delegate (string state, string tag) {
			if (state.Equals("incentivized_result_complete")) {
				SoomEvents.instance.GiveCoins(50);
			}

			if (state.Equals("incentivized_result_incomplete")) {

			}
		};
		Heyzap.HZIncentivizedAd.SetDisplayListener(listener);
	}

	public void LogEvent(string category, string action, string label, long value) {
		prefab.LogEvent (category, action, label, value);
	}

	public void LogScreen(string title) {
		prefab.LogScreen (title);
	}

	public void UpdateAds() {
		no_ads = true;

		Heyzap.HZBannerAd.Hide ();
		Heyzap.HZBannerAd.Destroy ();
	}

	public void DisplayAd() {
		if (!no_ads) {
			int randomNum = UnityEngine.Random.Range(0, 10);
			// The int overload of Range(0, 10) returns 0 to 9, so values 0 to 7 (8 draws in 10)
			// show an interstitial and 8 or 9 show a video only if one is loaded.
			if (randomNum <= 7) {
				Heyzap.HZInterstitialAd.Show();
			} else {
				if (Heyzap.HZVideoAd.IsAvailable()) {
					Heyzap.HZVideoAd.Show();
				}
			}
		}
	}

	public void DisplayReward() {
		if (Heyzap.HZIncentivizedAd.IsAvailable()) {
			Heyzap.HZIncentivizedAd.Show();
			instance.LogEvent ("Ads", "Watch Video", "Reward Videos", 1);
		} else {
			LoadAd ();
		}
	}

	public bool isRewardReady() {
		return Heyzap.HZIncentivizedAd.IsAvailable ();
	}

	public void LoadAd() {
		if (!no_ads) {
			Heyzap.HZVideoAd.Fetch ();
		}
		Heyzap.HZIncentivizedAd.Fetch ();
	}

	private void Update() {

	}

}
