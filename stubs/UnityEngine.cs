// Stand-in for the Unity engine, with only what the scripts and the start call: one scene of
// objects, frames on a 1/60 s clock and timers on game time; no renderer, physics or sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode
{
    Pause
}

public struct Vector3
{
    public float x, y, z;

    public override string ToString() => $"({x}, {y}, {z})";
}

public struct Quaternion
{
    // As Euler angles: nothing here composes rotations
    public Vector3 eulerAngles;

    public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3 { x = x, y = y, z = z } };
}

public struct Color(float r, float g, float b, float a = 1)
{
    public float r = r, g = g, b = b, a = a;

    public static Color white => new Color(1, 1, 1);
    public static Color gray => new Color(0.5f, 0.5f, 0.5f);

    public override string ToString() => $"RGBA({r * 255:0}, {g * 255:0}, {b * 255:0}, {a * 255:0})";
}

public struct Color32(byte r, byte g, byte b, byte a)
{
    Color color = new Color(r / 255f, g / 255f, b / 255f, a / 255f);

    public static implicit operator Color(Color32 c) => c.color;
}

public static class Time
{
    // Game time, which timeScale slows or stops; the real clock runs on
    public static float time, timeScale = 1, realtimeSinceStartup;
    public static int frameCount;
}

public static class Application
{
    public static int targetFrameRate;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

// Kept in a plain file in the working folder, read on first use and written by Save
public static class PlayerPrefs
{
    const string FileName = "PlayerPrefs.txt";
    static Dictionary<string, string> values;

    static Dictionary<string, string> Values => values ??= File.Exists(FileName)
        ? File.ReadAllLines(FileName).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
        : new();

    public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
    public static void SetInt(string key, int value) => Values[key] = value.ToString();
    public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out string v) ? v : defaultValue;
    public static void SetString(string key, string value) => Values[key] = value;
    public static void DeleteAll() => Values.Clear();
    public static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
}

public class Component
{
    public GameObject gameObject;
    public bool enabled = true;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion localRotation;
}

public class RectTransform : Transform
{
}

public class Collider : Component
{
}

public class SphereCollider : Collider
{
}

public class AudioClip
{
    public string name;
}

public static class AudioSource
{
    // No sound device here: the clip is logged
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Debug.Log($"Sound {clip.name} at volume {volume}");
}

public class Animator : Component
{
    public string playing;
    public readonly Dictionary<string, bool> flags = new();

    public void Play(string stateName, int layer) => playing = stateName;
    public void SetBool(string name, bool value) => flags[name] = value;
    public bool GetBool(string name) => flags.TryGetValue(name, out bool value) && value;
}

public class MonoBehaviour : Component
{
    internal bool started;

    // Calls a message such as Start or OnTriggerEnter where this script has it
    internal void Send(string message, params object[] args)
    {
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public void Invoke(string methodName, float time) => Engine.After(time, gameObject, () => Send(methodName));

    // As in the engine, the object goes at the end of the frame at the soonest
    public static void Destroy(GameObject obj, float t = 0) => Engine.After(t, obj, () => Engine.Objects.Remove(obj));
}

public class GameObject
{
    public string name, tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        Engine.Objects.Add(this);
    }

    // A RectTransform added before this is first read is the transform
    public Transform transform => GetComponent<Transform>() ?? AddComponent<Transform>();

    public void SetActive(bool value)
    {
        bool wasActive = activeSelf;
        activeSelf = value;
        if (value && !wasActive)
        {
            Engine.Send(GetComponents<MonoBehaviour>(), "OnEnable");
        }
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
}

// The host's side: the scene's objects, the frame loop, timers and touches
public static class Engine
{
    public static readonly List<GameObject> Objects = new();
    static readonly List<(float Due, GameObject Owner, Action Run)> timers = new();

    internal static void After(float seconds, GameObject owner, Action run) => timers.Add((Time.time + seconds, owner, run));

    internal static void Clear()
    {
        Objects.Clear();
        timers.Clear();
    }

    // The scripts of the active objects
    internal static MonoBehaviour[] Scripts() => Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();

    static bool Live(MonoBehaviour script) => script.gameObject.activeSelf && Objects.Contains(script.gameObject);

    public static void Frame()
    {
        MonoBehaviour[] scripts = Scripts();
        foreach (MonoBehaviour script in scripts.Where(s => !s.started && Live(s)))
        {
            script.started = true;
            script.Send("Start");
        }
        foreach (MonoBehaviour script in scripts.Where(Live))
        {
            script.Send("Update");
        }
        Time.frameCount++;
        Time.realtimeSinceStartup += 1f / 60;
        Time.time += Time.timeScale / 60;
        foreach (var timer in timers.Where(t => t.Due <= Time.time).OrderBy(t => t.Due).ToList())
        {
            timers.Remove(timer);
            // A destroyed object's timers never run
            if (Objects.Contains(timer.Owner))
            {
                timer.Run();
            }
        }
    }

    // When both are active with their colliders on, each one's scripts get the other's collider
    public static void Touch(GameObject a, GameObject b)
    {
        Collider colliderA = a.GetComponent<Collider>(), colliderB = b.GetComponent<Collider>();
        if (a.activeSelf && b.activeSelf && colliderA?.enabled == true && colliderB?.enabled == true)
        {
            Send(a.GetComponents<MonoBehaviour>(), "OnTriggerEnter", colliderB);
            Send(b.GetComponents<MonoBehaviour>(), "OnTriggerEnter", colliderA);
        }
    }

    internal static void Send(MonoBehaviour[] scripts, string message, params object[] args)
    {
        foreach (MonoBehaviour script in scripts)
        {
            script.Send(message, args);
        }
    }
}
