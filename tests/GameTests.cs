/*
 * xUnit tests drive the Game scene through the Play base class. Each test hands scripted commands
 * (scene, enter, click, move, key, wait) to Run and then checks four kinds of result: which
 * objects are shown, what PlayerPrefs holds, the static game flags, and the text Run returns. Get,
 * Shown, TextOf and Host.Find read the scene's objects by name. Held and Released read the car's
 * drag and reverse input together, so each needs both values to agree.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CinematicEffects;
using Xunit;

public class GameTests : Play
{
    /// <summary>
    /// xUnit makes a new instance for each test, so the Game scene is loaded before every test body
    /// runs.
    /// </summary>
    public GameTests() => Run("scene Game");

    static Rigidbody Car => Get<Rigidbody>("Car");

    /// <summary>
    /// Held needs both drag 15 and reverse input 1, and Released needs both back at 0. A car in
    /// between, such as drag 15 with input 0, counts as neither.
    /// </summary>
    static bool Held => Car.drag == 15 && Get<VehicleStandardInput>("Car").reverseInput == 1;

    static bool Released => Car.drag == 0 && Get<VehicleStandardInput>("Car").reverseInput == 0;

    /// <summary>
    /// This joins the names of the clips in the camera source's played list with spaces, so
    /// EndsWith checks the last clip in that list.
    /// </summary>
    static string Played => string.Join(" ", Get<AudioSource>("Main_Camera").played.ConvertAll(c => c.name));

    [Fact]
    public void StartShowsPlayAndAppliesTheStoredSettings()
    {
        PlayerPrefs.SetString("Control", "Right");
        PlayerPrefs.SetString("Control_but", "Steering");
        PlayerPrefs.SetString("Quality", "Low");
        PlayerPrefs.SetInt("Sound", 0);
        PlayerPrefs.SetInt("StarM1", 0);
        PlayerPrefs.SetInt("StarM2", 2);
        // The prefs are written after the constructor's load, so the scene is loaded again for
        // them to take effect.
        string output = Run("scene Game");
        Assert.Contains("screen \"Game Play\"", output);
        Assert.True(Shown("Game_Play") && Shown("Steering_Wheel") && !Shown("Control_Buttons"));
        Assert.False(Shown("Mission_Complete_panel") || Shown("Mission_Failed_panel") || Shown("Pause_panel") || Shown("Quit_Panel") || Shown("Ias_Img_forMaisng"));
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        // With Control stored as Right, the buttons, speed control and wheel go to these spots.
        // With nothing stored, the wheel centre is (-570, -300, 0), as
        // ControlSwitchStoresTheChoiceAndSwapsTheUI checks.
        Assert.Equal(new Vector3(550, -350, 0), Host.Find("Control_Buttons").transform.localPosition);
        Assert.Equal(new Vector3(-750, -200, 0), Host.Find("speed_control").transform.localPosition);
        Assert.Equal(new Vector3(650, -300, 0), Get<SteeringWheel>("Steering_Wheel").centre);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(VehicleStandardInput.SteeringWheel_Control);
        // A stored Low gives level 0, a base map distance of 100 and the colour-grading effect
        // off. These are the same values the Low step of the quality cycle gives.
        Assert.Equal((0, "Low", 100f, false), (QualitySettings.GetQualityLevel(), TextOf("Quality_text"), Terrain.activeTerrain.basemapDistance, Get<TonemappingColorGrading>("Main_Camera").enabled));
        // A stored 0 for mission 1 shows its Star2 icon and a stored 2 for mission 2 shows its
        // Star0 icon. Mission 3 has no stored rating and shows neither icon.
        Assert.True(Shown("Rating_M1_Star2") && Shown("Rating_M2_Star0"));
        Assert.False(Shown("Rating_M1_Star0") || Shown("Rating_M2_Star2") || Shown("Rating_M3_Star0") || Shown("Rating_M3_Star2"));
    }

    [Fact]
    public void DrivingIntoAMarkerOpensItsBriefingAndGoStartsTheMission()
    {
        Run("enter M4");
        // Entering a marker sets that mission's flag, holds the car and blocks quitting while the
        // briefing is open.
        Assert.True(Collision_detection.M4 && Held && !Canvas_handler.can_quit);
        // The leading space means Massign_audio was not the only clip played.
        Assert.EndsWith(" Massign_audio", Played);
        Assert.True(Shown("Briefing_M4") && Get<Image>("Mission_Assign").enabled && Shown("Ias_Img_forMaisng"));
        Assert.False(Shown("Mission_Markers") || Shown("Game_Play"));
        string output = Run("click Canvas_handler.Go");
        Assert.Contains("banners reset", output);
        Assert.False(Shown("Briefing_M4") || Get<Image>("Mission_Assign").enabled || Shown("Ias_Img_forMaisng"));
        Assert.True(Shown("Environment_M4") && Shown("Game_Play") && Collision_detection.Mission_Continue && Canvas_handler.can_quit);
        // The car is still held 0.9 s after Go and is let go by 1 s.
        Run("wait 0.9");
        Assert.True(Held);
        Run("wait 0.1");
        Assert.True(Released);
        // With a mission under way, another marker does nothing, even when the markers are shown
        // again.
        Host.Find("Mission_Markers").SetActive(true);
        Run("enter M2");
        Assert.False(Collision_detection.M2 || Shown("Briefing_M2"));
    }

    [Fact]
    public void MissionCompleteShowsStarsPaysSavesAndHoldsTheCar()
    {
        // Argument 1 turns on only Star2, stores 1 for the mission and adds 2000 to the default
        // cash of 1000, giving 3000.
        string output = Run("enter M3", "click Canvas_handler.Go", "wait 1", "click Canvas_handler.Mission_Complete_stars 1");
        Assert.True(Host.Find("Star2").activeSelf && !Host.Find("Star1").activeSelf && !Host.Find("Star3").activeSelf);
        Assert.Equal(("3000", 3000, 1), (TextOf("cash_text"), PlayerPrefs.GetInt("Cash", 0), PlayerPrefs.GetInt("StarM3", 9)));
        Assert.True(Shown("Complete_M3") && Shown("Mission_Markers") && !Shown("Game_Play") && Held);
        Assert.Contains("screen \"Mission 3 Complete\"", output);
        // Dropping carriage returns lets the check hold with either line ending; the interstitial
        // is the last thing written.
        Assert.EndsWith("[ads] interstitial shown\n", output.Replace("\r", ""));
        Assert.EndsWith("Mc_audio", Played);
        // A new interstitial is loaded within the 2 s that follow.
        Assert.EndsWith("[ads] interstitial loaded\n", Run("wait 2").Replace("\r", ""));
    }

    /// <summary>
    /// When stored is 4 the key is left unset, and reading it back with default 4 shows whether
    /// anything was written. A new rating is kept (0 and 3). A stored 2 holds against 0, 2 and 3, a
    /// stored 1 gives way to 2, and a stored 3 gives way to 0.
    /// </summary>
    [Theory]
    [InlineData(4, 0, 0)]
    [InlineData(1, 2, 2)]
    [InlineData(2, 0, 2)]
    [InlineData(2, 2, 2)]
    [InlineData(4, 3, 3)]
    [InlineData(2, 3, 2)]
    [InlineData(3, 0, 0)]
    public void TheRatingIsKeptOnlyWhenHigherOrNew(int stored, int stars, int kept)
    {
        if (stored != 4)
        {
            PlayerPrefs.SetInt("StarM7", stored);
        }
        Run("enter M7", "click Canvas_handler.Go", $"click Canvas_handler.Mission_Complete_stars {stars}");
        Assert.Equal(kept, PlayerPrefs.GetInt("StarM7", 4));
    }

    [Fact]
    public void CashStartsFromADefaultOf1000AndThreeStarsPayNothing()
    {
        // With no Cash key the default 1000 is used, and argument 0 adds 1000 for 2000. From 5000,
        // argument 2 adds 3000 for 8000, and argument 3 adds nothing.
        Run("enter M1", "click Canvas_handler.Go", "click Canvas_handler.Mission_Complete_stars 0");
        Assert.Equal(2000, PlayerPrefs.GetInt("Cash", 0));
        PlayerPrefs.SetInt("Cash", 5000);
        Run("click Canvas_handler.Mission_Complete_stars 2");
        Assert.Equal(8000, PlayerPrefs.GetInt("Cash", 0));
        Run("click Canvas_handler.Mission_Complete_stars 3");
        Assert.Equal(8000, PlayerPrefs.GetInt("Cash", 0));
        // Argument 3 leaves every result star off.
        Assert.False(Host.Find("Star1").activeSelf || Host.Find("Star2").activeSelf || Host.Find("Star3").activeSelf);
    }

    [Fact]
    public void MissionFailedShowsThePanelAndTheMarkersAndHoldsTheCar()
    {
        string output = Run("enter M2", "click Canvas_handler.Go", "wait 1", "click Canvas_handler.Mission_Failed_Fn");
        Assert.True(Shown("Mission_Failed_panel") && Shown("Mission_Markers") && !Shown("Game_Play") && Held);
        Assert.True(Canvas_handler.Mission_Failed && !Collision_detection.Mission_Continue);
        Assert.Contains("screen \"Mission 2 Failed\"", output);
        Assert.Contains("[ads] interstitial shown", output);
        Assert.EndsWith("MF_audio", Played);
    }

    [Fact]
    public void PlayAgainEndsTheMissionAndClosesTheCompletePanelFirst()
    {
        Run("enter M5", "click Canvas_handler.Go", "click Canvas_handler.Mission_Complete_stars 2");
        // Both panels are forced open to show that one Play_again closes the complete panel first
        // and leaves the failed one.
        Host.Find("Mission_Complete_panel").SetActive(true);
        Host.Find("Mission_Failed_panel").SetActive(true);
        Run("click Canvas_handler.Play_again");
        Assert.True(!Shown("Mission_Complete_panel") && Shown("Mission_Failed_panel"));
        Assert.False(Shown("Environment_M5") || Shown("Complete_M5") || Collision_detection.M5 || mission1_completion.Mission_Pass);
        Assert.True(Shown("Game_Play") && Shown("Rating_M5_Star0") && Held);
        // The second Play_again closes the failed panel, and the car is let go after 1 s.
        Run("click Canvas_handler.Play_again", "wait 1");
        Assert.True(!Shown("Mission_Failed_panel") && Released);
    }

    [Fact]
    public void RestartMissionBackToMenuAndRestartLevel()
    {
        // The car is moved off its spawn so that the restart's respawn at (0, 0, 10) can be seen.
        Run("enter M6", "click Canvas_handler.Go", "move 5 0 5", "click Canvas_handler.Mission_Failed_Fn", "click Canvas_handler.Restart_mission");
        Assert.False(Shown("Mission_Failed_panel") || Shown("Environment_M6") || Collision_detection.M6 || Canvas_handler.Mission_Failed);
        Assert.Equal(new Vector3(0, 0, 10), Host.Find("Car").transform.position);
        Run("wait 1");
        Assert.True(Released && Shown("Game_Play"));
        // Restart_Level during a briefing hides the briefing and brings the markers back.
        Run("enter M8", "click Canvas_handler.Restart_Level");
        Assert.True(Shown("Mission_Markers") && !Shown("Briefing_M8"));
        Run("enter M8", "click Canvas_handler.Go", "click Canvas_handler.Back_to_menu");
        Assert.False(Collision_detection.M8);
        Assert.Equal("Vehicle_Selection", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PauseStopsTimeAndSoundAndEscapeResumes()
    {
        Run("click Canvas_handler.Pause_Resume");
        // Pause sets both the time scale and the listener volume to 0; Escape puts both back to 1.
        Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
        Assert.True(Shown("Pause_panel") && !Shown("Game_Play"));
        Run("key Escape");
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        Assert.True(!Shown("Pause_panel") && Shown("Game_Play"));
        // With Sound stored as 0, pausing and resuming leaves the volume at 0 instead of 1.
        PlayerPrefs.SetInt("Sound", 0);
        Run("click Canvas_handler.Pause_Resume", "click Canvas_handler.Pause_Resume");
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void AbortOnPauseEndsTheMissionAndRespawns()
    {
        // Aborting from the pause menu ends the mission and respawns the car, and it also restores
        // time, sound and the Fire source.
        Run("enter M9", "click Canvas_handler.Go", "move 3 0 3", "click Canvas_handler.Pause_Resume", "click Canvas_handler.Abort_OnPause");
        Assert.True(!Shown("Environment_M9") && !Shown("Pause_panel") && Shown("Game_Play") && Get<AudioSource>("Fire").enabled);
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        Assert.Equal(new Vector3(0, 0, 10), Host.Find("Car").transform.position);
        // The M9 flag is clear after a further 2 s.
        Run("wait 2");
        Assert.False(Collision_detection.M9);
    }

    [Fact]
    public void AbortClosesTheBriefingClearsTheFlagsAndBringsTheMarkersBack()
    {
        Run("enter M3", "click Canvas_handler.Abort");
        Assert.False(Shown("Briefing_M3") || Shown("Environment_M3") || Collision_detection.Mission_Continue);
        Assert.True(Canvas_handler.can_quit && Shown("Game_Play"));
        // The timeline after Abort runs as follows. At 1.9 s the M3 flag is still set, the car is
        // free and the markers are hidden. At 2 s the flag clears. At 2.9 s the markers are still
        // hidden, and at 3 s they are back.
        Run("wait 1.9");
        Assert.True(Collision_detection.M3 && Released && !Shown("Mission_Markers"));
        Run("wait 0.1");
        Assert.False(Collision_detection.M3);
        Run("wait 0.9");
        Assert.False(Shown("Mission_Markers"));
        Run("wait 0.1");
        Assert.True(Shown("Mission_Markers"));
    }

    [Fact]
    public void BoolFalseAndEnvoriment_offTakeOnlyTheFirstFlag()
    {
        // Two flags are set by hand. Play_again clears M2 and hides Environment_M2 but leaves M5
        // and its environment as they were.
        Collision_detection.M2 = Collision_detection.M5 = true;
        Host.Find("Environment_M2").SetActive(true);
        Host.Find("Environment_M5").SetActive(true);
        Run("click Canvas_handler.Play_again");
        Assert.True(!Collision_detection.M2 && Collision_detection.M5);
        Assert.True(!Shown("Environment_M2") && Shown("Environment_M5"));
    }

    [Fact]
    public void EscapeOpensTheQuitPanelAndClosesIt()
    {
        // Escape opens the quit panel, stops time and turns off the Fire source; a second Escape
        // undoes all three.
        string output = Run("key Escape");
        Assert.Contains("screen \"Preclose\"", output);
        Assert.True(Shown("Quit_Panel") && !Shown("Game_Play") && !Get<AudioSource>("Fire").enabled);
        Assert.Equal(0, Time.timeScale);
        output = Run("key Escape");
        Assert.Contains("screen \"Quit: No \"", output);
        Assert.True(!Shown("Quit_Panel") && Shown("Game_Play") && Get<AudioSource>("Fire").enabled);
        Assert.Equal(1, Time.timeScale);
        Run("key Escape", "click Canvas_handler.On_Quit_yes");
        Assert.True(Application.quit);
    }

    [Fact]
    public void EscapeDoesNothingDuringABriefingOrAResult()
    {
        // Escape is ignored while a briefing is open and while the failed panel is up.
        Run("enter M1", "key Escape");
        Assert.False(Shown("Quit_Panel"));
        Run("click Canvas_handler.Go", "click Canvas_handler.Mission_Failed_Fn", "key Escape");
        Assert.False(Shown("Quit_Panel"));
    }

    [Fact]
    public void ControlSwitchStoresTheChoiceAndSwapsTheUI()
    {
        // With no stored choice, the buttons are used and the wheel sits at (-570, -300, 0).
        Assert.True(Shown("Control_Buttons") && !Shown("Steering_Wheel") && !VehicleStandardInput.SteeringWheel_Control);
        Assert.Equal(new Vector3(-570, -300, 0), Get<SteeringWheel>("Steering_Wheel").centre);
        Run("click Canvas_handler.SteeringWheel_To_play");
        Assert.Equal("Steering", PlayerPrefs.GetString("Control_but", ""));
        Assert.True(!Shown("Control_Buttons") && Shown("Steering_Wheel") && VehicleStandardInput.SteeringWheel_Control);
        Run("click Canvas_handler.ControlButtons_To_Play");
        Assert.Equal("Button", PlayerPrefs.GetString("Control_but", ""));
        Assert.True(Shown("Control_Buttons") && !Shown("Steering_Wheel") && !VehicleStandardInput.SteeringWheel_Control);
    }

    [Fact]
    public void QualityCyclesAndAppliesToTheTerrainAndTheEffect()
    {
        Terrain terrain = Terrain.activeTerrain;
        TonemappingColorGrading effect = Get<TonemappingColorGrading>("Main_Camera");
        // The cycle runs from Medium (level 3) to High (level 5) to Low (level 0) and back to
        // Medium. Each step sets the terrain's distances, density and trees and the effect; the
        // last step is checked through the stored Quality string.
        Assert.Equal((3, "Medium", 500f, 0.5f, 175f, true, true), (QualitySettings.GetQualityLevel(), TextOf("Quality_text"), terrain.basemapDistance, terrain.detailObjectDensity, terrain.detailObjectDistance, terrain.drawTreesAndFoliage, effect.enabled));
        Run("click Canvas_handler.Quality");
        Assert.Equal((5, "High", 1000f, 0.75f, 250f, true, true), (QualitySettings.GetQualityLevel(), TextOf("Quality_text"), terrain.basemapDistance, terrain.detailObjectDensity, terrain.detailObjectDistance, terrain.drawTreesAndFoliage, effect.enabled));
        Run("click Canvas_handler.Quality");
        Assert.Equal((0, "Low", 100f, 0.25f, 100f, false, false), (QualitySettings.GetQualityLevel(), TextOf("Quality_text"), terrain.basemapDistance, terrain.detailObjectDensity, terrain.detailObjectDistance, terrain.drawTreesAndFoliage, effect.enabled));
        Run("click Canvas_handler.Quality");
        Assert.Equal("Medium", PlayerPrefs.GetString("Quality", ""));
    }

    [Fact]
    public void ResetVehicalSetsTheCarUprightOnItsHeading()
    {
        // Only the heading survives, so Euler(30, 90, 20) comes back as about (0, 90, 0); rounding
        // absorbs float error.
        Host.Find("Car").transform.rotation = Quaternion.Euler(30, 90, 20);
        Run("click Canvas_handler.Reset_Vehical");
        Vector3 euler = Host.Find("Car").transform.rotation.eulerAngles;
        Assert.Equal((0, 90, 0), ((int)System.Math.Round(euler.x), (int)System.Math.Round(euler.y), (int)System.Math.Round(euler.z)));
    }

    [Fact]
    public void ExplosionTestPlacesACopyAtTheCar()
    {
        // The 0.02 s wait is one frame. The copy gets the car's position (5, 0, 7) and keeps its
        // particle system.
        Run("move 5 0 7", "click Canvas_handler.explosion_test", "wait 0.02");
        GameObject copy = Host.Find("explosion(Clone)");
        Assert.Equal(new Vector3(5, 0, 7), copy.transform.position);
        Assert.True(copy.activeInHierarchy && copy.GetComponent<ParticleSystem>() != null);
    }

    [Fact]
    public void RateUsLogsPausesAndOpensTheStorePage() => AssertRatesUs("click Canvas_handler.RateUs");

    [Fact]
    public void FallingInTheWaterFailsAndEachRestartRespawns()
    {
        string output = Run("enter M1", "click Canvas_handler.Go", "enter Water");
        Assert.True(Respawn_Player.car_fell_intoWater && Shown("Mission_Failed_panel"));
        Assert.Contains("screen \"Mission 1 Failed\"", output);
        // After the fall, Play_again respawns the car at (0, 0, 10) and clears the water flag.
        Run("move 4 -2 4", "click Canvas_handler.Play_again");
        Assert.Equal(new Vector3(0, 0, 10), Host.Find("Car").transform.position);
        Assert.False(Respawn_Player.car_fell_intoWater);
        Run("enter Water", "move 4 -2 4", "click Canvas_handler.Restart_mission");
        Assert.Equal(new Vector3(0, 0, 10), Host.Find("Car").transform.position);
        // With no new fall, Play_again leaves the car at (4, -2, 4), so this respawn depends on a
        // fall.
        Run("move 4 -2 4", "click Canvas_handler.Play_again");
        Assert.Equal(new Vector3(4, -2, 4), Host.Find("Car").transform.position);
    }
}
