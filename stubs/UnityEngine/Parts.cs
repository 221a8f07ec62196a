// Stand-in for the Unity engine's parts (UnityEngine): sprites, sound, animation, camera and 2D
// physics components that hold their state; nothing is drawn and no sound is made.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        internal Vector3 size;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled = true;

        /// <summary>
        /// The sprite's size times the scale; zero with no sprite.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 s = sprite == null ? Vector3.zero : sprite.size, scale = transform.lossyScale;
                return new Bounds { size = new Vector3(Math.Abs(s.x * scale.x), Math.Abs(s.y * scale.y), 0) };
            }
        }
    }

    public class Animator : Behaviour
    {
        public string lastTrigger { get; private set; }

        public void SetTrigger(string name)
        {
            // Only the last trigger name is kept and no animation state changes. In Unity a
            // trigger drives the controller's transitions.
            lastTrigger = name;
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Prints what would be heard.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Heard(clip);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Heard(oneShot);
        }

        void Heard(AudioClip played)
        {
            if (volume > 0) Console.WriteLine("sound: " + played.name);
        }
    }

    public class ParticleSystem : Component
    {
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect = 16f / 9;
    }

    public class AnimationEvent
    {
        public string functionName, stringParameter;
        public int intParameter;
        public float floatParameter, time;
        public Object objectReferenceParameter;
    }

    public class AnimationClip : Object
    {
        readonly List<AnimationEvent> added = new List<AnimationEvent>();

        public float length;

        public AnimationEvent[] events
        {
            get { return added.ToArray(); }
        }

        public void AddEvent(AnimationEvent evt)
        {
            added.Add(evt);
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }

    public class UnityException : Exception
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so nothing is ever added. Unity adds the required component when a
        /// script carrying this attribute is added.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }
}
