using System;
using System.Globalization;

namespace FixedMath
{
	/// <summary>
	/// Deterministic Q32.32 fixed-point number for the battle simulation: every operation is integer
	/// arithmetic on the raw long, so a battle gives the same result on every machine. Floats and
	/// doubles only enter and leave through the conversions. Angles are in degrees.
	/// </summary>
	[Serializable]
	public struct Fix32 : IEquatable<Fix32>, IComparable<Fix32>
	{
		const int FracBits = 32;
		const long OneRaw = 1L << FracBits;
		const long PiRaw = 13493037705L;		// round(pi * 2^32)
		const long TanEighthPiRaw = 1779033704L;	// round(tan(pi / 8) * 2^32)

		public readonly long RawValue;

		Fix32(long raw)
		{
			RawValue = raw;
		}

		public static Fix32 FromRaw(long raw)
		{
			return new Fix32(raw);
		}

		public static readonly Fix32 Zero = new Fix32(0);
		public static readonly Fix32 One = new Fix32(OneRaw);
		public static readonly Fix32 HalfOne = new Fix32(OneRaw / 2);
		public static readonly Fix32 MaxValue = new Fix32(long.MaxValue);

		#region conversions
		public static implicit operator Fix32(int value)
		{
			return new Fix32((long)value << FracBits);
		}

		public static implicit operator Fix32(float value)
		{
			return FromDouble(value);
		}

		public static explicit operator Fix32(double value)
		{
			return FromDouble(value);
		}

		public static explicit operator Fix32(long value)
		{
			return new Fix32(value << FracBits);
		}

		/// <summary>Parses an invariant decimal such as "1.5" exactly, rounding to the nearest raw step.</summary>
		public static explicit operator Fix32(string value)
		{
			decimal d = decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
			return new Fix32((long)decimal.Round(d * OneRaw, MidpointRounding.ToEven));
		}

		static Fix32 FromDouble(double value)
		{
			return new Fix32((long)Math.Round(value * OneRaw, MidpointRounding.ToEven));
		}

		public static explicit operator float(Fix32 value)
		{
			return (float)((double)value.RawValue / OneRaw);
		}

		public static explicit operator double(Fix32 value)
		{
			return (double)value.RawValue / OneRaw;
		}

		/// <summary>Truncates toward zero, like a cast of a float.</summary>
		public static explicit operator int(Fix32 value)
		{
			return (int)(value.RawValue >= 0 ? value.RawValue >> FracBits : -(-value.RawValue >> FracBits));
		}

		public static explicit operator long(Fix32 value)
		{
			return value.RawValue >= 0 ? value.RawValue >> FracBits : -(-value.RawValue >> FracBits);
		}
		#endregion

		#region arithmetic
		public static Fix32 operator +(Fix32 a, Fix32 b)
		{
			return new Fix32(a.RawValue + b.RawValue);
		}

		public static Fix32 operator -(Fix32 a, Fix32 b)
		{
			return new Fix32(a.RawValue - b.RawValue);
		}

		public static Fix32 operator -(Fix32 a)
		{
			return new Fix32(-a.RawValue);
		}

		/// <summary>The 128-bit product is shifted back, so the result rounds toward negative infinity.</summary>
		public static Fix32 operator *(Fix32 a, Fix32 b)
		{
			return new Fix32((long)(((Int128)a.RawValue * b.RawValue) >> FracBits));
		}

		/// <summary>Truncates toward zero; a zero divisor throws DivideByZeroException.</summary>
		public static Fix32 operator /(Fix32 a, Fix32 b)
		{
			return new Fix32((long)(((Int128)a.RawValue << FracBits) / b.RawValue));
		}

		public static Fix32 operator %(Fix32 a, Fix32 b)
		{
			return new Fix32(a.RawValue % b.RawValue);
		}
		#endregion

		#region comparison
		public static bool operator ==(Fix32 a, Fix32 b) { return a.RawValue == b.RawValue; }
		public static bool operator !=(Fix32 a, Fix32 b) { return a.RawValue != b.RawValue; }
		public static bool operator <(Fix32 a, Fix32 b) { return a.RawValue < b.RawValue; }
		public static bool operator >(Fix32 a, Fix32 b) { return a.RawValue > b.RawValue; }
		public static bool operator <=(Fix32 a, Fix32 b) { return a.RawValue <= b.RawValue; }
		public static bool operator >=(Fix32 a, Fix32 b) { return a.RawValue >= b.RawValue; }

		public bool Equals(Fix32 other)
		{
			return RawValue == other.RawValue;
		}

		public override bool Equals(object obj)
		{
			return obj is Fix32 && ((Fix32)obj).RawValue == RawValue;
		}

		public override int GetHashCode()
		{
			return RawValue.GetHashCode();
		}

		public int CompareTo(Fix32 other)
		{
			return RawValue.CompareTo(other.RawValue);
		}

		public override string ToString()
		{
			return ((double)this).ToString(CultureInfo.InvariantCulture);
		}
		#endregion

		#region functions
		public static Fix32 Abs(Fix32 value)
		{
			return value.RawValue < 0 ? new Fix32(-value.RawValue) : value;
		}

		public static Fix32 Max(Fix32 a, Fix32 b)
		{
			return a.RawValue >= b.RawValue ? a : b;
		}

		public static Fix32 Min(Fix32 a, Fix32 b)
		{
			return a.RawValue <= b.RawValue ? a : b;
		}

		public static int CeilingToInt(Fix32 value)
		{
			return (int)((value.RawValue + (OneRaw - 1)) >> FracBits);
		}

		/// <summary>Floor of the square root; a negative value gives zero.</summary>
		public static Fix32 Sqrt(Fix32 value)
		{
			if (value.RawValue <= 0)
				return Zero;
			return new Fix32((long)ISqrt((UInt128)value.RawValue << FracBits));
		}

		/// <summary>Floor of the square root of a 128-bit integer, bit by bit.</summary>
		internal static UInt128 ISqrt(UInt128 n)
		{
			UInt128 result = 0;
			UInt128 bit = (UInt128)1 << 126;
			while (bit > n)
				bit >>= 2;
			while (bit != 0)
			{
				if (n >= result + bit)
				{
					n -= result + bit;
					result = (result >> 1) + bit;
				}
				else
				{
					result >>= 1;
				}
				bit >>= 2;
			}
			return result;
		}

		/// <summary>Sine of an angle in degrees: reduced to [0, 90] and summed as a Taylor series in radians.</summary>
		public static Fix32 Sin(Fix32 degrees)
		{
			const long full = 360L << FracBits, half = 180L << FracBits, quarter = 90L << FracBits;
			long r = degrees.RawValue % full;
			if (r < 0)
				r += full;
			bool negative = r >= half;
			if (negative)
				r -= half;
			if (r > quarter)
				r = half - r;
			long x = (long)((Int128)r * PiRaw / half);
			long x2 = Mul(x, x);
			long term = x, sum = x;
			for (int n = 1; n <= 9; n++)
			{
				term = -Mul(term, x2) / ((2 * n) * (2 * n + 1));
				sum += term;
			}
			if (sum > OneRaw)
				sum = OneRaw;
			return new Fix32(negative ? -sum : sum);
		}

		public static Fix32 Cos(Fix32 degrees)
		{
			return Sin(new Fix32(degrees.RawValue % (360L << FracBits) + (90L << FracBits)));
		}

		/// <summary>Angle of (x, y) in degrees in (-180, 180]; Atan2(0, 0) is 0. Axis and diagonal directions are exact.</summary>
		public static Fix32 Atan2(Fix32 y, Fix32 x)
		{
			if (x.RawValue == 0 && y.RawValue == 0)
				return Zero;
			Fix32 ax = Abs(x), ay = Abs(y);
			long a = ay <= ax ? AtanUnit((ay / ax).RawValue) : (90L << FracBits) - AtanUnit((ax / ay).RawValue);
			if (x.RawValue < 0)
				a = (180L << FracBits) - a;
			return new Fix32(y.RawValue < 0 ? -a : a);
		}

		/// <summary>Arctangent in degrees (raw) of z in [0, 1] (raw): a series in radians after reducing z below tan(pi/8).</summary>
		static long AtanUnit(long z)
		{
			long offset = 0;
			if (z > TanEighthPiRaw)
			{
				z = (long)(((Int128)(z - OneRaw) << FracBits) / (z + OneRaw));
				offset = 45L << FracBits;
			}
			long z2 = Mul(z, z);
			long power = z, sum = z;
			for (int n = 1; n <= 14; n++)
			{
				power = -Mul(power, z2);
				sum += power / (2 * n + 1);
			}
			return offset + (long)((Int128)sum * (180L << FracBits) / PiRaw);
		}

		static long Mul(long a, long b)
		{
			return (long)(((Int128)a * b) >> FracBits);
		}
		#endregion
	}
}
