// Stand-in for the Unity engine: the GameObjects, components and Instantiate that the plug-in and the
// example call. AddComponent and Instantiate run Awake at once, as the engine does for active objects;
// there is no scene, renderer or inactive object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    private static readonly MethodInfo s_memberwiseClone = typeof(object).GetMethod(nameof(MemberwiseClone), BindingFlags.Instance | BindingFlags.NonPublic);

    public virtual string name { get; set; }

    // Copies each component field by field onto a GameObject named after the original with "(Clone)",
    // then runs the copies' Awake.
    public static GameObject Instantiate(GameObject original)
    {
        // The copy takes the copy of the original's Transform, not a new one.
        var copy = new GameObject { name = original.name + "(Clone)" };
        foreach (var component in original.m_components)
        {
            var clone = (Component)CopyFields(component);
            clone.gameObject = copy;
            copy.m_components.Add(clone);
        }
        // A component that an Awake adds has had its own Awake already.
        Array.ForEach(copy.m_components.ToArray(), Component.Awake);
        return copy;
    }

    // References to GameObjects and components stay as they are; plain data objects ([Serializable]
    // classes such as ItemData) are copied too.
    private static object CopyFields(object source)
    {
        var copy = s_memberwiseClone.Invoke(source, null);
        for (var type = source.GetType(); type != null; type = type.BaseType)
            foreach (var field in type.GetFields(Fields))
                if (field.FieldType.IsClass && field.FieldType.IsDefined(typeof(SerializableAttribute), false) && field.FieldType != typeof(string) && field.GetValue(source) is { } value)
                    field.SetValue(copy, CopyFields(value));
        return copy;
    }
}

public class GameObject : Object
{
    internal readonly List<Component> m_components = [];

    // Every GameObject has a Transform.
    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
    }

    internal GameObject() { }

    public T GetComponent<T>() where T : Component => m_components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        m_components.Add(component);
        Component.Awake(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public override string name { get => gameObject.name; set => gameObject.name = value; }

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

    // The engine calls Awake whether it is public, protected or private.
    internal static void Awake(Component component) =>
        component.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
}

public class MonoBehaviour : Component;

public class Transform : Component
{
    public Vector3 localScale = new(1f, 1f, 1f);
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;

    public override string ToString() => $"({x}, {y}, {z})";
}
