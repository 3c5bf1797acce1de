/*
 * Switches the player between walking and driving one of several scene vehicles, and sends
 * on-screen accelerator and brake presses to whichever vehicle is being driven. The vehicle in use
 * is an integer id kept in PlayerPrefs. CarTakeClick copies "Gangster_CurentVehicle" into
 * "Gangster_ChoosedVehicle", and RunClickDown, RunClickUp, BreakOn and BreakOff read that id to
 * pick a vehicle found by object name. HeroTakeClick reverses the switch, drops the player beside
 * the vehicle and resets both ids to 0, so the pedal handlers do nothing until another vehicle is
 * taken. Start resets this state, and the level number in "GRAND_LEVEL" chooses spawn positions
 * and which guide arrows and fire buttons appear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The public GameObject, Camera and RawImage fields are Inspector references. Start and the click
/// handlers dereference most of them without null checks, so each must be assigned in the scene.
/// </summary>
public class Hero : MonoBehaviour
{

    /// <summary>
    /// MainCam is enabled while a vehicle is driven and HeroCam while on foot, and CarTakeClick and
    /// HeroTakeClick always flip them as a pair. Start only disables MainCam, leaving HeroCam as
    /// the scene set it.
    /// </summary>
    public Camera MainCam, HeroCam;
    /// <summary>
    /// BT_CAR is hidden by Start, CarTakeClick and HeroTakeClick, and nothing here shows it.
    /// BT_PLAYER is enabled only by CarTakeClick and hidden again by HeroTakeClick.
    /// </summary>
    public RawImage BT_CAR;
    public RawImage BT_PLAYER;

    int FireTime;

    /// <summary>
    /// arrow_car1 to arrow_car8 pair with vehicle ids 1 to 8 in CarTakeClick. Each is shown when
    /// its car is taken, unless "lvl_finish" is 1 or the level is 1, 3 or 5. Start and
    /// HeroTakeClick hide all of them.
    /// </summary>
    public GameObject arrow_car1;
    public GameObject arrow_car2;
    public GameObject arrow_car3;
    public GameObject arrow_car4;
    public GameObject arrow_car5;
    public GameObject arrow_car6;
    public GameObject arrow_car7;
    public GameObject arrow_car8;
    /// <summary>
    /// lootcar_arrow belongs to vehicle id 10. On level 10, lootcarupdown_arrow plays its "arrowup"
    /// animation at spawn, is hidden once the loot car is taken, and is not shown again by
    /// HeroTakeClick.
    /// </summary>
    public GameObject lootcar_arrow;
    public GameObject lootcarupdown_arrow;

    /// <summary>
    /// SteeringWheel is enabled for every vehicle by CarTakeClick's general step, then turned back
    /// off by the bike and fly car branches, so only cars 1 to 8 and the loot car keep it.
    /// </summary>
    public RawImage SteeringWheel;
    /// <summary>
    /// The on-foot controls (joystick, kick, punch, jump, down, fire, stick, gun change) and the
    /// driving controls (accelerator, brake, steering wheel, bike buttons) are toggled as opposite
    /// sets by CarTakeClick and HeroTakeClick.
    /// </summary>
    public RawImage kickBT, punchBT, JumpBT, DownBT, fireBT, stickBT;
    public RawImage AccelaterBT, BreakBT;
    public GameObject changegun;
    public GameObject joystick;
    /// <summary>
    /// MainPlayer is the walking character. It is deactivated while driving and, on leaving a
    /// vehicle, moved to a point beside it.
    /// </summary>
    public GameObject MainPlayer;
    public RawImage leftBTBike, RightBTBike;
    /// <summary>
    /// BikeHero replaces curentHero only for vehicle id 9 and plays the "kali_seat" clip while
    /// riding. HeroTakeClick always reverses that swap, whichever vehicle was used.
    /// </summary>
    public GameObject BikeHero, curentHero;
    /// <summary>
    /// BikeGirl is hidden at start and again whenever a vehicle is taken, and nothing here shows
    /// it.
    /// </summary>
    public GameObject BikeGirl;
    public Renderer R1;
    private bool animcheck, animcheck1 = true;

    /// <summary>
    /// flycar1POS is moved by possion1 to a spot chosen per level. Levels 4, 7, 10, 12, 14 and 15
    /// leave it where the scene placed it.
    /// </summary>
    public GameObject flycar1POS;
    /// <summary>
    /// flyON is shown when the fly car (id 11) is taken. Start and HeroTakeClick hide both images,
    /// and flyOFF is never shown here.
    /// </summary>
    public RawImage flyON, flyOFF;

    // Use this for initialization
    void Start()
    {
        // The scene opens in walking state: the vehicle camera and every driving control start
        // off, whatever state those objects had in the scene.
        MainCam.enabled = false;

        BT_CAR.enabled = false;
        BT_PLAYER.enabled = false;
        AccelaterBT.enabled = false;
        BreakBT.enabled = false;
        SteeringWheel.enabled = false;
        BikeHero.SetActive(false);
        leftBTBike.enabled = false;
        RightBTBike.enabled = false;

        BikeGirl.SetActive(false);

        // Both vehicle ids go to 0 before anything reads them, because PlayerPrefs persist between
        // sessions and an old id would otherwise let pedal clicks drive a vehicle the player never
        // entered.
        PlayerPrefs.SetInt("Gangster_CurentVehicle", 0);
        PlayerPrefs.SetInt("Gangster_ChoosedVehicle", 0);



        // Every guide arrow starts hidden, and CarTakeClick shows only the one for the car taken.
        arrow_car1.SetActive(false);
        arrow_car2.SetActive(false);
        arrow_car3.SetActive(false);
        arrow_car4.SetActive(false);
        arrow_car5.SetActive(false);
        arrow_car6.SetActive(false);
        arrow_car7.SetActive(false);
        arrow_car8.SetActive(false);
        lootcar_arrow.SetActive(false);
        // The fire button starts enabled here, while HeroTakeClick re-enables it only on certain
        // levels.
        fireBT.enabled = true;

        // Places the player for the current level. joystrickM then hides the joystick and brings
        // it back a moment later.
        possion1();
        joystrickM();

        flyON.enabled = false;
        flyOFF.enabled = false;
        // "lvl_finish" is cleared here, so CarTakeClick shows the car arrows unless the key is set
        // to 1 during play. Nothing in this class sets it to 1.
        PlayerPrefs.SetInt("lvl_finish", 0);

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Hides the joystick at once and starts joystrickdelay by its string name, which must match
    /// the coroutine method exactly. A second call within 0.1 seconds starts a second coroutine,
    /// and both reactivate the joystick.
    /// </summary>
    public void joystrickM()
    {
        joystick.SetActive(false);
        StartCoroutine("joystrickdelay");
    }

    IEnumerator joystrickdelay()
    {
        // WaitForSeconds counts scaled time, so with Time.timeScale at 0 the joystick stays hidden
        // until time runs again. The coroutine also stops if this object is deactivated before it
        // finishes.
        yield return new WaitForSeconds(0.1f);
        joystick.SetActive(true);
    }

    /// <summary>
    /// Sets the player's spawn rotation and position, and on most levels the flycar1POS position,
    /// from hard-coded coordinates chosen by "GRAND_LEVEL". A missing key reads as 0, and 0 or any
    /// value above 15 matches no branch, leaving everything at its scene position. For example,
    /// level 2 turns the player 180 degrees about Y and moves both objects, while level 4 moves
    /// only the player.
    /// </summary>
    public void possion1()
    {


        int lvlnumbers = PlayerPrefs.GetInt("GRAND_LEVEL");

        if (lvlnumbers == 1)
        {
            MainPlayer.transform.position = new Vector3(-505.3f, -12.81f, 319.3f);
            MainPlayer.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            flycar1POS.transform.position = new Vector3(-449.24f, -12.26f, 237.2f);
        }
        else if (lvlnumbers == 2)
        {
            MainPlayer.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            MainPlayer.transform.position = new Vector3(-472.35f, -12.81f, 173.08f);
            flycar1POS.transform.position = new Vector3(-474f, -12f, 259.1f);
        }
        else if (lvlnumbers == 3)
        {
            MainPlayer.transform.rotation = Quaternion.Euler(0, 0, 0f);
            MainPlayer.transform.position = new Vector3(-408.3f, -12.85f, 315.8f);
            flycar1POS.transform.position = new Vector3(-473.04f, -12f, 223.84f);
        }

        else if (lvlnumbers == 4)
        {
            MainPlayer.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            MainPlayer.transform.position = new Vector3(-488.4f, -12.81f, 202.7f);
        }
        else if (lvlnumbers == 5)
        {
            MainPlayer.transform.rotation = Quaternion.Euler(0, 45, 0);
            MainPlayer.transform.position = new Vector3(-560.93f, -12.8f, 204.68f);
            flycar1POS.transform.position = new Vector3(-499.7f, -12f, 314.8f);
        }
        else if (lvlnumbers == 6)
        {
            MainPlayer.transform.rotation = Quaternion.Euler(0, 45, 0);
            MainPlayer.transform.position = new Vector3(-500.52f, -12.81f, 362.86f);
            flycar1POS.transform.position = new Vector3(-401.85f, -12f, 223.84f);
        }
        else if (lvlnumbers == 7)
        {
            MainPlayer.transform.rotation = Quaternion.Euler(0, 45, 0);
            MainPlayer.transform.position = new Vector3(-516, -12.81f, 238);
        }
        else if (lvlnumbers == 8)
        {
            MainPlayer.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            MainPlayer.transform.position = new Vector3(-505.67f, -12.81f, 176.04f);
            flycar1POS.transform.position = new Vector3(-394.7f, -12f, 257.7f);
        }
        else if (lvlnumbers == 9)
        {
            MainPlayer.transform.rotation = Quaternion.Euler(0, 45, 0);
            MainPlayer.transform.position = new Vector3(-411.20f, -12.81f, 233.8f);
            flycar1POS.transform.position = new Vector3(-541f, -12f, 300.4f);
        }
        else if (lvlnumbers == 10)
        {
            MainPlayer.transform.rotation = Quaternion.Euler(0, 90, 0);
            MainPlayer.transform.position = new Vector3(-546.2f, -12.85f, 254.05f);
            // Level 10 moves no fly car marker. It plays "arrowup" instead, which needs an
            // Animation component holding that clip on lootcarupdown_arrow.
            lootcarupdown_arrow.GetComponent<Animation>().Play("arrowup");
        }
        else if (lvlnumbers == 11)
        {
            MainPlayer.transform.rotation = Quaternion.Euler(0, 45, 0);
            MainPlayer.transform.position = new Vector3(-508.5f, -12.81f, 256.5f);
            flycar1POS.transform.position = new Vector3(-408.6f, -12f, 306.3f);
        }
        else if (lvlnumbers == 12)
        {
            MainPlayer.transform.rotation = Quaternion.Euler(0, 45, 0);
            MainPlayer.transform.position = new Vector3(-495.5f, -12.81f, 319.5f);
        }
        else if (lvlnumbers == 13)
        {
            MainPlayer.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            MainPlayer.transform.position = new Vector3(-402.85f, -12.81f, 311.5f);
            flycar1POS.transform.position = new Vector3(-463.6f, -12f, 224.6f);
        }

        else if (lvlnumbers == 14)
        {
            // Levels 14 and 15 use a different y height from the other levels and move only the
            // player.
            MainPlayer.transform.rotation = Quaternion.Euler(0f, 45f, 0f);
            MainPlayer.transform.position = new Vector3(-845.6693f, -8.075f, 52.87f);
        }
        else if (lvlnumbers == 15)
        {
            MainPlayer.transform.rotation = Quaternion.Euler(0f, 45f, 0f);
            MainPlayer.transform.position = new Vector3(-878.4f, -8.065f, 66.4f);
        }
    }

    //Car and bike Active Function

    public void RunClickDown()
    {
        // Accelerator press handler. For cars 1 to 8 and the loot car it sets accelerate and
        // clears brake, so the two flags never start out both true. The bike and the fly car get
        // method calls instead. Id 0 and unknown ids do nothing. Each branch looks its vehicle up
        // with GameObject.Find, which returns only active objects, so the vehicle must be active
        // or GetComponent throws.
        int cars_ID = PlayerPrefs.GetInt("Gangster_ChoosedVehicle");

        if (cars_ID == 0)
        {

        }
        else if (cars_ID == 1)
        {
            GameObject VT = GameObject.Find("AI_Car_1");
            Car1 AJ = VT.GetComponent<Car1>();
            AJ.IsAccelator = true;
            AJ.IsBreak = false;
        }

        else if (cars_ID == 2)
        {
            GameObject VT = GameObject.Find("AI_Car_2");
            Car2 AJ = VT.GetComponent<Car2>();
            AJ.IsAccelator = true;
            AJ.IsBreak = false;
        }
        else if (cars_ID == 3)
        {
            GameObject VT = GameObject.Find("AI_Car_3");
            Car3 AJ = VT.GetComponent<Car3>();
            AJ.IsAccelator = true;
            AJ.IsBreak = false;
        }
        else if (cars_ID == 4)
        {
            GameObject VT = GameObject.Find("AI_Car_4");
            Car4 AJ = VT.GetComponent<Car4>();
            AJ.IsAccelator = true;
            AJ.IsBreak = false;
        }

        else if (cars_ID == 5)
        {

            GameObject VT = GameObject.Find("AI_Car_5");
            Car5 AJ = VT.GetComponent<Car5>();
            AJ.IsAccelator = true;
            AJ.IsBreak = false;
        }
        else if (cars_ID == 6)
        {

            GameObject VT = GameObject.Find("AI_Car_6");
            car6 AJ = VT.GetComponent<car6>();
            AJ.IsAccelator = true;
            AJ.IsBreak = false;
        }
        else if (cars_ID == 7)
        {
            GameObject VT = GameObject.Find("AI_Car_7");
            Car7 AJ = VT.GetComponent<Car7>();
            AJ.IsAccelator = true;
            AJ.IsBreak = false;
        }
        else if (cars_ID == 8)
        {
            GameObject VT = GameObject.Find("AI_Car_8");
            Car8 AJ = VT.GetComponent<Car8>();
            AJ.IsAccelator = true;
            AJ.IsBreak = false;
        }
        else if (cars_ID == 9)
        {
            Debug.Log("rightdoen");
            // The bike's press calls AccelerationDown, which is paired with AccelerationUp in
            // RunClickUp.
            GameObject VT = GameObject.Find("kali_bike");
            RealBikeDrive AJ = VT.GetComponent<RealBikeDrive>();
            AJ.AccelerationDown();
        }

        else if (cars_ID == 10)
        {
            GameObject VT = GameObject.Find("loot_car");
            loot_Car AJ = VT.GetComponent<loot_Car>();
            AJ.IsAccelator = true;
            AJ.IsBreak = false;
        }
        else if (cars_ID == 11)
        {
            Debug.Log("flufaf");
            // The fly car's accelerator goes through DriveMe.LiverDown, which is paired with
            // LiverUp on release.
            GameObject VT = GameObject.Find("flycar_1");
            DriveMe AJ = VT.GetComponent<DriveMe>();
            AJ.LiverDown();
        }
    }

    /// <summary>
    /// Accelerator release handler. It clears only the accelerate flag and leaves brake as it is.
    /// Example: hold the accelerator (accelerate true, brake false), press brake (BreakOn: brake
    /// true, accelerate false), release the accelerator (accelerate stays false), release brake
    /// (brake false). Both flags end false until the accelerator is pressed again.
    /// </summary>
    public void RunClickUp()
    {
        int cars_ID = PlayerPrefs.GetInt("Gangster_ChoosedVehicle");


        if (cars_ID == 0)
        {

        }
        else if (cars_ID == 1)
        {
            GameObject VT = GameObject.Find("AI_Car_1");
            Car1 AJ = VT.GetComponent<Car1>();
            AJ.IsAccelator = false;
        }
        else if (cars_ID == 2)
        {
            GameObject VT = GameObject.Find("AI_Car_2");
            Car2 AJ = VT.GetComponent<Car2>();
            AJ.IsAccelator = false;
        }
        else if (cars_ID == 3)
        {
            GameObject VT = GameObject.Find("AI_Car_3");
            Car3 AJ = VT.GetComponent<Car3>();
            AJ.IsAccelator = false;
        }
        else if (cars_ID == 4)
        {
            GameObject VT = GameObject.Find("AI_Car_4");
            Car4 AJ = VT.GetComponent<Car4>();
            AJ.IsAccelator = false;
        }

        else if (cars_ID == 5)
        {

            GameObject VT = GameObject.Find("AI_Car_5");
            Car5 AJ = VT.GetComponent<Car5>();
            AJ.IsAccelator = false;
        }
        else if (cars_ID == 6)
        {

            GameObject VT = GameObject.Find("AI_Car_6");
            car6 AJ = VT.GetComponent<car6>();
            AJ.IsAccelator = false;
        }
        else if (cars_ID == 7)
        {
            GameObject VT = GameObject.Find("AI_Car_7");
            Car7 AJ = VT.GetComponent<Car7>();
            AJ.IsAccelator = false;
        }
        else if (cars_ID == 8)
        {
            GameObject VT = GameObject.Find("AI_Car_8");
            Car8 AJ = VT.GetComponent<Car8>();
            AJ.IsAccelator = false;
        }

        else if (cars_ID == 9)
        {
            Debug.Log("rightUP");
            GameObject VT = GameObject.Find("kali_bike");
            RealBikeDrive AJ = VT.GetComponent<RealBikeDrive>();
            AJ.AccelerationUp();
        }
        else if (cars_ID == 10)
        {
            GameObject VT = GameObject.Find("loot_car");
            loot_Car AJ = VT.GetComponent<loot_Car>();
            AJ.IsAccelator = false;

        }
        else if (cars_ID == 11)
        {
            GameObject VT = GameObject.Find("flycar_1");
            DriveMe AJ = VT.GetComponent<DriveMe>();
            AJ.LiverUp();
        }
    }

    /// <summary>
    /// Brake press handler. It sets brake and clears accelerate, so braking overrides a held
    /// accelerator, and releasing the brake later does not restore acceleration. There is no
    /// explicit id 0 branch here, but 0 still matches nothing.
    /// </summary>
    public void BreakOn()
    {
        int cars_ID = PlayerPrefs.GetInt("Gangster_ChoosedVehicle");

        if (cars_ID == 1)
        {
            GameObject VT = GameObject.Find("AI_Car_1");
            Car1 AJ = VT.GetComponent<Car1>();
            AJ.IsBreak = true;
            AJ.IsAccelator = false;
        }
        else if (cars_ID == 2)
        {
            GameObject VT = GameObject.Find("AI_Car_2");
            Car2 AJ = VT.GetComponent<Car2>();
            AJ.IsBreak = true;
            AJ.IsAccelator = false;
        }
        else if (cars_ID == 3)
        {
            GameObject VT = GameObject.Find("AI_Car_3");
            Car3 AJ = VT.GetComponent<Car3>();
            AJ.IsBreak = true;
            AJ.IsAccelator = false;
        }
        else if (cars_ID == 4)
        {
            GameObject VT = GameObject.Find("AI_Car_4");
            Car4 AJ = VT.GetComponent<Car4>();
            AJ.IsBreak = true;
            AJ.IsAccelator = false;
        }

        else if (cars_ID == 5)
        {

            GameObject VT = GameObject.Find("AI_Car_5");
            Car5 AJ = VT.GetComponent<Car5>();
            AJ.IsBreak = true;
            AJ.IsAccelator = false;
        }
        else if (cars_ID == 6)
        {

            GameObject VT = GameObject.Find("AI_Car_6");
            car6 AJ = VT.GetComponent<car6>();
            AJ.IsBreak = true;
            AJ.IsAccelator = false;
        }
        else if (cars_ID == 7)
        {
            GameObject VT = GameObject.Find("AI_Car_7");
            Car7 AJ = VT.GetComponent<Car7>();
            AJ.IsBreak = true;
            AJ.IsAccelator = false;
        }
        else if (cars_ID == 8)
        {
            GameObject VT = GameObject.Find("AI_Car_8");
            Car8 AJ = VT.GetComponent<Car8>();
            AJ.IsBreak = true;
            AJ.IsAccelator = false;
        }


        else if (cars_ID == 9)
        {
            Debug.Log("rhdghd");
            GameObject VT = GameObject.Find("kali_bike");
            RealBikeDrive AJ = VT.GetComponent<RealBikeDrive>();
            // For the bike the brake button calls ReverseDown, which is paired with ReverseUp in
            // BreakOff.
            AJ.ReverseDown();
        }
        else if (cars_ID == 10)
        {
            GameObject VT = GameObject.Find("loot_car");
            loot_Car AJ = VT.GetComponent<loot_Car>();
            AJ.IsBreak = true;
            AJ.IsAccelator = false;
        }
        else if (cars_ID == 11)
        {
            GameObject VT = GameObject.Find("flycar_1");
            DriveMe AJ = VT.GetComponent<DriveMe>();
            AJ.BreakDown();
        }
    }

    /// <summary>
    /// Brake release handler. It clears only the brake flag, mirroring RunClickUp, and leaves
    /// accelerate as BreakOn left it.
    /// </summary>
    public void BreakOff()
    {
        int cars_ID = PlayerPrefs.GetInt("Gangster_ChoosedVehicle");

        if (cars_ID == 1)
        {
            GameObject VT = GameObject.Find("AI_Car_1");
            Car1 AJ = VT.GetComponent<Car1>();
            AJ.IsBreak = false;
        }
        else if (cars_ID == 2)
        {
            GameObject VT = GameObject.Find("AI_Car_2");
            Car2 AJ = VT.GetComponent<Car2>();
            AJ.IsBreak = false;
        }
        else if (cars_ID == 3)
        {
            GameObject VT = GameObject.Find("AI_Car_3");
            Car3 AJ = VT.GetComponent<Car3>();
            AJ.IsBreak = false;
        }
        else if (cars_ID == 4)
        {
            GameObject VT = GameObject.Find("AI_Car_4");
            Car4 AJ = VT.GetComponent<Car4>();
            AJ.IsBreak = false;
        }

        else if (cars_ID == 5)
        {

            GameObject VT = GameObject.Find("AI_Car_5");
            Car5 AJ = VT.GetComponent<Car5>();
            AJ.IsBreak = false;
        }
        else if (cars_ID == 6)
        {

            GameObject VT = GameObject.Find("AI_Car_6");
            car6 AJ = VT.GetComponent<car6>();
            AJ.IsBreak = false;
        }
        else if (cars_ID == 7)
        {
            GameObject VT = GameObject.Find("AI_Car_7");
            Car7 AJ = VT.GetComponent<Car7>();
            AJ.IsBreak = false;
        }
        else if (cars_ID == 8)
        {
            GameObject VT = GameObject.Find("AI_Car_8");
            Car8 AJ = VT.GetComponent<Car8>();
            AJ.IsBreak = false;
        }


        else if (cars_ID == 9)
        {


            GameObject VT = GameObject.Find("kali_bike");
            RealBikeDrive AJ = VT.GetComponent<RealBikeDrive>();
            AJ.ReverseUp();
        }
        else if (cars_ID == 10)
        {
            GameObject VT = GameObject.Find("loot_car");
            loot_Car AJ = VT.GetComponent<loot_Car>();
            AJ.IsBreak = false;
        }
        else if (cars_ID == 11)
        {
            GameObject VT = GameObject.Find("flycar_1");
            DriveMe AJ = VT.GetComponent<DriveMe>();
            AJ.BreakUp();
        }
    }

    /// <summary>
    /// Runs only when the bike (id 9) is taken. After 120 seconds of scaled time it finds
    /// "MapCamera" and calls levelUpValueSet on its gamehandle. HeroTakeClick does not stop this
    /// coroutine, so the call happens even after the player leaves the bike. Taking the bike twice
    /// starts two timers, and each one makes the call.
    /// </summary>
    IEnumerator lvl4_finish()
    {
        yield return new WaitForSeconds(120f);

        gamehandle gl = GameObject.Find("MapCamera").GetComponent<gamehandle>();
        gl.levelUpValueSet();

    }

    /// <summary>
    /// Enters the vehicle whose id is in "Gangster_CurentVehicle". The id is copied into
    /// "Gangster_ChoosedVehicle" first because the branch below and every pedal handler read the
    /// chosen key. The on-foot controls are hidden and the driving controls shown before the
    /// per-vehicle branch, which may then adjust them. If the id is 0 or above 11, no branch runs,
    /// yet the player is still hidden and the car camera enabled.
    /// </summary>
    public void CarTakeClick()
    {
        PlayerPrefs.SetInt("Gangster_ChoosedVehicle", PlayerPrefs.GetInt("Gangster_CurentVehicle"));

        joystick.SetActive(false);
        kickBT.enabled = false;
        punchBT.enabled = false;
        JumpBT.enabled = false;
        DownBT.enabled = false;
        fireBT.enabled = false;
        stickBT.enabled = false;
        changegun.SetActive(false);


        AccelaterBT.enabled = true;
        BreakBT.enabled = true;
        SteeringWheel.enabled = true;


        MainPlayer.SetActive(false);
        BikeGirl.SetActive(false);

        int cars_ID = PlayerPrefs.GetInt("Gangster_ChoosedVehicle");
        // Cars 1 to 8 follow the same steps. Each car is marked as user-driven and no longer
        // runnable, and its name and the driving flag go into MapHandle's static fields. Its arrow
        // is then shown, the level rule applied, and the engine sound started with MAXSPEED 45.
        if (cars_ID == 1)
        {
            GameObject VT = GameObject.Find("AI_Car_1");
            Car1 AJ = VT.GetComponent<Car1>();
            AJ.IsDriveUser = true;
            AJ.IsRunnable = false;
            MapHandle.DriveName = "AI_Car_1";
            MapHandle.MeDrive = true;
            // The arrow is shown only while "lvl_finish" is not 1, and the three checks below hide
            // it again on levels 1, 3 and 5. Example: level 3 with "lvl_finish" at 0 turns
            // arrow_car1 on and then off in the same call, so it ends hidden. Level 2 leaves it
            // shown.
            if (PlayerPrefs.GetInt("lvl_finish") != 1)
            {
                arrow_car1.SetActive(true);
            }
            int lvlnumbers = PlayerPrefs.GetInt("GRAND_LEVEL");
            if (lvlnumbers == 1)
            {
                arrow_car1.SetActive(false);
            }
            if (lvlnumbers == 3)
            {
                arrow_car1.SetActive(false);
            }
            if (lvlnumbers == 5)
            {
                arrow_car1.SetActive(false);
            }



            // The engine sound needs an active object named "ForSound" with a BGSound component.
            // MAXSPEED is set before StartCarEngineSound is called.
            GameObject ForsoundObj = GameObject.Find("ForSound");
            BGSound bg_sound = ForsoundObj.GetComponent<BGSound>();

            bg_sound.MAXSPEED = 45;
            bg_sound.StartCarEngineSound();
        }
        else if (cars_ID == 2)
        {
            GameObject VT = GameObject.Find("AI_Car_2");
            Car2 AJ = VT.GetComponent<Car2>();
            AJ.IsDriveUser = true;
            AJ.IsRunnable = false;
            MapHandle.MeDrive = true;
            MapHandle.DriveName = "AI_Car_2";
            if (PlayerPrefs.GetInt("lvl_finish") != 1)
            {
                arrow_car2.SetActive(true);
            }
            int lvlnumbers = PlayerPrefs.GetInt("GRAND_LEVEL");
            if (lvlnumbers == 1)
            {
                arrow_car2.SetActive(false);
            }
            if (lvlnumbers == 3)
            {
                arrow_car2.SetActive(false);
            }
            if (lvlnumbers == 5)
            {
                arrow_car2.SetActive(false);
            }

            GameObject ForsoundObj = GameObject.Find("ForSound");
            BGSound bg_sound = ForsoundObj.GetComponent<BGSound>();

            bg_sound.MAXSPEED = 45;
            bg_sound.StartCarEngineSound();
        }
        else if (cars_ID == 3)
        {
            GameObject VT = GameObject.Find("AI_Car_3");
            Car3 AJ = VT.GetComponent<Car3>();
            AJ.IsDriveUser = true;
            AJ.IsRunnable = false;
            MapHandle.MeDrive = true;
            MapHandle.DriveName = "AI_Car_3";
            if (PlayerPrefs.GetInt("lvl_finish") != 1)
            {
                arrow_car3.SetActive(true);
            }
            int lvlnumbers = PlayerPrefs.GetInt("GRAND_LEVEL");
            if (lvlnumbers == 1)
            {
                arrow_car3.SetActive(false);
            }
            if (lvlnumbers == 3)
            {
                arrow_car3.SetActive(false);
            }
            if (lvlnumbers == 5)
            {
                arrow_car3.SetActive(false);
            }

            GameObject ForsoundObj = GameObject.Find("ForSound");
            BGSound bg_sound = ForsoundObj.GetComponent<BGSound>();

            bg_sound.MAXSPEED = 45;
            bg_sound.StartCarEngineSound();

        }
        else if (cars_ID == 4)
        {
            GameObject VT = GameObject.Find("AI_Car_4");
            Car4 AJ = VT.GetComponent<Car4>();
            AJ.IsDriveUser = true;
            AJ.IsRunnable = false;
            MapHandle.MeDrive = true;
            MapHandle.DriveName = "AI_Car_4";
            if (PlayerPrefs.GetInt("lvl_finish") != 1)
            {
                arrow_car4.SetActive(true);
            }
            int lvlnumbers = PlayerPrefs.GetInt("GRAND_LEVEL");
            if (lvlnumbers == 1)
            {
                arrow_car4.SetActive(false);
            }
            if (lvlnumbers == 3)
            {
                arrow_car4.SetActive(false);
            }
            if (lvlnumbers == 5)
            {
                arrow_car4.SetActive(false);
            }
            GameObject ForsoundObj = GameObject.Find("ForSound");
            BGSound bg_sound = ForsoundObj.GetComponent<BGSound>();

            bg_sound.MAXSPEED = 45;
            bg_sound.StartCarEngineSound();
        }
        else if (cars_ID == 5)
        {
            GameObject VT = GameObject.Find("AI_Car_5");
            Car5 AJ = VT.GetComponent<Car5>();
            AJ.IsDriveUser = true;
            AJ.IsRunnable = false;
            MapHandle.MeDrive = true;
            MapHandle.DriveName = "AI_Car_5";
            if (PlayerPrefs.GetInt("lvl_finish") != 1)
            {
                arrow_car5.SetActive(true);
            }
            int lvlnumbers = PlayerPrefs.GetInt("GRAND_LEVEL");
            if (lvlnumbers == 1)
            {
                arrow_car5.SetActive(false);
            }
            if (lvlnumbers == 3)
            {
                arrow_car5.SetActive(false);
            }
            if (lvlnumbers == 5)
            {
                arrow_car5.SetActive(false);
            }
            GameObject ForsoundObj = GameObject.Find("ForSound");
            BGSound bg_sound = ForsoundObj.GetComponent<BGSound>();

            bg_sound.MAXSPEED = 45;
            bg_sound.StartCarEngineSound();
        }
        else if (cars_ID == 6)
        {
            GameObject VT = GameObject.Find("AI_Car_6");
            car6 AJ = VT.GetComponent<car6>();
            AJ.IsDriveUser = true;
            AJ.IsRunnable = false;
            MapHandle.MeDrive = true;
            MapHandle.DriveName = "AI_Car_6";
            if (PlayerPrefs.GetInt("lvl_finish") != 1)
            {
                arrow_car6.SetActive(true);
            }
            int lvlnumbers = PlayerPrefs.GetInt("GRAND_LEVEL");
            if (lvlnumbers == 1)
            {
                arrow_car6.SetActive(false);
            }
            if (lvlnumbers == 3)
            {
                arrow_car6.SetActive(false);
            }
            if (lvlnumbers == 5)
            {
                arrow_car6.SetActive(false);
            }
            GameObject ForsoundObj = GameObject.Find("ForSound");
            BGSound bg_sound = ForsoundObj.GetComponent<BGSound>();

            bg_sound.MAXSPEED = 45;
            bg_sound.StartCarEngineSound();
        }
        else if (cars_ID == 7)
        {
            GameObject VT = GameObject.Find("AI_Car_7");
            Car7 AJ = VT.GetComponent<Car7>();
            AJ.IsDriveUser = true;
            AJ.IsRunnable = false;
            MapHandle.MeDrive = true;
            MapHandle.DriveName = "AI_Car_7";
            if (PlayerPrefs.GetInt("lvl_finish") != 1)
            {
                arrow_car7.SetActive(true);
            }
            int lvlnumbers = PlayerPrefs.GetInt("GRAND_LEVEL");
            if (lvlnumbers == 1)
            {
                arrow_car7.SetActive(false);
            }
            if (lvlnumbers == 3)
            {
                arrow_car7.SetActive(false);
            }
            if (lvlnumbers == 5)
            {
                arrow_car7.SetActive(false);
            }
            GameObject ForsoundObj = GameObject.Find("ForSound");
            BGSound bg_sound = ForsoundObj.GetComponent<BGSound>();

            bg_sound.MAXSPEED = 45;
            bg_sound.StartCarEngineSound();
        }
        else if (cars_ID == 8)
        {
            GameObject VT = GameObject.Find("AI_Car_8");
            Car8 AJ = VT.GetComponent<Car8>();
            AJ.IsDriveUser = true;
            AJ.IsRunnable = false;
            MapHandle.MeDrive = true;
            MapHandle.DriveName = "AI_Car_8";
            if (PlayerPrefs.GetInt("lvl_finish") != 1)
            {
                arrow_car8.SetActive(true);
            }
            int lvlnumbers = PlayerPrefs.GetInt("GRAND_LEVEL");
            if (lvlnumbers == 1)
            {
                arrow_car8.SetActive(false);
            }
            if (lvlnumbers == 3)
            {
                arrow_car8.SetActive(false);
            }
            if (lvlnumbers == 5)
            {
                arrow_car8.SetActive(false);
            }
            GameObject ForsoundObj = GameObject.Find("ForSound");
            BGSound bg_sound = ForsoundObj.GetComponent<BGSound>();

            bg_sound.MAXSPEED = 45;
            bg_sound.StartCarEngineSound();
        }
        else if (cars_ID == 9)
        {
            // The bike sets MapHandle.DriveName but not MapHandle.MeDrive, unlike the other
            // vehicles, so MeDrive keeps whatever value it had before.
            GameObject VT = GameObject.Find("kali_bike");
            RealBikeDrive AJ = VT.GetComponent<RealBikeDrive>();
            AJ.IsDriveUser = true;
            AJ.IsRunnable = false;
            leftBTBike.enabled = true;
            RightBTBike.enabled = true;
            MapHandle.DriveName = "kali_bike";



            // The steering wheel enabled above is turned off again for the bike, which uses the
            // left and right bike buttons, and the rider model replaces curentHero.
            SteeringWheel.enabled = false;
            curentHero.SetActive(false);
            BikeHero.SetActive(true);
            BikeHero.GetComponent<Animation>().CrossFade("kali_seat");
            GameObject ForsoundObj = GameObject.Find("ForSound");
            BGSound bg_sound = ForsoundObj.GetComponent<BGSound>();

            bg_sound.BikeEnginePlay();
            // The bike is the only vehicle that starts the 120-second lvl4_finish timer.
            StartCoroutine("lvl4_finish");
        }
        else if (cars_ID == 10)
        {
            GameObject VT = GameObject.Find("loot_car");
            loot_Car AJ = VT.GetComponent<loot_Car>();
            AJ.IsDriveUser = true;
            AJ.IsRunnable = false;
            MapHandle.MeDrive = true;
            MapHandle.DriveName = "loot_car";
            // The loot car arrow is shown without checking "lvl_finish", unlike arrows 1 to 8, and
            // is hidden again on levels 1, 3 and 5.
            lootcar_arrow.SetActive(true);
            lootcarupdown_arrow.SetActive(false);

            int lvlnumbers = PlayerPrefs.GetInt("GRAND_LEVEL");
            if (lvlnumbers == 1)
            {
                lootcar_arrow.SetActive(false);
            }
            if (lvlnumbers == 3)
            {
                lootcar_arrow.SetActive(false);
            }
            if (lvlnumbers == 5)
            {
                lootcar_arrow.SetActive(false);
            }


            GameObject ForsoundObj = GameObject.Find("ForSound");
            BGSound bg_sound = ForsoundObj.GetComponent<BGSound>();

            bg_sound.MAXSPEED = 45;
            bg_sound.StartCarEngineSound();
        }
        else if (cars_ID == 11)
        {
            Debug.Log("fy");
            // The fly car is steered with the joystick, which is shown again here after being
            // hidden at the top of this method. DriveMe's flags are not changed here. "flyIN" is
            // set to 1 here and cleared by HeroTakeClick.
            GameObject VT = GameObject.Find("flycar_1");
            DriveMe AJ = VT.GetComponent<DriveMe>();
            joystick.SetActive(true);
            SteeringWheel.enabled = false;
            flyON.enabled = true;
            MapHandle.MeDrive = true;
            MapHandle.DriveName = "flycar_1";
            leftBTBike.enabled = false;
            RightBTBike.enabled = false;
            GameObject ForsoundObj = GameObject.Find("ForSound");
            BGSound bg_sound = ForsoundObj.GetComponent<BGSound>();

            bg_sound.MAXSPEED = 45;
            bg_sound.StartCarEngineSound();
            PlayerPrefs.SetInt("flyIN", 1);
        }


        // These steps run for every id, including 0: the driving camera replaces the hero camera,
        // and CamHandle on "Main Camera" switches to its car view.
        MainCam.enabled = true;
        HeroCam.enabled = false;
        BT_CAR.enabled = false;
        BT_PLAYER.enabled = true;
        CamHandle camHandle = GameObject.Find("Main Camera").GetComponent<CamHandle>();
        camHandle.ChangeCarCam();
    }

    IEnumerator wrongcanvas_wait()
    {
        yield return new WaitForSeconds(1.00f);
        StartCoroutine("wrongcanvas_waitforsecond");

        yield return new WaitForSeconds(1.5f);
    }

    /// <summary>
    /// Tests whether a renderer's world-space bounding box touches the camera's view frustum. It
    /// computes the six frustum planes and checks the axis-aligned bounds against them. So it
    /// returns true for an object inside the view but hidden behind others, and can return true
    /// when the box enters the view but the mesh does not.
    /// </summary>
    public bool IsVisibleFrom(Renderer renderer, Camera camera)
    {
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
        return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
    }
    IEnumerator wrongcanvas_waitforsecond()
    {
        yield return new WaitForSeconds(1.50f);
    }
    /// <summary>
    /// Leaves the vehicle in use and restores walking. It first undoes the driving UI, cameras and
    /// sounds for every vehicle type. It then uses the chosen id to release that vehicle and place
    /// the player beside it. Next it restores the stick and fire controls, and finally it resets
    /// both vehicle ids to 0.
    /// </summary>
    public void HeroTakeClick()
    {

        arrow_car1.SetActive(false);
        arrow_car2.SetActive(false);
        arrow_car3.SetActive(false);
        arrow_car4.SetActive(false);
        arrow_car5.SetActive(false);
        arrow_car6.SetActive(false);
        arrow_car7.SetActive(false);
        arrow_car8.SetActive(false);
        lootcar_arrow.SetActive(false);

        MainCam.enabled = false;
        HeroCam.enabled = true;
        joystick.SetActive(true);
        kickBT.enabled = true;
        punchBT.enabled = true;
        JumpBT.enabled = true;
        DownBT.enabled = true;
        // The fire button is disabled here and re-enabled further down only on levels 1, 2, 3, 14
        // and 15. On level 13 and every other level, leaving a vehicle leaves the player without
        // the fire button.
        fireBT.enabled = false;
        changegun.SetActive(true);


        AccelaterBT.enabled = false;
        BreakBT.enabled = false;
        SteeringWheel.enabled = false;
        MainPlayer.SetActive(true);
        MapHandle.MeDrive = false;
        leftBTBike.enabled = false;
        RightBTBike.enabled = false;
        // The car, bike and tankrunStop sounds are all stopped whichever vehicle was used, so
        // these calls do not depend on the chosen id.
        GameObject ForsoundObj = GameObject.Find("ForSound");
        BGSound bg_sound = ForsoundObj.GetComponent<BGSound>();
        bg_sound.StopCarEngineSound();


        GameObject CNC = GameObject.Find("CNControlCamera");
        CNC.SetActive(true);


        flyOFF.enabled = false;
        flyON.enabled = false;

        bg_sound.BikeEngineStop();
        bg_sound.tankrunStop();
        // The bike rider is always swapped back to curentHero, even after a car, so the two models
        // are never left active together.
        BikeHero.SetActive(false);
        BikeHero.GetComponent<Animation>().Stop("kali_seat");
        curentHero.SetActive(true);


        int cars_ID = PlayerPrefs.GetInt("Gangster_ChoosedVehicle");
        if (cars_ID == 1)
        {
            GameObject VT = GameObject.Find("AI_Car_1");
            Car1 AJ = VT.GetComponent<Car1>();
            AJ.IsDriveUser = false;
            // The player is dropped at the car's x, a fixed height, and 2 units further along
            // world z, whichever way the car faces. Example: a car at (-450, -11.5, 230) puts the
            // player at (-450, -12.808, 232). IsRunnable, set false on entry, is not restored
            // here.
            MainPlayer.transform.position = new Vector3(VT.transform.position.x, -12.808f, VT.transform.position.z + 2.00f);

        }
        else if (cars_ID == 2)
        {
            GameObject VT = GameObject.Find("AI_Car_2");
            Car2 AJ = VT.GetComponent<Car2>();
            AJ.IsDriveUser = false;
            MainPlayer.transform.position = new Vector3(VT.transform.position.x, -12.808f, VT.transform.position.z + 2.00f);

        }
        else if (cars_ID == 3)
        {
            GameObject VT = GameObject.Find("AI_Car_3");
            Car3 AJ = VT.GetComponent<Car3>();
            AJ.IsDriveUser = false;
            MainPlayer.transform.position = new Vector3(VT.transform.position.x, -12.808f, VT.transform.position.z + 2.00f);

        }
        else if (cars_ID == 4)
        {
            GameObject VT = GameObject.Find("AI_Car_4");
            Car4 AJ = VT.GetComponent<Car4>();
            AJ.IsDriveUser = false;
            MainPlayer.transform.position = new Vector3(VT.transform.position.x, -12.808f, VT.transform.position.z + 2.00f);

        }
        else if (cars_ID == 5)
        {
            GameObject VT = GameObject.Find("AI_Car_5");
            Car5 AJ = VT.GetComponent<Car5>();
            AJ.IsDriveUser = false;
            MainPlayer.transform.position = new Vector3(VT.transform.position.x, -12.808f, VT.transform.position.z + 2.00f);

        }
        else if (cars_ID == 6)
        {
            GameObject VT = GameObject.Find("AI_Car_6");
            car6 AJ = VT.GetComponent<car6>();
            AJ.IsDriveUser = false;
            MainPlayer.transform.position = new Vector3(VT.transform.position.x, -12.808f, VT.transform.position.z + 2.00f);

        }
        else if (cars_ID == 7)
        {
            GameObject VT = GameObject.Find("AI_Car_7");
            Car7 AJ = VT.GetComponent<Car7>();
            AJ.IsDriveUser = false;
            MainPlayer.transform.position = new Vector3(VT.transform.position.x, -12.808f, VT.transform.position.z + 2.00f);

        }
        else if (cars_ID == 8)
        {
            GameObject VT = GameObject.Find("AI_Car_8");
            Car8 AJ = VT.GetComponent<Car8>();
            AJ.IsDriveUser = false;
            MainPlayer.transform.position = new Vector3(VT.transform.position.x, -12.808f, VT.transform.position.z + 2.00f);

        }
        else if (cars_ID == 9)
        {
            GameObject VT = GameObject.Find("kali_bike");
            RealBikeDrive AJ = VT.GetComponent<RealBikeDrive>();
            AJ.IsDriveUser = false;
            // The bike uses a slightly different fixed height, -12.810, and this branch also
            // reactivates the object holding this component.
            MainPlayer.transform.position = new Vector3(VT.transform.position.x, -12.810f, VT.transform.position.z + 2.00f);
            this.gameObject.SetActive(true);
        }
        else if (cars_ID == 10)
        {
            GameObject VT = GameObject.Find("loot_car");
            loot_Car AJ = VT.GetComponent<loot_Car>();
            AJ.IsDriveUser = false;
            MainPlayer.transform.position = new Vector3(VT.transform.position.x, -12.808f, VT.transform.position.z + 2.00f);


        }
        else if (cars_ID == 11)
        {
            // For the fly car only the player's position and the "flyIN" flag change, and DriveMe
            // itself is not modified.
            GameObject VT = GameObject.Find("flycar_1");
            DriveMe AJ = VT.GetComponent<DriveMe>();

            MainPlayer.transform.position = new Vector3(VT.transform.position.x, -12.808f, VT.transform.position.z + 2.00f);
            PlayerPrefs.SetInt("flyIN", 0);
        }
        else
        {

        }

        // The PlayerDamage component on the object named "mainPlayer" decides the stick controls:
        // its st1 flag shows or hides both its own stick button and the stick in hand.
        PlayerDamage playerDamage = GameObject.Find("mainPlayer").GetComponent<PlayerDamage>();
        if (playerDamage.st1)
        {
            playerDamage.stickBT1.enabled = true;
            playerDamage.stickHand.SetActive(true);
        }
        else
        {
            playerDamage.stickBT1.enabled = false;
            playerDamage.stickHand.SetActive(false);
        }





        // Leaving any vehicle has already re-shown the gun selector above. The fire button comes
        // back only on levels 1, 2, 3, 14 and 15, and level 13 re-shows just the selector.
        int levelNumber = PlayerPrefs.GetInt("GRAND_LEVEL");
        if (levelNumber == 1)
        {
            changegun.SetActive(true);
            fireBT.enabled = true;
        }
        else if (levelNumber == 2)
        {
            changegun.SetActive(true);
            fireBT.enabled = true;
        }
        else if (levelNumber == 3)
        {
            changegun.SetActive(true);
            fireBT.enabled = true;

        }
        else if (levelNumber == 13)
        {
            changegun.SetActive(true);
        }
        else if (levelNumber == 14)
        {
            changegun.SetActive(true);
            fireBT.enabled = true;
        }
        else if (levelNumber == 15)
        {
            changegun.SetActive(true);
            fireBT.enabled = true;

        }
        // Both ids return to 0, so later pedal presses and a second HeroTakeClick find no vehicle.
        // CarTakeClick enters nothing until "Gangster_CurentVehicle" is set again.
        PlayerPrefs.SetInt("Gangster_CurentVehicle", 0);
        PlayerPrefs.SetInt("Gangster_ChoosedVehicle", 0);
        BT_CAR.enabled = false;
        BT_PLAYER.enabled = false;

    }
}
