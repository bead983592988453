// A plain stand-in for the Unity engine: the members that src/Scripts call, and Engine.Frame, the engine's part of a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Semicolon, Comma, LeftShift, RightShift, Space }

    public record struct Vector3(float x, float y, float z = 0) {
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public class Object {
        public string name;
        public static T FindObjectOfType<T>() where T : Object => Engine.Active().SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object {
        public string tag;
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;
        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component {
        public Vector3 position, localScale = new Vector3(1, 1, 1);
        public void Translate(Vector3 move) => position = new Vector3(position.x + move.x, position.y + move.y, position.z + move.z);
    }

    public class Collider2D : Component { }
    public class RuntimeAnimatorController : Object { }
    public class AnimatorOverrideController : RuntimeAnimatorController { }
    public class WaitForEndOfFrame { }

    public class Animator : Component {
        public RuntimeAnimatorController runtimeAnimatorController;
        /// <summary>
        /// This stub only logs the object's name and the trigger, unlike Unity, which sets a
        /// trigger parameter on the animator.
        /// </summary>
        public void SetTrigger(string trigger) => Debug.Log(gameObject.name + " " + trigger);
    }

    public class MonoBehaviour : Component {
        internal bool awake;

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.routines.Add(routine);
        }

        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public static class Input {
        internal static HashSet<KeyCode> held = new(), down = new();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Time {
        public static float timeScale = 1;
        /// <summary>
        /// This stub fixes each frame at a tenth of a second times timeScale, unlike Unity, which
        /// measures the real time of the last frame.
        /// </summary>
        public static float deltaTime => 0.1f * timeScale;
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random {
        static readonly System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Engine {
        public static readonly Dictionary<string, Action> scenes = new();
        internal static string pendingScene;
        internal static List<GameObject> objects = new();
        internal static List<IEnumerator> routines = new();
        static HashSet<(Collider2D, Collider2D)> touching = new();

        internal static List<GameObject> Active() => objects.Where(o => o.activeSelf).ToList();
        static List<MonoBehaviour> Behaviours() => Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>
        /// This stub builds boxes from position and localScale alone and signals any overlapping
        /// pair, unlike Unity, which uses collider shapes and needs a Rigidbody2D and a trigger
        /// collider.
        /// </summary>
        static bool Overlap(Transform a, Transform b) =>
            Math.Abs(a.position.x - b.position.x) * 2 < a.localScale.x + b.localScale.x &&
            Math.Abs(a.position.y - b.position.y) * 2 < a.localScale.y + b.localScale.y;

        public static void Frame(params KeyCode[] keys)
        {
            Input.down = new HashSet<KeyCode>(keys.Except(Input.held));
            Input.held = new HashSet<KeyCode>(keys);
            if (pendingScene != null)
            {
                objects.Clear();
                routines.Clear();
                touching.Clear();
                var build = scenes[pendingScene];
                pendingScene = null;
                build();
            }
            var fresh = Behaviours().Where(b => !b.awake).ToList();
            fresh.ForEach(b => b.awake = true);
            fresh.ForEach(b => b.Send("Awake"));
            fresh.ForEach(b => b.Send("Start"));
            var colliders = Active().Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            foreach (var a in colliders)
                foreach (var b in colliders.Where(c => c != a))
                {
                    bool now = Overlap(a.transform, b.transform), was = now ? !touching.Add((a, b)) : touching.Remove((a, b));
                    var message = now ? (was ? "OnTriggerStay2D" : "OnTriggerEnter2D") : was ? "OnTriggerExit2D" : null;
                    if (message != null)
                        a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => m.Send(message, b));
                }
            Behaviours().ForEach(b => b.Send("Update"));
            // This stub resumes each routine once per frame after Update, whatever it yielded,
            // unlike Unity, which honours yield instructions such as WaitForSeconds.
            routines.ToList().ForEach(r => { if (!r.MoveNext()) routines.Remove(r); });
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager {
        public static void LoadScene(string name) => Engine.pendingScene = name;
    }
}
