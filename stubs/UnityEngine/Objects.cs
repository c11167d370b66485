// Stand-in for the Unity engine: game objects, components, behaviours and transforms, no more
// than the game's scripts and its host use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// Copies only this object's components, and shallowly: children are not copied, and references
    /// into the original keep pointing there. Unity clones the whole hierarchy and remaps such
    /// references.
    /// </summary>
    public static GameObject Instantiate(GameObject original)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
        copy.SetActive(original.activeSelf);
        copy.components = original.components.Select(c => c.MemberwiseClone()).Cast<Component>().ToList();
        foreach (var component in copy.components)
        {
            component.gameObject = copy;
            if (component is MonoBehaviour behaviour)
            {
                behaviour.started = false;
            }
        }
        copy.transform = (Transform)copy.components[0];
        copy.transform.SetParent(null);
        return copy;
    }

    /// <summary>
    /// Accepts only GameObjects. Passing a component throws InvalidCastException here, where Unity
    /// removes just that component.
    /// </summary>
    public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);

    public static T FindObjectOfType<T>() => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
}

public class GameObject : Object
{
    public string name;
    public string tag = "Untagged";
    public int layer;
    public Transform transform;
    internal List<Component> components = new List<Component>();
    bool active = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public GameObject gameObject => this;
    public bool activeSelf => active;
    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    /// <summary>
    /// Sets the flag only; Unity also calls OnEnable or OnDisable.
    /// </summary>
    public void SetActive(bool value) => active = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

    public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

    public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

    /// <summary>
    /// A method that no behaviour has is skipped silently; Unity's default RequireReceiver option
    /// logs an error.
    /// </summary>
    public void SendMessage(string methodName, object value)
    {
        foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
        {
            Engine.Call(behaviour, methodName, value);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Pending { behaviour = this, routine = routine });

    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        Engine.pending.Add(new Engine.Pending { behaviour = this, method = methodName, at = Engine.time + time, rate = repeatRate });
}

public class Transform : Component
{
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public Transform parent { get; private set; }

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
    }

    public Vector3 forward => rotation * new Vector3(0, 0, 1);
    public Vector3 right => rotation * new Vector3(1, 0, 0);

    public void SetParent(Transform newParent)
    {
        var (worldPosition, worldRotation) = (position, rotation);
        parent = newParent;
        position = worldPosition;
        rotation = worldRotation;
    }

    public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

    public void LookAt(Transform target)
    {
        var d = target.position - position;
        if (d.x != 0 || d.y != 0 || d.z != 0)
        {
            rotation = Quaternion.Euler(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }
}

public class SerializeField : Attribute
{
}

public class TextAreaAttribute : Attribute
{
    public TextAreaAttribute(int minLines, int maxLines)
    {
    }
}
