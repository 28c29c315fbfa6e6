// Engine.cs: the player loop of the Unity stand-in, not Unity's own. It keeps the loaded scene's objects and runs
// their scripts as Unity does, on simulated time of 60 frames a second: a frame calls Awake on each script not yet
// awake, Start once on each enabled script of an active object, Update on each, then the Invoke calls and
// coroutines that are due; a scene load asked for during a frame happens at its end. The host (example/) builds
// each scene that is loaded, runs the frames, and sets the mouse and the keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const float frameTime = 1f / 60;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static Action<string> build;
        public static bool quit;
        static List<Waiting> waiting = new List<Waiting>();
        static int frame;
        static bool inFrame;
        static string sceneToLoad;

        class Waiting
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
        }

        static double time
        {
            get { return frame / 60.0; }
        }

        public static List<MonoBehaviour> Scripts()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        public static void Reset()
        {
            objects.Clear();
            waiting.Clear();
            PlayerPrefs.ints.Clear();
            frame = 0;
            quit = false;
            sceneToLoad = null;
        }

        public static void Frame()
        {
            inFrame = true;
            frame++;
            foreach (var script in Scripts().Where(s => !s.awake))
            {
                script.awake = true;
                Call(script, "Awake");
            }
            foreach (var script in Scripts().Where(s => !s.started && Runs(s)))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in Scripts().Where(s => s.started && Runs(s)))
            {
                Call(script, "Update");
            }
            foreach (var due in waiting.Where(w => w.due <= time + 1e-6).ToList())
            {
                waiting.Remove(due);
                if (due.routine != null)
                {
                    Resume(due.owner, due.routine);
                }
                else
                {
                    Call(due.owner, due.method);
                }
            }
            inFrame = false;
            if (sceneToLoad != null)
            {
                LoadScene(sceneToLoad);
            }
        }

        public static void Hold(KeyCode key)
        {
            Input.held = key;
            Frame();
            Input.held = null;
        }

        // Drops every object that DontDestroyOnLoad did not keep, with its scripts, their waiting calls and tweens.
        public static void LoadScene(string name)
        {
            if (inFrame)
            {
                sceneToLoad = name;
                return;
            }
            sceneToLoad = null;
            foreach (var component in objects.Where(o => !o.kept).SelectMany(o => o.components))
            {
                component.destroyed = true;
            }
            objects.RemoveAll(o => !o.kept);
            waiting.RemoveAll(w => w.owner.destroyed);
            Console.WriteLine("scene " + name);
            build(name);
        }

        // Calls a script's method of that name, whatever its access; an IEnumerator method runs as a coroutine.
        public static void Call(MonoBehaviour script, string name, params object[] args)
        {
            var method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || script.destroyed)
            {
                return;
            }
            if (Catch(() => method.Invoke(script, method.GetParameters().Length == 0 ? null : args)) is IEnumerator routine)
            {
                Resume(script, routine);
            }
        }

        internal static void Later(MonoBehaviour owner, string method, IEnumerator routine, float seconds)
        {
            waiting.Add(new Waiting { owner = owner, method = method, routine = routine, due = time + seconds });
        }

        static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (Catch(() => routine.MoveNext()) is true)
            {
                Later(owner, null, routine, (routine.Current as WaitForSeconds)?.seconds ?? 0);
            }
        }

        static bool Runs(MonoBehaviour script)
        {
            return script.enabled && !script.destroyed && script.gameObject.activeInHierarchy;
        }

        // As in Unity's console, a script's exception is printed and the game goes on.
        static object Catch(Func<object> call)
        {
            try
            {
                return call();
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + ((e as TargetInvocationException)?.InnerException ?? e).Message);
                return null;
            }
        }
    }
}
