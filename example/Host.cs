// The host's part: registers the scenes, plays frames, honours scene loads and Application.Quit, and
// turns each typed line into what the player or the scene does. After each line it prints the engine
// settings that changed (time scale, volume, quality, sleep timeout, scene, opened URL, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using EVP;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// The settings last printed, by key. Report compares against it, so only changes are printed.
    /// Start clears it so the first report lists every non-null setting.
    /// </summary>
    static Dictionary<string, string> shown = new Dictionary<string, string>();

    /// <summary>A fresh run of the game: the scripts' statics as at launch, then the first scene.</summary>
    public static void Start()
    {
        // Returns every non-const static field of the game scripts' assembly to its default. Const
        // fields are skipped because they cannot be set.
        foreach (FieldInfo f in typeof(Canvas_handler).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral))
        {
            // Value types get their zero value (0, false), and reference types get null.
            f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        }
        VehicleStandardInput.SteeringWheel_Control = false;
        GoogleAnalyticsV3.instance = null;
        Runtime.Reset();
        Runtime.scenes.Clear();
        // The order of adding gives the build indices: Vehicle_Selection is 0 and Game is 1, so
        // LoadScene(0) below opens the menu.
        Runtime.scenes.Add(("Vehicle_Selection", Scenes.Menu));
        Runtime.scenes.Add(("Game", Scenes.Game));
        shown.Clear();
        SceneManager.LoadScene(0);
        // A frame runs before the first report, as Line does after a scene load.
        Runtime.Frame();
        Report();
    }

    /// <summary>Any object of the scene by name, active or not.</summary>
    public static GameObject Find(string name) => Runtime.objects.FirstOrDefault(g => g.name == name && !g.destroyed);

    /// <summary>
    /// Looked up by tag on each use, so move and hit act on whichever object currently carries
    /// "Player".
    /// </summary>
    static GameObject Player => GameObject.FindGameObjectWithTag("Player");

    /// <summary>
    /// Invariant culture, so "1.5" parses the same in every locale.
    /// </summary>
    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static void Frames(float seconds)
    {
        // The frame count is seconds / Runtime.frame, rounded to even on a tie. With a 0.02 s
        // frame, "wait 1" runs 50 frames.
        for (int i = 0; i < Math.Round(seconds / Runtime.frame); i++)
        {
            Runtime.Frame();
        }
    }

    /// <summary>Runs one typed line. False once the game has quit.</summary>
    public static bool Line(string line)
    {
        // Splitting drops empty entries, so extra spaces are harmless. Blank lines and lines
        // starting with # return before any frame or report.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#"))
        {
            return true;
        }
        switch (w[0])
        {
            case "click":
                // Form "click Type.Method [int]". A non-numeric third word throws FormatException,
                // which Program reports as a bad line.
                Click(w[1], w.Length > 2 ? int.Parse(w[2]) : null);
                break;
            case "key":
                // An unknown key name throws ArgumentException. A known key gets one frame in
                // which scripts can read it.
                Input.keys.Add(Enum.Parse<KeyCode>(w[1]));
                Runtime.Frame();
                break;
            case "drag":
                // The press and the start position take effect in the first frame. The end
                // position is held over two more frames.
                Input.pressed = Input.held = true;
                Input.mousePosition = new Vector3(F(w[1]), F(w[2]), 0);
                Runtime.Frame();
                Input.held = true;
                Input.mousePosition = new Vector3(F(w[3]), F(w[4]), 0);
                Runtime.Frame();
                Runtime.Frame();
                break;
            case "axis":
                // The axis name is every word between the command and the last word, and the last
                // word is the value: "axis Mouse X 0.5" sets axes["Mouse X"] to 0.5.
                Input.axes[string.Join(" ", w[1..^1])] = F(w[^1]);
                Runtime.Frame();
                break;
            case "move":
                // Teleports the car without running a frame.
                Player.transform.position = new Vector3(F(w[1]), F(w[2]), F(w[3]));
                break;
            case "enter":
                // Form "enter target [other]". The other collider defaults to the car's
                // Player_Collider.
                Touch(w[1], w.Length > 2 ? w[2] : "Player_Collider", "OnTriggerEnter");
                break;
            case "stay":
                // Form "stay target count". Each round sends OnTriggerStay and then runs one
                // frame.
                for (int i = 0; i < int.Parse(w[2]); i++)
                {
                    Touch(w[1], "Player_Collider", "OnTriggerStay");
                    Runtime.Frame();
                }
                break;
            case "hit":
                // The second object defaults to the object tagged Player, not its Player_Collider
                // child.
                GameObject a = Find(w[1]), b = w.Length > 2 ? Find(w[2]) : Player;
                // If either object is missing or inactive in the hierarchy, nothing is sent.
                // Otherwise each side gets a Collision that describes the other.
                if (a && b && a.activeInHierarchy && b.activeInHierarchy)
                {
                    a.SendMessage("OnCollisionEnter", new Collision(b));
                    b.SendMessage("OnCollisionEnter", new Collision(a));
                }
                break;
            case "wait":
                Frames(F(w[1]));
                break;
            case "scene":
                SceneManager.LoadScene(w[1]);
                break;
            case "show":
                Show(Find(w[1]), w[1]);
                break;
            case "list":
                Console.WriteLine(string.Join(" ", Runtime.Live().Select(g => g.name)));
                break;
            case "prefs":
                Console.WriteLine(string.Join(", ", PlayerPrefs.all.Select(p => $"{p.Key} {p.Value}")));
                break;
            default:
                Console.WriteLine("unknown line: " + line);
                break;
        }
        // A load left pending by this line, whether from a scene command or a script, gets one
        // frame before reporting.
        if (Runtime.pending != null)
        {
            Runtime.Frame();
        }
        Report();
        // Program stops reading once this returns false.
        return !Application.quit;
    }

    /// <summary>Presses a UI button: the public method on the active component of that type.</summary>
    static void Click(string target, int? arg)
    {
        // Without a dot, parts[1] throws IndexOutOfRangeException, which is reported as a bad
        // line.
        string[] parts = target.Split('.');
        // Takes the first enabled Behaviour whose type name matches, in Runtime.Live order.
        // Disabled ones count as not active.
        Behaviour b = Runtime.Live().SelectMany(g => g.components).OfType<Behaviour>()
            .FirstOrDefault(c => c.enabled && c.GetType().Name == parts[0]);
        // GetMethod finds public methods only, so non-public handlers print "no active".
        if (b == null || b.GetType().GetMethod(parts[1]) == null)
        {
            Console.WriteLine($"no active {target}");
            return;
        }
        // arg is null when no number was typed.
        Runtime.Send(b, parts[1], arg);
    }

    /// <summary>Other's collider touches the trigger of the named object: both get the message.</summary>
    static void Touch(string name, string otherName, string message)
    {
        // Find skips destroyed objects but not inactive ones, which is why activity is checked
        // below.
        GameObject g = Find(name), other = Find(otherName);
        Collider trigger = g ? g.GetComponent<Collider>() : null, collider = other ? other.GetComponent<Collider>() : null;
        // Only the trigger's collider must be enabled. The other object's collider is not checked.
        if (trigger && collider && trigger.enabled && g.activeInHierarchy && other.activeInHierarchy)
        {
            // The trigger object is told first, and each side receives the other side's collider.
            g.SendMessage(message, collider);
            other.SendMessage(message, trigger);
        }
    }

    static void Show(GameObject g, string name)
    {
        if (!g)
        {
            Console.WriteLine($"{name}: no such object");
            return;
        }
        // "(parent hidden)" marks an object that is active itself but has an inactive ancestor.
        List<string> parts = new List<string> { $"active {g.activeSelf}" + (g.activeSelf && !g.activeInHierarchy ? " (parent hidden)" : ""), $"position {g.transform.position}" };
        foreach (Component c in g.components)
        {
            // Each component matches only its first case, so a disabled Camera prints its Camera
            // line and is never reported as off.
            switch (c)
            {
                case Text t:
                    parts.Add($"text \"{t.text}\"");
                    break;
                case Image i:
                    // The fill is printed with at most four decimals.
                    parts.Add($"fill {i.fillAmount:0.####}, image {(i.enabled ? "on" : "off")}");
                    break;
                case Rigidbody r:
                    parts.Add($"drag {r.drag}, mass {r.mass}");
                    break;
                case VehicleStandardInput v:
                    parts.Add($"reverseInput {v.reverseInput}, rotation {v.transform.rotation.eulerAngles}");
                    break;
                case Camera k:
                    parts.Add($"fieldOfView {k.fieldOfView:0.##}, rotation {k.transform.localEulerAngles}");
                    break;
                case Terrain t:
                    parts.Add($"basemapDistance {t.basemapDistance}, detailObjectDensity {t.detailObjectDensity}, detailObjectDistance {t.detailObjectDistance}, drawTreesAndFoliage {t.drawTreesAndFoliage}");
                    break;
                case ParticleSystem p:
                    parts.Add($"simulated {p.time} s, playing {p.isPlaying}");
                    break;
                case Animation n:
                    parts.Add($"playing {n.playing}");
                    break;
                case Collider x when !x.enabled:
                    parts.Add("collider off");
                    break;
                case Behaviour x when !x.enabled:
                    parts.Add($"{x.GetType().Name} off");
                    break;
            }
        }
        Console.WriteLine($"{g.name}: {string.Join(", ", parts)}");
    }

    /// <summary>Prints the engine settings that changed since the last line.</summary>
    static void Report()
    {
        // quit stays null until the game quits, so it is never printed before then.
        Dictionary<string, string> now = new Dictionary<string, string>
        {
            ["scene"] = SceneManager.GetActiveScene().name,
            ["timeScale"] = Time.timeScale.ToString(CultureInfo.InvariantCulture),
            ["volume"] = AudioListener.volume.ToString(CultureInfo.InvariantCulture),
            ["quality level"] = QualitySettings.GetQualityLevel().ToString(),
            ["sleep timeout"] = Screen.sleepTimeout.ToString(),
            ["opened URL"] = Application.url,
            ["quit"] = Application.quit ? "yes" : null,
        };
        // Prints settings that are non-null and are either new or changed since the last report.
        foreach (KeyValuePair<string, string> p in now.Where(p => p.Value != null && (!shown.TryGetValue(p.Key, out string v) || v != p.Value)))
        {
            Console.WriteLine($"[engine] {p.Key} {p.Value}");
        }
        // The whole snapshot replaces the old one, so a value that goes null and then returns is
        // printed again.
        shown = now;
    }
}
