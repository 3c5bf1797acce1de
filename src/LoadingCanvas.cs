/*
 * Loading screen that loads the "main" scene in the background while a timed counter fills a bar
 * and shows a percentage. The scene is allowed to activate only once the counter reaches 100.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingCanvas : MonoBehaviour {

	public Image LevelSCR;
	AsyncOperation loadOperation;
	float COUNTER;

	public Text countertxt;


	void Start () {
		GameObject ads = GameObject.Find ("Ads");
		GoogleMobileAdsDemoScript script = ads.GetComponent<GoogleMobileAdsDemoScript> ();
		script.ShowBannerAds ();
		script.HideBannerTop ();
		loadOperation = Application .LoadLevelAsync ("main");
		loadOperation.allowSceneActivation = false;	
		StartCoroutine ("StartCounter");
	}

	/// <summary>
	/// One step every 0.1 s, so 100 steps take about 10 s regardless of actual load progress.
	/// </summary>
	IEnumerator StartCounter(){
		while (true) {
			yield return new WaitForSeconds (0.1f);
			COUNTER++;
			LevelSCR.fillAmount = (COUNTER / 100);
			countertxt.text = string.Empty +COUNTER + "%";
			if (COUNTER >= 100f){
				StopCoroutine("StartCounter");
				loadOperation.allowSceneActivation = true;
			}
		}
	}	
}
