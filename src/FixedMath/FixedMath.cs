namespace FixedMath
{
	/// <summary>
	/// Small Fix32 helpers of the steering code.
	/// </summary>
	public static class FixedMath
	{
		public static Fix32 Sqrt(Fix32 value)
		{
			return Fix32.Sqrt(value);
		}

		public static Fix32 Square(Fix32 value)
		{
			return value * value;
		}
	}
}
