// Stand-in for LibNoise (the LibNoise.Unity port): ModuleBase, QualityMode and Utils' gradient coherent noise,
// computed for real: gradient noise on the integer lattice, blended with the quality's curve.
using System;

namespace LibNoise
{
	public enum QualityMode
	{
		Low,
		Medium,
		High
	}

	public abstract class ModuleBase
	{
		protected ModuleBase(int count)
		{
		}

		public abstract double GetValue(double x, double y, double z);
	}

	public static class Utils
	{
		// Folds coordinates beyond +-2^30 back into range so that they fit a 32-bit lattice index.
		public static double MakeInt32Range(double value)
		{
			const double half = 1073741824.0;
			if (value >= half || value <= -half) return 2.0 * Math.IEEERemainder(value, half) - half;
			return value;
		}

		// About -1..1; 0 at every lattice point.
		public static double GradientCoherentNoise3D(double x, double y, double z, long seed, QualityMode quality)
		{
			int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y), z0 = (int)Math.Floor(z);
			double sx = Curve(x - x0, quality), sy = Curve(y - y0, quality), sz = Curve(z - z0, quality);
			double[] c = new double[8];
			for (int i = 0; i < 8; i++)
				c[i] = GradientNoise3D(x, y, z, x0 + (i & 1), y0 + ((i >> 1) & 1), z0 + ((i >> 2) & 1), seed);
			double a0 = Lerp(Lerp(c[0], c[1], sx), Lerp(c[2], c[3], sx), sy);
			double a1 = Lerp(Lerp(c[4], c[5], sx), Lerp(c[6], c[7], sx), sy);
			return Lerp(a0, a1, sz);
		}

		private static double Curve(double t, QualityMode quality)
		{
			switch (quality)
			{
				case QualityMode.Low: return t;
				case QualityMode.Medium: return t * t * (3.0 - 2.0 * t);
				default: return t * t * t * (t * (t * 6.0 - 15.0) + 10.0);
			}
		}

		private static double Lerp(double a, double b, double t)
		{
			return a + (b - a) * t;
		}

		// Dot product of the lattice point's hashed unit gradient with the offset to (x, y, z).
		private static double GradientNoise3D(double x, double y, double z, int ix, int iy, int iz, long seed)
		{
			uint h = (uint)(ix * 73856093) ^ (uint)(iy * 19349663) ^ (uint)(iz * 83492791) ^ (uint)(seed * 1013904223);
			h = Mix(h);
			double gx = (h & 0x3ff) / 511.5 - 1.0;
			double gy = ((h >> 10) & 0x3ff) / 511.5 - 1.0;
			double gz = ((h >> 20) & 0x3ff) / 511.5 - 1.0;
			double len = Math.Sqrt(gx * gx + gy * gy + gz * gz);
			if (len < 1e-9) { gx = 1.0; len = 1.0; }
			return ((x - ix) * gx + (y - iy) * gy + (z - iz) * gz) / len;
		}

		private static uint Mix(uint h)
		{
			h ^= h >> 16;
			h *= 0x7feb352d;
			h ^= h >> 15;
			h *= 0x846ca68b;
			h ^= h >> 16;
			return h;
		}
	}
}
