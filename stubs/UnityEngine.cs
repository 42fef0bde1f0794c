// A plain stand-in for the Unity engine, which is not here: only the members that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Shallowly copies only this component onto a new object with a fresh transform; Unity's
        /// Instantiate clones the whole game object, its components and children.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Component =>
            new GameObject().Attach((T)original.MemberwiseClone());

        // Nothing lists the scene here, so leaving it is going inactive.
        public static void Destroy(Object obj) => ((GameObject)obj).SetActive(false);
    }

    public class GameObject : Object
    {
        public bool activeSelf = true;
        // Every object here is a UI element.
        public Transform transform { get; } = new RectTransform();

        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            // Finds only a non-public Awake and calls it even when the object is inactive; Unity
            // also calls a public one, and waits for activation.
            component.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        static readonly List<IEnumerator> running = new();

        public void StartCoroutine(IEnumerator routine)
        {
            // Runs up to its first yield now; PlayFrame steps it from then on.
            if (routine.MoveNext()) { running.Add(routine); }
        }

        public void StopCoroutine(IEnumerator routine) => running.Remove(routine);

        /// <summary>Steps each running coroutine once; returns whether any still runs.</summary>
        public static bool PlayFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (IEnumerator routine in running.ToArray())
            {
                if (routine.MoveNext() == false) { running.Remove(routine); }
            }
            return running.Count > 0;
        }
    }

    public class Transform
    {
        public Vector3 localPosition, localScale = Vector3.one;
        public Quaternion localRotation;

        // Nothing here reads the hierarchy.
        public void SetParent(Transform parent) { }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta, offsetMin, offsetMax;
    }

    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// Equal to default(Quaternion) here; Unity's identity is (0, 0, 0, 1), unlike its default.
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public class Texture2D : Object { }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out object value) ? (int)value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out object value) ? (string)value : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }
}
