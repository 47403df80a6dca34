// Stand-in for the Unity engine, not Unity itself: the value types, Time and Random the game's
// scripts call.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static float Distance(Vector2 a, Vector2 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }

        /// <summary>
        /// Makes this vector one long; a zero vector stays zero.
        /// </summary>
        public void Normalize()
        {
            float length = Distance(this, new Vector2());
            if (length > 0)
            {
                this.x /= length;
                this.y /= length;
            }
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        public static readonly Vector3 zero = new Vector3();

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator -(Vector3 a)
        {
            return new Vector3(-a.x, -a.y, -a.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    /// <summary>
    /// Holds a rotation as its Euler angles, in degrees.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        /// <summary>
        /// The rotation that turns z forward to face forward: a turn about y, then about x.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            double length = Math.Sqrt(forward.x * forward.x + forward.y * forward.y + forward.z * forward.z);
            float pitch = (float)(-Math.Asin(forward.y / length) * 180 / Math.PI);
            float yaw = (float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI);
            return new Quaternion { eulerAngles = new Vector3(pitch, yaw, 0) };
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Seconds the current frame lasts; the engine sets it each frame.
        /// </summary>
        public static float deltaTime;
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// A float from min to max, both ends included.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)(random.Next(0, (1 << 24) + 1) / (double)(1 << 24) * (max - min));
        }

        /// <summary>
        /// An int from min to max, max excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}
