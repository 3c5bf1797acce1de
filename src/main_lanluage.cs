/*
 * Applies the player's saved language choice through SmartLocalization's LanguageManager and fills
 * every menu and in-game label from its text keys. Start runs ChangeLanguage once and then hides
 * three labels. Update does nothing, so the labels are not refreshed if the language changes later
 * in the scene. Every Text field must be assigned in the Inspector, since each is written without
 * a null check.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

	
public class main_lanluage : MonoBehaviour {
	
	public Text first_alert;
	public Text lets_goTXT;
	/// <summary>
	/// mission1TXT to mission15TXT take the keys mision1 to mision15, spelled as in the
	/// localization data; missionBT1TXT to missionBT15TXT reuse the same keys, so each pair always
	/// shows identical text.
	/// </summary>
	public Text mission1TXT;
	public Text missionTOP;
	public Text mission2TXT;
	public Text mission3TXT;
	public Text mission4TXT;
	public Text mission5TXT;
	public Text mission6TXT;
	public Text mission7TXT;
	public Text mission8TXT;
	public Text mission9TXT;
	public Text mission10TXT;
	public Text mission11TXT;
	public Text mission12TXT;
	public Text mission13TXT;
	public Text mission14TXT;
	public Text mission15TXT;

	public Text missionBT1TXT;
	public Text missionBT2TXT;
	public Text missionBT3TXT;
	public Text missionBT4TXT;
	public Text missionBT5TXT;
	public Text missionBT6TXT;
	public Text missionBT7TXT;
	public Text missionBT8TXT;
	public Text missionBT9TXT;
	public Text missionBT10TXT;
	public Text missionBT11TXT;
	public Text missionBT12TXT;
	public Text missionBT13TXT;
	public Text missionBT14TXT;
	public Text missionBT15TXT;

	/// <summary>
	/// These read the keys equipe, play and back; ch_Play shares the play key with PC_playTXT, so
	/// one translation edit changes both.
	/// </summary>
	public Text equipTXT;
	public Text ch_Play;
	public Text ch_back;


	/// <summary>
	/// These read the keys pause, play, restart and home.
	/// </summary>
	public Text pauseTXT;
	public Text PC_playTXT;
	public Text PC_restartTXT;
	public Text PC_homeTXT;

	/// <summary>
	/// These read the keys youloss, home and retry.
	/// </summary>
	public Text YL_youlossTXT;
	public Text YL_homeTXT;
	public Text YL_retryTXT;


	/// <summary>
	/// These read the keys healthdetails, yes, no and healthlow.
	/// </summary>
	public Text HL_detail;
	public Text HL_yes;
	public Text HL_no;
	public Text HL_top;

	/// <summary>
	/// These read lvltop, home, next, retry, rateus, moregame and freecoin; lvl_replayTXT uses
	/// retry, the same key as YL_retryTXT.
	/// </summary>
	public Text lvl_topTXT;
	public Text lvl_homeTXT;
	public Text lvl_nextTXT;
	public Text lvl_replayTXT;
	public Text lvl_rateusTXT;
	public Text lvl_moregamTXT;
	public Text lvl_freecoinTXT;

	
	void Start () 
	{
		// ChangeLanguage must run first, because the labels are written from whatever language is
		// active; disabling them afterwards keeps their text for when they are shown again.
		ChangeLanguage();
		
		// These three start hidden even though their text is already set.
		lets_goTXT.enabled =false;
		missionTOP.enabled =false;
		mission1TXT.enabled =false;
	}
	
	void Update () {
		
		
	}
	
	/// <summary>
	/// Maps the saved Localize_Language number to a culture code: 1 zh-CHS, 2 zh-CHT, 3 en-GB, 4
	/// ja, 5 ko, 6 es.
	/// </summary>
	void ChangeLanguage()
	{
	
		// Any other stored value, including the 0 that GetInt returns when the key was never
		// saved, leaves LanguageManager on its current language. Each branch reads the preference
		// again rather than keeping it in a variable.
		if(PlayerPrefs.GetInt("Localize_Language") == 1)
			LanguageManager.Instance.ChangeLanguage("zh-CHS");
		
		else if(PlayerPrefs.GetInt("Localize_Language") == 2)		
			LanguageManager.Instance.ChangeLanguage("zh-CHT");
		
		else  if(PlayerPrefs.GetInt("Localize_Language") == 3)	
			LanguageManager.Instance.ChangeLanguage("en-GB");
		

		else if(PlayerPrefs.GetInt("Localize_Language") == 4)	
			LanguageManager.Instance.ChangeLanguage("ja");
		
		else  if(PlayerPrefs.GetInt("Localize_Language") == 5)	
			LanguageManager.Instance.ChangeLanguage("ko");

		else  if(PlayerPrefs.GetInt("Localize_Language") == 6)	
						LanguageManager.Instance.ChangeLanguage("es");
	
		// These reads come after the switch, so GetTextValue returns strings in the newly chosen
		// language.
		first_alert.text =  LanguageManager.Instance.GetTextValue("firstalert");
		lets_goTXT.text = LanguageManager.Instance.GetTextValue("letsgo");

		missionTOP.text = LanguageManager.Instance.GetTextValue("job");
		mission1TXT.text = LanguageManager.Instance.GetTextValue("mision1");
		mission2TXT.text = LanguageManager.Instance.GetTextValue("mision2");
		mission3TXT.text = LanguageManager.Instance.GetTextValue("mision3");
		mission4TXT.text = LanguageManager.Instance.GetTextValue("mision4");
		mission5TXT.text = LanguageManager.Instance.GetTextValue("mision5");
		mission6TXT.text = LanguageManager.Instance.GetTextValue("mision6");
		mission7TXT.text = LanguageManager.Instance.GetTextValue("mision7");
		mission8TXT.text = LanguageManager.Instance.GetTextValue("mision8");
		mission9TXT.text = LanguageManager.Instance.GetTextValue("mision9");
		mission10TXT.text = LanguageManager.Instance.GetTextValue("mision10");
		mission11TXT.text = LanguageManager.Instance.GetTextValue("mision11");
		mission12TXT.text = LanguageManager.Instance.GetTextValue("mision12");
		mission13TXT.text = LanguageManager.Instance.GetTextValue("mision13");
		mission14TXT.text = LanguageManager.Instance.GetTextValue("mision14");
		mission15TXT.text = LanguageManager.Instance.GetTextValue("mision15");

		missionBT1TXT.text = LanguageManager.Instance.GetTextValue("mision1");
		missionBT2TXT.text = LanguageManager.Instance.GetTextValue("mision2");
		missionBT3TXT.text = LanguageManager.Instance.GetTextValue("mision3");
		missionBT4TXT.text = LanguageManager.Instance.GetTextValue("mision4");
		missionBT5TXT.text = LanguageManager.Instance.GetTextValue("mision5");
		missionBT6TXT.text = LanguageManager.Instance.GetTextValue("mision6");
		missionBT7TXT.text = LanguageManager.Instance.GetTextValue("mision7");
		missionBT8TXT.text = LanguageManager.Instance.GetTextValue("mision8");
		missionBT9TXT.text = LanguageManager.Instance.GetTextValue("mision9");
		missionBT10TXT.text = LanguageManager.Instance.GetTextValue("mision10");
		missionBT11TXT.text = LanguageManager.Instance.GetTextValue("mision11");
		missionBT12TXT.text = LanguageManager.Instance.GetTextValue("mision12");
		missionBT13TXT.text = LanguageManager.Instance.GetTextValue("mision13");
		missionBT14TXT.text = LanguageManager.Instance.GetTextValue("mision14");
		missionBT15TXT.text = LanguageManager.Instance.GetTextValue("mision15");


		equipTXT.text = LanguageManager.Instance.GetTextValue("equipe");
		ch_Play.text = LanguageManager.Instance.GetTextValue("play");
		ch_back.text = LanguageManager.Instance.GetTextValue("back");

		

		pauseTXT.text = LanguageManager.Instance.GetTextValue("pause");
		PC_homeTXT.text =LanguageManager.Instance.GetTextValue("home");
		PC_playTXT.text =LanguageManager.Instance.GetTextValue("play");
		PC_restartTXT.text =LanguageManager.Instance.GetTextValue("restart");

		
		YL_youlossTXT.text = LanguageManager.Instance.GetTextValue("youloss");
		YL_homeTXT.text = LanguageManager.Instance.GetTextValue("home");
		YL_retryTXT.text = LanguageManager.Instance.GetTextValue("retry");


		HL_detail.text = LanguageManager.Instance.GetTextValue("healthdetails");
		HL_yes.text = LanguageManager.Instance.GetTextValue("yes");
		HL_no.text = LanguageManager.Instance.GetTextValue("no");
		HL_top.text = LanguageManager.Instance.GetTextValue("healthlow");
		

		lvl_topTXT.text= LanguageManager.Instance.GetTextValue("lvltop");
		lvl_homeTXT.text= LanguageManager.Instance.GetTextValue("home");
		lvl_nextTXT.text= LanguageManager.Instance.GetTextValue("next");
		lvl_moregamTXT.text= LanguageManager.Instance.GetTextValue("moregame");
		lvl_replayTXT.text= LanguageManager.Instance.GetTextValue("retry");
		lvl_rateusTXT.text= LanguageManager.Instance.GetTextValue("rateus");
		lvl_freecoinTXT.text= LanguageManager.Instance.GetTextValue("freecoin");

		ch_Play.text = LanguageManager.Instance.GetTextValue("play");
		ch_back.text = LanguageManager.Instance.GetTextValue("back");


	}
}
