// Plain stand-in of the Unity engine for running the scripts in src/ here: the host's side, which
// the engine itself does not offer. It runs frames of 0.02 s, takes the frame's input and records
// what the game asks of the host. Everything here is static, like the engine: one scene at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal const float FrameSeconds = 0.02f;
        public static readonly List<GameObject> Objects = new();
        /// <summary>Axis values for the coming frames; unset axes are 0.</summary>
        public static readonly Dictionary<string, float> Axes = new();
        /// <summary>Keys pressed in the coming frame only.</summary>
        public static readonly HashSet<KeyCode> Pressed = new();
        public static readonly List<AudioClip> Played = new();
        public static string SceneAsked;
        public static bool QuitAsked;
        public static Texture2D CursorTexture;
        /// <summary>Scaled time; the frame clock, which timeScale does not change, stays inside.</summary>
        public static double ScaledTime;
        static double Clock;

        internal static readonly List<Object> doomed = new();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, Func<bool> ready)> routines = new();
        static List<(Collider, Collider)> touching = new();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();

        /// <summary>Starts a fresh, empty scene with clock, timeScale, input and records cleared.</summary>
        public static void NewScene()
        {
            Objects.Clear();
            doomed.Clear();
            routines.Clear();
            touching.Clear();
            Axes.Clear();
            Pressed.Clear();
            Played.Clear();
            SceneAsked = null;
            QuitAsked = false;
            CursorTexture = null;
            Clock = ScaledTime = 0;
            Time.timeScale = 1;
        }

        /// <summary>Runs one frame; afterStart runs right after the frame's Start calls.</summary>
        public static void Frame(Action afterStart = null)
        {
            foreach (MonoBehaviour b in Running().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            afterStart?.Invoke();
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour b in Running()) Send(b, "FixedUpdate");
                PhysicsStep();
            }
            foreach (MonoBehaviour b in Running()) Send(b, "Update");
            foreach (var r in routines.ToList())
                if (r.ready())
                {
                    routines.Remove(r);
                    Resume(r.owner, r.routine);
                }
            foreach (MonoBehaviour b in Running()) Send(b, "LateUpdate");
            foreach (Object o in doomed)
            {
                o.destroyed = true;
                if (o is GameObject g)
                {
                    g.components.ForEach(c => c.destroyed = true);
                    Objects.Remove(g);
                    routines.RemoveAll(r => r.owner.gameObject == g);
                }
            }
            doomed.Clear();
            Pressed.Clear();
            Clock += FrameSeconds;
            ScaledTime += FrameSeconds * Time.timeScale;
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            double clock = Clock, scaled = ScaledTime;
            Func<bool> ready = routine.Current switch
            {
                WaitForSeconds w => () => ScaledTime - scaled >= w.seconds - 1e-6,
                WaitForSecondsRealtime w => () => Clock - clock >= w.seconds - 1e-6,
                _ => () => Clock > clock,
            };
            routines.Add((owner, routine, ready));
        }

        static List<MonoBehaviour> Running() => Live<MonoBehaviour>().Where(b => b.enabled).ToList();

        internal static List<T> Live<T>() => Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        internal static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position, reach = (a.box + b.box) / 2;
            return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
        }

        /// <summary>Calls the named method, public or private, on every behaviour of the object.</summary>
        internal static void Send(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) Send(b, message, argument);
        }

        static void Send(MonoBehaviour b, string message, object argument = null)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, argument == null ? null : new[] { argument }, null);
        }

        static void PhysicsStep()
        {
            float dt = Time.deltaTime;
            foreach (Rigidbody rb in Live<Rigidbody>().Where(rb => !rb.isKinematic))
            {
                rb.velocity += (rb.force / rb.mass + (rb.useGravity ? new Vector3(0, -9.81f, 0) : Vector3.zero)) * dt;
                rb.force = Vector3.zero;
                Vector3 p = rb.position + rb.velocity * dt;
                if (p.y < 0)
                {
                    p.y = 0;
                    rb.velocity.y = 0;
                }
                rb.position = p;
            }
            List<Collider> colliders = Live<Collider>().Where(c => c.enabled).ToList();
            List<(Collider, Collider)> now = new();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && Overlap(colliders[i], colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            foreach (var pair in now)
            {
                if (!touching.Contains(pair)) Both(pair, "OnTriggerEnter");
                Both(pair, "OnTriggerStay");
            }
            // A destroyed object gets no exit, as in the engine.
            foreach (var pair in touching)
                if (!now.Contains(pair) && !pair.Item1.destroyed && !pair.Item2.destroyed) Both(pair, "OnTriggerExit");
            touching = now;
        }

        static void Both((Collider a, Collider b) pair, string message)
        {
            Send(pair.a.gameObject, message, pair.b);
            Send(pair.b.gameObject, message, pair.a);
        }
    }
}
