// Stand-in for the Unity engine: its value types, curves, sound and sprite components. No sound is output
// and nothing is rendered; the components only hold the values that the scripts set and read.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float sqrMagnitude => x * x + y * y;
        public float magnitude => (float)Math.Sqrt(sqrMagnitude);

        public static float Distance(Vector2 a, Vector2 b)
        {
            return (a - b).magnitude;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
        public static Vector2 operator /(Vector2 v, float f) => new Vector2(v.x / f, v.y / f);
    }

    public struct Vector3
    {
        public float x, y, z;

        public static readonly Vector3 zero = new Vector3();

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public static class Mathf
    {
        public static float Clamp01(float value)
        {
            return Math.Clamp(value, 0, 1);
        }

        public static float Min(float a, float b)
        {
            return Math.Min(a, b);
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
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

    public struct Keyframe
    {
        public float time, value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    /// <summary>
    /// Keys joined linearly, clamped at the first and the last.
    /// </summary>
    public class AnimationCurve
    {
        readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        }

        /// <summary>
        /// Unity gives a Keyframe(time, value) key flat tangents, so its curve eases in and out
        /// around each key; this stub joins keys with straight lines instead.
        /// </summary>
        public float Evaluate(float time)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                if (time < keys[i].time)
                {
                    Keyframe from = keys[i - 1];
                    return Mathf.Lerp(from.value, keys[i].value, (time - from.time) / (keys[i].time - from.time));
                }
            }
            return keys[keys.Length - 1].value;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public float time;
        public float dopplerLevel = 1;
        public float minDistance = 1;
        public bool loop;
        /// <summary>
        /// Nothing reads this here: Unity starts an enabled source that has playOnAwake set, but
        /// this stub never does.
        /// </summary>
        public bool playOnAwake = true;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// A disabled source ignores Play.
        /// </summary>
        public void Play()
        {
            // Unity also refuses to play on an inactive object or with no clip, and a non-looping
            // clip ends by itself; here isPlaying stays true until Stop or OnDisable.
            isPlaying = enabled;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        void OnDisable()
        {
            isPlaying = false;
        }
    }

    public class AudioLowPassFilter : Behaviour
    {
        public float cutoffFrequency = 5000;
    }

    public class Material : Object
    {
        public Material()
        {
        }

        public Material(Material source)
        {
        }
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Color color = new Color(1, 1, 1, 1);
        public Material sharedMaterial;
        Material own;

        /// <summary>
        /// The first read makes the renderer's own copy of its shared material.
        /// </summary>
        public Material material
        {
            get
            {
                if (own == null)
                {
                    own = sharedMaterial = new Material(sharedMaterial);
                }
                return own;
            }
        }
    }
}
