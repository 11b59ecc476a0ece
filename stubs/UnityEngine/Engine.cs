// Stand-in for the part of the Unity engine that plays a game: the scene, the frame loop and its input.
// The host (the example or a test) hands in a scene builder, since scene files are not written.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();

        /// <summary>Builds, in code, the objects of the named level; Application.LoadLevel calls it.</summary>
        public static Action<string> sceneBuilder;

        /// <summary>Set by Application.Quit.</summary>
        public static bool hasQuit { get; internal set; }

        /// <summary>Runs one frame: Start, Update, the pending destroys, then OnGUI.</summary>
        public static void Frame(float deltaTime, KeyCode? key = null, (float x, float y)? click = null)
        {
            Time.deltaTime = deltaTime;
            Input.key = key;
            GUI.click = click;
            foreach (var b in Live())
                if (!b.started) { b.started = true; b.Message("Start"); }
            foreach (var b in Live()) b.Message("Update");
            foreach (var o in Object.pending)
                if (o is GameObject g) Remove(g);
                else { o.destroyed = true; ((Component)o).gameObject.components.Remove((Component)o); }
            Object.pending.Clear();
            foreach (var b in Live()) b.Message("OnGUI");
            Input.key = null;
            GUI.click = null;
        }

        /// <summary>Starts afresh: an empty scene, no saved prefs, no level loaded.</summary>
        public static void Reset()
        {
            scene.Clear();
            Object.pending.Clear();
            PlayerPrefs.ints.Clear();
            Application.loadedLevelName = null;
            sceneBuilder = null;
            hasQuit = false;
            Time.timeScale = 1;
        }

        internal static void Remove(GameObject g)
        {
            scene.Remove(g);
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
        }

        // Checked as each one is reached, so what an earlier message destroyed or disabled is passed over.
        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (var g in scene.ToArray())
                foreach (var b in g.components.OfType<MonoBehaviour>().ToArray())
                    if (b && g.activeSelf && b.enabled) yield return b;
        }
    }
}
