using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class loading_lanluage : MonoBehaviour {

public Text loadingTXT;


	// Use this for initialization
	void Start () {

		ChangeLanguage ();
	}
	
	// Update is called once per frame
	void Update () {



}


 void ChangeLanguage ()
    {

	// Language codes: 1 zh-CHS, 2 zh-CHT, 3 en-GB, 4 ja, 5 ko, 6 es. Any other stored value,
	// including the default 0, leaves the current language unchanged.
	if (PlayerPrefs.GetInt("Localize_Language") == 1)
	{
		LanguageManager.Instance.ChangeLanguage("zh-CHS"); 
	}
	else if (PlayerPrefs.GetInt("Localize_Language") == 2)
	{
		LanguageManager.Instance.ChangeLanguage("zh-CHT"); 
	}
	else if (PlayerPrefs.GetInt("Localize_Language") == 3)
	{
		LanguageManager.Instance.ChangeLanguage("en-GB"); 
	}
	else if (PlayerPrefs.GetInt("Localize_Language") == 4)
	{
		LanguageManager.Instance.ChangeLanguage("ja"); 
	}
	else if (PlayerPrefs.GetInt("Localize_Language") == 5)
	{
		LanguageManager.Instance.ChangeLanguage("ko"); 
	}

else if (PlayerPrefs.GetInt("Localize_Language") == 6)
{
	LanguageManager.Instance.ChangeLanguage("es"); 
}

		// Read after the language switch so the "loading" key comes from the chosen language.
		loadingTXT.text  =  LanguageManager.Instance.GetTextValue("loading");
    }

}
