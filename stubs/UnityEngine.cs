// A stand-in for the Unity engine, which can't be had here: only what the project's scripts, the
// example and the tests call, plus the engine's part of calling Awake, OnEnable, Start, Invoke and
// messages. Engine.Step(seconds) stands for one frame, which Unity runs by itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine;

public class ExecuteInEditMode : Attribute { }

public class SerializeField : Attribute { }

public class AddComponentMenu : Attribute
{
    public AddComponentMenu(string menuName) { }
}

public enum HideFlags { DontSave = 52 }

public class Object
{
    public string name;
    public HideFlags hideFlags;

    public static implicit operator bool(Object o)
    {
        return o != null;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    public bool activeSelf { get; private set; } = true;
    internal List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T c = new T { gameObject = this };
        components.Add(c);
        if (activeSelf && c is MonoBehaviour mb)
            mb.Enable();
        return c;
    }

    public void SetActive(bool value)
    {
        bool wasActive = activeSelf;
        activeSelf = value;
        if (value && !wasActive)
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
                mb.Enable();
    }

    /// <summary>
    /// Calls the method on every component that has it, private ones too; a method without
    /// parameters is called without the value.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component c in components.ToList())
            c.Call(methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform
    {
        get { return gameObject.transform; }
    }

    public T[] GetComponentsInChildren<T>(bool includeInactive)
    {
        List<T> found = gameObject.components.OfType<T>().ToList();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (includeInactive || child.gameObject.activeSelf)
                found.AddRange(child.GetComponentsInChildren<T>(includeInactive));
        }
        return found.ToArray();
    }

    internal void Call(string methodName, object value = null)
    {
        MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (m != null)
            m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class Transform : Component
{
    public Vector3 position;
    List<Transform> children = new List<Transform>();

    public int childCount
    {
        get { return children.Count; }
    }

    public Transform GetChild(int index)
    {
        return children[index];
    }

    public void SetParent(Transform parent)
    {
        parent.children.Add(this);
    }
}

public class MonoBehaviour : Component
{
    bool awoken;
    internal bool started;

    internal void Enable()
    {
        if (!awoken)
        {
            awoken = true;
            Call("Awake");
        }
        Call("OnEnable");
        Engine.starting.Add(this);
    }

    public void Invoke(string methodName, float time)
    {
        Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public void CancelInvoke()
    {
        Engine.invokes.RemoveAll(i => i.Item1 == this);
    }
}

/// <summary>
/// The engine's frame loop, which Unity runs by itself.
/// </summary>
public static class Engine
{
    internal static List<MonoBehaviour> starting = new List<MonoBehaviour>();
    internal static List<(MonoBehaviour, string, float)> invokes = new List<(MonoBehaviour, string, float)>();

    /// <summary>
    /// Runs the pending Starts of active components, advances Time.time, then calls the Invokes
    /// that are due, in order of their due time.
    /// </summary>
    public static void Step(float seconds)
    {
        foreach (MonoBehaviour mb in starting.Where(b => b.gameObject.activeSelf).ToList())
            if (!mb.started)
            {
                mb.started = true;
                mb.Call("Start");
            }
        starting.RemoveAll(b => b.started);
        Time.time += seconds;
        foreach (var i in invokes.Where(i => i.Item3 <= Time.time).OrderBy(i => i.Item3).ToList())
            if (invokes.Remove(i))
                i.Item1.Call(i.Item2);
    }
}

public static class Time
{
    public static float time { get; internal set; }
}

public class Renderer : Component
{
    public Material[] sharedMaterials;
}

public class Material : Object
{
    public Shader shader;
    public Color color;
}

public class Shader : Object
{
    /// <summary>
    /// Null unless a .shader file in the program's folder declares that name.
    /// </summary>
    public static Shader Find(string name)
    {
        foreach (string file in Directory.GetFiles(AppContext.BaseDirectory, "*.shader"))
            if (Regex.Match(File.ReadAllText(file), "Shader\\s+\"([^\"]*)\"").Groups[1].Value == name)
                return new Shader { name = name };
        return null;
    }
}

public class Collider : Component { }

public class BoxCollider : Collider
{
    public bool isTrigger;
    public Vector3 size;
    public Vector3 center;
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 zero
    {
        get { return new Vector3(0, 0, 0); }
    }

    public static Vector3 one
    {
        get { return new Vector3(1, 1, 1); }
    }

    public override string ToString()
    {
        return $"({x}, {y}, {z})";
    }
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }
}

public static class Gizmos
{
    /// <summary>
    /// Prints the icon's name and position, when the icon is in the Gizmos folder.
    /// </summary>
    public static void DrawIcon(Vector3 center, string name)
    {
        if (File.Exists(Path.Combine(AppContext.BaseDirectory, "Gizmos", name)))
            Console.WriteLine($"icon {name} at {center}");
    }
}
