// Stand-in for the ads script of the Google Mobile Ads plug-in (GoogleMobileAdsDemoScript): shows no
// ad; it keeps the banner states, counts interstitials and says on standard output what it would
// show or open. Kept across scenes like the sound manager.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

	public static bool adscheck;

	public bool BannerShown;
	public bool BannerTopShown;
	public int Interstitials;

	static GoogleMobileAdsDemoScript instance;

	void Awake () {
		if (instance != null && instance != this) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void ShowBannerAds () {
		BannerShown = true;
		Debug.Log ("Ads: banner shown");
	}

	public void HideBannerAds () {
		BannerShown = false;
		Debug.Log ("Ads: banner hidden");
	}

	public void HideBannerTop () {
		BannerTopShown = false;
		Debug.Log ("Ads: top banner hidden");
	}

	public void ShowIntersialGoogle () {
		Interstitials++;
		Debug.Log ("Ads: interstitial shown");
	}

	public void RateUs () {
		Debug.Log ("Ads: would open the store page to rate the game");
	}

	public void MoreGames () {
		Debug.Log ("Ads: would open the store's list of more games");
	}
}
