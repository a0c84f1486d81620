// A stand-in for the Unity engine, not the engine: the members that src/ calls and a plain frame
// loop with 2D boxes for physics. Positions are Vector2: this game is 2D.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies every component; fields that pointed at the original point at the copy.
        public static GameObject Instantiate(GameObject original, Vector2 position, Quaternion rotation)
        {
            GameObject copy = new(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            foreach (Component part in original.components)
            {
                Component clone = (Component)part.MemberwiseClone();
                foreach (FieldInfo field in clone.GetType().GetFields().Where(f => f.GetValue(clone) == original))
                {
                    field.SetValue(clone, copy);
                }
                copy.components.Add(clone);
            }
            Engine.objects.Add(copy);
            return copy;
        }

        public static void Destroy(GameObject obj) => Engine.objects.Remove(obj);
    }

    public class GameObject : Object
    {
        public string tag;
        public Transform transform = new();
        internal List<Component> components = new();

        public GameObject(string name) => this.name = name;

        public T AddComponent<T>() where T : Component, new()
        {
            T part = new T { gameObject = this };
            components.Add(part);
            return part;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.repeats.Add((this, methodName, Engine.frame + Engine.Frames(time), Engine.Frames(repeatRate)));
    }

    public class Transform
    {
        public Vector2 position;

        public void Translate(Vector2 translation) => position += translation;
    }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 left = new(-1, 0), up = new(0, 1);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new();

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static int GetInt(string key) => prefs.GetValueOrDefault(key) is int value ? value : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key) => prefs.GetValueOrDefault(key) as string ?? "";
        public static void SetString(string key, string value) => prefs[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Each frame is 1/60 s of game time.
    public static class Time
    {
        public static float deltaTime = 1f / 60, timeScale = 1;
    }

    public static class Input
    {
        // The keys the example holds down.
        public static HashSet<string> held = new();

        public static bool GetKey(string name) => held.Contains(name);
    }

    public static class Random
    {
        static System.Random random = new();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Application
    {
        // Ends the example's run.
        public static bool quitting;

        public static void Quit() => quitting = true;
    }

    public enum ForceMode2D { Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        // The mass is 1, so an impulse adds straight to the velocity.
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
    }

    // Animation is not played here.
    public class Animator : Component
    {
        public void SetBool(string name, bool value) { }
    }

    // A box around the object's position.
    public class Collider2D : Component
    {
        public Vector2 offset, size;
        public bool isTrigger;
    }

    public record Collision2D(Collider2D collider);
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Toggle : Component
    {
        public bool isOn = true;
    }

    // Shows its text through its textComponent.
    public class InputField : Component
    {
        public Text textComponent;
        public string text { set => textComponent.text = value; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build settings: each scene's name and what makes its objects, in build order.
        public static List<(string name, Func<GameObject[]> build)> scenes = new();
        internal static int next = -1;

        // The scene replaces the current one at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            int index = scenes.FindIndex(s => s.name == sceneName);
            if (index < 0)
            {
                Console.WriteLine("Error: scene '" + sceneName + "' is not in the build settings");
            }
            else
            {
                next = index;
            }
        }
    }
}

// The engine's own part: the running scene and its frame loop.
public static class Engine
{
    public static string scene;
    public static List<GameObject> objects = new();
    internal static int frame;
    internal static List<(MonoBehaviour script, string method, int at, int every)> repeats = new();
    static HashSet<(Collider2D a, Collider2D b)> touching = new();

    internal static int Frames(float seconds) => (int)Math.Round(seconds / Time.deltaTime);

    internal static List<T> All<T>() => objects.SelectMany(o => o.components.OfType<T>()).ToList();

    static void Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);

    // Start where due, the frame's input, Update, due repeats, physics, then a scene load.
    public static void Frame(Action input = null)
    {
        frame++;
        List<MonoBehaviour> scripts = All<MonoBehaviour>();
        foreach (MonoBehaviour script in scripts.Where(s => !s.started))
        {
            script.started = true;
            Call(script, "Start");
        }
        input?.Invoke();
        scripts.ForEach(s => Call(s, "Update"));
        repeats.Where(r => frame >= r.at && (frame - r.at) % r.every == 0).ToList().ForEach(r => Call(r.script, r.method));
        Physics();
        if (SceneManager.next >= 0)
        {
            int index = SceneManager.next;
            SceneManager.next = -1;
            scene = SceneManager.scenes[index].name;
            objects = SceneManager.scenes[index].build().ToList();
            repeats.Clear();
            touching.Clear();
            All<MonoBehaviour>().ForEach(s => Call(s, "OnLevelWasLoaded", index));
        }
    }

    static bool Overlap(Collider2D a, Collider2D b)
    {
        Vector2 p = a.transform.position + a.offset, q = b.transform.position + b.offset;
        return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y;
    }

    // Gravity and velocity move each body; where it then overlaps a solid box it is moved back
    // and stops. Each new overlap is sent to the scripts of both objects.
    static void Physics()
    {
        List<Rigidbody2D> bodies = All<Rigidbody2D>();
        foreach (Rigidbody2D body in bodies)
        {
            body.velocity.y -= 9.81f * Time.deltaTime;
            body.transform.Translate(body.velocity * Time.deltaTime);
        }
        List<Collider2D> boxes = All<Collider2D>();
        var now = (from a in boxes from b in boxes where a.gameObject != b.gameObject && Overlap(a, b) select (a, b)).ToHashSet();
        foreach (Rigidbody2D body in bodies.Where(r => now.Any(p => p.a.gameObject == r.gameObject && !p.a.isTrigger && !p.b.isTrigger)))
        {
            body.transform.Translate(body.velocity * -Time.deltaTime);
            body.velocity = default;
        }
        foreach (var (a, b) in now.Except(touching).ToList())
        {
            bool trigger = a.isTrigger || b.isTrigger;
            foreach (MonoBehaviour script in a.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Call(script, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? b : new Collision2D(b));
            }
        }
        touching = now;
    }
}
