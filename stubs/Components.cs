/*
 * Stand-in for the Unity engine, not the engine: physics without simulation (sphere colliders,
 * rays, overlaps and rigidbody velocities), and the animator, sound, particle and camera
 * components, which keep the state that scripts set for a host to read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        /// <summary>Stand-in only: every collider is a sphere of this radius about its transform.</summary>
        public float radius = 0.5f;
    }

    public class CharacterController : Collider { }

    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>On a mass of 1, a Force acts over one fixed step of 0.02 seconds, an Impulse at once.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += force * (mode == ForceMode.Impulse ? 1 : 0.02f);

        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * force, mode);

        /// <summary>Pushes away from the position, less with distance, and not at all beyond the radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0, ForceMode mode = ForceMode.Force)
        {
            Vector3 away = transform.position - explosionPosition;
            if (away.magnitude <= explosionRadius)
                AddForce(away.normalized * explosionForce * (1 - away.magnitude / explosionRadius), mode);
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        /// <summary>Stand-in only: contacts are not simulated, so a host makes the collision it sends.</summary>
        public Collision(GameObject gameObject) => this.gameObject = gameObject;
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Vector3 point, normal;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider that the ray meets within maxDistance, not one it starts inside.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float nearest = maxDistance;
            bool hit = false;
            foreach (Collider c in Colliders())
            {
                Vector3 toCentre = c.transform.position - origin;
                float along = Vector3.Dot(toCentre, d);
                float across = Vector3.Dot(toCentre, toCentre) - along * along;
                if (toCentre.magnitude <= c.radius || across > c.radius * c.radius) continue;
                float distance = along - MathF.Sqrt(c.radius * c.radius - across);
                if (distance < 0 || distance > nearest) continue;
                nearest = distance;
                hit = true;
                Vector3 point = origin + d * distance;
                hitInfo = new RaycastHit { transform = c.transform, point = point, normal = (point - c.transform.position).normalized };
            }
            return hit;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Colliders().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();

        static IEnumerable<Collider> Colliders() => Engine.Found(typeof(Collider)).Cast<Collider>().Where(c => c.enabled);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>Stand-in only: the state played last, for a host to read.</summary>
        public string state { get; private set; }

        /// <summary>Stand-in only: the triggers set, in order, for a host to read.</summary>
        public List<string> triggers { get; } = new List<string>();

        public void Play(string stateName) => state = stateName;
        public void SetTrigger(string name) => triggers.Add(name);
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        /// <summary>One event for each enabled collider of the object that the particles hit.</summary>
        public int GetCollisionEvents(GameObject go, List<ParticleCollisionEvent> collisionEvents)
        {
            collisionEvents.Clear();
            foreach (Collider c in go.components.OfType<Collider>().Where(c => c.enabled))
                collisionEvents.Add(new ParticleCollisionEvent { colliderComponent = c });
            return collisionEvents.Count;
        }
    }

    public struct ParticleCollisionEvent
    {
        public Component colliderComponent;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public int cullingMask = -1;
    }
}
