// Stand-in for the Unity engine's player loop, not the real engine: the host (example/, tests/)
// drives it frame by frame. One frame is 0.02 s of scaled time: a pending scene loads, Start runs
// once on each enabled script of an active object, then Update, then due invokes and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each frame advances a fixed 0.02 s times timeScale, whereas Unity's frame time varies.
        /// </summary>
        public const float FrameTime = 0.02f;
        public static List<GameObject> objects = new List<GameObject>();
        internal static double time;
        internal static KeyCode keyUp;
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();
        static int frame;
        static KeyCode pendingKey;
        static List<Call> invokes = new List<Call>();
        static List<Call> routines = new List<Call>();
        const BindingFlags AnyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        class Call
        {
            public MonoBehaviour target;
            public MethodInfo method;
            public IEnumerator routine;
            public double due;
            public int frame;
        }

        public static void Frame()
        {
            frame++;
            time += FrameTime * Time.timeScale;
            keyUp = pendingKey;
            pendingKey = KeyCode.None;
            foreach (AsyncOperation load in loads.ToArray())
            {
                if (load.progress >= 0.9f)
                {
                    loads.Remove(load);
                    SceneManager.Switch(load.sceneName);
                    load.isDone = true;
                }
                else
                {
                    // Progress climbs 0.225 a frame and the scene switches in the frame after it
                    // reaches 0.9. Progress then stays at 0.9, whereas Unity reports 1 once isDone
                    // is true.
                    load.progress = Math.Min(0.9f, load.progress + 0.225f);
                }
            }
            if (SceneManager.pending != null)
            {
                SceneManager.Switch(SceneManager.pending);
            }
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject obj in objects)
            {
                foreach (Component component in obj.components)
                {
                    if (component is MonoBehaviour script)
                    {
                        scripts.Add(script);
                    }
                }
            }
            // Only Start and Update are called. Unity also calls Awake, OnEnable and its other
            // event methods, which never run here.
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started && Runs(script))
                {
                    script.started = true;
                    Run(script, "Start");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.started && Runs(script))
                {
                    Run(script, "Update");
                }
            }
            foreach (Call call in invokes.ToArray())
            {
                if (call.frame < frame && time + 1e-5 >= call.due)
                {
                    invokes.Remove(call);
                    if (!call.target.gameObject.destroyed)
                    {
                        Run(call.target, call.method);
                    }
                }
            }
            foreach (Call call in routines.ToArray())
            {
                if (call.target.gameObject.destroyed || !call.target.gameObject.activeInHierarchy)
                {
                    routines.Remove(call);
                }
                else if (call.frame < frame && !(call.routine.Current is AsyncOperation load && !load.isDone))
                {
                    Step(call);
                }
            }
        }

        /// <summary>The back key: Input.GetKeyUp sees it during the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            pendingKey = key;
        }

        /// <summary>Keeps a prefab that the host hands to scripts out of the scene.</summary>
        public static void Prefab(GameObject prefab)
        {
            Remove(prefab, false);
        }

        /// <summary>Drops every object, scene, invoke, coroutine, pref and the clock.</summary>
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            loads.Clear();
            SceneManager.pending = null;
            SceneManager.active = "";
            PlayerPrefs.Reset();
            EventSystem.current.currentSelectedGameObject = null;
            Time.timeScale = 1;
            time = 0;
            frame = 0;
            keyUp = pendingKey = KeyCode.None;
        }

        internal static void Remove(GameObject obj, bool destroy)
        {
            obj.destroyed |= destroy;
            objects.Remove(obj);
            foreach (Transform child in obj.transform.children)
            {
                Remove(child.gameObject, destroy);
            }
        }

        internal static void Invoke(MonoBehaviour target, string methodName, float delay)
        {
            MethodInfo method = Method(target, methodName);
            if (method == null)
            {
                Console.WriteLine("Error: Trying to Invoke method: " + target.GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            invokes.Add(new Call { target = target, method = method, due = time + delay, frame = frame });
        }

        internal static void StartCoroutine(MonoBehaviour target, IEnumerator routine)
        {
            Call call = new Call { target = target, routine = routine, frame = frame };
            routines.Add(call);
            Step(call);
        }

        // A method of that name with no parameters, of any access, as Unity finds Start, Update and
        // what Invoke names.
        static MethodInfo Method(MonoBehaviour script, string methodName)
        {
            return script.GetType().GetMethod(methodName, AnyMethod, null, Type.EmptyTypes, null);
        }

        static bool Runs(MonoBehaviour script)
        {
            return script.enabled && script.gameObject.activeInHierarchy;
        }

        static void Run(MonoBehaviour script, string methodName)
        {
            MethodInfo method = Method(script, methodName);
            if (method != null)
            {
                Run(script, method);
            }
        }

        // As Unity does, an exception in a script is logged and the frame goes on.
        static void Run(MonoBehaviour script, MethodInfo method)
        {
            try
            {
                method.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("Exception: " + e.InnerException.Message);
            }
        }

        static void Step(Call call)
        {
            bool more = false;
            try
            {
                more = call.routine.MoveNext();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }
            if (!more)
            {
                routines.Remove(call);
            }
        }
    }
}
