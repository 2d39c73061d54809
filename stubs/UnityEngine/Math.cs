// Stand-in for the Unity engine, written for this project: the maths types that the game calls,
// with Unity's names and conventions.
using System;

namespace UnityEngine
{
  public struct Vector2
  {
    public float x;
    public float y;

    public Vector2(float x, float y) { this.x = x; this.y = y; }

    public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

    public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
  }

  public struct Vector3
  {
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
    public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
    public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
    public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }
    public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
    public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

    public float sqrMagnitude { get { return x * x + y * y + z * z; } }
    public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
    public Vector3 normalized
    {
      get
      {
        float m = magnitude;
        return m > 1E-05f ? this / m : zero;
      }
    }

    public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
    public static Vector3 Cross(Vector3 a, Vector3 b)
    {
      return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }
    public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
      t = Mathf.Clamp01(t);
      return a + (b - a) * t;
    }
    public static Vector3 ClampMagnitude(Vector3 v, float maxLength)
    {
      return v.sqrMagnitude > maxLength * maxLength ? v.normalized * maxLength : v;
    }
    public static void OrthoNormalize(ref Vector3 normal, ref Vector3 tangent)
    {
      normal = normal.normalized;
      tangent = (tangent - normal * Dot(tangent, normal)).normalized;
      // A tangent with no direction of its own gets any vector at right angles to the normal.
      if (tangent == zero)
      {
        tangent = Cross(normal, Math.Abs(normal.x) < 0.9f ? right : up).normalized;
      }
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
    // Unity compares vectors with a tolerance.
    public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
    public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
    public override bool Equals(object other) { return other is Vector3 v && x == v.x && y == v.y && z == v.z; }
    public override int GetHashCode() { return HashCode.Combine(x, y, z); }

    public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
  }

  public struct Quaternion
  {
    public float x;
    public float y;
    public float z;
    public float w;

    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

    public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

    // Unity's order: z first, then x, then y.
    public static Quaternion Euler(float x, float y, float z)
    {
      return Axis(y, 0f, 1f, 0f) * Axis(x, 1f, 0f, 0f) * Axis(z, 0f, 0f, 1f);
    }

    static Quaternion Axis(float degrees, float ax, float ay, float az)
    {
      float h = degrees * Mathf.Deg2Rad * 0.5f;
      float s = (float)Math.Sin(h);
      return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
    }

    public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

    public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
    {
      Vector3 f = forward.normalized;
      Vector3 r = Vector3.Cross(upwards, f).normalized;
      if (r == Vector3.zero)
        return identity;
      Vector3 u = Vector3.Cross(f, r);
      // The columns r, u, f form the rotation matrix, turned into a quaternion here.
      float trace = r.x + u.y + f.z;
      if (trace > 0f)
      {
        float s = (float)Math.Sqrt(trace + 1f) * 2f;
        return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
      }
      if (r.x > u.y && r.x > f.z)
      {
        float s = (float)Math.Sqrt(1f + r.x - u.y - f.z) * 2f;
        return new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
      }
      if (u.y > f.z)
      {
        float s = (float)Math.Sqrt(1f + u.y - r.x - f.z) * 2f;
        return new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
      }
      float t = (float)Math.Sqrt(1f + f.z - r.x - u.y) * 2f;
      return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, 0.25f * t, (r.y - u.x) / t);
    }

    public Vector3 eulerAngles
    {
      get
      {
        Vector3 r = this * Vector3.right;
        Vector3 u = this * Vector3.up;
        Vector3 f = this * Vector3.forward;
        // The rotation matrix is y * x * z, so its middle row gives x and z, its last column y.
        float sinX = Mathf.Clamp(-f.y, -1f, 1f);
        float ex = (float)Math.Asin(sinX);
        float ey;
        float ez;
        if (Math.Abs(sinX) < 0.9999f)
        {
          ey = (float)Math.Atan2(f.x, f.z);
          ez = (float)Math.Atan2(r.y, u.y);
        }
        else
        {
          ey = (float)Math.Atan2(-r.z, r.x);
          ez = 0f;
        }
        return new Vector3(Wrap(ex * Mathf.Rad2Deg), Wrap(ey * Mathf.Rad2Deg), Wrap(ez * Mathf.Rad2Deg));
      }
    }

    static float Wrap(float degrees) { return degrees < 0f ? degrees + 360f : degrees; }

    public static Quaternion operator *(Quaternion a, Quaternion b)
    {
      return new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
        a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
      Vector3 u = new Vector3(q.x, q.y, q.z);
      Vector3 t = Vector3.Cross(u, v) * 2f;
      return v + t * q.w + Vector3.Cross(u, t);
    }
  }

  public static class Mathf
  {
    public const float PI = (float)Math.PI;
    public const float Deg2Rad = PI / 180f;
    public const float Rad2Deg = 180f / PI;

    public static float Sin(float f) { return (float)Math.Sin(f); }
    public static float Cos(float f) { return (float)Math.Cos(f); }
    public static float Asin(float f) { return (float)Math.Asin(f); }
    public static float Acos(float f) { return (float)Math.Acos(f); }
    public static float Atan(float f) { return (float)Math.Atan(f); }
    public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
    public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
    public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
    public static float Abs(float f) { return Math.Abs(f); }
    public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
    public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
    public static float Min(float a, float b) { return a < b ? a : b; }
    public static int Min(int a, int b) { return a < b ? a : b; }
    public static float Max(float a, float b) { return a > b ? a : b; }
    public static int Max(int a, int b) { return a > b ? a : b; }
    public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
    public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
    public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
    public static float LerpUnclamped(float a, float b, float t) { return a + (b - a) * t; }
    public static float InverseLerp(float a, float b, float value)
    {
      return a != b ? Clamp01((value - a) / (b - a)) : 0f;
    }

    // Gradient noise on a unit grid, about 0.5 at whole numbers and within 0..1 elsewhere.
    public static float PerlinNoise(float x, float y)
    {
      // The gradients come from an integer hash rather than Unity's own noise, so the value at a
      // given point differs from what Unity returns.
      int ix = (int)Math.Floor(x);
      int iy = (int)Math.Floor(y);
      float fx = x - ix;
      float fy = y - iy;
      float u = Fade(fx);
      float v = Fade(fy);
      float a = LerpUnclamped(Gradient(ix, iy, fx, fy), Gradient(ix + 1, iy, fx - 1f, fy), u);
      float b = LerpUnclamped(Gradient(ix, iy + 1, fx, fy - 1f), Gradient(ix + 1, iy + 1, fx - 1f, fy - 1f), u);
      return Clamp01(LerpUnclamped(a, b, v) * 0.7071f + 0.5f);
    }

    static float Fade(float t) { return t * t * t * (t * (t * 6f - 15f) + 10f); }

    static float Gradient(int ix, int iy, float dx, float dy)
    {
      uint h = (uint)ix * 374761393u + (uint)iy * 668265263u;
      h = (h ^ (h >> 13)) * 1274126177u;
      float angle = (h ^ (h >> 16)) / (float)uint.MaxValue * 2f * PI;
      return (float)Math.Cos(angle) * dx + (float)Math.Sin(angle) * dy;
    }
  }

  public static class Random
  {
    static uint s0, s1, s2, s3;

    static Random() { InitState(Environment.TickCount); }

    public static void InitState(int seed)
    {
      // The four words of the xorshift state come from the seed through a linear congruence.
      s0 = (uint)seed;
      s1 = s0 * 1812433253u + 1u;
      s2 = s1 * 1812433253u + 1u;
      s3 = s2 * 1812433253u + 1u;
    }

    static uint Next()
    {
      uint t = s0 ^ (s0 << 11);
      s0 = s1;
      s1 = s2;
      s2 = s3;
      s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
      return s3;
    }

    // Both ends included.
    public static float value { get { return (Next() & 0x7FFFFFu) / (float)0x7FFFFF; } }

    public static float Range(float minInclusive, float maxInclusive)
    {
      return Mathf.LerpUnclamped(minInclusive, maxInclusive, value);
    }

    public static int Range(int minInclusive, int maxExclusive)
    {
      if (maxExclusive == minInclusive)
        return minInclusive;
      if (maxExclusive < minInclusive)
        return maxExclusive + 1 + (int)(Next() % (uint)(minInclusive - maxExclusive));
      return minInclusive + (int)(Next() % (uint)(maxExclusive - minInclusive));
    }
  }

  public struct Color
  {
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

    public static Color white { get { return new Color(1f, 1f, 1f); } }
    public static Color red { get { return new Color(1f, 0f, 0f); } }

    public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
  }

  public struct Bounds
  {
    public Vector3 center;
    public Vector3 size;

    public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
  }
}
