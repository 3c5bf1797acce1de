using UnityEngine;
using System.Collections;

/// <summary>
/// The Splash menu's buttons: settings with sound and music on or off, the level choice, free
/// coins, rate us, more games and the language picker. A first run stores the defaults: level 1
/// unlocked, sound and music on.
/// </summary>
public class MenuHandler : MonoBehaviour {

	public Canvas settingCanvas;
	public Canvas levelCanvas;
	public LanguageHandler languageHandler;

	void Start () {
		// First run only, as LanguageHandler does with InitLanguageSet, so later choices stay.
		if (PlayerPrefs.GetInt ("InitMenuSet") == 0) {
			PlayerPrefs.SetInt ("unlockLevel", 1);
			PlayerPrefs.SetInt ("gang_Sound", 1);
			PlayerPrefs.SetInt ("gang_Music", 1);
			PlayerPrefs.SetInt ("InitMenuSet", 100);
		}
		settingCanvas.enabled = false;
		levelCanvas.enabled = false;
		languageHandler.langunge.enabled = false;
		FindSound ().StartBKPlay ();
	}

	BGSound FindSound () {
		return GameObject.Find ("ForSound").GetComponent<BGSound> ();
	}

	public void SettingClick () {
		FindSound ().BTEffect ();
		settingCanvas.enabled = !settingCanvas.enabled;
	}

	public void SoundOnClick () {
		PlayerPrefs.SetInt ("gang_Sound", 1);
		FindSound ().BTEffect ();
	}

	public void SoundOffClick () {
		PlayerPrefs.SetInt ("gang_Sound", 0);
	}

	public void MusicOnClick () {
		FindSound ().BTEffect ();
		PlayerPrefs.SetInt ("gang_Music", 1);
		FindSound ().StartBKPlay ();
	}

	public void MusicOffClick () {
		FindSound ().BTEffect ();
		PlayerPrefs.SetInt ("gang_Music", 0);
		FindSound ().StartBKStop ();
	}

	public void PlayClick () {
		FindSound ().BTEffect ();
		levelCanvas.enabled = true;
	}

	/// <summary>
	/// Starts a level only when it is unlocked: level 3 needs unlockLevel 3 or more. The menu
	/// music ends as the level loads.
	/// </summary>
	public void LevelClick (int level) {
		FindSound ().BTEffect ();
		if (level <= PlayerPrefs.GetInt ("unlockLevel")) {
			PlayerPrefs.SetInt ("GRAND_LEVEL", level);
			FindSound ().StartBKStop ();
			Application.LoadLevel ("Loading");
		}
	}

	public void FreeCoinsClick () {
		FindSound ().BTEffect ();
		StartCoroutine (checkInternetConnectionFreeApp ());
	}

	/// <summary>
	/// As the completion panel's Free Coins: 100 coins and an interstitial only when the request
	/// completes without an error.
	/// </summary>
	IEnumerator checkInternetConnectionFreeApp () {
		WWW www = new WWW ("http://google.com");
		yield return www;
		if (www.error == null) {
			PlayerPrefs.SetInt ("Total_Money", PlayerPrefs.GetInt ("Total_Money") + 100);
			FindAds ().ShowIntersialGoogle ();
			GoogleMobileAdsDemoScript.adscheck = true;
		}
	}

	GoogleMobileAdsDemoScript FindAds () {
		return GameObject.Find ("Ads").GetComponent<GoogleMobileAdsDemoScript> ();
	}

	public void RateUsClick () {
		FindSound ().BTEffect ();
		FindAds ().RateUs ();
	}

	public void MoreGamesClick () {
		FindSound ().BTEffect ();
		FindAds ().MoreGames ();
	}

	public void LanguageClick () {
		FindSound ().BTEffect ();
		languageHandler.langunge.enabled = true;
	}
}
