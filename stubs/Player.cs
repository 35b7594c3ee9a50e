// Stand-in for the Unity player, not Unity: builds scenes with the code registered for them and runs
// Awake, Start, Update and coroutines frame by frame on a game clock of 20 ms a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Player
    {
        public const int FrameMs = 20;

        // Sounds, music, animations and ads, in the order they played.
        public static readonly List<string> Played = new List<string>();
        // Exceptions thrown by the game's scripts; Unity logs them and goes on, and so does this.
        public static readonly List<string> Errors = new List<string>();

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();
        static string nextScene;
        static bool building;
        static long frame;
        internal static long now;
        /// <summary>
        /// A fixed seed makes every run draw the same numbers, unlike Unity, whose Random starts
        /// from a new seed each run.
        /// </summary>
        internal static System.Random random = new System.Random(1);

        public static void Register(string scene, Action build) { scenes[scene] = build; }

        // Forgets every object and starts the clock again, as a new run of the player would.
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) Kill(g);
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            Played.Clear();
            Errors.Clear();
            PlayGamesPlatform.Instance.Requests.Clear();
            Advertisement.NextResult = ShowResult.Finished;
            nextScene = null;
            frame = now = 0;
            random = new System.Random(1);
        }

        public static void Load(string scene)
        {
            foreach (GameObject g in objects.ToArray())
                if (!Root(g).kept) Kill(g);
            objects.RemoveAll(g => g.destroyed);
            int first = objects.Count;
            building = true;
            try { scenes[scene](); }
            finally { building = false; }
            foreach (GameObject g in objects.GetRange(first, objects.Count - first)) Wake(g);
            Flush();
        }

        /// <summary>
        /// Only Awake, Start and Update are sent in this stub; Unity also sends messages such as
        /// OnEnable, LateUpdate and OnDestroy.
        /// </summary>
        public static void Frame()
        {
            frame++;
            now += FrameMs;
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject g in Live())
                foreach (Component c in g.components)
                    if (c is MonoBehaviour b && b.enabled) live.Add(b);
            foreach (MonoBehaviour b in live)
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in live)
                if (b.started && Runs(b)) Send(b, "Update");
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.owner.destroyed || !IsLive(c.owner.gameObject)) routines.Remove(c);
                else if (frame >= c.frame && now >= c.at && !Step(c)) routines.Remove(c);
            }
            Flush();
            if (nextScene != null)
            {
                string scene = nextScene;
                nextScene = null;
                Load(scene);
            }
        }

        public static void Run(float seconds)
        {
            for (long frames = (long)Math.Round(seconds * 1000 / FrameMs); frames > 0; frames--) Frame();
        }

        // The n-th active object of that name in the scene, from 1; templates are not in the scene.
        public static GameObject Find(string name, int n)
        {
            foreach (GameObject g in Live())
                if (g.name == name && --n == 0) return g;
            return null;
        }

        public static IEnumerable<GameObject> Live()
        {
            foreach (GameObject g in objects.ToArray())
                if (IsLive(g)) yield return g;
        }

        // A template (prefab) is kept outside the scene: it never wakes, starts or updates.
        public static void Prefab(GameObject template) { template.prefab = true; }

        internal static void Add(GameObject g) { objects.Add(g); }

        internal static void Keep(Object target)
        {
            Root(target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        internal static void LoadScene(string scene)
        {
            if (!scenes.ContainsKey(scene)) throw new ArgumentException("no scene named " + scene);
            nextScene = scene;
        }

        internal static void Destroy(Object obj) { doomed.Add(obj); }

        internal static void Wake(GameObject g)
        {
            if (building || !IsLive(g)) return;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour b && !b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            foreach (Transform child in g.transform.children.ToArray()) Wake(child.gameObject);
        }

        internal static GameObject Instantiate(GameObject original, Vector3 position)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, copies);
            copy.transform.position = position;
            foreach (Object c in copies.Values)
                if (c is Component k && !(k is Transform)) Relink(k, copies);
            Wake(copy);
            return copy;
        }

        static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(g.name) { activeSelf = g.activeSelf };
            copies[g] = copy;
            copies[g.transform] = copy.transform;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = g.transform.localPosition;
            copy.transform.localScale = g.transform.localScale;
            ((RectTransform)copy.transform).sizeDelta = ((RectTransform)g.transform).sizeDelta;
            foreach (Component c in g.components)
                if (!(c is Transform)) copies[c] = c.CopyTo(copy);
            foreach (Transform child in g.transform.children) Copy(child.gameObject, copy.transform, copies);
            return copy;
        }

        // References inside the copied hierarchy point at the copies, as Unity's Instantiate does.
        static void Relink(Component c, Dictionary<Object, Object> copies)
        {
            // Only fields that hold an object directly are remapped; references inside arrays or
            // lists keep pointing at the originals, unlike Unity, which remaps serialized ones
            // inside collections too.
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object copy)) f.SetValue(c, copy);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            if (Step(c)) routines.Add(c);
            return c;
        }

        // Runs a coroutine to its next yield: null waits a frame, WaitForSeconds that much game time.
        static bool Step(Coroutine c)
        {
            bool more = false;
            Try(() => more = c.routine.MoveNext());
            if (!more) return false;
            c.frame = frame + 1;
            c.at = c.routine.Current is WaitForSeconds w ? now + (long)Math.Round(w.seconds * 1000) : now;
            return true;
        }

        static void Send(MonoBehaviour b, string message)
        {
            if (!messages.TryGetValue((b.GetType(), message), out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[(b.GetType(), message)] = m;
            }
            // A message method returning IEnumerator is only invoked, so its body never runs,
            // unlike Unity, which runs a Start of that kind as a coroutine.
            if (m != null) Try(() => m.Invoke(b, null));
        }

        static void Try(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException t ? t.InnerException : e;
                Errors.Add(cause.ToString());
                Console.Error.WriteLine(cause);
            }
        }

        static void Flush()
        {
            foreach (Object o in doomed.ToArray())
            {
                if (o is GameObject g)
                {
                    g.transform.parent?.children.Remove(g.transform);
                    Kill(g);
                }
                else if (o is Component c && !(c is Transform))
                {
                    c.owner.components.Remove(c);
                    c.destroyed = true;
                }
            }
            doomed.Clear();
            objects.RemoveAll(g => g.destroyed);
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            foreach (Transform child in g.transform.children) Kill(child.gameObject);
        }

        static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && IsLive(b.gameObject); }

        static bool IsLive(GameObject g)
        {
            if (g.destroyed || !g.activeSelf) return false;
            for (Transform t = g.transform; t != null; t = t.parent)
                if (t.gameObject.prefab || !t.gameObject.activeSelf) return false;
            return true;
        }

        static GameObject Root(GameObject g)
        {
            while (g.transform.parent != null) g = g.transform.parent.gameObject;
            return g;
        }
    }
}
