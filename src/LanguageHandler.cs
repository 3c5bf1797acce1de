/*
 * Localizes the menu labels through SmartLocalization's LanguageManager, with the language stored
 * as a number in the "Localize_Language" preference. Each click handler plays the button sound,
 * stores its number, reapplies the language and hides the language canvas. ChangeLanguage maps the
 * number to a culture code and then rewrites every referenced Text from the loaded strings. Start
 * defaults the choice to English on first run.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class LanguageHandler : MonoBehaviour {
	public  Text settingTXT;
	public Text PlayTXT;
	public Text freeCoinTXT;
	public Text moreGameTXT;
	public Text rateUsTXT;
	public Text OffTXT;
	public Text OnTXT;
	public Text OffTXT1;
	public Text OnTXT1;
	public Text SoundTXT;
	public Text MusicTXT;
	public Text sett_Menu;
	public Text chi_simpTXT;
	public Text chi_trTXT;
	public Text engTXT;
	public Text japaneTXT;
	public Text koreanTXT;
	public Text spnishTXT;
	public Text lanluageTXT;

	public Canvas langunge;
	void Start () {
		// "InitLanguageSet" reads 0 when absent, so the English default (3) is written once and
		// the value 100 marks that as done. Later runs keep the player's choice.
		if (PlayerPrefs.GetInt ("InitLanguageSet") == 0) {
			PlayerPrefs.SetInt ("Localize_Language", 3);
			PlayerPrefs.SetInt ("InitLanguageSet", 100);
		}
		ChangeLanguage ();
	}

	/// <summary>
	/// Looks up the sound object by the name "ForSound" on each click. Whether the click sound
	/// plays still depends on the "gang_Sound" setting.
	/// </summary>
	public void FindSoundObj(){
		GameObject bsound = GameObject.Find ("ForSound");
		BGSound bsoundScript = bsound.GetComponent<BGSound> ();
		bsoundScript.BTEffect ();
	}
	public void ChineseSimplifiedClick(){
		FindSoundObj ();
		PlayerPrefs.SetInt ("Localize_Language",1);
		ChangeLanguage ();
		langunge.enabled = false;
	}
	public void ChineseTraditionalClick(){
		FindSoundObj ();
		PlayerPrefs.SetInt ("Localize_Language", 2);
		ChangeLanguage ();
		langunge.enabled = false;
	}
	public void EnglishClick(){
		FindSoundObj ();
		PlayerPrefs.SetInt ("Localize_Language", 3);
		ChangeLanguage ();
		langunge.enabled = false;
	}
	public void JapaneseClick(){
		FindSoundObj ();
		PlayerPrefs.SetInt ("Localize_Language", 4);
		ChangeLanguage ();
		langunge.enabled = false;
	}
	public void KoreanClick(){
		FindSoundObj ();
	    PlayerPrefs.SetInt ("Localize_Language", 5);
		ChangeLanguage ();
		langunge.enabled = false;
	}
	public void SpanishClick(){
		FindSoundObj ();
		PlayerPrefs.SetInt ("Localize_Language", 6);
		ChangeLanguage ();
		langunge.enabled = false;
	}

	/// <summary>
	/// A value outside 1 to 6 skips the language switch, yet the labels below are still refilled
	/// from whatever language the manager already holds.
	/// </summary>
	void ChangeLanguage(){
		Debug.Log(PlayerPrefs.GetInt ("Localize_Language"));
		if (PlayerPrefs.GetInt ("Localize_Language") == 1) {

			LanguageManager.Instance.ChangeLanguage ("zh-CHS");

						} else if (PlayerPrefs.GetInt ("Localize_Language") == 2) {

							LanguageManager.Instance.ChangeLanguage ("zh-CHT");
						
						} else if (PlayerPrefs.GetInt ("Localize_Language") == 3) {

							LanguageManager.Instance.ChangeLanguage ("en-GB");
						
						} else if (PlayerPrefs.GetInt ("Localize_Language") == 4) {

							LanguageManager.Instance.ChangeLanguage ("ja");
						
						} else if (PlayerPrefs.GetInt ("Localize_Language") == 5) {

							LanguageManager.Instance.ChangeLanguage ("ko");
						
						} else if (PlayerPrefs.GetInt ("Localize_Language") == 6) {

							LanguageManager.Instance.ChangeLanguage ("es");
						
				}

		Debug.Log ("Tester="+LanguageManager.Instance.GetTextValue("setting"));
		settingTXT.text = LanguageManager.Instance.GetTextValue("setting");
		PlayTXT.text = LanguageManager.Instance.GetTextValue("play");
		freeCoinTXT.text = LanguageManager.Instance.GetTextValue("freecoin");
		rateUsTXT.text = LanguageManager.Instance.GetTextValue("rateus");
		moreGameTXT.text = LanguageManager.Instance.GetTextValue("moregame");
		OffTXT.text = LanguageManager.Instance.GetTextValue("off");
		OnTXT.text = LanguageManager.Instance.GetTextValue("on");
		// The second On/Off label pair reuses the same "off" and "on" keys.
		OffTXT1.text = LanguageManager.Instance.GetTextValue("off");
		OnTXT1.text = LanguageManager.Instance.GetTextValue("on");
		sett_Menu.text = LanguageManager.Instance.GetTextValue("settingmenu");
		SoundTXT.text = LanguageManager.Instance.GetTextValue("sound");
		MusicTXT.text = LanguageManager.Instance.GetTextValue("music");
		chi_simpTXT.text = LanguageManager.Instance.GetTextValue("chinesesimplified");
		chi_trTXT.text = LanguageManager.Instance.GetTextValue("chinesetraditional");
		engTXT.text = LanguageManager.Instance.GetTextValue("english");
		japaneTXT.text = LanguageManager.Instance.GetTextValue("japanese");
		koreanTXT.text = LanguageManager.Instance.GetTextValue("korean");
		spnishTXT.text = LanguageManager.Instance.GetTextValue("spanish");
		lanluageTXT.text = LanguageManager.Instance.GetTextValue("language");

	}
}
