using System;

namespace FixedMath
{
	/// <summary>
	/// 2D vector of Fix32 for battle positions, velocities and directions. Angles are in degrees.
	/// </summary>
	[Serializable]
	public struct Vector2F : IEquatable<Vector2F>
	{
		public Fix32 x;
		public Fix32 y;

		public Vector2F(Fix32 x, Fix32 y)
		{
			this.x = x;
			this.y = y;
		}

		public static readonly Vector2F Zero = new Vector2F(0, 0);
		/// <summary>Marks "no position", for example an unknown unit id.</summary>
		public static readonly Vector2F Infinite = new Vector2F(Fix32.MaxValue, Fix32.MaxValue);

		public Fix32 SqrMagnitude
		{
			get { return x * x + y * y; }
		}

		/// <summary>Computed from the full 128-bit sum of squares, so short vectors keep their precision.</summary>
		public Fix32 Magnitude
		{
			get
			{
				Int128 sx = (Int128)x.RawValue * x.RawValue, sy = (Int128)y.RawValue * y.RawValue;
				return Fix32.FromRaw((long)Fix32.ISqrt((UInt128)(sx + sy)));
			}
		}

		/// <summary>Unit vector in the same direction; the zero vector stays zero.</summary>
		public Vector2F Normalized
		{
			get
			{
				Fix32 m = Magnitude;
				return m > Fix32.Zero ? new Vector2F(x / m, y / m) : Zero;
			}
		}

		public void Normalize()
		{
			this = Normalized;
		}

		/// <summary>Rotates counter-clockwise by the angle in degrees.</summary>
		public void Rotate(Fix32 degrees)
		{
			Fix32 c = Fix32.Cos(degrees), s = Fix32.Sin(degrees);
			Fix32 nx = x * c - y * s;
			y = x * s + y * c;
			x = nx;
		}

		public static Fix32 Dot(Vector2F a, Vector2F b)
		{
			return a.x * b.x + a.y * b.y;
		}

		/// <summary>Cross product z: positive when b lies counter-clockwise of a.</summary>
		public static Fix32 Det(Vector2F a, Vector2F b)
		{
			return a.x * b.y - a.y * b.x;
		}

		public static Fix32 Distance(Vector2F a, Vector2F b)
		{
			return (a - b).Magnitude;
		}

		/// <summary>Unsigned angle between the vectors in degrees, 0 to 180.</summary>
		public static Fix32 Angle(Vector2F a, Vector2F b)
		{
			return Fix32.Atan2(Fix32.Abs(Det(a, b)), Dot(a, b));
		}

		public static Vector2F ClampMagnitude(Vector2F v, Fix32 maxLength)
		{
			return v.SqrMagnitude > maxLength * maxLength ? v.Normalized * maxLength : v;
		}

		public static Vector2F operator +(Vector2F a, Vector2F b)
		{
			return new Vector2F(a.x + b.x, a.y + b.y);
		}

		public static Vector2F operator -(Vector2F a, Vector2F b)
		{
			return new Vector2F(a.x - b.x, a.y - b.y);
		}

		public static Vector2F operator -(Vector2F a)
		{
			return new Vector2F(-a.x, -a.y);
		}

		public static Vector2F operator *(Vector2F a, Fix32 d)
		{
			return new Vector2F(a.x * d, a.y * d);
		}

		public static Vector2F operator *(Fix32 d, Vector2F a)
		{
			return new Vector2F(a.x * d, a.y * d);
		}

		public static Vector2F operator /(Vector2F a, Fix32 d)
		{
			return new Vector2F(a.x / d, a.y / d);
		}

		public static bool operator ==(Vector2F a, Vector2F b)
		{
			return a.x == b.x && a.y == b.y;
		}

		public static bool operator !=(Vector2F a, Vector2F b)
		{
			return a.x != b.x || a.y != b.y;
		}

		public bool Equals(Vector2F other)
		{
			return this == other;
		}

		public override bool Equals(object obj)
		{
			return obj is Vector2F && this == (Vector2F)obj;
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ (y.GetHashCode() << 2);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ")";
		}
	}
}
