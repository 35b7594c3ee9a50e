// Stand-in for the Unity engine (UnityEngine), not Unity: values, assets, sound, animation, particles,
// time, randomness, the save folder and JSON, with only the members the game's scripts call.
using System;
using System.Text.Json;
using StandIn;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Plays nothing; each sound is listed in Player.Played.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        public void PlayOneShot(AudioClip clip, float volumeScale) { Player.Played.Add("sound " + gameObject.name + " " + clip?.name); }
        public void Play() { Player.Played.Add("music " + gameObject.name + " " + clip?.name); }
    }

    // Plays nothing; each animation is listed in Player.Played.
    public class Animation : Behaviour
    {
        public bool Play(string animation)
        {
            Player.Played.Add("anim " + gameObject.name + " " + animation);
            return true;
        }
    }

    // Draws nothing; only whether it emits is kept.
    public class ParticleSystem : Component
    {
        internal bool emitting;

        public EmissionModule emission => new EmissionModule(this);

        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) { this.system = system; }

            public bool enabled
            {
                get { return system.emitting; }
                set { system.emitting = value; }
            }
        }
    }

    public static class Random
    {
        public static float Range(float min, float max) { return min + (float)Player.random.NextDouble() * (max - min); }
        public static int Range(int min, int max) { return Player.random.Next(min, max); }
    }

    // The game clock of StandIn.Player, so that runs repeat exactly.
    public static class Time
    {
        public static float realtimeSinceStartup => Player.now / 1000f;
    }

    public static class Application
    {
        // The working folder, unless the start program or a test sets another.
        public static string persistentDataPath = ".";
    }

    // Hands on to System.Text.Json, public fields included.
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }
}
