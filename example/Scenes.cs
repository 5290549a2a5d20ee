// The two scenes, built in code as their scene files would be: blank placeholder objects with the
// scripts' fields wired. Every object has a unique name.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Components are added from types in the order given. A null or destroyed parent leaves the
    /// object at the root.
    /// </summary>
    static GameObject Make(string name, GameObject parent, params Type[] types)
    {
        GameObject g = new GameObject(name, types);
        g.transform.parent = parent ? parent.transform : null;
        return g;
    }

    /// <summary>A UI object: its transform is a RectTransform.</summary>
    static GameObject UI(string name, GameObject parent, params Type[] types) => Make(name, parent, types.Append(typeof(RectTransform)).ToArray());

    /// <summary>
    /// Returns the Text component rather than its object, which the handlers' text fields take.
    /// </summary>
    static Text Label(string name, GameObject parent) => UI(name, parent, typeof(Text)).GetComponent<Text>();

    /// <summary>
    /// Returns the same object, so calls can nest, as in Hidden(UI(...)).
    /// </summary>
    static GameObject Hidden(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// A clip with only a name. PlayOneShot just records it in the source's played list.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>"Vehicle_Selection", build index 0: the menu and the vehicle turntable.</summary>
    public static void Menu()
    {
        // Each scene makes its own analytics object, and its Awake stores it in
        // GoogleAnalyticsV3.instance.
        Make("GoogleAnalytics", null, typeof(GoogleAnalyticsV3));
        GameObject vehicle = Make("Vehicle", null);
        GameObject cam = Make("Main_Camera", null, typeof(AudioSource), typeof(Camera), typeof(rotateCar));
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 2, -8);
        // The rotateCar camera turns around the Vehicle with a sensitivity of 0.1.
        rotateCar turntable = cam.GetComponent<rotateCar>();
        turntable.target = vehicle;
        turntable.camera = cam;
        turntable.sensitivity = 0.1f;

        GameObject canvas = UI("Canvas", null, typeof(menu_handler));
        menu_handler menu = canvas.GetComponent<menu_handler>();
        menu.menu_cat = UI("menu_cat", canvas);
        menu.vehicle_cat = UI("vehicle_cat", canvas);
        // The buy button, option panel and loading panel start hidden, while menu_cat, vehicle_cat
        // and Quit_Panel stay active.
        menu.buy_button = Hidden(UI("buy_button", menu.vehicle_cat));
        menu.Quit_Panel = UI("Quit_Panel", canvas);
        menu.option_panel = Hidden(UI("option_panel", canvas));
        menu.loading_panel = Hidden(UI("loading_panel", canvas));
        menu.sound_text = Label("sound_text", menu.option_panel);
        menu.Control_text = Label("Control_text", menu.option_panel);
        menu.Quality_text = Label("Quality_text", menu.option_panel);
        menu.window_lights = Make("window_lights", null);
        menu.cookie_light = Make("cookie_light", null);
        menu.cookie_sprite = Make("cookie_sprite", null);
        menu.button_click = Clip("button_click");
    }
}
