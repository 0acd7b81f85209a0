// Stand-in for the Unity engine, not Unity's code: the scene and the frame loop that drive the scripts in src/.
// Each frame: the clock moves on 0.02 s, then Start, FixedUpdate, Update, the coroutines whose wait is over,
// OnGUI, and last the Destroy calls of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        public const double FrameTime = 0.02;
        public static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Object> destroyed = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static long frames;
        public static bool quitting;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
        }

        public static double now { get { return frames * FrameTime; } }

        // Loading a scene destroys the one before it.
        public static void Reset()
        {
            foreach (var go in scene.ToArray())
                go.Kill();
            destroyed.Clear();
            routines.Clear();
            frames = 0;
            quitting = false;
            Input.Clear();
            GUI.controls.Clear();
            GUI.typed = null;
        }

        public static void Frame()
        {
            frames++;
            var behaviours = new List<MonoBehaviour>();
            foreach (var go in scene)
                foreach (var c in go.components)
                    if (c is MonoBehaviour)
                        behaviours.Add((MonoBehaviour)c);
            foreach (var b in behaviours)
            {
                if (b.dead || !b.enabled || b.started)
                    continue;
                b.started = true;
                var routine = Send(b, "Start") as IEnumerator;
                if (routine != null)
                    Guard(() => Run(b, routine));
            }
            Send(behaviours, "FixedUpdate");
            Send(behaviours, "Update");
            foreach (var r in routines.ToArray())
                if (now >= r.resumeAt - 1e-6)
                    Guard(() => Step(r));
            GUI.controls.Clear();
            Send(behaviours, "OnGUI");
            Input.Clear();
            foreach (var o in destroyed.ToArray())
                o.Kill();
            destroyed.Clear();
        }

        public static void Destroy(Object obj)
        {
            if (obj != null)
                destroyed.Add(obj);
        }

        // StartCoroutine: runs the routine at once up to its first yield.
        public static void Run(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            if (r.owner == null || !r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            var wait = r.body.Current as WaitForSeconds;
            r.resumeAt = now + (wait != null ? wait.seconds : 0);
        }

        static void Send(List<MonoBehaviour> behaviours, string message)
        {
            foreach (var b in behaviours)
                if (!b.dead && b.enabled && b.started)
                    Send(b, message);
        }

        static object Send(MonoBehaviour b, string message)
        {
            var method = b.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
            object result = null;
            if (method != null)
                Guard(() => result = method.Invoke(b, null));
            return result;
        }

        // As in Unity, an exception in a script is logged and the frame goes on.
        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Console.WriteLine((e is TargetInvocationException ? e.InnerException : e).ToString());
            }
        }
    }
}
