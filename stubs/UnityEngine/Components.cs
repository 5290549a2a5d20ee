// Stand-in for the UnityEngine components that src/ calls: physics bodies and colliders hold their
// values (no physics is simulated), audio is kept as asked (nothing is played), Animation plays clips
// by name, and Terrain, Camera and ParticleSystem hold their settings.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float drag { get; set; }

        public float mass { get; set; } = 1;

        public bool freezeRotation { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    /// <summary>What a collision tells of the other side: its object, and the transform of the
    /// body that carries its collider.</summary>
    public class Collision
    {
        internal Collision(GameObject other)
        {
            gameObject = other;
            Transform body = other.transform;
            while (body.parent != null && body.GetComponent<Rigidbody>() == null)
            {
                body = body.parent;
            }
            transform = body.GetComponent<Rigidbody>() != null ? body : other.transform;
        }

        public GameObject gameObject { get; }

        public Transform transform { get; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        internal readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
    }

    public class AnimationState
    {
        public float length { get; set; }
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
        internal string playing;

        public AnimationState this[string name] => clips.TryGetValue(name, out AnimationState s) ? s : clips[name] = new AnimationState();

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name) => playing == name;
    }

    public class ParticleSystem : Component
    {
        public float time { get; set; }

        public bool isPlaying { get; private set; }

        /// <summary>Restarts the effect, advances it t seconds and leaves it paused.</summary>
        public void Simulate(float t)
        {
            time = t;
            isPlaying = false;
        }

        public void Play() => isPlaying = true;
    }

    public class Terrain : Behaviour
    {
        public static Terrain activeTerrain => Runtime.Live().Select(g => g.GetComponent<Terrain>()).FirstOrDefault(t => t != null);

        public float basemapDistance { get; set; }

        public float detailObjectDensity { get; set; }

        public float detailObjectDistance { get; set; }

        public bool drawTreesAndFoliage { get; set; }
    }

    public class Material : Object
    {
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
