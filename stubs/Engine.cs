// Plain stand-in for Unity's player loop: the host's part calls Frame to run frames over the live scene,
// Trigger to deliver a physics trigger, and Reset to unload the scene and clear PlayerPrefs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
        }

        static readonly List<Routine> routines = new List<Routine>();

        // One frame as Unity runs it: OnEnable and Start once, then Update, FixedUpdate, OnGUI, then the coroutines.
        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                foreach (var b in Behaviours()) if (!b.onEnableCalled && IsLive(b)) { b.onEnableCalled = true; Call(b, "OnEnable"); }
                foreach (var b in Behaviours()) if (!b.started && IsLive(b)) { b.started = true; Call(b, "Start"); }
                // Unity runs FixedUpdate before Update, zero or more times a frame, and calls
                // OnGUI once per GUI event; here each of them runs exactly once per frame, in this
                // order.
                foreach (var name in new[] { "Update", "FixedUpdate", "OnGUI" })
                    foreach (var b in Behaviours()) if (b.started && IsLive(b)) Call(b, name);
                foreach (var r in routines.ToList())
                    if (routines.Contains(r) && Time.time >= r.resumeAt) Step(r);
                Time.time += Time.deltaTime;
            }
        }

        // The physics' part: obj's scripts are told that col entered its trigger.
        public static void Trigger(GameObject obj, Collider col)
        {
            foreach (var b in obj.components.OfType<MonoBehaviour>().ToList())
                b.GetType().GetMethod("OnTriggerEnter", Flags)?.Invoke(b, Flags, null, new object[] { col }, null);
        }

        public static void Reset()
        {
            Unload();
            PlayerPrefs.DeleteAll();
        }

        internal static void Unload()
        {
            foreach (var g in GameObject.scene.ToList())
            {
                Disable(g);
                // Objects are marked destroyed after OnDisable, but OnDestroy is never called
                // here, whereas Unity calls it on each script when its scene unloads.
                g.destroyed = true;
            }
            GameObject.scene.Clear();
            routines.Clear();
        }

        internal static void Disable(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                if (b.onEnableCalled) { b.onEnableCalled = false; Call(b, "OnDisable"); }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) =>
            Step(new Routine { owner = owner, body = body });

        static void Step(Routine r)
        {
            routines.Remove(r);
            if (r.owner.gameObject.destroyed || !r.owner.gameObject.activeSelf || !r.body.MoveNext()) return;
            r.resumeAt = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            routines.Add(r);
        }

        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions;

        static bool IsLive(MonoBehaviour b) => !b.gameObject.destroyed && b.gameObject.activeSelf && b.enabled;

        static List<MonoBehaviour> Behaviours() =>
            GameObject.scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).ToList();

        static void Call(MonoBehaviour b, string method) =>
            b.GetType().GetMethod(method, Flags, null, System.Type.EmptyTypes, null)?.Invoke(b, Flags, null, null, null);
    }
}
