/*
 * Checks the Fix32 fixed-point number and the Vector2F and Vector2I types built on it: arithmetic,
 * comparison, conversion from float, int and text, square root, degree-based trigonometry and
 * vector geometry. Most expected values are binary fractions or exact raw values, so results must
 * match bit for bit. Only the checks at 0.001, 0.6 and 1.0 compare as doubles to nine places.
 */
using FixedMath;
using Xunit;

public class FixedMathTests
{
	[Fact]
	public void ArithmeticIsExactOnBinaryFractionsAndOrdersLikeNumbers()
	{
		// 1.5 and 2.25 are binary fractions, so converting them from float is exact and the sum,
		// difference and product can be checked with Equal.
		Fix32 a = 1.5f, b = 2.25f;
		Assert.Equal((Fix32)3.75f, a + b);
		Assert.Equal((Fix32)(-0.75f), a - b);
		Assert.Equal((Fix32)3.375f, a * b);
		Assert.Equal((Fix32)1.5f, 1500 / (Fix32)1000);     // int table value in thousandths, as NpcArmyConfig does
		Assert.Equal((Fix32)0.5f, (Fix32)3.5f % 1);
		Assert.Equal(-a, Fix32.Zero - a);
		Assert.True(a < b && b > a && a <= 1.5f && -b < Fix32.Zero && Fix32.MaxValue > 1e9f);
		Assert.Equal(b, Fix32.Max(a, b));
		Assert.Equal(a, Fix32.Min(a, b));
		Assert.Equal(b, Fix32.Abs(-b));
		// 260 / 15 is 17.333..., so the truncated quotient still sits above 17 and CeilingToInt
		// gives 18.
		Assert.Equal(18, Fix32.CeilingToInt((Fix32)260 / 15));
		Assert.Equal(-1, (int)(Fix32)(-1.5f));              // casts truncate toward zero
		// 1/3 is not a binary fraction: the quotient truncates, so three thirds fall one step short.
		Assert.Equal(Fix32.FromRaw(Fix32.One.RawValue - 1), (Fix32)1 / 3 * 3);
	}

	[Fact]
	public void ConversionsRoundTripAndTableTextParses()
	{
		Assert.Equal(3.5f, (float)(Fix32)3.5f);
		Assert.Equal(-123456, (int)(Fix32)(-123456));
		// 0.001 is not a binary fraction, so it is compared to nine places rather than exactly.
		Assert.Equal(0.001, (double)(Fix32)0.001f, 9);
		Assert.Equal((Fix32)1.5f, (Fix32)"1.5");
		Assert.Equal((Fix32)(-0.25f), (Fix32)"-0.25");
		Assert.Equal((Fix32)7, (Fix32)"7");
	}

	[Fact]
	public void SqrtAndVectorGeometry()
	{
		Assert.Equal((Fix32)4, Fix32.Sqrt(16));
		Assert.Equal(7439101573L, Fix32.Sqrt(3).RawValue);  // floor of sqrt(3) * 2^32
		Assert.Equal(Fix32.Zero, Fix32.Sqrt(-1));
		var v = new Vector2F(3, 4);
		Assert.Equal((Fix32)5, v.Magnitude);
		Assert.Equal((Fix32)25, v.SqrMagnitude);
		Assert.Equal((Fix32)5, Vector2F.Distance(Vector2F.Zero, v));
		Assert.Equal((Fix32)11, Vector2F.Dot(v, new Vector2F(1, 2)));
		Assert.True(Vector2F.Det(new Vector2F(1, 0), new Vector2F(0, 1)) > 0);   // counter-clockwise is positive
		Assert.Equal(0.6, (double)v.Normalized.x, 9);
		Assert.Equal(1.0, (double)Vector2F.ClampMagnitude(v, 1).Magnitude, 9);
		Assert.Equal(v, Vector2F.ClampMagnitude(v, 6));
		Assert.Equal(Vector2F.Zero, Vector2F.Zero.Normalized);
		// The result is a positive 90 even though (0,-5) lies clockwise of (1,0), and the vector's
		// length of 5 does not change it.
		Assert.Equal((Fix32)90, Vector2F.Angle(new Vector2F(1, 0), new Vector2F(0, -5)));
		var r = new Vector2F(2, 0);
		// Rotate changes r in place: a 90 degree turn takes (2,0) counter-clockwise to (0,2).
		r.Rotate(90);
		Assert.Equal(new Vector2F(0, 2), r);
		Assert.Equal(new Vector2I(-1, 2), (Vector2I)new Vector2F(-1.5f, 2.7f));   // grid cells truncate toward zero
		Assert.Equal(new Vector2I(0, 3), new Vector2I(-1, 2) + new Vector2I(1, 1));
	}

	[Fact]
	public void TrigGivesTheSameRawValuesOnEveryMachine()
	{
		Assert.Equal(Fix32.HalfOne, Fix32.Sin(30));
		Assert.Equal(Fix32.HalfOne, Fix32.Cos(60));
		Assert.Equal(Fix32.One, Fix32.Sin(90));
		Assert.Equal(-Fix32.Sin(30), Fix32.Sin(-30));
		// 390 degrees wraps to 30, giving the same raw value.
		Assert.Equal(Fix32.Sin(30), Fix32.Sin(390));
		Assert.Equal(3037000500L, Fix32.Sin(45).RawValue);     // sin 45 deg, rounded to 2^-32
		// Atan2 takes y first: (0,-1) gives 180 and (-3,0) gives -90, so results run through
		// negative angles too.
		Assert.Equal((Fix32)45, Fix32.Atan2(1, 1));
		Assert.Equal((Fix32)180, Fix32.Atan2(0, -1));
		Assert.Equal((Fix32)(-90), Fix32.Atan2(-3, 0));
		Assert.Equal(114096026060L, Fix32.Atan2(1, 2).RawValue);  // 26.565... deg
	}
}
