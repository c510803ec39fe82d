// A plain stand-in for the Unity engine: the loaded scene, the frame, coroutines, triggers and the
// engine's static services. Nothing is drawn and no sound plays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: the scenes it can load, the objects of the loaded one, and the
    /// frame that runs them.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal const BindingFlags scriptMethods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static string sceneToLoad;
        internal static int frameCount;
        internal static double time;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void Register(string sceneName, Action build)
        {
            scenes[sceneName] = build;
        }

        /// <summary>
        /// Starts a new run: nothing saved, the cursor free, and the scene loaded at once.
        /// </summary>
        public static void Begin(string sceneName)
        {
            PlayerPrefs.values.Clear();
            Application.hasQuit = false;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            sceneToLoad = sceneName;
            Load();
        }

        public static void Frame(Action input = null)
        {
            frameCount++;
            time = frameCount * (double)Time.deltaTime;

            var scripts = objects.SelectMany(thing => thing.components.OfType<MonoBehaviour>()).Where(Running).ToList();
            foreach (var script in scripts.Where(script => !script.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            input?.Invoke();
            foreach (var script in scripts.Where(Running))
            {
                Send(script, "Update");
            }
            foreach (var routine in coroutines.ToList())
            {
                if (coroutines.Contains(routine) && routine.frame < frameCount && time >= routine.due - 1e-9)
                {
                    routine.Resume();
                }
            }
            CheckTriggers();
            Load();

            Input.mouseMove = new Vector3(0, 0, 0);
            Input.keyDown = null;
            Input.mouseButtonDown = null;
        }

        /// <summary>
        /// Calls the script's method of that name, private ones included; a script without one is passed over.
        /// </summary>
        internal static void Send(Component script, string methodName, object value = null)
        {
            var method = script.GetType().GetMethod(methodName, scriptMethods);
            method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        static bool Running(MonoBehaviour script)
        {
            return script.enabled && script.gameObject.activeSelf;
        }

        static void Load()
        {
            if (sceneToLoad == null)
            {
                return;
            }
            var sceneName = sceneToLoad;
            sceneToLoad = null;
            if (!scenes.TryGetValue(sceneName, out var build))
            {
                Console.Error.WriteLine("Scene '" + sceneName + "' couldn't be loaded: no scene is registered under that name");
                return;
            }
            objects.Clear();
            coroutines.Clear();
            touching.Clear();
            build();
        }

        /// <summary>
        /// Sends OnTriggerEnter to both objects in the frame in which their unit boxes begin to overlap.
        /// </summary>
        static void CheckTriggers()
        {
            var colliders = objects.Where(thing => thing.activeSelf).SelectMany(thing => thing.components.OfType<Collider>()).ToList();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var first = colliders[i];
                    var second = colliders[j];
                    var apart = first.transform.position - second.transform.position;
                    if (Math.Abs(apart.x) >= 1 || Math.Abs(apart.y) >= 1 || Math.Abs(apart.z) >= 1)
                    {
                        touching.Remove((first, second));
                    }
                    else if (touching.Add((first, second)))
                    {
                        first.gameObject.SendMessage("OnTriggerEnter", second);
                        second.gameObject.SendMessage("OnTriggerEnter", first);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A running coroutine: the steps of a script's IEnumerator method, resumed by the frame.
    /// </summary>
    internal class Coroutine
    {
        public MonoBehaviour owner;
        public string name;
        public IEnumerator steps;
        public int frame;
        public double due;

        public void Resume()
        {
            if (!steps.MoveNext())
            {
                Engine.coroutines.Remove(this);
                return;
            }
            frame = Engine.frameCount;
            due = Engine.time + ((steps.Current as WaitForSeconds)?.seconds ?? 0);
        }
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
        /// A fixed step that the host and tests may set; in Unity deltaTime is read-only and gives
        /// the time the last frame actually took.
        /// </summary>
        public static float deltaTime = 1f / 60;
    }

    public enum KeyCode
    {
        Return
    }

    public static class Input
    {
        // Set by the host for one frame.
        public static Vector3 mouseMove;
        public static KeyCode? keyDown;
        public static int? mouseButtonDown;

        public static float GetAxis(string axisName)
        {
            // Only the two mouse axes are read, as the raw move the host set, and any other name
            // gives 0. Unity instead applies its input settings and throws for an axis that is not
            // set up.
            return axisName == "Mouse X" ? mouseMove.x : axisName == "Mouse Y" ? mouseMove.y : 0;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keyDown == key;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return mouseButtonDown == button;
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class Screen
    {
        // The older name for a locked cursor.
        public static bool lockCursor
        {
            get { return Cursor.lockState == CursorLockMode.Locked; }
            set { Cursor.lockState = value ? CursorLockMode.Locked : CursorLockMode.None; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static int GetInt(string key)
        {
            return values.GetValueOrDefault(key);
        }
    }

    public static class Application
    {
        public static bool hasQuit;

        public static void Quit()
        {
            // Quitting only sets the flag that Program.Play checks before reading the next
            // command; in Unity, Quit shuts down the player and is ignored in the Editor.
            hasQuit = true;
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return Math.Clamp(value, min, max);
        }
    }
}
