// The host's loop, not Unity API: runs frames of Time.fixedDeltaTime over the scene's objects for
// the start and the tests, and puts the engine back to an empty scene.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CnControls;
using GoogleMobileAds.Api;
using GreedyGame.Runtime;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static double time, realtime;
        static int frame;
        static List<Pending> pending = new List<Pending>();

        // A coroutine or an Invoke waiting for its frame and time.
        class Pending
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public bool realtime;
            public double due;
            public int frame;
        }

        public static void Reset()
        {
            objects.Clear();
            pending.Clear();
            time = realtime = 0;
            frame = 0;
            Time.timeScale = 1;
            SceneManager.active = "";
            PlayerPrefs.DeleteAll();
            Application.platform = RuntimePlatform.Android;
            Application.openedURL = null;
            CnInputManager.buttons.Clear();
            InterstitialAd.requested.Clear();
            InterstitialAd.shown.Clear();
            RewardBasedVideoAd.Instance = new RewardBasedVideoAd();
            GreedyGameAgent.Instance = new GreedyGameAgent();
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                foreach (Behaviour b in Live())
                    if (!b.started)
                    {
                        b.started = true;
                        Call(b, "Start");
                    }
                // Exactly one FixedUpdate runs per frame here, and the frame lasts one fixed step;
                // Unity may run none or several per rendered frame.
                foreach (Behaviour b in Live()) if (b.started) Call(b, "FixedUpdate");
                foreach (Behaviour b in Live()) if (b.started) Call(b, "Update");
                foreach (Pending p in pending.ToArray())
                {
                    // Only a destroyed owner drops its waits. Waits of a deactivated owner run on
                    // here, unlike Unity, where deactivating the GameObject stops its coroutines.
                    if (p.owner.destroyed) pending.Remove(p);
                    else if (p.frame < frame && (p.realtime ? realtime : time) >= p.due)
                    {
                        pending.Remove(p);
                        if (p.routine == null) Call(p.owner, p.method);
                        else Run(p.owner, p.routine);
                    }
                }
                frame++;
                time += Time.fixedDeltaTime * Time.timeScale;
                realtime += Time.fixedDeltaTime;
            }
        }

        static IEnumerable<Behaviour> Live()
        {
            foreach (Behaviour b in objects.SelectMany(g => g.components).OfType<Behaviour>().ToList())
                if (!b.destroyed && b.enabled && b.gameObject.activeSelf) yield return b;
        }

        // Runs a coroutine to its next yield and keeps it until that yield is due.
        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            WaitForSeconds scaled = routine.Current as WaitForSeconds;
            WaitForSecondsRealtime real = routine.Current as WaitForSecondsRealtime;
            pending.Add(new Pending { owner = owner, routine = routine, frame = frame, realtime = real != null,
                due = real != null ? realtime + real.seconds : time + (scaled != null ? scaled.seconds : 0) });
        }

        internal static void Later(MonoBehaviour owner, string method, float delay)
        {
            pending.Add(new Pending { owner = owner, method = method, frame = frame, due = time + delay });
        }

        // Calls a script's method by name, whatever its access, as the engine does its messages.
        internal static object Call(object target, string method, params object[] args)
        {
            for (System.Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m != null)
                    return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
            }
            return null;
        }
    }
}
