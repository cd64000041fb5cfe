// Stand-in for the Unity engine: the built-in components that the scripts use. Nothing is drawn or
// heard; what a player would see or hear is printed.
using System.Collections.Generic;

namespace UnityEngine
{
    // Mass 1, no gravity and no collision solving: the frame moves each body by its velocity.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force)
        {
            velocity += force * Time.deltaTime;
        }

        public void MovePosition(Vector2 position)
        {
            transform.position = new Vector3(position.x, position.y, transform.position.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public bool flipX;
    }

    // Holds the parameters; no animation is played, so SetFloat's value drives nothing.
    public class Animator : Component
    {
        private Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) != value) Debug.Log(gameObject.name + " animator " + name + " = " + value);
            bools[name] = value;
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public void SetFloat(string name, float value) { }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Debug.Log(gameObject.name + " plays " + clip?.name);
        }

        public void Stop() { }
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        // A plain orthographic mapping: one world unit is one pixel, and the screen's origin is the
        // camera's position.
        public Vector3 WorldToScreenPoint(Vector3 position) => position - transform.position;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public ContactPoint2D[] contacts;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
    }

    // The stand-in has no geometry, so a ray never hits.
    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D();
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        private Color32 current = new Color32(255, 255, 255, 255);

        public Color32 color
        {
            get => current;
            set {
                if (!value.Equals(current)) Debug.Log(gameObject.name + " color " + value);
                current = value;
            }
        }
    }
}
