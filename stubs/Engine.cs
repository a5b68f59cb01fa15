// Stand-in for the Unity engine API: time, coroutines, messages, the log and PlayerPrefs.
// EngineLoop is not Unity API: it is the engine's own loop, which the host steps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
            public int frame;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static int frame;
        static float time;

        // One frame: Start once, then Update, for each behaviour active in the hierarchy; then the coroutines.
        public static void Step(float deltaTime = 0.02f)
        {
            frame++;
            // Time.deltaTime is the step the host passes, 0.02 s by default, not a measured frame
            // time as in Unity.
            time += Time.deltaTime = deltaTime;
            var behaviours = GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours)
                if (!behaviour.started && live(behaviour))
                {
                    behaviour.started = true;
                    send(behaviour, "Start");
                }
            foreach (var behaviour in behaviours)
                if (live(behaviour))
                    send(behaviour, "Update");
            foreach (var routine in routines.ToList())
                if (routine.frame < frame && time >= routine.resumeAt)
                    advance(routine);
        }

        // Destroys every object, as loading another scene does.
        public static void Unload()
        {
            foreach (var g in GameObject.all.ToList())
                Object.Destroy(g);
            routines.Clear();
        }

        static bool live(MonoBehaviour behaviour) => !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;

        internal static void run(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            advance(routine);
        }

        // null waits a frame, WaitForSeconds waits game time.
        static void advance(Routine routine)
        {
            routine.frame = frame;
            // Here a coroutine ends only when its owner is destroyed; in Unity, deactivating the
            // owner's GameObject also stops it.
            if (routine.owner.destroyed || !routine.body.MoveNext())
                routines.Remove(routine);
            else
                routine.resumeAt = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
        }

        internal static void send(object target, string method, params object[] args)
        {
            target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        public static float deltaTime;
        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Kept in a key=value file in the working directory.
    public static class PlayerPrefs
    {
        const string Path = "playerprefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> load() => prefs ??= File.Exists(Path)
            ? File.ReadAllLines(Path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        static void save() => File.WriteAllLines(Path, prefs.Select(pair => pair.Key + "=" + pair.Value));

        public static int GetInt(string key, int defaultValue = 0) => load().TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => load().GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            load()[key] = value;
            // Every set writes the file at once, whereas Unity's PlayerPrefs keep changes in
            // memory until Save is called or the game quits.
            save();
        }

        public static void DeleteAll()
        {
            load().Clear();
            save();
        }
    }
}
