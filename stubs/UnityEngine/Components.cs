// Stand-ins for the engine's built-in components where only a renderer, a physics engine, an
// animation system or a sound device could do more: Camera, colliders with Physics.Raycast against
// their bounds, Rigidbody, Animator, legacy Animation, AudioSource, renderers, lights and GUI
// leftovers. Each keeps the state the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Texture : Object { }
    public class AudioClip : Object { }
    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public static Camera main => Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            float nx = (position.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height;
            float ny = (position.y / Screen.height * 2 - 1) * tan;
            return new Ray(transform.position, transform.forward + transform.right * nx + transform.up * ny);
        }
        public Ray ViewportPointToRay(Vector3 position) => ScreenPointToRay(new Vector3(position.x * Screen.width, position.y * Screen.height));
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public Vector3 center, size = Vector3.one;
        public Bounds bounds => new Bounds(transform.position + center, Vector3.Scale(size, transform.lossyScale));
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }
    public class BoxCollider : Collider { }
    public class MeshCollider : Collider { }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody => collider?.attachedRigidbody;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            hitInfo = default;
            float best = maxDistance;
            // Each enabled collider, trigger or not, is struck as its box along the world axes, so
            // a sphere, a capsule or a mesh is hit at its box's faces and rotation is not applied;
            // Unity tests the collider's own shape.
            foreach (var c in Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Where(c => c.enabled))
                if (c.bounds.IntersectRay(ray, out float d) && d <= best)
                {
                    best = d;
                    hitInfo = new RaycastHit { point = ray.GetPoint(d), distance = d, collider = c };
                }
            return hitInfo.collider != null;
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }

    public class Rigidbody : Component
    {
        public bool isKinematic, useGravity = true;
        public float mass = 1;
        public Vector3 velocity;
        /// <summary>
        /// Velocity only changes here: nothing in this stub moves the body or applies gravity, and
        /// the step is FrameTime, where Unity's physics integrates over its fixed step.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force / mass * Engine.FrameTime;
        public void AddRelativeForce(Vector3 force) => AddForce(transform.rotation * force);
    }

    public struct AnimatorStateInfo
    {
        internal string name, tag;
        public bool IsName(string stateName) => name == stateName;
        public bool IsTag(string stateTag) => tag == stateTag;
    }

    /// <summary>Keeps parameters; the current state is the one played, or one of the states the
    /// host gave it, entered when its condition turns true and left after its length; a looping
    /// state (an idle clip) is entered again while its condition holds.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        [SerializeField] List<(string name, string tag, float length, Func<Animator, bool> when, bool loop)> states = new List<(string, string, float, Func<Animator, bool>, bool)>();
        readonly HashSet<string> armed = new HashSet<string>();
        AnimatorStateInfo current;
        float leaveAt = float.MaxValue;

        public void AddState(string name, string tag, float length, Func<Animator, bool> when, bool loop = false) => states.Add((name, tag, length, when, loop));
        public void Play(string stateName) => Play(stateName, stateName, float.MaxValue);
        void Play(string name, string tag, float length) { current = new AnimatorStateInfo { name = name, tag = tag }; leaveAt = Time.time + length; }
        /// <summary>
        /// The layer index is ignored; Unity keeps a state for each layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => current;

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0;
        public void SetInteger(string name, int value) => parameters[name] = value;
        /// <summary>
        /// A trigger stays true until ResetTrigger; Unity clears it when a transition consumes it.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters[name] = false;

        void Update()
        {
            if (Time.time >= leaveAt) { current = default; leaveAt = float.MaxValue; }
            foreach (var s in states)
            {
                if (!s.when(this)) armed.Remove(s.name);
                else if (current.name == null && (armed.Add(s.name) || s.loop)) Play(s.name, s.tag, s.length);
            }
        }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    /// <summary>Legacy animation: a clip started by Play or CrossFade plays for clipLength seconds.</summary>
    public class Animation : Behaviour
    {
        public float clipLength = 1;
        readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
        string playing;
        float endsAt;
        public AnimationState this[string name] => clips.TryGetValue(name, out var s) ? s : clips[name] = new AnimationState();
        public bool Play(string name) { CrossFade(name, 0); return true; }
        /// <summary>
        /// fadeLength is ignored: the new clip replaces the old at once instead of blending in.
        /// </summary>
        public void CrossFade(string name, float fadeLength) { playing = name; endsAt = Time.time + clipLength / Math.Max(this[name].speed, 0.01f); }
        public bool IsPlaying(string name) => playing == name && Time.time < endsAt;
        public bool isPlaying => playing != null && Time.time < endsAt;
        public void Stop() => playing = null;
    }

    /// <summary>Records what is played; nothing is heard. Heard lists every clip played but for
    /// looping ones (music), "(muted)" where the source was muted, until the host clears it.</summary>
    public class AudioSource : Behaviour
    {
        public static readonly List<string> Heard = new List<string>();
        static AudioSource() => Engine.resets.Add(Heard.Clear);
        public AudioClip clip;
        public bool mute, loop, playOnAwake;
        public float volume = 1;
        [NonSerialized] public readonly List<AudioClip> Played = new List<AudioClip>();
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying turns true and stays so until Stop, even for a clip that does not loop, where
        /// Unity clears it when the clip ends; volume is never applied.
        /// </summary>
        public void Play() { isPlaying = true; Played.Add(clip); if (!loop) Hear(clip); }
        public void PlayOneShot(AudioClip shot) { Played.Add(shot); Hear(shot); }
        public void Stop() => isPlaying = false;
        void Hear(AudioClip played) => Heard.Add(played.name + (mute ? " (muted)" : ""));
    }

    public class Renderer : Component
    {
        public bool enabled = true, receiveShadows = true;
        public Material sharedMaterial = new Material();
        Material own;
        /// <summary>As in Unity: this renderer's own copy of the shared material, made on first use.</summary>
        public Material material
        {
            get => own ?? (own = new Material { name = sharedMaterial.name, mainTexture = sharedMaterial.mainTexture, color = sharedMaterial.color });
            set => sharedMaterial = own = value;
        }
        public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Sprite sprite; }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientLight, fogColor;
        public static float fogDensity;
        public static bool fog;
    }

    public class GUITexture : Behaviour
    {
        public Color color = new Color(1, 0, 0, 1);
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
