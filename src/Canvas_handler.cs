/*
 * Runs the HUD and menus of a driving level. At startup it applies the saved control layout, sound
 * and quality preferences, and during play it shows and hides the mission assignment, pause, quit,
 * failed and complete panels and pays out cash and star ratings. The current mission is shared
 * through static flags M1 to M20 on Collision_detection. Most methods here walk those flags in
 * order, act on the first one that is set, and index arrays of panels, environments and star
 * objects from 0 to 19. Progress is kept in PlayerPrefs under Cash and StarM1 to StarM20, and the
 * star markers in the world are rebuilt from those keys. The vehicle is held still with high
 * Rigidbody drag plus reverseInput and released one second later by Drag_off through Invoke, while
 * Time.timeScale freezes play behind the pause and quit panels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using EVP;

public class Canvas_handler : MonoBehaviour {

    /// <summary>
    /// Start hides it, and Update and Play_again read its active state. While it is active, Escape
    /// does not open the quit panel, and Play_again closes it in place of the failed panel.
    /// </summary>
    public GameObject Mission_Complete_panel;
    /// <summary>
    /// Mission_Failed_Fn shows it, and Restart_mission or Play_again hide it again. While it is
    /// active, Escape does not open the quit panel.
    /// </summary>
    public GameObject Mission_Failed_panel;
    /// <summary>
    /// Switched on when a mission completes or fails, and three seconds after an abort through
    /// mission_true. No method in this class switches it off.
    /// </summary>
    public GameObject mission_assign_obj;
    /// <summary>
    /// Root of the driving HUD. It is hidden whenever a panel takes over the screen and shown again
    /// on resume, retry, Go, abort or a No on the quit dialog.
    /// </summary>
    public GameObject Game_Play;
    /// <summary>
    /// Its active state doubles as the pause flag: Pause_Resume and Update test activeInHierarchy
    /// to choose between pausing and resuming.
    /// </summary>
    public GameObject Pause_panel;
    /// <summary>
    /// Opened by Quit when Escape is pressed and closed by On_Quit_No or On_Quit_yes. Update treats
    /// a second Escape while it is open as No.
    /// </summary>
    public GameObject Quit_Panel;
    /// <summary>
    /// Prefab that explosion_test spawns at the player's position and rotation.
    /// </summary>
    public GameObject explosion;
    /// <summary>
    /// Shown together with a mission assignment panel, and hidden again when Go or an abort closes
    /// that panel.
    /// </summary>
    public GameObject Ias_Img_forMaisng;

    /// <summary>
    /// Static, so its value outlives this component and a scene reload. Start clears it,
    /// Mission_Failed_Fn sets it, and Restart_mission and Play_again clear it again.
    /// </summary>
    public static bool Mission_Failed;
    /// <summary>
    /// Static gate for opening the quit panel with Escape. Start, Go and Abort set it to true, and
    /// this class has no line that sets it to false.
    /// </summary>
    public static bool can_quit;

    /// <summary>
    /// Control moves these on-screen driving buttons to the stored side, and shows them only when
    /// Control_but is Button or unset.
    /// </summary>
    public GameObject Control_Buttons;
    /// <summary>
    /// Shown in place of the buttons when Control_but is Steering. Control also moves it to the
    /// stored side.
    /// </summary>
    public GameObject Steering_Wheel;
    public GameObject speed_control;

    /// <summary>
    /// The code indexes this array from 0 to 19 by flags M1 to M20, so it needs at least twenty
    /// entries. Mission_window_Close activates one entry and Envoriment_off hides it.
    /// </summary>
    public GameObject[] Envoriments; // 0 = M1, 1 = M2, 2 = M3, 3 = M4, 4 = M5;

    /// <summary>
    /// Indexed 0 to 19 by the mission flags as well. Each panel's parent must carry a UI Image,
    /// because opening or closing a panel also enables or disables that parent Image.
    /// </summary>
    public GameObject[] Mission_assign_panel; // 0 = M1, 1 = M2, 2 = M3, 3 = M4, 4 = M5;
    /// <summary>
    /// Result stars for Mission_Complete_stars. Indices 0, 1 and 2 are used, so it needs at least
    /// three entries; after a rating of 0 to 2 only one of them is left active, and a rating of 3
    /// hides all three.
    /// </summary>
    public GameObject[] Stars;

    /// <summary>
    /// Found by the Player tag in Start. Its Rigidbody drag and VehicleStandardInput.reverseInput
    /// are raised to hold the vehicle while a result panel is up, and Drag_off sets both back to 0.
    /// </summary>
    GameObject Player;
    /// <summary>
    /// Found by tag in Start. Nearly every handler plays sounds through its AudioSource, so none of
    /// them may run before Start has set it.
    /// </summary>
    GameObject main_camera;

    /// <summary>
    /// Moves the vehicle back to a respawn point on a mission restart, on an abort from the pause
    /// panel, and on a replay after the car fell into water.
    /// </summary>
    public Respawn_Player reswan_player;

    /// <summary>
    /// Twenty entries indexed by mission flag. Starts_On_mission_Complete shows one and Stars_off
    /// hides all twenty by fixed index.
    /// </summary>
    public GameObject[] Stars_on_MComplete;  // Stars Green color on Mission complete

    /// <summary>
    /// One marker per mission, indexed 0 to 19. The first three children of each marker are the
    /// rating variants that Star_activation_GamePlay chooses between.
    /// </summary>
    public GameObject[] Stars_In_environment; // Stars aside environment

    /// <summary>
    /// Refreshed with the stored Cash value each time Mission_Complete_stars adds a reward.
    /// </summary>
    public Text cash_text;
    /// <summary>
    /// Shows the name of the quality level that Quality_settings last applied.
    /// </summary>
    public Text Quality_text;

    /// <summary>
    /// Object tagged SteeringWheel. Control calls the Start method of its SteeringWheel component
    /// after moving the wheel, so Start looks this object up before it calls Control.
    /// </summary>
    GameObject steering_wheel_script;

    /// <summary>
    /// Mission-complete clip, played at 0.7 volume. The fail and click clips below play at full
    /// volume.
    /// </summary>
    public AudioClip Mc_audio;
    public AudioClip Massign_audio;
    /// <summary>
    /// Click sound played at the start of most button handlers. It is also played by
    /// Quality_settings, which runs from Start, so a click is heard when the level opens.
    /// </summary>
    public AudioClip but_click;
    /// <summary>
    /// Played by Mission_Failed_Fn through the main camera.
    /// </summary>
    public AudioClip MF_audio;

    void Awake()
    {
        // The HUD root is forced on here in Awake, before Start hides the other panels, and the
        // device screen is kept from dimming for as long as the level runs.
        Game_Play.SetActive(true);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // The analytics instance may be absent, so each LogScreen call in this class first checks
        // that the instance exists.
        if (GoogleAnalyticsV3.instance)
        {
            GoogleAnalyticsV3.instance.LogScreen("Game Play");
        }
    }

    //! ////////////////////////////////
    //! Start is used to call the functions
    //! ////////////////////////////////
    void Start ()
    {
        // These lookups run first because Quality_settings and Control, called just below, already
        // use the camera and steering wheel references. If a tag has no object, the field stays
        // null and any later use of it throws.
        Player = GameObject.FindGameObjectWithTag("Player");
        main_camera = GameObject.FindGameObjectWithTag("MainCamera");
        steering_wheel_script = GameObject.FindGameObjectWithTag("SteeringWheel");

        // Static fields keep their values across scene reloads, so the failed state is reset here
        // explicitly instead of relying on field defaults.
        Mission_Failed = false;
        // Quality must be applied after main_camera is found, because Quality_settings plays the
        // click and toggles the tonemapping component on that camera.
        Quality_settings();
        Control();
        // Every overlay starts hidden, so only the HUD that Awake switched on is visible when play
        // begins.
        Ias_Img_forMaisng.SetActive(false);
        Mission_Complete_panel.SetActive(false);
        Mission_Failed_panel.SetActive(false);
        Pause_panel.SetActive(false);
        Quit_Panel.SetActive(false);
        // Rebuilds the star markers in the world from the saved StarM keys before the player
        // starts driving.
        Star_activation_GamePlay();
       
        // Allows Escape to open the quit panel from the first frame of play.
        can_quit = true;
           
           
    }

    //! ////////////////////////////////
    //! Update will update the project according to the Functions
    //! ////////////////////////////////
    void Update ()
    {

        // Desktop Button logic
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Back from menu
            if (Pause_panel.activeInHierarchy)
            {
                // Escape is handled in priority order. An open pause panel is resumed first, then
                // an open quit panel is answered as No, and only when neither is open does the key
                // try to open the quit panel. Each return keeps one press from closing one panel
                // and opening another in the same frame.
                Pause_Resume();
                return;
            }

            if (Quit_Panel.activeInHierarchy)
            {
                On_Quit_No();
                return;
            }

            // Open menu
            if (can_quit && !Mission_Failed_panel.activeInHierarchy && !Mission_Complete_panel.activeInHierarchy)
            {
                // The quit panel is not offered while a result panel is showing or while can_quit
                // is false.
                Quit();
            }
        }

    }

    //! ////////////////////////////////
    //! Wrtie the function which controls the (Left, Right) at play and make the scripts active on based on the togle selection
    //! ////////////////////////////////
    void Control()
    {
        
        // Logs the stored side for the on-screen controls. Left is used when the key is unset.
        print(PlayerPrefs.GetString("Control", "Left"));

        // The Left layout places the buttons at x = -700, the speed control at x = 700 and the
        // wheel at x = -570. Right mirrors them to 550, -750 and 650. Any other stored string
        // leaves all three positions unchanged.
        if (PlayerPrefs.GetString("Control", "Left") == "Left")
        {
            Control_Buttons.GetComponent<RectTransform>().localPosition = new Vector3(-700, -350, 0);
            speed_control.GetComponent<RectTransform>().localPosition = new Vector3(700, -200, 0);
            Steering_Wheel.transform.localPosition = new Vector3(-570, -300, 0);

            // The SteeringWheel component's Start is called directly after the wheel is moved.
            // This needs steering_wheel_script, which Start sets before it calls Control.
            steering_wheel_script.GetComponent<SteeringWheel>().Start();
        }

        else if (PlayerPrefs.GetString("Control", "Left") == "Right")
        {
            // Right-side layout, the mirror of the Left branch.
            Control_Buttons.GetComponent<RectTransform>().localPosition = new Vector3(550, -350, 0);
            speed_control.GetComponent<RectTransform>().localPosition = new Vector3(-750, -200, 0);
            Steering_Wheel.transform.localPosition = new Vector3(650, -300, 0);

            steering_wheel_script.GetComponent<SteeringWheel>().Start();
        }

        
        // A Sound value of 0 mutes the global AudioListener and 1 restores full volume. Any other
        // value leaves the volume as it was.
        if (PlayerPrefs.GetInt("Sound", 1)==0)
        {
            
                AudioListener.volume = 0;
        }

        else if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            AudioListener.volume = 1;
        }


        // Steering mode sets the static VehicleStandardInput.SteeringWheel_Control flag and shows
        // the wheel in place of the buttons, while the default Button mode does the reverse. An
        // unknown string changes neither the flag nor which controls are visible.
        if (PlayerPrefs.GetString("Control_but", "Button")=="Steering")
        {
            VehicleStandardInput.SteeringWheel_Control = true;
            Steering_Wheel.SetActive(true);
            Control_Buttons.SetActive(false);
        }
        else if (PlayerPrefs.GetString("Control_but", "Button")=="Button")
        {
            VehicleStandardInput.SteeringWheel_Control = false;
            Steering_Wheel.SetActive(false);
            Control_Buttons.SetActive(true);
        }



    }

    //! ////////////////////////////////
    //! //! This function is to activate the panels which by default deactivted on mission complete or failed
    //! ////////////////////////////////
    public void Mission_Failed_Fn()
    {
        // Stops fuel use and plays the fail clip. Drag 15 and reverseInput 1 then hold the vehicle
        // behind the panel until a retry path runs Drag_off, which sets both back to 0.
        fuel.fuel_consume = false;
        main_camera.GetComponent<AudioSource>().PlayOneShot(MF_audio, 1f);
        Player.GetComponent<Rigidbody>().drag = 15;
        Player.GetComponent<VehicleStandardInput>().reverseInput = 1;
        // The HUD is hidden, the fail panel shown, and Mission_Continue cleared, so the collision
        // side sees the mission as stopped.
        Game_Play.SetActive(false);
        Mission_Failed_panel.SetActive(true);
        mission_assign_obj.SetActive(true);
        Collision_detection.Mission_Continue = false;
        Mission_Failed = true;
        // Logging picks the mission from the flags, so it must run while the flag for the failed
        // mission is still set.
        analytics_on_failed();
        // Shows an interstitial and asks for the next one two seconds later. Invoke finds
        // Load_admob by its name as a string, so renaming that method would stop the reload
        // without any compile error.
        AdmobAd.Instance().ShowInterstitialAd();
        Invoke("Load_admob", 2);

    }

    /// <summary>
    /// Call the admob ad for the next time.
    /// </summary>
    void Load_admob()
    {
        // Runs through the two-second Invoke in Mission_Failed_Fn and Mission_Complete_stars, and
        // requests the next interstitial so it is ready for the next result.
        AdmobAd.Instance().LoadInterstitialAd(true);
    }

    public void Restart_Level()
    {
        // Reloads the active scene by its build index. Static flags such as those on
        // Collision_detection and in this class survive the reload, which is why Start resets its
        // own flags.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }


    public void Restart_mission()
    {
        // Retries the current mission in place, without reloading the scene.
        main_camera.GetComponent<AudioSource>().PlayOneShot(but_click, 1f);
        IAS_Manager.Instance.ResetMainBanners();
        Mission_Failed = false;
        // The vehicle is released one second later through Invoke, using scaled time, rather than
        // at once.
        Invoke("Drag_off", 1);
        // Envoriment_off must run before Bool_False at the end of this method, because both choose
        // their target from the mission flags. If the flag were cleared first, the environment
        // could not be found and would stay active.
        Envoriment_off();
        // Fuel use resumes because the mission is being replayed.
        fuel.fuel_consume = true;

        Game_Play.SetActive(true);
        // The vehicle is moved back to the respawn point while the HUD comes back.
        reswan_player.respawning_position();
        
        Mission_Failed_panel.SetActive(false);
        // Clears the flag of the mission that was retried, so the flag-driven methods stop acting
        // on it until another flag is set.
        Bool_False();
    }

    public void Reset_Vehical()
    {
        main_camera.GetComponent<AudioSource>().PlayOneShot(but_click, 1f);
        // Hands the reset to the vehicle's input component. No panel, flag or fuel state changes
        // here.
        Player.GetComponent<VehicleStandardInput>().Reset_Car();
        
    }

    //! ////////////////////////////////
    //! //! This function is to activate the panels which by default deactivted on mission complete or failed
    //! ////////////////////////////////
    public void Mission_Complete_stars(int i)
    {
        // Activating the Stars on Mission complete Panel
        if (i==0)
        {
            // i picks the result. Values 0, 1 and 2 each leave only Stars[i] visible and add 1000,
            // 2000 or 3000 to Cash, and 3 hides all three stars and adds nothing. Any other value
            // skips these branches but still runs the shared completion steps below.
            Stars[i].SetActive(true);
            Stars[i + 1].SetActive(false);
            Stars[i + 2].SetActive(false);

            // Cash counts from 1000 when the key is unset, so a first reward with i = 0 stores
            // 2000 and one with i = 2 stores 4000. The label reads back the value just written, so
            // its default of 0 is never used here.
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash", 1000) + 1000);
            cash_text.text = PlayerPrefs.GetInt("Cash", 0).ToString();

        }
        else if(i == 1)
        {
            // Example: with i = 1, Stars[1] is shown, Stars[0] and Stars[2] are hidden, and 2000
            // is added; a stored 5000 becomes 7000.
            Stars[i].SetActive(true);
            Stars[i + 1].SetActive(false);
            Stars[i -1].SetActive(false);

            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash", 1000) + 2000);
            cash_text.text = PlayerPrefs.GetInt("Cash", 0).ToString();

        }
        else if(i == 2)
        {
            // With i = 2, the offsets -2 and -1 reach Stars[0] and Stars[1], which are hidden
            // while Stars[2] is shown.
            Stars[i].SetActive(true);
            Stars[i - 2].SetActive(false);
            Stars[i - 1].SetActive(false);

            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash", 1000) + 3000);
            cash_text.text = PlayerPrefs.GetInt("Cash", 0).ToString();
        }

        else if (i == 3)
        {
            // With i = 3, the offsets -3, -2 and -1 reach indices 0, 1 and 2, so every result star
            // is hidden and Cash is not changed.
            Stars[i - 3].SetActive(false);
            Stars[i - 2].SetActive(false);
            Stars[i - 1].SetActive(false);
        }


        // Shared completion steps follow for every i: sound, fuel stop, HUD off and
        // mission_assign_obj on.
        main_camera.GetComponent<AudioSource>().PlayOneShot(Mc_audio, 0.7f);

        fuel.fuel_consume = false;
        Game_Play.SetActive(false);
        mission_assign_obj.SetActive(true);
        // Starts_On_mission_Complete and Star_in_Environment both read the mission flags, so the
        // flag of the finished mission must still be set when this method is called.
        Starts_On_mission_Complete();
        Star_in_Environment(i);
        // The vehicle is held with drag 15 and reverseInput 1 until Play_again or Back_to_menu
        // releases it.
        Player.GetComponent<Rigidbody>().drag = 15;
        Player.GetComponent<VehicleStandardInput>().reverseInput = 1;
        // Same ad sequence as on failure: show now, then load the next one two seconds later.
        AdmobAd.Instance().ShowInterstitialAd();
        Invoke("Load_admob", 2);
    }


    void Drag_off()
    {
        // Undoes the hold of drag 15 and reverseInput 1. Go, Abort, Restart_mission and Play_again
        // run it through Invoke after one second, so the string name must stay Drag_off.
        Player.GetComponent<Rigidbody>().drag = 0;
        Player.GetComponent<VehicleStandardInput>().reverseInput = 0;
    }

    //! ////////////////////////////////
    //! //! This function is to Play again on mission Complete or failed
    //! ////////////////////////////////
    public void Play_again()
    {
        // Replays after a result panel. The vehicle is respawned only when it fell into water;
        // otherwise it stays where it stopped.
        main_camera.GetComponent<AudioSource>().PlayOneShot(but_click, 1f);

        if (Respawn_Player.car_fell_intoWater)
        {
            reswan_player.respawning_position();
        }

        // The banners managed by IAS_Manager are reset, as they are on Restart_mission and when an
        // assignment window closes.
        IAS_Manager.Instance.ResetMainBanners();

        // Hides the current mission's environment. This must come before Bool_False, which clears
        // the flag that Envoriment_off reads.
        Envoriment_off();

        // Releases the vehicle one second later through Invoke.
        Invoke("Drag_off", 1);

        Game_Play.SetActive(true);

        // Markers are rebuilt so that a rating just saved by Star_in_Environment appears in the
        // world at once, and the complete-panel star objects are hidden.
        Star_activation_GamePlay(); Stars_off();
        fuel.fuel_consume = true;

        // Clears the mission flag after every flag-driven step above has used it.
        Bool_False();


        // Whichever result panel is open gets closed. If the complete panel is not active, the
        // failed panel is hidden; this has no effect when it is already hidden.
        if (Mission_Complete_panel.activeInHierarchy)
        {
            Mission_Complete_panel.SetActive(false);
        }
        else
        {
            Mission_Failed_panel.SetActive(false);
        }

        // Resets a pass flag held on another class, so the next mission does not start as already
        // passed.
        mission1_completion.Mission_Pass = false;
        Mission_Failed = false;
    }

    //! ////////////////////////////////
    //! //! This function is to Play again with steering wheel
    //! ////////////////////////////////
    public void SteeringWheel_To_play()
    {
        // The choice is saved before Control runs, because Control reads it back from PlayerPrefs;
        // swapping these two steps would apply the old mode.
        main_camera.GetComponent<AudioSource>().PlayOneShot(but_click, 1f);

        PlayerPrefs.SetString("Control_but", "Steering");
        Control();
    }

    //! ////////////////////////////////
    //! //! This function is to Play again with control buttons
    //! ////////////////////////////////
    public void ControlButtons_To_Play()
    {
        // Same order as SteeringWheel_To_play: the preference is written first, then Control
        // applies it to the visible controls and the input flag.
        main_camera.GetComponent<AudioSource>().PlayOneShot(but_click, 1f);
        PlayerPrefs.SetString("Control_but", "Button");
        Control();
    }

    //! ////////////////////////////////
    //! This will get back to main menu
    //! ////////////////////////////////
    public void Back_to_menu()
    {

        // The hold on the vehicle is released directly here, because a delayed Invoke would not
        // run once the scene change destroys this component.
        main_camera.GetComponent<AudioSource>().PlayOneShot(but_click, 1f);

        Player.GetComponent<Rigidbody>().drag = 0;
        Player.GetComponent<VehicleStandardInput>().reverseInput = 0;

        // The environment, the star objects and the mission flag are cleared before leaving,
        // because the Collision_detection flags are static and would otherwise carry into the next
        // load of a gameplay scene.
        Envoriment_off();
        Stars_off();
        Bool_False();
        // Loads the scene by its name, so a scene called Vehicle_Selection must be in the build
        // settings.
        SceneManager.LoadScene("Vehicle_Selection");
        
    }

    //! ////////////////////////////////
    //! This will get back to main menu from the Pause
    //! ////////////////////////////////
    public void Abort_OnPause()
    {
        // Sound comes back only when the Sound preference is 1, matching what Pause_Resume does on
        // resume.
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            AudioListener.volume = 1;

        }

        // The click is played before the Fire lookup; an object tagged Fire must exist, or the
        // next line throws.
        main_camera.GetComponent<AudioSource>().PlayOneShot(but_click, 1f);

        // Re-enables the Fire AudioSource, which Quit turns off when the quit dialog opens.
        GameObject.FindGameObjectWithTag("Fire").GetComponent<AudioSource>().enabled = true;
        // Abort is called while time is still stopped. Its Drag_off and mission_true calls are
        // delayed in scaled time, so they only start counting down once timeScale is set back to 1
        // on the next line.
        Abort();
        Time.timeScale = 1;
        Game_Play.SetActive(true);
        // The vehicle is respawned and the pause panel closed, returning the player to free
        // driving.
        reswan_player.respawning_position();
        Pause_panel.SetActive(false);

    }


    // i = 0 = >M1, 1 = >M2, 2 = >M3, 3 = >M4, 4 = >M5;
    //! ////////////////////////////////
    //! //! In this function we are deactivating the particular envoriment
    //! ////////////////////////////////
    public void Envoriment_off()
    {
        // Hides the environment of the first flag that is set, checked from M1 to M20, and does
        // nothing when no flag is set. For example, with M3 set it hides Envoriments[2]; with M2
        // and M7 both set, only Envoriments[1] is hidden.
        if (Collision_detection.M1)
        {
            Envoriments[0].SetActive(false);
        }

        else if (Collision_detection.M2)
        {
            Envoriments[1].SetActive(false);
        }
        else if (Collision_detection.M3)
        {
            Envoriments[2].SetActive(false);
        }
        else if (Collision_detection.M4)
        {
            Envoriments[3].SetActive(false);
        }
        else if (Collision_detection.M5)
        {
            Envoriments[4].SetActive(false);
        }
        else if (Collision_detection.M6)
        {
            Envoriments[5].SetActive(false);
        }
        else if (Collision_detection.M7)
        {
            Envoriments[6].SetActive(false);
        }
        else if (Collision_detection.M8)
        {
            Envoriments[7].SetActive(false);
        }
        else if (Collision_detection.M9)
        {
            Envoriments[8].SetActive(false);
        }
        else if (Collision_detection.M10)
        {
            Envoriments[9].SetActive(false);
        }
        else if (Collision_detection.M11)
        {
            Envoriments[10].SetActive(false);
        }
        else if (Collision_detection.M12)
        {
            Envoriments[11].SetActive(false);
        }
        else if (Collision_detection.M13)
        {
            Envoriments[12].SetActive(false);
        }
        else if (Collision_detection.M14)
        {
            Envoriments[13].SetActive(false);
        }
        else if (Collision_detection.M15)
        {
            Envoriments[14].SetActive(false);
        }
        else if (Collision_detection.M16)
        {
            Envoriments[15].SetActive(false);
        }
        else if (Collision_detection.M17)
        {
            Envoriments[16].SetActive(false);
        }
        else if (Collision_detection.M18)
        {
            Envoriments[17].SetActive(false);
        }
        else if (Collision_detection.M19)
        {
            Envoriments[18].SetActive(false);
        }
        else if (Collision_detection.M20)
        {
            Envoriments[19].SetActive(false);
        }



    }

    //! ////////////////////////////////
    //! This function will make all Collision booleans are false
    //! ////////////////////////////////

    void Bool_False()
    {
        // Because of the else-if chain, only the first flag found set is cleared. With M2 and M5
        // both set, one call clears M2 and leaves M5 set. Abort runs this two seconds late through
        // Invoke, so its string name must stay Bool_False.
        if (Collision_detection.M1)
        {
            Collision_detection.M1 = false;
        }

        else if (Collision_detection.M2)
        {
            Collision_detection.M2 = false;
        }
        else if (Collision_detection.M3)
        {
            Collision_detection.M3 = false;
        }
        else if (Collision_detection.M4)
        {
            Collision_detection.M4 = false;
        }
        else if (Collision_detection.M5)
        {
            Collision_detection.M5 = false;
        }
        else if (Collision_detection.M6)
        {
            Collision_detection.M6 = false;
        }
        else if (Collision_detection.M7)
        {
            Collision_detection.M7 = false;
        }
        else if (Collision_detection.M8)
        {
            Collision_detection.M8 = false;
        }
        else if (Collision_detection.M9)
        {
            Collision_detection.M9 = false;
        }
        else if (Collision_detection.M10)
        {
            Collision_detection.M10 = false;
        }
        else if (Collision_detection.M11)
        {
            Collision_detection.M11 = false;
        }
        else if (Collision_detection.M12)
        {
            Collision_detection.M12 = false;
        }
        else if (Collision_detection.M13)
        {
            Collision_detection.M13 = false;
        }
        else if (Collision_detection.M14)
        {
            Collision_detection.M14 = false;
        }
        else if (Collision_detection.M15)
        {
            Collision_detection.M15 = false;
        }
        else if (Collision_detection.M16)
        {
            Collision_detection.M16 = false;
        }
        else if (Collision_detection.M17)
        {
            Collision_detection.M17 = false;
        }
        else if (Collision_detection.M18)
        {
            Collision_detection.M18 = false;
        }
        else if (Collision_detection.M19)
        {
            Collision_detection.M19 = false;
        }
        else if (Collision_detection.M20)
        {
            Collision_detection.M20 = false;
        }

    }

    //! ////////////////////////////////
    //! to go from mission's assign
    //! ////////////////////////////////
    public void Go()
    {

        // Closes the assignment screen and starts the mission. The quit shortcut is allowed again
        // and the HUD comes back before the flagged mission's environment is activated.
        main_camera.GetComponent<AudioSource>().PlayOneShot(but_click, 1f);

        can_quit = true;
        Game_Play.SetActive(true);

        // The mission flag is read here but not cleared, because the rest of the mission still
        // depends on it.
        Mission_window_Close();
        // The vehicle is released after one second, and Mission_Continue lets the collision side
        // treat the mission as running.
        Invoke("Drag_off", 1);
        Collision_detection.Mission_Continue = true;


    }

    //! ////////////////////////////////
    //! This function will make game paused
    //! ////////////////////////////////
    public void Pause_Resume()
    {
        // The pause panel's active state decides the direction. Resuming sets timeScale back to 1
        // and restores sound only when the Sound preference is 1; pausing mutes the listener,
        // freezes time and hides the HUD. Update also calls this method when Escape is pressed
        // with the pause panel open.
        main_camera.GetComponent<AudioSource>().PlayOneShot(but_click, 1f);

        if (Pause_panel.activeInHierarchy)
        {

            Time.timeScale = 1;
            if (PlayerPrefs.GetInt("Sound", 1) == 1)
            {
                AudioListener.volume = 1;

            }

            Game_Play.SetActive(true);
            Pause_panel.SetActive(false);
        }

        else
        {
            AudioListener.volume = 0;
            Time.timeScale = 0;
            Game_Play.SetActive(false);
            Pause_panel.SetActive(true);
        }
    }

    //! ////////////////////////////////
    //! On Yes at quit panel
    //! ////////////////////////////////
    public void On_Quit_yes()
    {

        // Restores the Fire sound and normal time before quitting, then logs the choice;
        // Application.Quit has no effect when running in the editor.
        main_camera.GetComponent<AudioSource>().PlayOneShot(but_click, 1f);

        GameObject.FindGameObjectWithTag("Fire").GetComponent<AudioSource>().enabled = true;
        Time.timeScale = 1;
        Quit_Panel.SetActive(false);

        if (GoogleAnalyticsV3.instance)
        {
            GoogleAnalyticsV3.instance.LogScreen("Quit: Yes ");
        }

        Application.Quit();

    }

    //! ////////////////////////////////
    //! when the game is ready to quit
    //! ////////////////////////////////
    void Quit()
    {

        // Opened from Update when Escape is pressed. Muting the Fire AudioSource and setting
        // timeScale to 0 keep the scene still behind the dialog, and On_Quit_No or On_Quit_yes
        // undo both.
        main_camera.GetComponent<AudioSource>().PlayOneShot(but_click, 1f);

        GameObject.FindGameObjectWithTag("Fire").GetComponent<AudioSource>().enabled = false;

        Time.timeScale = 0;
        Game_Play.SetActive(false);
        Quit_Panel.SetActive(true);


        if (GoogleAnalyticsV3.instance)
        {
            GoogleAnalyticsV3.instance.LogScreen("Preclose");
        }

    }

    //! ////////////////////////////////
    //! On no the game will again start working
    //! ////////////////////////////////
    public void On_Quit_No()
    {
        // Reverses Quit: the Fire sound comes back on, time resumes, the HUD returns and the
        // dialog closes, and the choice is logged.
        main_camera.GetComponent<AudioSource>().PlayOneShot(but_click, 1f);

        GameObject.FindGameObjectWithTag("Fire").GetComponent<AudioSource>().enabled = true;
        Time.timeScale = 1;
        Game_Play.SetActive(true);
        Quit_Panel.SetActive(false);


        if (GoogleAnalyticsV3.instance)
        {
            GoogleAnalyticsV3.instance.LogScreen("Quit: No ");
        }

    }

    //! ////////////////////////////////
    //! //! This function is to abort the mission
    //! ////////////////////////////////
    public void Abort()
    {

        // Ends the current mission without a result. Envoriment_off runs before
        // Mission_window_Close_forAbort, and that method clears the flag only two seconds later,
        // so both steps still find the same mission.
        main_camera.GetComponent<AudioSource>().PlayOneShot(but_click, 1f);

        can_quit = true;

        Envoriment_off();
        Game_Play.SetActive(true);

        // Mission_Continue is cleared to stop the mission, while fuel use resumes for free
        // driving.
        Collision_detection.Mission_Continue = false;
        fuel.fuel_consume = true;

        // Releases the vehicle after one second and brings mission_assign_obj back after three.
        // Both delays use scaled time and run by string name.
        Invoke("Drag_off", 1);
        Invoke("mission_true", 3);
        Mission_window_Close_forAbort();
    }

    void mission_true()
    {
        // Target of the three-second Invoke in Abort, so its name must stay mission_true.
        mission_assign_obj.SetActive(true);
    }

    void Mission_window_Close_forAbort()
    {
        // Like Mission_window_Close but without activating the environment, because Abort hides
        // that environment before calling this method.
        Ias_Img_forMaisng.SetActive(false);
        IAS_Manager.Instance.ResetMainBanners();

        // Hides the panel of the first flagged mission and that panel's parent Image, checked from
        // M1 to M20 with index equal to the flag number minus one.
        if (Collision_detection.M1)
        {
            Mission_assign_panel[0].SetActive(false);
            Mission_assign_panel[0].transform.parent.GetComponent<Image>().enabled = false;
        }

        else if (Collision_detection.M2)
        {
            Mission_assign_panel[1].SetActive(false);
            Mission_assign_panel[1].transform.parent.GetComponent<Image>().enabled = false;
           
        }

        else if (Collision_detection.M3)
        {
            Mission_assign_panel[2].SetActive(false);
            Mission_assign_panel[2].transform.parent.GetComponent<Image>().enabled = false;
        }

        else if (Collision_detection.M4)
        {
            Mission_assign_panel[3].SetActive(false);
            Mission_assign_panel[3].transform.parent.GetComponent<Image>().enabled = false;
        }

        else if (Collision_detection.M5)
        {
            Mission_assign_panel[4].SetActive(false);
            Mission_assign_panel[4].transform.parent.GetComponent<Image>().enabled = false;
        }
        else if (Collision_detection.M6)
        {
            Mission_assign_panel[5].SetActive(false);
            Mission_assign_panel[5].transform.parent.GetComponent<Image>().enabled = false;
        }
        else if (Collision_detection.M7)
        {
            Mission_assign_panel[6].SetActive(false);
            Mission_assign_panel[6].transform.parent.GetComponent<Image>().enabled = false;
        }
        else if (Collision_detection.M8)
        {
            Mission_assign_panel[7].SetActive(false);
            Mission_assign_panel[7].transform.parent.GetComponent<Image>().enabled = false;
        }
        else if (Collision_detection.M9)
        {
            Mission_assign_panel[8].SetActive(false);
            Mission_assign_panel[8].transform.parent.GetComponent<Image>().enabled = false;
        }
        else if (Collision_detection.M10)
        {
            Mission_assign_panel[9].SetActive(false);
            Mission_assign_panel[9].transform.parent.GetComponent<Image>().enabled = false;
        }
        else if (Collision_detection.M11)
        {
            Mission_assign_panel[10].SetActive(false);
            Mission_assign_panel[10].transform.parent.GetComponent<Image>().enabled = false;
           
        }

        else if (Collision_detection.M12)
        {
            Mission_assign_panel[11].SetActive(false);
            Mission_assign_panel[11].transform.parent.GetComponent<Image>().enabled = false;
           
        }

        else if (Collision_detection.M13)
        {
            Mission_assign_panel[12].SetActive(false);
            Mission_assign_panel[12].transform.parent.GetComponent<Image>().enabled = false;
        }

        else if (Collision_detection.M14)
        {
            Mission_assign_panel[13].SetActive(false);
            Mission_assign_panel[13].transform.parent.GetComponent<Image>().enabled = false;
        }

        else if (Collision_detection.M15)
        {
            Mission_assign_panel[14].SetActive(false);
            Mission_assign_panel[14].transform.parent.GetComponent<Image>().enabled = false;
        }
        else if (Collision_detection.M16)
        {
            Mission_assign_panel[15].SetActive(false);
            Mission_assign_panel[15].transform.parent.GetComponent<Image>().enabled = false;
        }
        else if (Collision_detection.M17)
        {
            Mission_assign_panel[16].SetActive(false);
            Mission_assign_panel[16].transform.parent.GetComponent<Image>().enabled = false;
        }
        else if (Collision_detection.M18)
        {
            Mission_assign_panel[17].SetActive(false);
            Mission_assign_panel[17].transform.parent.GetComponent<Image>().enabled = false;
        }
        else if (Collision_detection.M19)
        {
            Mission_assign_panel[18].SetActive(false);
            Mission_assign_panel[18].transform.parent.GetComponent<Image>().enabled = false;
        }
        else if (Collision_detection.M20)
        {
            Mission_assign_panel[19].SetActive(false);
            Mission_assign_panel[19].transform.parent.GetComponent<Image>().enabled = false;
        }


        // Bool_False is delayed by two seconds, so the mission flag stays set during that time,
        // and any flag-driven method that runs in that window still acts on the aborted mission.
        Invoke("Bool_False", 2);



    }



    //! ////////////////////////////////
    //! to go from mission's assign
    //! ////////////////////////////////
    void Mission_window_Close()
    {
        // Used by Go. For the first flag that is set, it hides that mission's assignment panel and
        // its parent Image and activates the matching environment; with no flag set, only the
        // image and the banners are reset.
        Ias_Img_forMaisng.SetActive(false);
        IAS_Manager.Instance.ResetMainBanners();


        if (Collision_detection.M1)
        {
            Mission_assign_panel[0].SetActive(false);
            Mission_assign_panel[0].transform.parent.GetComponent<Image>().enabled = false;
            // Entry 0 corresponds to M1, and the same offset holds down to M20, which uses entry
            // 19.
            Envoriments[0].SetActive(true);
        }

        else if (Collision_detection.M2)
        {
            Mission_assign_panel[1].SetActive(false);
            Mission_assign_panel[1].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[1].SetActive(true);
        }

        else if (Collision_detection.M3)
        {
            Mission_assign_panel[2].SetActive(false);
            Mission_assign_panel[2].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[2].SetActive(true);
        }

        else if (Collision_detection.M4)
        {
            Mission_assign_panel[3].SetActive(false);
            Mission_assign_panel[3].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[3].SetActive(true);
        }

        else if (Collision_detection.M5)
        {
            Mission_assign_panel[4].SetActive(false);
            Mission_assign_panel[4].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[4].SetActive(true);
        }
        else if (Collision_detection.M6)
        {
            Mission_assign_panel[5].SetActive(false);
            Mission_assign_panel[5].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[5].SetActive(true);
        }
        else if (Collision_detection.M7)
        {
            Mission_assign_panel[6].SetActive(false);
            Mission_assign_panel[6].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[6].SetActive(true);
        }
        else if (Collision_detection.M8)
        {
            Mission_assign_panel[7].SetActive(false);
            Mission_assign_panel[7].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[7].SetActive(true);
        }
        else if (Collision_detection.M9)
        {
            Mission_assign_panel[8].SetActive(false);
            Mission_assign_panel[8].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[8].SetActive(true);
        }
        else if (Collision_detection.M10)
        {
            Mission_assign_panel[9].SetActive(false);
            Mission_assign_panel[9].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[9].SetActive(true);
        }
        else if (Collision_detection.M11)
        {
            Mission_assign_panel[10].SetActive(false);
            Mission_assign_panel[10].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[10].SetActive(true);
        }

        else if (Collision_detection.M12)
        {
            Mission_assign_panel[11].SetActive(false);
            Mission_assign_panel[11].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[11].SetActive(true);
        }

        else if (Collision_detection.M13)
        {
            Mission_assign_panel[12].SetActive(false);
            Mission_assign_panel[12].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[12].SetActive(true);
        }

        else if (Collision_detection.M14)
        {
            Mission_assign_panel[13].SetActive(false);
            Mission_assign_panel[13].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[13].SetActive(true);
        }

        else if (Collision_detection.M15)
        {
            Mission_assign_panel[14].SetActive(false);
            Mission_assign_panel[14].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[14].SetActive(true);
        }
        else if (Collision_detection.M16)
        {
            Mission_assign_panel[15].SetActive(false);
            Mission_assign_panel[15].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[15].SetActive(true);
        }
        else if (Collision_detection.M17)
        {
            Mission_assign_panel[16].SetActive(false);
            Mission_assign_panel[16].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[16].SetActive(true);
        }
        else if (Collision_detection.M18)
        {
            Mission_assign_panel[17].SetActive(false);
            Mission_assign_panel[17].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[17].SetActive(true);
        }
        else if (Collision_detection.M19)
        {
            Mission_assign_panel[18].SetActive(false);
            Mission_assign_panel[18].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[18].SetActive(true);
        }
        else if (Collision_detection.M20)
        {
            Mission_assign_panel[19].SetActive(false);
            Mission_assign_panel[19].transform.parent.GetComponent<Image>().enabled = false;
            Envoriments[19].SetActive(true);
        }

       



    }

    //! ////////////////////////////////
    //! This function is to upen the particular mission panel after the collision
    //! ////////////////////////////////
    public void Mission_window_Open()
    {
        // Shows the assignment for the mission whose flag is set on Collision_detection. With no
        // flag set, it still hides the HUD and shows Ias_Img_forMaisng but opens no panel, and
        // then only Go or Abort can bring the HUD back.
        Game_Play.SetActive(false);
        Ias_Img_forMaisng.SetActive(true);

        if (Collision_detection.M1)
        {
            // Both the panel and its parent's Image are enabled, because the close methods switch
            // off both.
            Mission_assign_panel[0].SetActive(true);
            Mission_assign_panel[0].transform.parent.GetComponent<Image>().enabled = true;
        }

        else if (Collision_detection.M2)
        {
            Mission_assign_panel[1].SetActive(true);
            Mission_assign_panel[1].transform.parent.GetComponent<Image>().enabled = true;
        }

        else if (Collision_detection.M3)
        {
            Mission_assign_panel[2].SetActive(true);
            Mission_assign_panel[2].transform.parent.GetComponent<Image>().enabled = true;
        }

        else if (Collision_detection.M4)
        {
            Mission_assign_panel[3].SetActive(true);
            Mission_assign_panel[3].transform.parent.GetComponent<Image>().enabled = true;
        }

        else if (Collision_detection.M5)
        {
            Mission_assign_panel[4].SetActive(true);
            Mission_assign_panel[4].transform.parent.GetComponent<Image>().enabled = true;
        }
        else if (Collision_detection.M6)
        {
            Mission_assign_panel[5].SetActive(true);
            Mission_assign_panel[5].transform.parent.GetComponent<Image>().enabled = true;
        }
        else if (Collision_detection.M7)
        {
            Mission_assign_panel[6].SetActive(true);
            Mission_assign_panel[6].transform.parent.GetComponent<Image>().enabled = true;
        }
        else if (Collision_detection.M8)
        {
            Mission_assign_panel[7].SetActive(true);
            Mission_assign_panel[7].transform.parent.GetComponent<Image>().enabled = true;
        }
        else if (Collision_detection.M9)
        {
            Mission_assign_panel[8].SetActive(true);
            Mission_assign_panel[8].transform.parent.GetComponent<Image>().enabled = true;
        }
        else if (Collision_detection.M10)
        {
            Mission_assign_panel[9].SetActive(true);
            Mission_assign_panel[9].transform.parent.GetComponent<Image>().enabled = true;
        }
        else if (Collision_detection.M11)
        {
            Mission_assign_panel[10].SetActive(true);
            Mission_assign_panel[10].transform.parent.GetComponent<Image>().enabled = true;
        }

        else if (Collision_detection.M12)
        {
            Mission_assign_panel[11].SetActive(true);
            Mission_assign_panel[11].transform.parent.GetComponent<Image>().enabled = true;
        }

        else if (Collision_detection.M13)
        {
            Mission_assign_panel[12].SetActive(true);
            Mission_assign_panel[12].transform.parent.GetComponent<Image>().enabled = true;
        }

        else if (Collision_detection.M14)
        {
            Mission_assign_panel[13].SetActive(true);
            Mission_assign_panel[13].transform.parent.GetComponent<Image>().enabled = true;
        }

        else if (Collision_detection.M15)
        {
            Mission_assign_panel[14].SetActive(true);
            Mission_assign_panel[14].transform.parent.GetComponent<Image>().enabled = true;
        }
        else if (Collision_detection.M16)
        {
            Mission_assign_panel[15].SetActive(true);
            Mission_assign_panel[15].transform.parent.GetComponent<Image>().enabled = true;
        }
        else if (Collision_detection.M17)
        {
            Mission_assign_panel[16].SetActive(true);
            Mission_assign_panel[16].transform.parent.GetComponent<Image>().enabled = true;
        }
        else if (Collision_detection.M18)
        {
            Mission_assign_panel[17].SetActive(true);
            Mission_assign_panel[17].transform.parent.GetComponent<Image>().enabled = true;
        }
        else if (Collision_detection.M19)
        {
            Mission_assign_panel[18].SetActive(true);
            Mission_assign_panel[18].transform.parent.GetComponent<Image>().enabled = true;
        }
        else if (Collision_detection.M20)
        {
            Mission_assign_panel[19].SetActive(true);
            Mission_assign_panel[19].transform.parent.GetComponent<Image>().enabled = true;
        }


    }

    //! ////////////////////////////////
    //! //! This function is to Activate the scripts which make green sunflip on mission complete
    //! ////////////////////////////////
    public void Starts_On_mission_Complete()
    {
        // Shows the complete-panel star object of the first flagged mission and logs a Mission N
        // Complete screen. The HUD is hidden here again, even though Mission_Complete_stars
        // already hid it.
        Game_Play.SetActive(false);

        if (Collision_detection.M1)
        {
            Stars_on_MComplete[0].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 1 Complete");
            }
        }

        else if (Collision_detection.M2)
        {
            Stars_on_MComplete[1].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 2 Complete");
            }
        }

        else if (Collision_detection.M3)
        {
            Stars_on_MComplete[2].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 3 Complete");
            }
        }

        else if (Collision_detection.M4)
        {
            Stars_on_MComplete[3].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 4 Complete");
            }
        }

        else if (Collision_detection.M5)
        {
            Stars_on_MComplete[4].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 5 Complete");
            }
        }

        else if (Collision_detection.M6)

        {
            Stars_on_MComplete[5].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 6 Complete");
            }
        }

        else if (Collision_detection.M7)
        {
            Stars_on_MComplete[6].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 7 Complete");
            }
        }

        else if (Collision_detection.M8)
        {
            Stars_on_MComplete[7].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 8 Complete");
            }
        }

        else if (Collision_detection.M9)
        {
            Stars_on_MComplete[8].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 9 Complete");
            }
        }

        else if (Collision_detection.M10)
        {
            Stars_on_MComplete[9].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 10 Complete");
            }
        }

        else if (Collision_detection.M11)
        {
            Stars_on_MComplete[10].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 11 Complete");
            }
        }

       
        else if (Collision_detection.M12)
        {
            Stars_on_MComplete[11].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 12 Complete");
            }
        }

        else if (Collision_detection.M13)
        {
            Stars_on_MComplete[12].SetActive(true);
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 13 Complete");
            }
        }

        else if (Collision_detection.M14)
        {
            Stars_on_MComplete[13].SetActive(true);
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 14 Complete");
            }
        }

        else if (Collision_detection.M15)
        {
            Stars_on_MComplete[14].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 15 Complete");
            }
        }

        else if (Collision_detection.M16)
        {
            Stars_on_MComplete[15].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 16 Complete");
            }
        }

        else if (Collision_detection.M17)
        {
            Stars_on_MComplete[16].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 17 Complete");
            }
        }

        else if (Collision_detection.M18)
        {
            Stars_on_MComplete[17].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 18 Complete");
            }
        }

        else if (Collision_detection.M19)
        {
            Stars_on_MComplete[18].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 19 Complete");
            }
        }

        else if (Collision_detection.M20)
        {
            // M20 is the last flag checked; if no flag is set, no star object is shown and nothing
            // is logged.
            Stars_on_MComplete[19].SetActive(true);

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 20 Complete");
            }
        }

    }


    //! ////////////////////////////////
    //! //! This function is to deactivate the scripts which make green sunflip on mission complete
    //! ////////////////////////////////
    void Stars_off()
    {

        // Hides all twenty entries by fixed index, whatever mission was played, so the array must
        // hold at least twenty entries.
        Stars_on_MComplete[0].SetActive(false);
        Stars_on_MComplete[1].SetActive(false);
        Stars_on_MComplete[2].SetActive(false);
        Stars_on_MComplete[3].SetActive(false);
        Stars_on_MComplete[4].SetActive(false);
        Stars_on_MComplete[5].SetActive(false);
        Stars_on_MComplete[6].SetActive(false);
        Stars_on_MComplete[7].SetActive(false);
        Stars_on_MComplete[8].SetActive(false);
        Stars_on_MComplete[9].SetActive(false);
        Stars_on_MComplete[10].SetActive(false);
        Stars_on_MComplete[11].SetActive(false);
        Stars_on_MComplete[12].SetActive(false);
        Stars_on_MComplete[13].SetActive(false);
        Stars_on_MComplete[14].SetActive(false);
        Stars_on_MComplete[15].SetActive(false);
        Stars_on_MComplete[16].SetActive(false);
        Stars_on_MComplete[17].SetActive(false);
        Stars_on_MComplete[18].SetActive(false);
        Stars_on_MComplete[19].SetActive(false);
    }


    //! ////////////////////////////////
    //! //!used for the creating explosion
    //! ////////////////////////////////
    public void explosion_test()
    {
        // Spawns the explosion prefab at the player's current position and rotation. The instance
        // is not kept or destroyed by this class.
        Instantiate(explosion, Player.transform.position, Player.transform.rotation);
    }

    //! ////////////////////////////////
    //! //! This function is to activate when the low score achieved
    //! ////////////////////////////////
    void Star_in_Environment(int i)
    {
        // The rating goes to the key StarM followed by the mission number, chosen by the first
        // flag that is set, so StarM1 is written only when M1 is the first set flag.
        if (Collision_detection.M1)
        {
            // The stored rating defaults to 4, meaning the mission has never been rated. A new
            // rating is saved when nothing or the no-star index 3 is stored, or when the new index
            // is higher and not 3. For example, stored 1 and i = 2 saves 2, while stored 2 and
            // i = 0 or 3 keeps 2. Index 3 can be saved, and the in-game marker then shows no star.
            if ((PlayerPrefs.GetInt("StarM1", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM1", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM1", i);
            }
        }

        else if (Collision_detection.M2)
        {
            // Mission 2 and every later mission apply the same save rule to their own key.
            if ((PlayerPrefs.GetInt("StarM2", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM2", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM2", i);
            }
        }

        else if (Collision_detection.M3)
        {
            if ((PlayerPrefs.GetInt("StarM3", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM3", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM3", i);
            }

        }

        else if (Collision_detection.M4)
        {
            if ((PlayerPrefs.GetInt("StarM4", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM4", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM4", i);
            }
        }

        else if (Collision_detection.M5)
        {
            if ((PlayerPrefs.GetInt("StarM5", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM5", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM5", i);
            }

        }
        else if (Collision_detection.M6)
        {
            if ((PlayerPrefs.GetInt("StarM6", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM6", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM6", i);
            }
        }
        else if (Collision_detection.M7)
        {
            if ((PlayerPrefs.GetInt("StarM7", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM7", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM7", i);
            }

        }
        else if (Collision_detection.M8)
        {
            if ((PlayerPrefs.GetInt("StarM8", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM8", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM8", i);
            }
        }
        else if (Collision_detection.M9)
        {
            if ((PlayerPrefs.GetInt("StarM9", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM9", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM9", i);
            }
        }
        else if (Collision_detection.M10)
        {
            if ((PlayerPrefs.GetInt("StarM10", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM10", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM10", i);
            }
        }
        else if (Collision_detection.M11)
        {
            if ((PlayerPrefs.GetInt("StarM11", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM11", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM11", i);
            }
        }

        else if (Collision_detection.M12)
        {
            if ((PlayerPrefs.GetInt("StarM12", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM12", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM12", i);
            }
        }

        else if (Collision_detection.M13)
        {
            if ((PlayerPrefs.GetInt("StarM13", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM13", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM13", i);
            }
        }

        else if (Collision_detection.M14)
        {
            if ((PlayerPrefs.GetInt("StarM14", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM14", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM14", i);
            }
        }

        else if (Collision_detection.M15)
        {
            if ((PlayerPrefs.GetInt("StarM15", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM15", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM15", i);
            }
        }
        else if (Collision_detection.M16)
        {
            if ((PlayerPrefs.GetInt("StarM16", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM16", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM16", i);
            }
        }
        else if (Collision_detection.M17)
        {
            if ((PlayerPrefs.GetInt("StarM17", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM17", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM17", i);
            }
        }
        else if (Collision_detection.M18)
        {
            if ((PlayerPrefs.GetInt("StarM18", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM18", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM18", i);
            }
        }
        else if (Collision_detection.M19)
        {
            if ((PlayerPrefs.GetInt("StarM19", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM19", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM19", i);
            }
        }
        else if (Collision_detection.M20)
        {
            if ((PlayerPrefs.GetInt("StarM20", 4) < i && i != 3) || PlayerPrefs.GetInt("StarM20", 4) >= 3)
            {
                PlayerPrefs.SetInt("StarM20", i);
            }

        }

    }


    //! ////////////////////////////////
    //! //! This function is to achieve the starts on the game play
    //! ////////////////////////////////
    void Star_activation_GamePlay()
    {
        // This maps the saved rating index to a child of the marker in reverse order: 0 shows
        // child 2, 1 shows child 1, and 2 shows child 0. A stored value of 3, or the unset default
        // 4, activates nothing, so each marker needs at least three children. They are switched
        // off first, so a marker shows only its saved rating when this runs again.
        foreach (GameObject marker in Stars_In_environment)
        {
            for (int child = 0; child < 3; child++)
            {
                marker.transform.GetChild(child).gameObject.SetActive(false);
            }
        }

        // Each mission is checked on its own rather than in one else-if chain across missions, so
        // all twenty markers are refreshed in one call. For example, with StarM4 = 1, marker 3
        // shows child 1, and with StarM10 = 0, marker 9 shows child 2.
        if (PlayerPrefs.GetInt("StarM1", 4) == 0)
        {
            Stars_In_environment[0].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM1", 4) == 1)
        {
            Stars_In_environment[0].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM1", 4) == 2)
        {
            Stars_In_environment[0].transform.GetChild(0).gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt("StarM2", 4) == 0)
        {
            Stars_In_environment[1].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM2", 4) == 1)
        {
            Stars_In_environment[1].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM2", 4) == 2)
        {
            Stars_In_environment[1].transform.GetChild(0).gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt("StarM3", 4) == 0)
        {
            Stars_In_environment[2].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM3", 4) == 1)
        {
            Stars_In_environment[2].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM3", 4) == 2)
        {
            Stars_In_environment[2].transform.GetChild(0).gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("StarM4", 4) == 0)
        {
            Stars_In_environment[3].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM4", 4) == 1)
        {
            Stars_In_environment[3].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM4", 4) == 2)
        {
            Stars_In_environment[3].transform.GetChild(0).gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("StarM5", 4) == 0)
        {
            Stars_In_environment[4].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM5", 4) == 1)
        {
            Stars_In_environment[4].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM5", 4) == 2)
        {
            Stars_In_environment[4].transform.GetChild(0).gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("StarM6", 4) == 0)
        {
            Stars_In_environment[5].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM6", 4) == 1)
        {
            Stars_In_environment[5].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM6", 4) == 2)
        {
            Stars_In_environment[5].transform.GetChild(0).gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("StarM7", 4) == 0)
        {
            Stars_In_environment[6].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM7", 4) == 1)
        {
            Stars_In_environment[6].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM7", 4) == 2)
        {
            Stars_In_environment[6].transform.GetChild(0).gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("StarM8", 4) == 0)
        {
            Stars_In_environment[7].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM8", 4) == 1)
        {
            Stars_In_environment[7].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM8", 4) == 2)
        {
            Stars_In_environment[7].transform.GetChild(0).gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("StarM9", 4) == 0)
        {
            Stars_In_environment[8].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM9", 4) == 1)
        {
            Stars_In_environment[8].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM9", 4) == 2)
        {
            Stars_In_environment[8].transform.GetChild(0).gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("StarM10", 4) == 0)
        {
            Stars_In_environment[9].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM10", 4) == 1)
        {
            Stars_In_environment[9].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM10", 4) == 2)
        {
            Stars_In_environment[9].transform.GetChild(0).gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("StarM11", 4) == 0)
        {
            Stars_In_environment[10].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM11", 4) == 1)
        {
            Stars_In_environment[10].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM11", 4) == 2)
        {
            Stars_In_environment[10].transform.GetChild(0).gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt("StarM12", 4) == 0)
        {
            Stars_In_environment[11].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM12", 4) == 1)
        {
            Stars_In_environment[11].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM12", 4) == 2)
        {
            Stars_In_environment[11].transform.GetChild(0).gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt("StarM13", 4) == 0)
        {
            Stars_In_environment[12].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM13", 4) == 1)
        {
            Stars_In_environment[12].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM13", 4) == 2)
        {
            Stars_In_environment[12].transform.GetChild(0).gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt("StarM14", 4) == 0)
        {
            Stars_In_environment[13].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM14", 4) == 1)
        {
            Stars_In_environment[13].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM14", 4) == 2)
        {
            Stars_In_environment[13].transform.GetChild(0).gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt("StarM15", 4) == 0)
        {
            Stars_In_environment[14].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM15", 4) == 1)
        {
            Stars_In_environment[14].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM15", 4) == 2)
        {
            Stars_In_environment[14].transform.GetChild(0).gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("StarM16", 4) == 0)
        {
            Stars_In_environment[15].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM16", 4) == 1)
        {
            Stars_In_environment[15].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM16", 4) == 2)
        {
            Stars_In_environment[15].transform.GetChild(0).gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("StarM17", 4) == 0)
        {
            Stars_In_environment[16].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM17", 4) == 1)
        {
            Stars_In_environment[16].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM17", 4) == 2)
        {
            Stars_In_environment[16].transform.GetChild(0).gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt("StarM18", 4) == 0)
        {
            Stars_In_environment[17].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM18", 4) == 1)
        {
            Stars_In_environment[17].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM18", 4) == 2)
        {
            Stars_In_environment[17].transform.GetChild(0).gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("StarM19", 4) == 0)
        {
            Stars_In_environment[18].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM19", 4) == 1)
        {
            Stars_In_environment[18].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM19", 4) == 2)
        {
            Stars_In_environment[18].transform.GetChild(0).gameObject.SetActive(true);
        }
        // StarM20 drives marker 19, the last index, so Stars_In_environment needs at least twenty
        // entries.
        if (PlayerPrefs.GetInt("StarM20", 4) == 0)
        {
            Stars_In_environment[19].transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("StarM20", 4) == 1)
        {
            Stars_In_environment[19].transform.GetChild(1).gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("StarM20", 4) == 2)
        {
            Stars_In_environment[19].transform.GetChild(0).gameObject.SetActive(true);
        }
        

    }

    //! ////////////////////////////////
    //! this function is resposible for the quality settings like low, medium , high
    //! ////////////////////////////////
    public void Quality_settings()
    {

        // Applies the stored quality name, using Medium when the key is unset. Levels 3, 5 and 0
        // index the project's quality list, and the code also needs an active Terrain and a
        // TonemappingColorGrading component on the camera. An unknown stored string changes
        // nothing apart from the click.
        main_camera.GetComponent<AudioSource>().PlayOneShot(but_click, 1f);

        if (PlayerPrefs.GetString("Quality", "Medium") == "Medium")
        {
            // Medium sits between the other two levels: basemap distance 500, detail density 0.5,
            // detail distance 175, and trees and the tonemapping effect on.
            QualitySettings.SetQualityLevel(3);
            Terrain.activeTerrain.basemapDistance = 500;
            main_camera.GetComponent<UnityStandardAssets.CinematicEffects.TonemappingColorGrading>().enabled = true;
            Terrain.activeTerrain.detailObjectDensity = 0.5f;
            Terrain.activeTerrain.detailObjectDistance = 175;
            Quality_text.text = "Medium" ;
            Terrain.activeTerrain.drawTreesAndFoliage = true;
        }

        else if (PlayerPrefs.GetString("Quality", "Medium") == "High")
        {
            // High raises the basemap distance to 1000 and the detail settings to 0.75 and 250.
            QualitySettings.SetQualityLevel(5);
            Quality_text.text = "High";
            main_camera.GetComponent<UnityStandardAssets.CinematicEffects.TonemappingColorGrading>().enabled = true;
            Terrain.activeTerrain.detailObjectDensity = 0.75f;
            Terrain.activeTerrain.detailObjectDistance = 250;
            Terrain.activeTerrain.drawTreesAndFoliage = true;
            Terrain.activeTerrain.basemapDistance = 1000;
        }

        else if (PlayerPrefs.GetString("Quality", "Medium") == "Low")
        {

            // Low cuts the basemap distance to 100, the detail density to 0.25 and the detail
            // distance to 100, and also turns off trees and foliage and the tonemapping effect.
            QualitySettings.SetQualityLevel(0);
            Quality_text.text = "Low";
            Terrain.activeTerrain.basemapDistance = 100;
            Terrain.activeTerrain.drawTreesAndFoliage = false;
            Terrain.activeTerrain.detailObjectDistance = 100;
            Terrain.activeTerrain.detailObjectDensity = 0.25f;
            main_camera.GetComponent<UnityStandardAssets.CinematicEffects.TonemappingColorGrading>().enabled = false;

          
        }
    }

    //! ////////////////////////////////
    //! this function is during the Quality Text btn
    //! ////////////////////////////////
    public void Quality()
    {
        // Cycles Low to Medium to High and back to Low. The else-if chain stops at the first
        // match, so one press moves one step; with the key unset it reads as Medium and becomes
        // High. An unknown stored string is left as it is.
        if (PlayerPrefs.GetString("Quality", "Medium") == "Low")
        {
            PlayerPrefs.SetString("Quality", "Medium");
        }
        else if (PlayerPrefs.GetString("Quality", "Medium") == "Medium")
        {
            PlayerPrefs.SetString("Quality", "High");
        }
        else if (PlayerPrefs.GetString("Quality", "Medium") == "High")
        {
            PlayerPrefs.SetString("Quality", "Low");
        }
        // Applies the new level at once, updates the label and plays the click sound.
        Quality_settings();
    }

    //! ////////////////////////////////
    //! Rate US btn
    //! ////////////////////////////////
    public void RateUs()
    {
        // Logs the rate choice, sets timeScale to 0 and opens the game's store page outside the
        // app. This method does not set timeScale back.
        main_camera.GetComponent<AudioSource>().PlayOneShot(but_click, 1f);

        if (GoogleAnalyticsV3.instance)
        {
            GoogleAnalyticsV3.instance.LogScreen("Quit: Rate ");
        }

        Time.timeScale = 0;
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.PoliceCarOffroadDriving");


    }

    //! ////////////////////////////////
    //! Analytics
    //! ////////////////////////////////
    public void analytics_on_failed()
    {
        // Logs a Mission N Failed screen for the first flag that is set. Mission_Failed_Fn calls
        // this before any flag is cleared, so the failed mission is still flagged.
        if (Collision_detection.M1)
        {
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 1 Failed");
            }
        }

        else if (Collision_detection.M2)
        {
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 2 Failed");
            }
        }

        else if (Collision_detection.M3)
        {
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 3 Failed");
            }
        }

        else if (Collision_detection.M4)
        {
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 4 Failed");
            }
        }

        else if (Collision_detection.M5)
        {
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 5 Failed");
            }
        }

        else if (Collision_detection.M6)

        {
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 6 Failed");
            }
        }

        else if (Collision_detection.M7)
        {
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 7 Failed");
            }
        }

        else if (Collision_detection.M8)
        {
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 8 Failed");
            }
        }

        else if (Collision_detection.M9)
        {
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 9 Failed");
            }
        }

        else if (Collision_detection.M10)
        {
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 10 Failed");
            }
        }

        else if (Collision_detection.M11)
        {
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 11 Failed");
            }
        }

        else if (Collision_detection.M12)

        {
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 12 Failed");
            }
        }

        else if (Collision_detection.M13)
        {
           if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 13 Failed");
            }
        }

        else if (Collision_detection.M14)
        {
          if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 14 Failed");
            }
        }

        else if (Collision_detection.M15)
        {
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 15 Failed");
            }
        }

        else if (Collision_detection.M16)
        {

            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 16 Failed");
            }
        }

        else if (Collision_detection.M17)
        {
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 17 Failed");
            }
        }

        else if (Collision_detection.M18)
        {
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 18 Failed");
            }
        }

        else if (Collision_detection.M19)
        {
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 19 Failed");
            }
        }

        else if (Collision_detection.M20)
        {
            // M20 is the last flag checked; if none of M1 to M20 is set, no failure screen is
            // logged.
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Mission 20 Failed");
            }
        }
    }
}
