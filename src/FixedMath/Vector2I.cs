/*
 * Integer cell coordinates of the steering grid, with component-wise addition and equality. A
 * Vector2F converts by truncating each component toward zero, not flooring, so (-1.5, 2.7) becomes
 * (-1, 2) and cell 0 spans from -1 to 1. The hash is X * 397 XOR Y.
 */
using System;

namespace FixedMath
{
	/// <summary>
	/// Integer 2D vector: the cell coordinates of the steering grid.
	/// </summary>
	[Serializable]
	public struct Vector2I : IEquatable<Vector2I>
	{
		public int X;
		public int Y;

		public Vector2I(int x, int y)
		{
			X = x;
			Y = y;
		}

		/// <summary>Each component is truncated toward zero.</summary>
		public static explicit operator Vector2I(Vector2F v)
		{
			return new Vector2I((int)v.x, (int)v.y);
		}

		public static Vector2I operator +(Vector2I a, Vector2I b)
		{
			return new Vector2I(a.X + b.X, a.Y + b.Y);
		}

		public static bool operator ==(Vector2I a, Vector2I b)
		{
			return a.X == b.X && a.Y == b.Y;
		}

		public static bool operator !=(Vector2I a, Vector2I b)
		{
			return a.X != b.X || a.Y != b.Y;
		}

		public bool Equals(Vector2I other)
		{
			return this == other;
		}

		public override bool Equals(object obj)
		{
			return obj is Vector2I && this == (Vector2I)obj;
		}

		public override int GetHashCode()
		{
			return X * 397 ^ Y;
		}
	}
}
