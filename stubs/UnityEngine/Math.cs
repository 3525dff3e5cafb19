// Stand-in for the Unity engine: vectors, quaternion, colour, rect, Mathf and Random.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 one => new Vector2(1, 1);
		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 right => new Vector2(1, 0);
		public static Vector2 left => new Vector2(-1, 0);
		public float magnitude => MathF.Sqrt(x * x + y * y);
		public float sqrMagnitude => x * x + y * y;
		public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Set(float x, float y) { this.x = x; this.y = y; }
		public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
		public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
		public static float Angle(Vector2 a, Vector2 b)
		{
			float d = a.magnitude * b.magnitude;
			return d < 1e-10f ? 0 : MathF.Acos(Mathf.Clamp(Dot(a, b) / d, -1, 1)) * Mathf.Rad2Deg;
		}
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator *(float d, Vector2 a) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
		public static bool operator ==(Vector2 a, Vector2 b) => (a - b).sqrMagnitude < 1e-10f;
		public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override bool Equals(object o) => o is Vector2 v && x == v.x && y == v.y;
		public override int GetHashCode() => HashCode.Combine(x, y);
		public override string ToString() => $"({x:F1}, {y:F1})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 back => new Vector3(0, 0, -1);
		public float this[int i]
		{
			// Any index other than 0 or 1 reads and writes z here, where Unity throws
			// IndexOutOfRangeException for indices outside 0 to 2.
			get => i == 0 ? x : i == 1 ? y : z;
			set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
		}
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public float sqrMagnitude => x * x + y * y + z * z;
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Normalize() { this = normalized; }
		public void Set(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static float Angle(Vector3 a, Vector3 b)
		{
			float d = a.magnitude * b.magnitude;
			return d < 1e-10f ? 0 : MathF.Acos(Mathf.Clamp(Dot(a, b) / d, -1, 1)) * Mathf.Rad2Deg;
		}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && x == v.x && y == v.y && z == v.z;
		public override int GetHashCode() => HashCode.Combine(x, y, z);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Vector4 zero => new Vector4(0, 0, 0, 0);
		public static implicit operator Vector4(Vector3 v) => new Vector4(v.x, v.y, v.z, 0);
		public static implicit operator Vector3(Vector4 v) => new Vector3(v.x, v.y, v.z);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1}, {w:F1})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			axis = axis.normalized;
			float h = angle * Mathf.Deg2Rad * 0.5f, s = MathF.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(h));
		}
		// Unity's order: z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
		public static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z), m00 = 1 - 2 * (y * y + z * z), m01 = 2 * (x * y - w * z);
				float ex, ey, ez;
				if (MathF.Abs(m12) < 0.99999f) { ex = MathF.Asin(-m12); ey = MathF.Atan2(m02, m22); ez = MathF.Atan2(m10, m11); }
				else { ex = m12 < 0 ? MathF.PI / 2 : -MathF.PI / 2; ez = 0; ey = m12 < 0 ? MathF.Atan2(m01, m00) : MathF.Atan2(-m01, m00); }
				return new Vector3(Wrap(ex * Mathf.Rad2Deg), Wrap(ey * Mathf.Rad2Deg), Wrap(ez * Mathf.Rad2Deg));
			}
			set { this = Euler(value); }
		}
		static float Wrap(float a) { a %= 360; if (a < 0) a += 360; return a >= 359.9999f ? 0 : a + 0f; }

		public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);
		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized;
			if (f.sqrMagnitude < 1e-10f) return identity;
			Vector3 r = Vector3.Cross(up, f);
			if (r.sqrMagnitude < 1e-10f) r = Vector3.Cross(MathF.Abs(f.y) < 0.9f ? Vector3.up : Vector3.forward, f);
			r = r.normalized;
			Vector3 u = Vector3.Cross(f, r);
			return FromBasis(r, u, f);
		}
		// Rotation whose columns are the given axes.
		static Quaternion FromBasis(Vector3 c0, Vector3 c1, Vector3 c2)
		{
			float m00 = c0.x, m10 = c0.y, m20 = c0.z, m01 = c1.x, m11 = c1.y, m21 = c1.z, m02 = c2.x, m12 = c2.y, m22 = c2.z;
			float t = m00 + m11 + m22;
			Quaternion q;
			if (t > 0) { float s = MathF.Sqrt(t + 1) * 2; q = new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s); }
			else if (m00 > m11 && m00 > m22) { float s = MathF.Sqrt(1 + m00 - m11 - m22) * 2; q = new Quaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s); }
			else if (m11 > m22) { float s = MathF.Sqrt(1 + m11 - m00 - m22) * 2; q = new Quaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s); }
			else { float s = MathF.Sqrt(1 + m22 - m00 - m11) * 2; q = new Quaternion((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s); }
			return q.Normalized();
		}
		public static Quaternion FromToRotation(Vector3 from, Vector3 to)
		{
			Vector3 axis = Vector3.Cross(from, to);
			float angle = Vector3.Angle(from, to);
			if (axis.sqrMagnitude < 1e-10f)
			{
				if (Vector3.Dot(from, to) >= 0) return identity;
				axis = Vector3.Cross(from, Vector3.right);
				if (axis.sqrMagnitude < 1e-10f) axis = Vector3.Cross(from, Vector3.up);
			}
			return AngleAxis(angle, axis);
		}
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			if (Dot(a, b) < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			return new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t).Normalized();
		}
		Quaternion Normalized()
		{
			float m = MathF.Sqrt(x * x + y * y + z * z + w * w);
			return m < 1e-10f ? identity : new Quaternion(x / m, y / m, z / m, w / m);
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
		public static bool operator ==(Quaternion a, Quaternion b) => MathF.Abs(Dot(a, b)) > 0.999999f;
		public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);
		public override bool Equals(object o) => o is Quaternion q && x == q.x && y == q.y && z == q.z && w == q.w;
		public override int GetHashCode() => HashCode.Combine(x, y, z, w);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1}, {w:F1})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color black => new Color(0, 0, 0);
		public static Color white => new Color(1, 1, 1);
		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color blue => new Color(0, 0, 1);
		public float grayscale => 0.299f * r + 0.587f * g + 0.114f * b;
		public static Color Lerp(Color x, Color y, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
		}
		public static Color operator *(Color c, float d) => new Color(c.r * d, c.g * d, c.b * d, c.a * d);
		public static Color operator *(Color x, Color y) => new Color(x.r * y.r, x.g * y.g, x.b * y.b, x.a * y.a);
		public static Color operator +(Color x, Color y) => new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
		public static Color operator -(Color x, Color y) => new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
		/// <summary>
		/// Components must match exactly here, while Unity's Color equality goes through Vector4
		/// and allows a tiny difference, so colours built by arithmetic can compare unequal here
		/// yet equal in Unity.
		/// </summary>
		public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		public static bool operator !=(Color x, Color y) => !(x == y);
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		public static implicit operator Color32(Color c) => new Color32((byte)Mathf.Clamp(c.r * 255 + 0.5f, 0, 255), (byte)Mathf.Clamp(c.g * 255 + 0.5f, 0, 255), (byte)Mathf.Clamp(c.b * 255 + 0.5f, 0, 255), (byte)Mathf.Clamp(c.a * 255 + 0.5f, 0, 255));
		public override bool Equals(object o) => o is Color c && this == c;
		public override int GetHashCode() => HashCode.Combine(r, g, b, a);
		public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public float xMin => x;
		public float yMin => y;
		public float xMax => x + width;
		public float yMax => y + height;
		public Vector2 center => new Vector2(x + width / 2, y + height / 2);
		public bool Contains(Vector3 p) => p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;
		public bool Contains(Vector2 p) => Contains((Vector3)p);
		public override string ToString() => $"(x:{x:F2}, y:{y:F2}, width:{width:F2}, height:{height:F2})";
	}

	public static class Mathf
	{
		public const float PI = MathF.PI;
		public const float Deg2Rad = MathF.PI / 180f;
		public const float Rad2Deg = 180f / MathF.PI;
		public const float Epsilon = float.Epsilon;
		public static float Abs(float f) => MathF.Abs(f);
		public static int Abs(int v) => Math.Abs(v);
		public static float Sin(float f) => MathF.Sin(f);
		public static float Cos(float f) => MathF.Cos(f);
		public static float Acos(float f) => MathF.Acos(f);
		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
		public static float Sqrt(float f) => MathF.Sqrt(f);
		public static float Pow(float f, float p) => MathF.Pow(f, p);
		public static float Floor(float f) => MathF.Floor(f);
		public static int FloorToInt(float f) => (int)MathF.Floor(f);
		public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
		public static int RoundToInt(float f) => (int)MathF.Round(f);
		public static float Min(float a, float b) => a < b ? a : b;
		public static int Min(int a, int b) => a < b ? a : b;
		public static float Max(float a, float b) => a > b ? a : b;
		public static int Max(int a, int b) => a > b ? a : b;
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
		public static float Clamp01(float v) => Clamp(v, 0, 1);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static float value => (float)rng.NextDouble();
		/// <summary>
		/// max is never returned here, since NextDouble stays below 1, while Unity's float Range
		/// can return max: Range(2f, 4f) gives values from 2 up to, but not including, 4.
		/// </summary>
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
	}
}
