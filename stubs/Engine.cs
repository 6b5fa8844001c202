// Stand-in for the Unity player loop, which the host (example/) and the tests drive: scenes
// registered by name in build order, loads, frames, clicks and trigger contacts. It calls the
// scripts' Awake, Start, FixedUpdate, Update, OnTriggerEnter/Exit and Invoke targets by name,
// private ones too, and prints an exception in a script and goes on, as the engine does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static double time;
        static int requested = -1;
        static bool building;
        internal static int loadedLevel;
        internal static KeyCode keyDown;
        public static bool quit;

        public static void AddScene(string name, Action build)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index < 0) scenes.Add(new KeyValuePair<string, Action>(name, build));
            else scenes[index] = new KeyValuePair<string, Action>(name, build);
        }

        public static void Load(string name)
        {
            quit = false;
            Request(name);
            Settle();
        }

        internal static void Request(string name)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index < 0) Debug.Log("Scene '" + name + "' is not in the build");
            else requested = index;
        }

        internal static void Request(int index) => requested = index;

        public static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();

        public static IEnumerable<MonoBehaviour> Behaviours() =>
            Active().SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled && b.awoken).ToList();

        internal static void Awaken(GameObject g)
        {
            if (building || !g.activeInHierarchy) return;
            foreach (var b in g.GetComponents<MonoBehaviour>().Where(b => !b.awoken))
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            for (int i = 0; i < g.transform.childCount; i++) Awaken(g.transform.GetChild(i).gameObject);
        }

        internal static void Later(MonoBehaviour target, string method, float delay) => invokes.Add((target, method, time + delay));

        // A frame: FixedUpdate while time runs, Update, then scaled time moves on and due Invokes run.
        public static void Frame(float seconds, KeyCode key = KeyCode.None)
        {
            keyDown = key;
            if (Time.timeScale > 0)
                foreach (var b in Behaviours()) Send(b, "FixedUpdate");
            Time.deltaTime = seconds * Time.timeScale;
            foreach (var b in Behaviours()) Send(b, "Update");
            keyDown = KeyCode.None;
            time += Time.deltaTime;
            while (invokes.Where(i => i.due <= time).OrderBy(i => i.due).FirstOrDefault() is var due && due.target != null)
            {
                invokes.Remove(due);
                Send(due.target, due.method);
            }
            Settle();
        }

        public static void Click(MonoBehaviour target, string method, params object[] args)
        {
            Send(target, method, args);
            Settle();
        }

        public static void Touch(Collider a, Collider b, bool enter)
        {
            string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
            foreach (var s in a.gameObject.GetComponents<MonoBehaviour>()) Send(s, message, b);
            foreach (var s in b.gameObject.GetComponents<MonoBehaviour>()) Send(s, message, a);
            Settle();
        }

        // A load asked for during a frame or an event happens when it ends; Start runs before the
        // first Update of each behaviour that is active.
        static void Settle()
        {
            while (true)
            {
                if (requested >= 0) LoadNow();
                var fresh = Behaviours().Where(b => !b.started).ToList();
                if (fresh.Count == 0 && requested < 0) return;
                foreach (var b in fresh.Where(b => b.enabled && b.gameObject.activeInHierarchy))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
        }

        static void LoadNow()
        {
            loadedLevel = requested;
            requested = -1;
            objects.Clear();
            invokes.Clear();
            building = true;
            scenes[loadedLevel].Value();
            building = false;
            foreach (var g in objects.ToList()) Awaken(g);
        }

        static void Send(MonoBehaviour target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }
}
