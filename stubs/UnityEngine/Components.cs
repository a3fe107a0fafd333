// Stand-in for Unity's built-in components (UnityEngine, UnityEngine.UI, UnityEngine.AI): Camera,
// AudioSource, Animation, renderers, sphere colliders, GUITexture, UI Text/Image/Slider and
// NavMeshAgent. They keep their state and move or time as Unity would; nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        // The first active camera tagged MainCamera.
        public static Camera main
        {
            get { return Host.LiveObjects().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, isPlaying;
        // What played last, clip or one-shot.
        public AudioClip lastPlayed;
        /// <summary>
        /// Unlike Unity, where isPlaying turns false once a clip ends, isPlaying stays true here
        /// until Stop is called.
        /// </summary>
        public void Play() { isPlaying = true; lastPlayed = clip; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip shot, float volume) { lastPlayed = shot; }
    }

    public class Animation : Behaviour
    {
        Dictionary<string, float> lengths = new Dictionary<string, float>();
        string playing;
        float until;
        public void AddClip(string clip, float length) { lengths[clip] = length; }
        /// <summary>
        /// fadeLength is ignored: the clip switches at once and counts as playing for the length
        /// given to AddClip, or not at all if none was given.
        /// </summary>
        public void CrossFade(string clip, float fadeLength)
        {
            float length;
            playing = clip;
            until = Time.time + (lengths.TryGetValue(clip, out length) ? length : 0f);
        }
        public bool IsPlaying(string clip) { return playing == clip && Time.time < until; }
    }

    public class Renderer : Component { public bool isVisible; }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { }

    public class Collider : Component
    {
        public bool isTrigger;
        internal virtual float Radius { get { return 0f; } }
    }
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radius { get { return radius; } }
    }

    public class GUITexture : Behaviour { public Color color = new Color(1f, 1f, 1f, 1f); }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text = ""; }
    public class Image : MonoBehaviour { public Sprite sprite; }
    public class Slider : MonoBehaviour
    {
        float current;
        public float minValue = 0f, maxValue = 1f;
        public float value { get { return current; } set { current = Mathf.Clamp(value, minValue, maxValue); } }
    }
}

namespace UnityEngine.AI
{
    // Moves straight to its destination at its speed until Stop().
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;
        bool moving;
        public bool SetDestination(Vector3 target) { destination = target; moving = true; return true; }
        public void Stop() { moving = false; }
        internal void Move(float deltaTime)
        {
            if (moving) transform.position = Vector3.MoveTowards(transform.position, destination, speed * deltaTime);
        }
    }
}
