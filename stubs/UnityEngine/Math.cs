// Stand-in for UnityEngine's Vector2, Vector3, Quaternion (kept as its Euler angles), Mathf and
// Random.
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion
    {
        /// <summary>
        /// The angles are kept as set, so a negative one stays negative, whereas Unity's
        /// eulerAngles gives each angle in 0 to 360.
        /// </summary>
        public Vector3 eulerAngles;
        public override string ToString() { return eulerAngles.ToString(); }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) { return a + (b - a) * System.Math.Clamp(t, 0f, 1f); }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }
}
