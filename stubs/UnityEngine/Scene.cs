// A plain stand-in for the Unity engine: the scene, its frame loop, Invoke and coroutines, and the engine's small services.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>The stand-in's own calls: make a prefab, run frames, clear everything between runs.</summary>
    public static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        // Lets a time reached by adding frame steps count as reached despite float rounding.
        const float Tolerance = 0.0001f;

        /// <summary>A GameObject made to be copied: it stays out of the scene.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { prefab = true };
        }

        /// <summary>Runs frames of Time.deltaTime for the given seconds.</summary>
        public static void Run(float seconds)
        {
            for (float end = Time.time + seconds - Tolerance; Time.time < end;)
            {
                Step();
            }
        }

        public static void Step()
        {
            Time.time += Time.deltaTime;
            foreach (var mb in Scripts())
            {
                if (!mb.started)
                {
                    mb.started = true;
                    mb.Call("Start");
                }
            }
            // FixedUpdate runs once per frame, just before Update; Unity runs it on its own fixed
            // timestep, which can mean zero or several calls in one frame.
            foreach (var mb in Scripts()) if (mb.started) mb.Call("FixedUpdate");
            foreach (var mb in Scripts()) if (mb.started) mb.Call("Update");
            foreach (var invoke in invokes.ToArray())
            {
                if (Due(invoke.time))
                {
                    invokes.Remove(invoke);
                    if (invoke.owner) invoke.owner.Call(invoke.method);
                }
            }
            foreach (var co in coroutines.ToArray())
            {
                if (Due(co.time))
                {
                    coroutines.Remove(co);
                    Resume(co);
                }
            }
            foreach (var obj in destroying.ToArray()) Remove(obj);
            destroying.Clear();
        }

        static bool Due(float time) => time <= Time.time + Tolerance;

        static List<MonoBehaviour> Scripts()
        {
            var list = new List<MonoBehaviour>();
            foreach (var obj in objects.ToArray())
            {
                if (!obj.InScene) continue;
                foreach (var c in obj.components)
                {
                    if (c is MonoBehaviour mb && mb.enabled) list.Add(mb);
                }
            }
            return list;
        }

        internal static void Resume(Coroutine co)
        {
            if (!co.owner.gameObject.InScene || !co.routine.MoveNext()) return;
            co.time = co.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time + Time.deltaTime;
            coroutines.Add(co);
        }

        static void Remove(GameObject obj)
        {
            obj.destroyed = true;
            obj.transform.parent = null;
            objects.Remove(obj);
            foreach (var child in obj.transform.children.ToArray()) Remove(child.gameObject);
        }

        /// <summary>Clears the scene, the time and PlayerPrefs.</summary>
        public static void Clear()
        {
            objects.Clear();
            destroying.Clear();
            invokes.Clear();
            coroutines.Clear();
            Time.time = 0;
            PlayerPrefs.values.Clear();
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float time;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame is exactly 0.02 s, so Run(0.5f) is 25 steps; Unity's deltaTime varies from
        /// frame to frame.
        /// </summary>
        public static float deltaTime = 0.02f;
        public static float time;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out var v) ? (int)v : 0;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) ? (float)v : 0;
        /// <summary>
        /// Writes nothing; in Unity, Save writes the values to disk.
        /// </summary>
        public static void Save() { }
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }
}
