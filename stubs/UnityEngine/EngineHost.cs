// Stand-in for the Unity player loop, which Unity can't run here: the start registers a builder for
// each scene, feeds input and runs frames; this class gives the scripts Unity's order of messages
// (Awake, then Start before the first Update, OnMouseDown/OnMouseOver, Update, coroutines, then
// end-of-frame destruction and scene loading). It is not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        private sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<string> log = new List<string>();
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<Object> doomed = new List<Object>();
        private static GameObject clickTarget;
        private static string nextScene;
        private static bool building;
        private static double now;

        /// <summary>The scene on show.</summary>
        public static string SceneName { get; private set; }

        /// <summary>Frames run since the scene on show was loaded: 0 until its first frame.</summary>
        public static int SceneFrames { get; private set; }

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>The scene's objects, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        /// <summary>The builder makes the scene's objects when SceneManager.LoadScene names it.</summary>
        public static void AddScene(string name, Action build)
        {
            builders[name] = build;
        }

        /// <summary>Starts afresh on the named scene: no object, routine, input or log of before is left.</summary>
        public static void LoadFirstScene(string name)
        {
            routines.Clear();
            doomed.Clear();
            log.Clear();
            Input.held.Clear();
            Input.pressed.Clear();
            Input.clicked = false;
            clickTarget = null;
            nextScene = null;
            QuitRequested = false;
            Load(name);
        }

        /// <summary>The messages go to the object in the next frame.</summary>
        public static void Click(GameObject target)
        {
            clickTarget = target;
            Input.clicked = true;
        }

        /// <summary>The key goes down in the next frame and stays held until released.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.held.Add(key);
            Input.pressed.Add(key);
        }

        public static void ReleaseKey(KeyCode key)
        {
            Input.held.Remove(key);
        }

        /// <summary>Calls an action as the engine calls a script: what it throws is logged.</summary>
        public static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                log.Add(e.GetType().Name + ": " + e.Message);
            }
        }

        /// <summary>What was logged since the last call.</summary>
        public static List<string> TakeLog()
        {
            List<string> lines = new List<string>(log);
            log.Clear();
            return lines;
        }

        /// <summary>One frame of Time.deltaTime.</summary>
        public static void Frame()
        {
            now += Time.deltaTime;
            SceneFrames++;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && Runs(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            if (clickTarget != null && clickTarget.activeSelf && !clickTarget.destroyed)
            {
                foreach (MonoBehaviour behaviour in clickTarget.components.OfType<MonoBehaviour>().ToList())
                {
                    Send(behaviour, "OnMouseDown");
                    Send(behaviour, "OnMouseOver");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && Runs(behaviour))
                    Send(behaviour, "Update");
            }
            foreach (Routine routine in routines.ToList())
            {
                if (routine.resumeAt <= now + 1e-9)
                    Step(routine);
            }
            EndOfFrame();
        }

        internal static void Register(GameObject gameObject)
        {
            objects.Add(gameObject);
        }

        internal static void QueueDestroy(Object obj)
        {
            doomed.Add(obj);
        }

        internal static void RequestScene(string name)
        {
            nextScene = name;
        }

        /// <summary>An object activated after its scene loaded gets its Awake now.</summary>
        internal static void Activated(GameObject gameObject)
        {
            if (!building && objects.Contains(gameObject))
                Awake(gameObject);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        private static void Step(Routine routine)
        {
            if (routine.owner.gameObject.destroyed || !routine.owner.gameObject.activeSelf)
            {
                routines.Remove(routine);
                return;
            }
            bool more = false;
            Guard(() => more = routine.body.MoveNext());
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            // A WWW has its answer once made, so like anything else it resumes next frame.
            routine.resumeAt = now + (wait != null ? wait.seconds : Time.deltaTime);
        }

        private static void EndOfFrame()
        {
            Input.pressed.Clear();
            Input.clicked = false;
            clickTarget = null;
            foreach (Object obj in doomed)
            {
                if (obj is GameObject gameObject)
                {
                    gameObject.destroyed = true;
                    objects.Remove(gameObject);
                    routines.RemoveAll(r => r.owner.gameObject == gameObject);
                }
                else if (obj is Component component)
                    component.gameObject.components.Remove(component);
            }
            doomed.Clear();
            if (nextScene != null)
            {
                routines.Clear();
                Load(nextScene);
                nextScene = null;
            }
        }

        private static void Load(string name)
        {
            foreach (GameObject gameObject in objects)
                gameObject.destroyed = true;
            objects.Clear();
            SceneName = name;
            SceneFrames = 0;
            building = true;
            try
            {
                builders[name]();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject gameObject in objects.ToList())
            {
                if (gameObject.activeSelf)
                    Awake(gameObject);
            }
        }

        private static void Awake(GameObject gameObject)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        private static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.awoken && behaviour.gameObject.activeSelf && !behaviour.gameObject.destroyed;
        }

        /// <summary>Calls the script's method of that name, if it has one; a routine it returns is started.</summary>
        private static void Send(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null)
                return;
            Guard(() =>
            {
                if (method.Invoke(behaviour, null) is IEnumerator routine)
                    StartCoroutine(behaviour, routine);
            });
        }
    }
}
