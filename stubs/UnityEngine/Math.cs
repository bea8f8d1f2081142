// Stand-in of the Unity engine's value types (old 4.x API): only what the game's scripts call.
using System;
using System.Globalization;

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

        /// <summary>
        /// Unity's Vector2 prints one fixed decimal, as (1.5, 2.0); this stub prints up to two,
        /// dropping trailing zeros.
        /// </summary>
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public static Vector3 zero => new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        /// <summary>
        /// Unity's Vector3 also prints one fixed decimal; this stub prints up to two, without
        /// trailing zeros.
        /// </summary>
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        /// <summary>Turns by z degrees about the z axis, then x about x, then y about y.</summary>
        public static Quaternion Euler(float x, float y, float z) => About(y, 0, 1, 0) * About(x, 1, 0, 0) * About(z, 0, 0, 1);

        static Quaternion About(float degrees, float ax, float ay, float az)
        {
            double half = degrees * Math.PI / 360;
            float sin = (float)Math.Sin(half);
            return new Quaternion(ax * sin, ay * sin, az * sin, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        /// <summary>The point turned by this rotation.</summary>
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
            return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

        /// <summary>
        /// Unity labels each field with two decimals, as (x:0.00, y:0.00, width:10.00,
        /// height:10.00); this stub prints bare numbers, as (0, 0, 10, 10).
        /// </summary>
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
    }
}
