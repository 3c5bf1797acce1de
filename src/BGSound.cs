/*
 * Central audio player for the game: one object kept across scene loads offers play and stop
 * methods for the effect, music and engine sources assigned in the inspector. Effect play methods
 * run only when the saved "gang_Sound" preference is 1, and the music and bike engine methods only
 * when "gang_Music" is 1. None of the stop methods check either setting. The car engine uses four
 * sources whose pitch and volume Update recomputes from CurentSpeed and IsACCELARATING between
 * StartCarEngineSound and StopCarEngineSound.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BGSound : MonoBehaviour {
	
	public AudioSource BackGroundSound;

	public AudioSource[] PlayAreaSound;
	
	public AudioSource BTSound;

	public AudioSource[] ManHit;

	public AudioSource[] punch;

	public AudioSource GirlHit;

	public AudioSource PistolSound;

	public AudioSource AK47Sound;

	public AudioSource RPGsound;

	public AudioSource ShotgunSound;

	public AudioSource MachinegunSound;

	public AudioSource BikeEngineClip;

	public AudioSource weldone;

	public AudioSource policeCarsiner;
	
	public AudioSource kick;

	public AudioSource jump;

	public AudioSource rolling;

	public AudioSource stickeffect;

	public AudioSource skidingSound;

	public AudioSource tankrun;

	public AudioSource tankfiring;

	public AudioSource tankblast;
	
	public AudioSource helicopterclip;

	public AudioSource helicopterblast;

	public AudioSource helicopterShoot;

	public AudioSource caraccdentsound;

	public AudioSource carskidsound;
	
	/// <summary>
	/// Four engine layers. Update cross-fades the Acc pair against the Dicc pair, and for the same
	/// speed it pitches the Low pair five times higher than the High pair.
	/// </summary>
	public AudioSource HighAcc, LowAcc, HighDicc, LowDicc;
	bool liver;
	/// <summary>
	/// Set only by StartCarEngineSound and StopCarEngineSound. While it is false, Update leaves the
	/// four engine sources untouched.
	/// </summary>
	bool EngineSoundOnOff;

	public int MAXSPEED = 270;
	/// <summary>
	/// Written from outside this class. Update divides it by MAXSPEED, so MAXSPEED must stay
	/// nonzero.
	/// </summary>
	public float CurentSpeed;
	public bool IsACCELARATING;

	private static BGSound instance = null;
	public static BGSound Instance {
		get {return instance;}
	}

	/// <summary>
	/// Keeps a single instance. A second copy destroys its whole GameObject and returns before
	/// DontDestroyOnLoad, so only the first survives scene changes and Instance keeps pointing to
	/// it.
	/// </summary>
	void Awake(){
		if (instance != null && instance != this){
			Destroy (this.gameObject);
			return;
		}
		else{
			instance=this;
		}
		DontDestroyOnLoad(this.gameObject);
	}

	/// <summary>
	/// Doppler stays 0 here until StartCarEngineSound raises it to 1, and StopCarEngineSound sets
	/// it back to 0, so idle engine sources get no Doppler shift.
	/// </summary>
	void Start () {
		HighAcc.minDistance = 5;
		LowAcc.minDistance = 5;
		HighDicc.minDistance = 5;
		LowDicc.minDistance = 5;

		HighAcc.dopplerLevel = 0;
		LowAcc.dopplerLevel = 0;
		HighDicc.dopplerLevel = 0;
		LowDicc.dopplerLevel = 0;
	}

	/// <summary>
	/// Volumes use MAXSPEED/5 as integer division (270/5 = 54). At CurentSpeed 27 the Low pitch is
	/// 27/270*5 = 0.5, the High pitch is 0.1, HighAcc volume is 27/54 = 0.5 and HighDicc volume is
	/// 1 - 0.5 = 0.5. Above 54 the results fall outside AudioSource's 0 to 1 volume range, which
	/// Unity clamps.
	/// </summary>
	void Update () {
		if (EngineSoundOnOff) {
			LowAcc.pitch = CurentSpeed / MAXSPEED * 5;
			LowDicc.pitch = CurentSpeed / MAXSPEED * 5;
			HighAcc.pitch = CurentSpeed / MAXSPEED;
			HighDicc.pitch = CurentSpeed / MAXSPEED;
			HighAcc.volume = CurentSpeed / (MAXSPEED/5);
			HighDicc.volume = 1 - CurentSpeed / (MAXSPEED/5);
			// While accelerating, the Low volumes follow the same fade only up to MAXSPEED/5 and
			// keep their last values above it. When not accelerating, both Low layers are muted.
			if (IsACCELARATING) {
				if (CurentSpeed <= MAXSPEED / 5) {
					LowAcc.volume = CurentSpeed / (MAXSPEED/5);
					LowDicc.volume = 1 - CurentSpeed / (MAXSPEED/5);
				}
			}
			else {
				LowAcc.volume = 0;
				LowDicc.volume = 0;
			}
		}
	}

	/// <summary>
	/// When "gang_Sound" is not 1 this does nothing, so EngineSoundOnOff stays false and Update
	/// does not drive the engine sources.
	/// </summary>
	public void StartCarEngineSound() {
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			HighAcc.dopplerLevel = 1;
			LowAcc.dopplerLevel = 1;
			HighDicc.dopplerLevel = 1;
			LowDicc.dopplerLevel = 1;
			HighAcc.Play ();
			LowAcc.Play ();
			HighDicc.Play ();
			LowDicc.Play ();
			EngineSoundOnOff = true;
		}
	}

	public void StopCarEngineSound() {
			HighAcc.dopplerLevel = 0;
			LowAcc.dopplerLevel = 0;
			HighDicc.dopplerLevel = 0;
			LowDicc.dopplerLevel = 0;
			HighAcc.Stop ();
			LowAcc.Stop ();
			HighDicc.Stop ();
			LowDicc.Stop ();
			EngineSoundOnOff = false;
	}
	

	public void BTEffect(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			BTSound.Play ();
		}
	}

	public void tankrunPlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			tankrun.Play ();
		}
	}
	public void tankrunStop(){
		tankrun.Stop ();
	}

	public void tankfiringPlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			tankfiring.Play ();
		}
	}
	public void tankfiringStop(){
		tankfiring.Stop ();
	}

	public void tankblastPlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			tankblast.Play ();
		}
	}
	public void tankblastStop(){
		tankblast.Stop ();
	}
	
	public void ManHitPlay(){

		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			// Random.Range with ints excludes its upper bound, so every index it returns is valid,
			// but ManHit must hold at least one source. If the chosen source is already playing,
			// it is not restarted and that hit makes no new sound.
			int rndn = Random.Range (0, ManHit.Length);
			if(ManHit[rndn].isPlaying==false){
			ManHit [rndn].Play ();
			}
		}
	}

	public void ManHitStop(){
		// Picks its own random index, independent of the one ManHitPlay used.
		int rndn = Random.Range (0, ManHit.Length);
		ManHit [rndn].Stop ();
	}

	public void carAccsidentPlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			caraccdentsound.Play ();
		}
	}
	
	public void carAccsidentstop(){
		caraccdentsound.Stop ();
	}

	public void GirlHitPlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			GirlHit.Play ();
		}
	}
	public void GirlHitStop(){
		GirlHit.Stop ();
	}


	public void policesirenPlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			policeCarsiner.Play ();
		}
	}

	public void policesirenStop(){
		policeCarsiner.Stop ();
	}

	public void SkidOn(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			carskidsound.Play ();
		}
	}
	public void SkidOFF(){
		carskidsound.Stop ();
	}
	
	public void kickplay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			kick.Play ();
		}
	}

	public void kickstop(){
		kick.Stop ();
	}
	
	public void weldonePlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			weldone.Play ();
		}
	}

	public void wldoneStop(){
		weldone.Stop ();
	}

	public void jumpPlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			jump.Play ();
		}
	}

	public void jumpStop(){
		jump.Stop ();
	}

	public void stickPlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			stickeffect.Play ();
		}
	}
	
	public void stickStop(){
		stickeffect.Stop ();
	}

	public void RollingPlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			rolling.Play ();
		}
	}
	
	public void rollingStop(){
		rolling.Stop ();
	}


	public void PunchPlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			// Unlike ManHitPlay, this restarts the chosen source even if it is already playing.
			int rndn = Random.Range (0, punch.Length);
			punch [rndn].Play ();
		}
	}

	public void PunchStop(){
		punch [2].Stop ();
	}

	public void StartBKPlay(){
		if( PlayerPrefs .GetInt ("gang_Music") ==1){
			BackGroundSound.Play ();
		}
	}

	public void StartBKStop(){
		BackGroundSound.Stop ();
	}

	/// <summary>
	/// Stops all four area tracks first, even with music off, then picks one by the saved
	/// GRAND_LEVEL. Levels 1, 3, 5, 9, 11 and 13 use index 0, level 6 uses index 1 and level 7 uses
	/// index 3. Every other value, including 0 when the key is unset, uses index 2. PlayAreaSound
	/// needs at least four entries.
	/// </summary>
	public void PlayareaPlay1(){
		PlayAreaSound [0].Stop ();
		PlayAreaSound [1].Stop ();
		PlayAreaSound [2].Stop ();
		PlayAreaSound [3].Stop ();
		int level=	PlayerPrefs .GetInt("GRAND_LEVEL");
		if( PlayerPrefs .GetInt ("gang_Music") ==1){
				if(level==1||level==3|| level==5||level==9||level==11 || level==13){		
				PlayAreaSound [0].Play ();
				}
				else if(level==6){
					PlayAreaSound [1].Play ();
				}
				else if(level==7){
					PlayAreaSound [3].Play ();
				}
				else{
				PlayAreaSound [2].Play ();
				}
		}
	}

	public void Playarea1Stop(){
		PlayAreaSound [0].Stop ();
		PlayAreaSound [1].Stop ();
		PlayAreaSound [2].Stop ();
		PlayAreaSound [3].Stop ();
	}

	public void PistolPlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			PistolSound.Play ();
		}
	}
	
	public void AK47Play(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			AK47Sound.Play ();
		}
	}
	
	public void RPGPlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			RPGsound.Play ();
		}
	}
	
	public void ShotGunPlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			// The setting is checked at call time, but the sound starts 1.11 s later from a
			// coroutine of its own, so each call schedules a separate delayed play.
			StartCoroutine (PlayShotgunDelayed());
		}
	}

	IEnumerator PlayShotgunDelayed(){
		yield return new WaitForSeconds(1.11f);
		ShotgunSound.Play ();
	}

	public void MachineGunPlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			MachinegunSound.Play ();
		}
	}
	
	public void BikeEnginePlay(){
		// Gated by the music setting rather than the sound-effect setting.
		if( PlayerPrefs .GetInt ("gang_Music") ==1){
			BikeEngineClip.Play ();
		}
	}

	public void BikeEngineStop(){
		BikeEngineClip.Stop ();
	}
	
	public void HelicopterPlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			helicopterclip.Play ();
		}
	}
	
	public void HelicopterStop(){

		helicopterclip.Stop ();
	}
	
	public void HelicopterBlastPlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			helicopterblast.Play ();
		}
	}
	
	public void HelicopterShootPlay(){
		if( PlayerPrefs .GetInt ("gang_Sound") ==1){
			helicopterShoot.Play ();
		}
	}

	/// <summary>
	/// Waits 3 s, then replays the helicopter sound through HelicopterPlay (which checks the sound
	/// setting again) if an object tagged "helicopter" exists, and stops it otherwise.
	/// </summary>
	IEnumerator helisoundstop(){
		yield return new WaitForSeconds (3f);
		GameObject h = GameObject.FindGameObjectWithTag ("helicopter");
		if (h != null && h.tag == "helicopter") {
			HelicopterPlay ();
		}
		else{
		Debug.Log ("helicopter");
		helicopterclip.Stop ();
		}
	}
}
