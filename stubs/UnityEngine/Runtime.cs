// Stand-in for Unity's player loop, for the host in example/: scenes built in code and woken when
// played, frames of 0.02 s with Start and Update, Invoke timers on scaled time, and messages found by
// name. An exception in a message is logged and play goes on, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Runtime
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float repeat;
        }

        internal const float frame = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<string> errors = new List<string>();
        internal static bool live;
        internal static double now;
        internal static string pending;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>A new run of the player: no scene, fresh time, preferences and settings.</summary>
        internal static void Reset()
        {
            Unload();
            errors.Clear();
            pending = null;
            Time.timeScale = 1;
            now = 0;
            AudioListener.volume = 1;
            PlayerPrefs.all.Clear();
            QualitySettings.SetQualityLevel(0);
            Screen.sleepTimeout = 0;
            Application.quit = false;
            Application.url = null;
            Input.Clear();
        }

        static void Unload()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            invokes.Clear();
            live = false;
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && g.activeInHierarchy);

        /// <summary>Builds the scene, then wakes it: Awake and OnEnable for every active object.</summary>
        internal static void Load(string name)
        {
            Unload();
            SceneManagement.SceneManager.active = scenes.FindIndex(s => s.name == name);
            scenes[SceneManagement.SceneManager.active].build();
            live = true;
            foreach (GameObject g in objects.ToList())
            {
                g.Activated(true);
            }
        }

        /// <summary>
        /// One frame: a scene load asked for, then Start for behaviours that have not started, Update,
        /// and the Invoke timers that are due.
        /// </summary>
        internal static void Frame()
        {
            if (pending != null)
            {
                string name = pending;
                pending = null;
                Load(name);
            }
            now += Time.deltaTime;
            List<MonoBehaviour> running = Running().ToList();
            foreach (MonoBehaviour b in running.Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (MonoBehaviour b in Running().Where(b => b.started).ToList())
            {
                Send(b, "Update");
            }
            Invocation next;
            while ((next = invokes.Where(i => i.due <= now + 1e-4).OrderBy(i => i.due).FirstOrDefault()) != null)
            {
                invokes.Remove(next);
                if (next.repeat >= 0)
                {
                    next.due += next.repeat;
                    invokes.Add(next);
                }
                Send(next.target, next.method);
            }
            Input.Clear();
        }

        static IEnumerable<MonoBehaviour> Running() =>
            Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled && !b.destroyed);

        internal static void Schedule(MonoBehaviour target, string method, float time, float repeat) =>
            invokes.Add(new Invocation { target = target, method = method, due = now + time, repeat = repeat });

        internal static void Enable(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy)
            {
                Send(b, "OnEnable");
            }
        }

        /// <summary>Calls the method of that name whatever its access; nothing when there is none.</summary>
        internal static void Send(Component target, string name, object arg = null)
        {
            Type type = target.GetType();
            if (!messages.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                }
                messages[(type, name)] = m;
            }
            try
            {
                m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                string error = $"{e.InnerException.GetType().Name} in {type.Name}.{name}: {e.InnerException.Message}";
                errors.Add(error);
                Console.Error.WriteLine(error);
            }
        }
    }
}
