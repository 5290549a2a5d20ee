/*
 * Drives the vehicle-selection menu through Play's typed lines (scene, click handler.method, key,
 * drag, wait) and checks the panels shown, the stored preferences, the quality level, the volume
 * and the labels that result. Each test starts from a fresh run, so defaults such as Medium
 * quality and Left control come from that start and not from earlier tests. Run returns everything
 * printed since the run began, so Contains checks also see lines logged before the current step.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void StartLogsShowsAdsAndAppliesTheStoredChoices()
    {
        // These values are stored before the scene line reloads Vehicle_Selection, so its start
        // applies them. Low gives quality level 0 with the window lights off, and Sound 0 sets the
        // listener volume to 0.
        PlayerPrefs.SetString("Quality", "Low");
        PlayerPrefs.SetInt("Sound", 0);
        PlayerPrefs.SetString("Control", "Right");
        string output = Run("scene Vehicle_Selection");
        Assert.Contains("screen \"Main Menu\"", output);
        Assert.Contains("[ads] interstitial loaded", output);
        Assert.Contains("[ads] banner shown", output);
        Assert.True(Shown("menu_cat"));
        Assert.False(Shown("Quit_Panel") || Shown("vehicle_cat"));
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.False(Shown("window_lights"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(("Low", "Off", "Right"), (TextOf("Quality_text"), TextOf("sound_text"), TextOf("Control_text")));
    }

    [Fact]
    public void VehicleViewOpensAndEscapeGoesBackUnlessTheBuyButtonShows()
    {
        Run("click menu_handler.menu_to_veh");
        Assert.True(Shown("vehicle_cat") && !Shown("menu_cat"));
        Assert.Single(Get<AudioSource>("Main_Camera").played);
        // While the buy button shows, Escape leaves the vehicle view open; once the button is
        // hidden, the same key returns to the menu without opening the quit panel.
        Host.Find("buy_button").SetActive(true);
        Run("key Escape");
        Assert.True(Shown("vehicle_cat"));
        Host.Find("buy_button").SetActive(false);
        Run("key Escape");
        Assert.True(Shown("menu_cat") && !Shown("vehicle_cat") && !Shown("Quit_Panel"));
        // Both clicks go into one Run, so the back button is checked on its own, without the
        // Escape path.
        Run("click menu_handler.menu_to_veh", "click menu_handler.veh_to_menu");
        Assert.True(Shown("menu_cat") && !Shown("vehicle_cat"));
    }

    [Fact]
    public void OptionTogglesTheOptionsAndEscapeClosesThem()
    {
        Run("click menu_handler.Option");
        Assert.True(Shown("option_panel") && !Shown("menu_cat"));
        Run("key Escape");
        Assert.True(!Shown("option_panel") && Shown("menu_cat") && !Shown("Quit_Panel"));
        // Two clicks leave the panel closed, so Option toggles the panel rather than only opening
        // it.
        Run("click menu_handler.Option", "click menu_handler.Option");
        Assert.False(Shown("option_panel"));
    }

    [Fact]
    public void SoundFlipsTheStoredValueTheVolumeAndTheLabel()
    {
        Run("click menu_handler.Sound");
        // The GetInt default of 9 makes a missing key show up. The first click stores 0, mutes the
        // listener and shows Off, and the second click restores 1, full volume and On.
        Assert.Equal((0, 0f, "Off"), (PlayerPrefs.GetInt("Sound", 9), AudioListener.volume, TextOf("sound_text")));
        Run("click menu_handler.Sound");
        Assert.Equal((1, 1f, "On"), (PlayerPrefs.GetInt("Sound", 9), AudioListener.volume, TextOf("sound_text")));
    }

    [Fact]
    public void ControlFlipsTheSteeringSide()
    {
        Assert.Equal("Left", TextOf("Control_text"));
        Run("click menu_handler.Control");
        Assert.Equal(("Right", "Right"), (PlayerPrefs.GetString("Control", ""), TextOf("Control_text")));
        Run("click menu_handler.Control");
        Assert.Equal(("Left", "Left"), (PlayerPrefs.GetString("Control", ""), TextOf("Control_text")));
    }

    [Fact]
    public void QualityCyclesMediumHighLowWithItsLights()
    {
        // From a fresh start, quality is Medium at level 3 with the cookie sprite and the window
        // lights on. Each click advances the quality: Medium (3) goes to High (5), then to Low
        // (0), then back to Medium. Each step swaps the sprite, the cookie light and the window
        // lights.
        Assert.Equal((3, "Medium"), (QualitySettings.GetQualityLevel(), TextOf("Quality_text")));
        Assert.True(Shown("cookie_sprite") && Shown("window_lights") && !Shown("cookie_light"));
        Run("click menu_handler.Quality");
        Assert.Equal((5, "High"), (QualitySettings.GetQualityLevel(), TextOf("Quality_text")));
        Assert.True(!Shown("cookie_sprite") && Shown("window_lights") && Shown("cookie_light"));
        Run("click menu_handler.Quality");
        Assert.Equal((0, "Low"), (QualitySettings.GetQualityLevel(), TextOf("Quality_text")));
        Assert.True(Shown("cookie_sprite") && !Shown("window_lights") && !Shown("cookie_light"));
        Run("click menu_handler.Quality");
        // The third click wraps back to Medium, which is checked through the stored string as well
        // as the level.
        Assert.Equal(("Medium", 3), (PlayerPrefs.GetString("Quality", ""), QualitySettings.GetQualityLevel()));
    }

    [Fact]
    public void StoredValuesThatAreNeitherChoiceStayAsTheyAre()
    {
        // None of these values matches a known choice, so the clicks rewrite nothing and every
        // label stays empty. The volume stays 1 because a Sound value of 5 is neither 0 nor 1.
        PlayerPrefs.SetInt("Sound", 5);
        PlayerPrefs.SetString("Control", "Up");
        PlayerPrefs.SetString("Quality", "Ultra");
        Run("scene Vehicle_Selection", "click menu_handler.Sound", "click menu_handler.Control", "click menu_handler.Quality");
        Assert.Equal((5, "Up", "Ultra"), (PlayerPrefs.GetInt("Sound", 0), PlayerPrefs.GetString("Control", ""), PlayerPrefs.GetString("Quality", "")));
        Assert.Equal(("", "", ""), (TextOf("sound_text"), TextOf("Control_text"), TextOf("Quality_text")));
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void QuitTogglesThePanelAndYesQuits()
    {
        string output = Run("click menu_handler.Quit");
        Assert.Contains("screen \"Preclose\"", output);
        Assert.True(Shown("Quit_Panel") && !Shown("menu_cat"));
        output = Run("key Escape");
        // An Escape while the quit panel is open logs the No choice and returns to the menu. The
        // next Escape from the menu opens the panel again, so Quit_yes can be clicked.
        Assert.Contains("screen \"Quit: No \"", output);
        Assert.True(!Shown("Quit_Panel") && Shown("menu_cat"));
        Run("key Escape", "click menu_handler.Quit_yes");
        Assert.True(Application.quit);
    }

    [Fact]
    public void EscapeOpensNoQuitPanelWhileLoading()
    {
        // While the loading panel is active, Escape must not open the quit panel.
        Host.Find("loading_panel").SetActive(true);
        Run("key Escape");
        Assert.False(Shown("Quit_Panel"));
    }

    [Fact]
    public void RateUsLogsPausesAndOpensTheStorePage() => AssertRatesUs("click menu_handler.Rateus");

    [Fact]
    public void TurntableOrbitsOnAWideDragAndZoomEasesTheView()
    {
        Transform cam = Host.Find("Main_Camera").transform;
        float start = cam.rotation.eulerAngles.y;
        // A 5-pixel drag turns the camera 0.4 degrees, and a further 50-pixel drag adds 3.4, to
        // 3.8 in total. The camera stays 8 units from the point (0, 2, 0).
        Run("drag 100 100 105 100");
        Assert.Equal(start + 0.4f, cam.rotation.eulerAngles.y, 2);
        Run("drag 100 100 150 100");
        Assert.Equal(start + 3.8f, cam.rotation.eulerAngles.y, 2);
        Assert.Equal(8.0f, Vector3.Distance(cam.position, new Vector3(0, 2, 0)), 3);
        // Zoom eases the field of view to about 38 within 5 seconds, and a second Zoom eases it
        // back to just under 60 within 8 seconds.
        Run("click rotateCar.Zoom", "wait 5");
        float fov = Get<Camera>("Main_Camera").fieldOfView;
        Assert.InRange(fov, 38, 38.1f);
        Run("click rotateCar.Zoom", "wait 8");
        Assert.InRange(Get<Camera>("Main_Camera").fieldOfView, 59.5f, 60);
    }
}
