/*
 * Wraps a low-quality Perlin generator with default settings, sampling it on the y = 0 plane and
 * scaling the result by 0.2.
 */
using LibNoise;
using LibNoise.Generator;

public class NoiseProvider
{
	private Perlin PerlinNoiseGenerator;

	public NoiseProvider ()
	{
		PerlinNoiseGenerator = new Perlin ();
		PerlinNoiseGenerator.Quality = QualityMode.Low;
	}

	public float GetValue (float x, float z)
	{
		return (float)PerlinNoiseGenerator.GetValue (x, 0, z) * 0.2f;
	}
}
