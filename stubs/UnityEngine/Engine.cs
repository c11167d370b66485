// Stand-in for the Unity engine: the frame loop, time, input, cursor, log and quitting. Engine is
// the host's own entry: it registers the scene builders, presses keys for one frame, holds axis
// values and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
    public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
    public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
    public static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
    internal static readonly List<Pending> pending = new List<Pending>();
    internal static double time;
    static int frame;

    internal class Pending
    {
        public MonoBehaviour behaviour;
        public IEnumerator routine;
        public string method;
        public double at;
        public float rate;
        public int frame;
    }

    public static void Frame(float seconds)
    {
        Time.deltaTime = seconds * Time.timeScale;
        time += Time.deltaTime;
        frame++;
        foreach (var behaviour in Behaviours().Where(b => !b.started && Live(b)))
        {
            behaviour.started = true;
            Call(behaviour, "Start");
        }
        foreach (var behaviour in Behaviours().Where(b => b.started && Live(b)))
        {
            Call(behaviour, "Update");
        }
        foreach (var call in pending.ToList().Where(p => p.frame < frame && time >= p.at && Live(p.behaviour)))
        {
            if (call.routine == null)
            {
                call.at += call.rate;
                Call(call.behaviour, call.method);
                continue;
            }
            pending.Remove(call);
            Resume(call);
        }
        objects.RemoveAll(o => Destroyed(o.transform));
        destroyed.Clear();
        keys.Clear();
    }

    static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

    static bool Live(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy && objects.Contains(behaviour.gameObject);

    static bool Destroyed(Transform transform) => transform != null && (destroyed.Contains(transform.gameObject) || Destroyed(transform.parent));

    internal static void Call(MonoBehaviour behaviour, string name, params object[] args)
    {
        try
        {
            behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
        }
        catch (TargetInvocationException e)
        {
            Console.Error.WriteLine(e.InnerException);
        }
    }

    internal static void Resume(Pending call)
    {
        try
        {
            if (call.routine.MoveNext())
            {
                call.at = time + ((call.routine.Current as WaitForSeconds)?.seconds ?? 0);
                call.frame = frame;
                pending.Add(call);
            }
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e);
        }
    }

    internal static void Clear()
    {
        objects.Clear();
        pending.Clear();
    }
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Time
{
    public static float timeScale = 1;
    public static float deltaTime;
    public static float fixedDeltaTime = 0.02f;
}

public enum KeyCode { Space, E, Escape, Mouse0, Mouse1, Mouse2 }

public static class Input
{
    public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);

    public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

    /// <summary>
    /// Only "Jump" is mapped, to Space, and any other name gives false; Unity reads buttons from
    /// the Input Manager.
    /// </summary>
    public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && GetKeyDown(KeyCode.Space);

    /// <summary>
    /// An axis that was never set gives 0 here, whereas Unity throws ArgumentException for an axis
    /// the Input Manager lacks.
    /// </summary>
    public static float GetAxis(string axisName) => Engine.axes.GetValueOrDefault(axisName);
}

public enum CursorLockMode { None, Locked }

public static class Cursor
{
    public static CursorLockMode lockState;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static event Action quitting;

    /// <summary>
    /// Only raises quitting and returns, whereas a built Unity player also shuts down.
    /// </summary>
    public static void Quit() => quitting?.Invoke();
}
