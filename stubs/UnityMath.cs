// Stand-in for the Unity engine's maths types (UnityEngine): vectors, quaternions, Mathf and Random, with the
// members that src/ and the other stand-ins call. Quaternion maths is done by System.Numerics.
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

        public float magnitude => MathF.Sqrt(x * x + y * y);

        public static Vector2 operator -(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x - b.x, a.y - b.y);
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

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        internal System.Numerics.Vector3 ToNumerics()
        {
            return new System.Numerics.Vector3(x, y, z);
        }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    /// <summary>
    /// Euler angles are in degrees, applied about z, then x, then y.
    /// </summary>
    public struct Quaternion
    {
        System.Numerics.Quaternion q;

        Quaternion(System.Numerics.Quaternion q)
        {
            this.q = q;
        }

        public static Quaternion identity => new Quaternion(System.Numerics.Quaternion.Identity);

        public static Quaternion Euler(Vector3 euler)
        {
            const float toRadians = MathF.PI / 180;
            return new Quaternion(System.Numerics.Quaternion.CreateFromYawPitchRoll(euler.y * toRadians, euler.x * toRadians, euler.z * toRadians));
        }

        /// <summary>
        /// The rotation that turns the z axis to forward, keeping the y axis up.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            var z = System.Numerics.Vector3.Normalize(forward.ToNumerics());
            var x = System.Numerics.Vector3.Normalize(System.Numerics.Vector3.Cross(System.Numerics.Vector3.UnitY, z));
            var y = System.Numerics.Vector3.Cross(z, x);
            var basis = new System.Numerics.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1);
            return new Quaternion(System.Numerics.Quaternion.CreateFromRotationMatrix(basis));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion(System.Numerics.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));
        }

        public static Quaternion Inverse(Quaternion rotation)
        {
            return new Quaternion(System.Numerics.Quaternion.Inverse(rotation.q));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            // Numerics composes the other way round: Concatenate(b, a) applies b first, then a.
            return new Quaternion(System.Numerics.Quaternion.Concatenate(b.q, a.q));
        }

        public Vector3 eulerAngles
        {
            get
            {
                float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
                float y = MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
                float z = MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
        }

        static float Degrees(float radians)
        {
            float degrees = radians * 180 / MathF.PI;
            // Angles are rounded to three decimals and wrapped into 0 to 360, so -5 degrees reads
            // as 355. Unity wraps them the same way but does not round.
            return MathF.Round(degrees < 0 ? degrees + 360 : degrees, 3) % 360;
        }

        public override string ToString()
        {
            return eulerAngles.ToString();
        }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max)
        {
            return Math.Clamp(value, min, max);
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// An int from min up to, but not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}
