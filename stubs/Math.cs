// Stand-in for the Unity engine's math types (Vector2, Vector3, Quaternion, Color, Mathf, Random,
// Ray, Plane): only the members the scripts, the example and the tests call.
using System;
using System.Globalization;
using System.Linq;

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

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
        public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
        /// <summary>
        /// A zero vector divides by zero here and gives NaN parts, whereas Unity returns the zero
        /// vector when the length is tiny.
        /// </summary>
        public Vector3 normalized { get { return this / magnitude; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        /// <summary>
        /// Equal when closer than 1e-5, as the engine compares positions.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 v && this == v; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        /// <summary>
        /// Steps at most maxDistanceDelta toward target, landing on it when within one step.
        /// </summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            if (distance <= maxDistanceDelta || distance == 0f)
                return target;
            return current + toTarget / distance * maxDistanceDelta;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
        }
    }

    /// <summary>
    /// A rotation kept as the turned right, up and forward axes.
    /// </summary>
    public struct Quaternion
    {
        Vector3 right;
        Vector3 up;
        Vector3 forward;

        Quaternion(Vector3 right, Vector3 up, Vector3 forward)
        {
            this.right = right;
            this.up = up;
            this.forward = forward;
        }

        public static Quaternion identity { get { return new Quaternion(Vector3.right, Vector3.up, Vector3.forward); } }

        /// <summary>
        /// Degrees, turned about z, then x, then y.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            Func<Vector3, Vector3> turn = v => Turn(Turn(Turn(v, z, 0, 1), x, 1, 2), y, 2, 0);
            return new Quaternion(turn(Vector3.right), turn(Vector3.up), turn(Vector3.forward));
        }

        // Turns v by degrees in the plane of axes a to b.
        static Vector3 Turn(Vector3 v, float degrees, int a, int b)
        {
            float[] c = { v.x, v.y, v.z };
            double r = degrees * Math.PI / 180.0;
            float ca = c[a], cb = c[b];
            c[a] = (float)(ca * Math.Cos(r) - cb * Math.Sin(r));
            c[b] = (float)(ca * Math.Sin(r) + cb * Math.Cos(r));
            return new Vector3(c[0], c[1], c[2]);
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            return LookRotation(forward, Vector3.up);
        }

        /// <summary>
        /// Forward along the direction, up as near the given up as it can be.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            // A zero forward turns into NaN here through normalized, whereas Unity logs a message
            // and returns the identity rotation.
            Vector3 f = forward.normalized;
            Vector3 r = Vector3.Cross(upwards, f);
            r = r.sqrMagnitude < 1e-12f ? Vector3.right : r.normalized;
            return new Quaternion(r, Vector3.Cross(f, r), f);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            return q.right * v.x + q.up * v.y + q.forward * v.z;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1f, 1f, 1f); } }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static float Abs(float f) { return Math.Abs(f); }
        /// <summary>
        /// An empty call throws here, as LINQ Min does on an empty sequence, whereas Unity's
        /// Mathf.Min returns 0.
        /// </summary>
        public static float Min(params float[] values) { return values.Min(); }
        public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0f, 1f); }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            // System.Random makes the numbers, so a seed gives a different sequence from Unity's
            // generator.
            random = new System.Random(seed);
        }

        /// <summary>
        /// From min up to but not including max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return min >= max ? min : random.Next(min, max);
        }

        /// <summary>
        /// From min to max, both ends included.
        /// </summary>
        public static float Range(float min, float max)
        {
            // NextDouble stays below 1, so max is reached only through float rounding, whereas
            // Unity's float Range includes max.
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 GetPoint(float distance)
        {
            return origin + direction * distance;
        }
    }

    public struct Plane
    {
        Vector3 normal;
        float distance;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }

        /// <summary>
        /// True when the ray meets the plane ahead of its origin; enter is how far along.
        /// </summary>
        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, normal);
            if (Math.Abs(along) < 1e-6f)
            {
                enter = 0f;
                return false;
            }
            enter = (-Vector3.Dot(ray.origin, normal) - distance) / along;
            return enter > 0f;
        }
    }
}
