// Stand-in for the Unity engine: the built-in components the game's scripts use. Physics is
// queries on each collider's box (position ± localScale / 2), with no simulation; there is no
// rendering and no sound.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Collider : Behaviour
{
    internal static IEnumerable<Collider> active => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled);
    internal Vector3 center => transform.position;
    internal Vector3 extents => transform.localScale * 0.5f;
}

public class BoxCollider : Collider
{
}

public class SphereCollider : Collider
{
}

public class CharacterController : Collider
{
    public float height = 2;

    // Moves freely but for landing: a downward move stops on the top of a box below.
    public void Move(Vector3 motion)
    {
        var next = transform.position + motion;
        foreach (var other in active.Where(c => c != this))
        {
            var (center, extents) = (other.center, other.extents);
            var top = center.y + extents.y;
            if (motion.y < 0 && transform.position.y - height / 2 >= top - 0.001f && next.y - height / 2 < top
                && MathF.Abs(next.x - center.x) <= extents.x && MathF.Abs(next.z - center.z) <= extents.z)
            {
                next.y = top + height / 2;
            }
        }
        transform.position = next;
    }
}

public static class Physics
{
    public static bool CheckSphere(Vector3 position, float radius, LayerMask layerMask) =>
        Collider.active.Any(c => (layerMask.value & 1 << c.gameObject.layer) != 0 && Distance(c, position) <= radius);

    static float Distance(Collider box, Vector3 point)
    {
        float Out(float p, float c, float e) => MathF.Max(0, MathF.Abs(p - c) - e);
        var (center, extents) = (box.center, box.extents);
        var d = new Vector3(Out(point.x, center.x, extents.x), Out(point.y, center.y, extents.y), Out(point.z, center.z, extents.z));
        return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }
}

public struct LayerMask
{
    public int value;

    public static implicit operator LayerMask(int intVal) => new LayerMask { value = intVal };
}

public class Rigidbody : Component
{
    public bool useGravity = true;
    public Vector3 velocity;
    public float mass = 1;

    // Unity's default Force mode: the force acts over one physics step.
    public void AddForce(Vector3 force) => velocity = velocity + force * (Time.fixedDeltaTime / mass);
}

public class AudioSource : Behaviour
{
    public float pitch = 1;
    public bool isPlaying { get; private set; }

    public void Play() => isPlaying = true;
}

public class Camera : Behaviour
{
    public float fieldOfView = 60;
}

public class SpriteRenderer : Behaviour
{
}
