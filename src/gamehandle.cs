/*
 * Runs one level of the game from start to finish. It reads the current level from the PlayerPrefs
 * key "GRAND_LEVEL", activates that level's scene objects and goals, and after a delay pauses time
 * to show the level's briefing until letsGo1 resumes play. Each frame, Update compares the static
 * counters KILL_TARGET, vehicle_target and citizen_kill with the private goals; once all match it
 * plays a slowed finish and, for levels 14 and 15, saves progress and shows the completion canvas.
 * The public methods are UI button handlers that reach shared scene objects by name ("ForSound",
 * "Ads", "final_city", "mainPlayer"). Timed steps run as coroutines on WaitForSeconds, which
 * counts scaled time and so stalls while Time.timeScale is 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class gamehandle : MonoBehaviour {

	/// <summary>
	/// Kill counter that Update compares with LevelTarget. In this class it is only reset in Start
	/// and clamped in Update. Being static, it keeps its value across scene loads until Start
	/// resets it.
	/// </summary>
	public static float KILL_TARGET;
    /// <summary>
    /// Vehicle counter. Because vehicleGoal is never raised above 0, Update clamps this to 0 every
    /// frame.
    /// </summary>
    public static float vehicle_target;
    /// <summary>
    /// Citizen kill counter, compared with citizen_target. Only levels 1 and 2 set that goal.
    /// </summary>
    public static float citizen_kill = 0;
   
   
    /// <summary>
    /// No method here assigns vehicleGoal anything but 0, so the vehicle part of the finish test in
    /// Update always holds.
    /// </summary>
    private float vehicleGoal;
    private float LevelTarget;
    private float citizen_target;

    public GameObject pistolOBJ;
    public RawImage letsGo;
    public Text[] MisionLevelImage;

    public RawImage missioncanvas, missionBGImages;
    public GameObject kali_bikeObj;
    public Text[] lvlmissionBT;
    public GameObject check_point1, GF, check_point2, bag_man, police_man, girltakecar, loot_Car, policecar1, policecar2, playerarrow, bankman;

    public GameObject checkpoint11;

    public Text mission1, letsgoTXT, missionTopTXT;
    public Button FreeBT;
    public Canvas fristalert, levelCmpltcanvas;

    /// <summary>
    /// Lets each finish branch in Update run only once. The finish condition stays true on later
    /// frames, because the branch zeroes the goal and Update then clamps the counter down to match.
    /// </summary>
    bool IsGameFinish=false;
	// Use this for initialization
    void Start()
    {

        // The static counters must be reset here because they survive the reloads done by ReplayBT
        // and NextLevelClick.
        LevelTarget = 0;
        KILL_TARGET = 0;
        vehicleGoal = 0;
        vehicle_target = 0;
        citizen_kill = 0;
        citizen_target = 0;

        IsGameFinish=false;


        // The pistol is hidden before SetLevel runs, so level 2 can turn it back on.
        pistolOBJ.SetActive(false);
        SetLevel();

        letsGo.enabled = false;
        // The coroutine's first visible change comes 15 scaled seconds later, so the hiding lines
        // below do not undo it.
        StartCoroutine("DelayInMissionCanvas");
        missioncanvas.enabled = false;

        fristalert.enabled = false;
        missionBGImages.enabled = false;
        levelCmpltcanvas.enabled = false;

        // lvlmissionBT and MisionLevelImage each need at least 15 entries. Index 0 to 14 maps to
        // level 1 to 15.
        lvlmissionBT[0].enabled = false;
        lvlmissionBT[1].enabled = false;
        lvlmissionBT[2].enabled = false;
        lvlmissionBT[3].enabled = false;
        lvlmissionBT[4].enabled = false;
        lvlmissionBT[5].enabled = false;
        lvlmissionBT[6].enabled = false;
        lvlmissionBT[7].enabled = false;
        lvlmissionBT[8].enabled = false;
        lvlmissionBT[9].enabled = false;
        lvlmissionBT[10].enabled = false;
        lvlmissionBT[11].enabled = false;
        lvlmissionBT[12].enabled = false;
        lvlmissionBT[13].enabled = false;
        lvlmissionBT[14].enabled = false;

        playerarrow.SetActive(false);
    

        mission1.enabled = false;
        letsgoTXT.enabled = false;
        missionTopTXT.enabled = false;

        MisionLevelImage[0].enabled = false;
        MisionLevelImage[1].enabled = false;
        MisionLevelImage[2].enabled = false;
        MisionLevelImage[3].enabled = false;
        MisionLevelImage[4].enabled = false;
        MisionLevelImage[5].enabled = false;
        MisionLevelImage[6].enabled = false;
        MisionLevelImage[7].enabled = false;
        MisionLevelImage[8].enabled = false;
        MisionLevelImage[9].enabled = false;
        MisionLevelImage[10].enabled = false;
        MisionLevelImage[11].enabled = false;
        MisionLevelImage[12].enabled = false;
        MisionLevelImage[13].enabled = false;
        MisionLevelImage[14].enabled = false;
       
        // Cleared so that letsGo1 and DelayInMissionCanvas treat the player as on foot until
        // something sets it again.
        MapHandle.MeDrive = false;
    }

    /// <summary>
    /// Sets the stored level's goal, shows the objects that level plays with and starts what it
    /// needs, then plays the level's area track. Goals left at 0 count as met (see Update).
    /// </summary>
    void SetLevel()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key. In that case no branch matches, all
        // goals stay 0, and only the area track starts.
        int level = PlayerPrefs.GetInt("GRAND_LEVEL");
        if (level == 1)
        {
            citizen_target = 3;
            // Level 1 only: shows the fristalert canvas after 4 seconds, then hides it 7 seconds
            // later.
            StartCoroutine("fristalertdisplay");
        }
        else if (level == 2)
        {
            citizen_target = 3;
            pistolOBJ.SetActive(true);
        }
        else if (level == 3)
        {
            LevelTarget = 3;
        }
        else if (level == 4)
        {
            kali_bikeObj.SetActive(true);
        }
        else if (level == 5)
        {
            GF.SetActive(true);
            check_point1.SetActive(true);
        }
        else if (level == 6)
        {
            bag_man.SetActive(true);
        }
        else if (level == 7)
        {
            police_man.SetActive(true);
        }
        else if (level == 8)
        {
            bankman.SetActive(true);
        }
        else if (level == 9)
        {
            loot_Car.SetActive(true);
            LevelTarget = 3;
        }
        else if (level == 10)
        {
            girltakecar.SetActive(true);
            loot_Car.SetActive(true);
        }
        else if (level == 11)
        {
            checkpoint11.SetActive(true);
            LevelTarget = 3;
        }
        else if (level == 12)
        {
            check_point2.SetActive(true);
        }
        else if (level == 13)
        {
            LevelTarget = 3;
        }
        else if (level == 14)
        {
            policecar1.SetActive(true);
            policecar2.SetActive(true);
            LevelTarget = 3;
        }
        else if (level == 15)
        {
            // Level 15 sets no goals. Its completion comes from this 100-second timer, not from
            // Update.
            StartCoroutine("lastlevlfinish");
        }

        // Needs an active object named ForSound with a BGSound component. GameObject.Find returns
        // null otherwise, and GetComponent on that null throws.
        BGSound BSS = GameObject.Find("ForSound").GetComponent<BGSound>();
        BSS.PlayareaPlay1();
    }

    /// <summary>
    /// Button handler: plays the click sound, shows the mission text for the stored level, then
    /// hides it again through MissionOkBT. Levels outside 1 to 15 show no text but still start the
    /// timer.
    /// </summary>
    public void MissionBT()
    {
        FindSoundObj();

        int level = PlayerPrefs.GetInt("GRAND_LEVEL");
        if (level == 1)
        {
            lvlmissionBT[0].enabled = true;
        }
        else if (level == 2)
        {
            lvlmissionBT[1].enabled = true;
        }
        else if (level == 3)
        {
            lvlmissionBT[2].enabled = true;
        }
        else if (level == 4)
        {
            lvlmissionBT[3].enabled = true;
        }
        else if (level == 5)
        {
            lvlmissionBT[4].enabled = true;
        }
        else if (level == 6)
        {
            lvlmissionBT[5].enabled = true;
        }
        else if (level == 7)
        {
            lvlmissionBT[6].enabled = true;
        }
        else if (level == 8)
        {
            lvlmissionBT[7].enabled = true;
        }
        else if (level == 9)
        {
            lvlmissionBT[8].enabled = true;
        }
        else if (level == 10)
        {
            lvlmissionBT[9].enabled = true;
        }
        else if (level == 11)
        {
            lvlmissionBT[10].enabled = true;
        }
        else if (level == 12)
        {
            lvlmissionBT[11].enabled = true;
        }
        else if (level == 13)
        {
            lvlmissionBT[12].enabled = true;
        }
        else if (level == 14)
        {
            lvlmissionBT[13].enabled = true;
        }
        else if (level == 15)
        {
            lvlmissionBT[14].enabled = true;
        }


        StartCoroutine("MissionOkBT");
    }

    IEnumerator MissionOkBT()
    {
        // Restores normal time first, because a 6-second WaitForSeconds would never finish while
        // the briefing has time paused. All 15 texts are then hidden, whichever one was shown.
        Time.timeScale = 1;
        yield return new WaitForSeconds(6f);
        lvlmissionBT[0].enabled = false;
        lvlmissionBT[1].enabled = false;
        lvlmissionBT[2].enabled = false;
        lvlmissionBT[3].enabled = false;
        lvlmissionBT[4].enabled = false;
        lvlmissionBT[5].enabled = false;
        lvlmissionBT[6].enabled = false;
        lvlmissionBT[7].enabled = false;
        lvlmissionBT[8].enabled = false;
        lvlmissionBT[9].enabled = false;
        lvlmissionBT[10].enabled = false;
        lvlmissionBT[11].enabled = false;
        lvlmissionBT[12].enabled = false;
        lvlmissionBT[13].enabled = false;
        lvlmissionBT[14].enabled = false;
    }
	// Update is called once per frame
	
	void Update () {
        // Clamping keeps each counter from overshooting its goal, so the equality test below can
        // still match. For example, with LevelTarget 3, KILL_TARGET 4 is cut to 3 and the level
        // finishes.
        if (KILL_TARGET > LevelTarget)
        {
            KILL_TARGET = LevelTarget;
        }
        if (vehicle_target>vehicleGoal)
        {
            vehicle_target = vehicleGoal;
        }
        if (citizen_kill > citizen_target)
        {
            citizen_kill = citizen_target;
        }
        

        // All three pairs must be equal. A goal left at 0 matches its counter, because Update has
        // clamped that counter to 0.
        if (LevelTarget == KILL_TARGET && vehicleGoal == vehicle_target && citizen_target == citizen_kill)
        {
            Debug.Log("kill"+ KILL_TARGET);
            Debug.Log("level target" + LevelTarget);
           
                    

            // Levels 4 to 8, 10, 12 and 15 have no branch here, so they do nothing even when this
            // condition holds.
            int level = PlayerPrefs.GetInt("GRAND_LEVEL");
            if (level == 1)
            {
                if (!IsGameFinish)
                {
                    IsGameFinish=true;
                   
                    citizen_target = 0;
                    // Slow motion at 0.2 speed. StopSlowMotion waits 1.2 scaled seconds, which is
                    // 1.2 / 0.2 = 6 real seconds.
                    Time.timeScale = 0.2f;
                    StartCoroutine(StopSlowMotion());
                    playerarrow.SetActive(false);
                    // Spawns the "lvl_finish" prefab from Resources at a fixed position for each
                    // level, rotated 90 degrees on X. The clone's default name "lvl_finish(Clone)"
                    // is then replaced with "lvlfinishparticle".
                    GameObject go = Instantiate(Resources.Load("lvl_finish"), new Vector3(-455.59f, -12.7f, 260.52f), Quaternion.Euler(90, 0, 0)) as GameObject;
                    go.name = go.name.Replace("lvl_finish(Clone)", "lvlfinishparticle");
                }
            }
            else if (level == 2)
            {
                if (!IsGameFinish)
                {
                    IsGameFinish = true;
                   
                    citizen_target = 0;
                    Time.timeScale = 0.2f;
                    StartCoroutine(StopSlowMotion());
                    playerarrow.SetActive(false);
                    GameObject go = Instantiate(Resources.Load("lvl_finish"), new Vector3(-528.59f, -12.7f, 311.71f), Quaternion.Euler(90, 0, 0)) as GameObject;
                    go.name = go.name.Replace("lvl_finish(Clone)", "lvlfinishparticle");
                }
            }
           
            else if (level == 3)
            {
                if (!IsGameFinish)
                {
                    IsGameFinish = true;
                  
                    // Zeroing the goal makes the next frame clamp KILL_TARGET from 3 to 0, so the
                    // condition keeps holding and only the IsGameFinish guard stops a repeat.
                    LevelTarget = 0;
                    Time.timeScale = 0.2f;
                    StartCoroutine(StopSlowMotion());
                    playerarrow.SetActive(false);
                    GameObject go = Instantiate(Resources.Load("lvl_finish"), new Vector3(-512.4f, -12.7f, 365.17f), Quaternion.Euler(90, 0, 0)) as GameObject;
                    go.name = go.name.Replace("lvl_finish(Clone)", "lvlfinishparticle");
                }
            }
            
            else if (level == 9)
            {
                if (!IsGameFinish)
                {
                    IsGameFinish = true;
                  
                    LevelTarget = 0;
                    Time.timeScale = 0.2f;
                    StartCoroutine(StopSlowMotion());
                    playerarrow.SetActive(false);
                    GameObject go = Instantiate(Resources.Load("lvl_finish"), new Vector3(-543.05f, -12.7f, 256.81f), Quaternion.Euler(90, 0, 0)) as GameObject;
                    go.name = go.name.Replace("lvl_finish(Clone)", "lvlfinishparticle");
                }
            }
            else if (level == 11)
            {
                if (!IsGameFinish)
                {
                    IsGameFinish = true;
                  
                    LevelTarget = 0;
                    Time.timeScale = 0.2f;
                    StartCoroutine(StopSlowMotion());
                    playerarrow.SetActive(false);
                    GameObject go = Instantiate(Resources.Load("lvl_finish"), new Vector3(-503.45f, -12.7f, 349.03f), Quaternion.Euler(90, 0, 0)) as GameObject;
                    go.name = go.name.Replace("lvl_finish(Clone)", "lvlfinishparticle");
                }
            }

            else if (level == 13)
            {
                if (!IsGameFinish)
                {
                    IsGameFinish = true;
                   
                    LevelTarget = 0;
                    Time.timeScale = 0.2f;
                    StartCoroutine(StopSlowMotion());
                    playerarrow.SetActive(false);
                    GameObject go = Instantiate(Resources.Load("lvl_finish"), new Vector3(-536.3f, -12.7f, 263.2f), Quaternion.Euler(90, 0, 0)) as GameObject;
                    go.name = go.name.Replace("lvl_finish(Clone)", "lvlfinishparticle");
                }
            }
            else if (level == 14)
            {
                if (!IsGameFinish)
                {
                    IsGameFinish = true;
                 
                    LevelTarget = 0;
                    Time.timeScale = 0.2f;
                    StartCoroutine(StopSlowMotion());
                    // Level 14 alone moves from here straight to saving progress and the
                    // completion canvas.
                    levelUpValueSet();
                    

                }
            }
            
        }
    }
	
    /// <summary>
    /// Ends the slow motion started in Update. Because WaitForSeconds counts scaled time, this
    /// takes longer in real time while the scale is below 1.
    /// </summary>
    IEnumerator StopSlowMotion()
    {
       
        yield return new WaitForSeconds(1.2f);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Raises "unlockLevel" by one step only when the current level is not already below it. For
    /// example, level 14 with unlockLevel 14 stores 15, while unlockLevel 20 is left unchanged.
    /// Level 14 with unlockLevel 5 stores 6, not 15.
    /// </summary>
    public void levelUpValueSet()
    {
        int level = PlayerPrefs.GetInt("GRAND_LEVEL");
        int unlockLevel = PlayerPrefs.GetInt("unlockLevel");
        if ((level + 1) > unlockLevel)
        {
            PlayerPrefs.SetInt("unlockLevel", unlockLevel + 1);
        }

       

       
       
        // Started by name, so StopCoroutine would also have to use the string form to cancel it.
        StartCoroutine("DelayInLevelCmpltCanvas");
    }
    public void FindSoundObj()
    {
        BGSound BSS = GameObject.Find("ForSound").GetComponent<BGSound>();
        BSS.BTEffect();

    }
    /// <summary>
    /// Reloads the current scene at normal speed. The static counters are cleared again by Start in
    /// the reloaded instance.
    /// </summary>
    public void ReplayBT()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);

    }

    /// <summary>
    /// Resets time before loading "Splash", then asks the object named "Ads" to show an
    /// interstitial and hide the banner.
    /// </summary>
    public void HomeBT()
    {
        Time.timeScale =1;
        Application.LoadLevel("Splash");
        GoogleMobileAdsDemoScript handlead = GameObject.Find("Ads").GetComponent<GoogleMobileAdsDemoScript>();
        handlead.ShowIntersialGoogle();
        handlead.HideBannerAds();

    }

    /// <summary>
    /// Adds 1000 to "Total_Money" on every call, including at level 16. Only levels below 16
    /// advance, so level 15 becomes 16 and reloads "main"; at level 16 or above the scene stays
    /// loaded.
    /// </summary>
    public void NextLevelClick()
    {
        PlayerPrefs.SetInt("Total_Money", PlayerPrefs.GetInt("Total_Money") + 1000);
        int level = PlayerPrefs.GetInt("GRAND_LEVEL");
        if (level != 16)
        {
            if (level < 16)
            {
                PlayerPrefs.SetInt("GRAND_LEVEL", PlayerPrefs.GetInt("GRAND_LEVEL") + 1);
                Application.LoadLevel("main");
                Time.timeScale = 1;
            }
        }
    }

  

    /// <summary>
    /// Two parallel coroutines: one locks the button for 3 seconds, the other pays out only if a
    /// web request succeeds.
    /// </summary>
    public void FreeCoinsBT()
    {
        FindSoundObj();
        StartCoroutine("EnableFreecoinsBT");
        StartCoroutine("checkInternetConnectionFreeApp");
    }

    /// <summary>
    /// The coroutine resumes when the request finishes. An error string of null means success; then
    /// 100 coins are added, an interstitial is requested and the static adscheck flag is set. On
    /// error nothing changes.
    /// </summary>
    IEnumerator checkInternetConnectionFreeApp()
    {
       
        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error == null)
        {

            PlayerPrefs.SetInt("Total_Money", PlayerPrefs.GetInt("Total_Money") + 100);
            GoogleMobileAdsDemoScript GMA = GameObject.Find("Ads").GetComponent<GoogleMobileAdsDemoScript>();
            GMA.ShowIntersialGoogle();
            GoogleMobileAdsDemoScript.adscheck = true;
        }
    }
    public void rateusBT()
    {
        GoogleMobileAdsDemoScript GMA = GameObject.Find("Ads").GetComponent<GoogleMobileAdsDemoScript>();
        GMA.RateUs();
    }

    public void MoreGamesBT()
    {
        GoogleMobileAdsDemoScript GMA = GameObject.Find("Ads").GetComponent<GoogleMobileAdsDemoScript>();
        GMA.MoreGames();
    }
    
    /// <summary>
    /// Makes the button non-interactable for 3 scaled seconds, which limits repeated presses.
    /// </summary>
    IEnumerator EnableFreecoinsBT()
    {
        FreeBT.GetComponent<Button>().interactable = false;
        yield return new WaitForSeconds(3);
        FreeBT.GetComponent<Button>().interactable = true;
    }
    /// <summary>
    /// Handler for the briefing's go button. It restores time, hides the briefing and restores
    /// controls according to whether the player is driving.
    /// </summary>
    public void letsGo1()
    {
       
        Time.timeScale = 1;
        FindSoundObj();

      
        Hero HS = GameObject.Find("final_city").GetComponent<Hero>();
        missionBGImages.enabled = false;
        
            // All controls are enabled first. The MeDrive branch below then either turns them off
            // again or leaves them on.
            HS.kickBT.enabled = true;
            HS.punchBT.enabled = true;
            HS.fireBT.enabled = true;
            HS.DownBT.enabled = true; 
            HS.JumpBT.enabled = true;
            HS.joystick.SetActive(true);
        

        missioncanvas.enabled = false;
        

        if (MapHandle.MeDrive == true)
        {
            
           // While driving, on-foot controls stay hidden.
           HS.kickBT.enabled = false;
            HS.punchBT.enabled = false;
           HS.fireBT.enabled = false;
            HS.DownBT.enabled = false;
            HS.JumpBT.enabled = false;
            HS.joystick.SetActive(false);
        }
        else
        {
           
            // fireBT is not repeated here because the block above has already enabled it.
            HS.kickBT.enabled = true;
            HS.punchBT.enabled = true;
            HS.DownBT.enabled = true; 
            HS.JumpBT.enabled = true;

              HS.joystick.SetActive(true);
              GameObject player = GameObject.Find("mainPlayer");
            Controller3DExample c3d = player.GetComponent <Controller3DExample>();
            // Restores the movement speed that DelayInMissionCanvas set to 0.
            c3d.movementSpeed = 2f;
            PlayerDamage playerDamage = player.GetComponent<PlayerDamage>();
            // The stick button and the stick in hand are shown only when the PlayerDamage flag st1
            // is set, and hidden otherwise.
            if (playerDamage.st1 == true)
            {
                playerDamage.stickBT1.enabled = true;
                playerDamage.stickHand.SetActive(true);
            }
            else
            {
                playerDamage.stickBT1.enabled = false;
                playerDamage.stickHand.SetActive(false);
            }
           
        }

        // Shows or hides the player arrow for the level and hides that level's briefing image.
        // Arrow on: levels 2, 4, 6 to 11, 13 and 14; arrow off: levels 1, 3, 5, 12 and 15.
        int level = PlayerPrefs.GetInt("GRAND_LEVEL");
        if (level == 1)
        {

            playerarrow.SetActive(false);

            MisionLevelImage[0].enabled = false;
        }
        else if (level == 2)
        {
            playerarrow.SetActive(true);
            MisionLevelImage[1].enabled = false;
        }
        else if (level == 3)
        {
            playerarrow.SetActive(false);
            MisionLevelImage[2].enabled = false;
        }
        else if (level == 4)
        {
            playerarrow.SetActive(true);
            MisionLevelImage[3].enabled = false;
        }
        else if (level == 5)
        {
            playerarrow.SetActive(false);
            MisionLevelImage[4].enabled = false;
        }
        else if (level == 6)
        {
            playerarrow.SetActive(true);
            MisionLevelImage[5].enabled = false;
        }
        else if (level == 7)
        {
            playerarrow.SetActive(true);
            MisionLevelImage[6].enabled = false;
        }
        else if (level == 8)
        {
            playerarrow.SetActive(true);
            MisionLevelImage[7].enabled = false;
        }
        else if (level == 9)
        {
            playerarrow.SetActive(true);
            MisionLevelImage[8].enabled = false;
        }
        else if (level == 10)
        {
            playerarrow.SetActive(true);
            MisionLevelImage[9].enabled = false;
        }
        else if (level == 11)
        {
            playerarrow.SetActive(true);
            MisionLevelImage[10].enabled = false;
        }
        else if (level == 12)
        {
            playerarrow.SetActive(false);
            MisionLevelImage[11].enabled = false;
        }
        else if (level == 13)
        {
            playerarrow.SetActive(true);
            MisionLevelImage[12].enabled = false;
        }
        else if (level == 14)
        {
            playerarrow.SetActive(true);
            MisionLevelImage[13].enabled = false;
        }
        else if (level == 15)
        {
            playerarrow.SetActive(false);
            MisionLevelImage[14].enabled = false;
        }
        // Set again here even though it was already set at the start of this method.
        Time.timeScale = 1;
        missionTopTXT.enabled = false;
        letsgoTXT.enabled = false;
        mission1.enabled = false;
        letsGo.enabled = false;

       
    }
   

    /// <summary>
    /// Waits 15 scaled seconds after Start, then shows the briefing and pauses the game until
    /// letsGo1 runs.
    /// </summary>
    IEnumerator DelayInMissionCanvas()
    {
        yield return new WaitForSeconds(15f);
        letsGo.enabled = true;

        missioncanvas.enabled = true;
        letsgoTXT.enabled = true;
        missionTopTXT.enabled = true;

        missionBGImages.enabled = true;

        // Pausing stops Update-driven play and any scaled WaitForSeconds, including the 100-second
        // timer of level 15.
        Time.timeScale = 0;
        Hero HS = GameObject.Find("final_city").GetComponent<Hero>();

        HS.fireBT.enabled = false;
        HS.joystick.SetActive(false);

        // When on foot, the player is also frozen by zeroing its movement speed and switching to
        // the "kali_idle" animation.
        if (MapHandle.MeDrive == false)
        {
           
            Time.timeScale = 0;
            GameObject player = GameObject.Find("mainPlayer");
            Controller3DExample c3d = player.GetComponent<Controller3DExample>();
            c3d.movementSpeed = 0;

            player.GetComponent<Animation>().Stop();
            player.GetComponent<Animation>().Play("kali_idle");
        }

        // Each level 1 to 15 shows its briefing image here. Level 1 also shows mission1.
        int CurentLevel = PlayerPrefs.GetInt("GRAND_LEVEL");
        if (CurentLevel == 1)
        {
            mission1.enabled = true;
            MisionLevelImage[0].enabled = true;

        }
        else if (CurentLevel == 2)
        {
            Debug.Log("level2");
            MisionLevelImage[1].enabled = true;
        }
        else if (CurentLevel == 3)
        {

            MisionLevelImage[2].enabled = true;
        }
        else if (CurentLevel == 4)
        {

            MisionLevelImage[3].enabled = true;
        }
        else if (CurentLevel == 5)
        {

            MisionLevelImage[4].enabled = true;
        }
        else if (CurentLevel == 6)
        {

            MisionLevelImage[5].enabled = true;
        }
        else if (CurentLevel == 7)
        {

            MisionLevelImage[6].enabled = true;
        }
        else if (CurentLevel == 8)
        {

            MisionLevelImage[7].enabled = true;
        }
        else if (CurentLevel == 9)
        {


            MisionLevelImage[8].enabled = true;
        }
        else if (CurentLevel == 10)
        {

            MisionLevelImage[9].enabled = true;
        }
        else if (CurentLevel == 11)
        {

            MisionLevelImage[10].enabled = true;
        }
        else if (CurentLevel == 12)
        {

            MisionLevelImage[11].enabled = true;
        }
        else if (CurentLevel == 13)
        {

            MisionLevelImage[12].enabled = true;
        }
        else if (CurentLevel == 14)
        {

            MisionLevelImage[13].enabled = true;
        }
        else if (CurentLevel == 15)
        {

            MisionLevelImage[14].enabled = true;
        }
      

    }

    /// <summary>
    /// Plays the sound first, then after 3 scaled seconds shows the completion canvas, requests an
    /// interstitial and pauses time. NextLevelClick, ReplayBT and HomeBT each set Time.timeScale
    /// back to 1.
    /// </summary>
    IEnumerator DelayInLevelCmpltCanvas()
    {
        BGSound bs = GameObject.Find("ForSound").GetComponent<BGSound>();
        bs.weldonePlay();
        yield return new WaitForSeconds(3);
        levelCmpltcanvas.enabled = true;

        GoogleMobileAdsDemoScript ads = GameObject.Find("Ads").GetComponent<GoogleMobileAdsDemoScript>();
        Debug.Log("continue");
        ads.ShowIntersialGoogle();
        Time.timeScale = 0;

    }


    /// <summary>
    /// Level 1 alert: shows after 4 seconds, then a second coroutine hides it 7 seconds later.
    /// </summary>
    IEnumerator fristalertdisplay()
    {
        yield return new WaitForSeconds(4);
        fristalert.enabled = true;
        StartCoroutine("wrongcanvas_waitforsecond");
    }

    IEnumerator wrongcanvas_waitforsecond()
    {

        yield return new WaitForSeconds(7f);

        fristalert.enabled = false;
    }

    /// <summary>
    /// Level 15 completion: after 100 scaled seconds it calls levelUpValueSet on the gamehandle
    /// attached to "MapCamera". That instance may not be this one.
    /// </summary>
    IEnumerator  lastlevlfinish()
    {

        yield return new WaitForSeconds(100f);

        gamehandle gl = GameObject.Find("MapCamera").GetComponent<gamehandle>();

        gl.levelUpValueSet();

    }

    
}
