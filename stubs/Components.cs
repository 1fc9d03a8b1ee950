// Stand-in for Unity's built-in components and the static services the scripts call (physics,
// animation, audio, rendering, camera, time, debug, preferences). What a player would see or hear
// is printed, one line each. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class MeshCollider : Collider
    {
        /// <summary>The mesh is taken as the flat, unbounded ground plane through the collider, facing up.</summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float distance = (transform.position.y - ray.origin.y) / ray.direction.y;
            if (ray.direction.y == 0 || distance < 0 || distance > maxDistance)
            {
                return false;
            }
            hitInfo.point = ray.origin + ray.direction * distance;
            hitInfo.distance = distance;
            return true;
        }
    }

    public class Collision
    {
        internal Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Velocity is only stored here, and nothing moves the body or applies gravity, whereas
        /// Unity's physics integrates it every fixed step.
        /// </summary>
        public Vector3 velocity;
        public bool isKinematic;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetTrigger(string name)
        {
            // The trigger stays at 1 here until it is set again, while Unity resets a trigger once
            // a transition consumes it.
            parameters[name] = 1;
            Console.WriteLine("[trigger] " + name);
        }

        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;
        public float GetFloat(string name) => parameters.GetValueOrDefault(name);
        public bool GetBool(string name) => parameters.GetValueOrDefault(name) != 0;
    }

    public class Animation : Behaviour
    {
        string playing;

        public void Play(string animation)
        {
            playing = animation;
            Console.WriteLine("[animation] " + animation);
        }

        public void Stop() => playing = null;
        public bool IsPlaying(string name) => playing == name;
    }

    public class AudioClip : Object
    {
        public void UnloadAudioData()
        {
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            PlayClipAtPoint(clip, transform.position, volume);
        }

        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Console.WriteLine("[sound] " + clip?.name + " " + volume.ToString(CultureInfo.InvariantCulture));
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Light : Behaviour
    {
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Material : Object
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")
            .Select(o => o.GetComponent<Camera>())
            .FirstOrDefault(c => c != null && c.enabled);

        /// <summary>Orthographic: one unit a pixel along the camera's right and up axes.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            return new Ray(transform.position + transform.rotation * new Vector3(pos.x, pos.y, 0), transform.forward);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("[log] " + message);
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            Console.WriteLine("[gizmo] sphere " + center + " " + radius.ToString(CultureInfo.InvariantCulture));
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Preferences are kept in memory and cleared by Engine.Reset, while Unity's PlayerPrefs
        /// persist between runs.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public class HideInInspector : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
