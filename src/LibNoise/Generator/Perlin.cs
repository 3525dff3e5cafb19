/*
 * Produces fractal noise by adding up several octaves of gradient coherent noise. Each octave
 * samples at a higher frequency and adds less weight than the one before. GetValue reads
 * Frequency, Lacunarity, Persistence, OctaveCount, Seed and Quality on every call, so a changed
 * setting affects the next call with no reset.
 */
using LibNoise;
using UnityEngine;

namespace LibNoise.Generator
{
    public class Perlin : ModuleBase
    {
        private int _seed;

        public Perlin() : base(0) {
        }

        /// <summary>
        /// Assigns through the property setters, so the octaves value is clamped by OctaveCount.
        /// </summary>
        public Perlin(double frequency, double lacunarity, double persistence, int octaves, int seed, QualityMode quality) : base(0) {
            this.Frequency = frequency;
            this.Lacunarity = lacunarity;
            this.OctaveCount = octaves;
            this.Persistence = persistence;
            this.Seed = seed;
            this.Quality = quality;
        }

        public double Frequency { get; set; } = 1;

        /// <summary>
        /// Scales the point by Frequency, then for each octave adds that octave's noise times a
        /// running weight. Example with the defaults (Frequency 1, Lacunarity 2, Persistence 0.5, 6
        /// octaves): the coordinates are scaled by 1, 2, 4, 8, 16 and 32 and weighted by 1, 0.5,
        /// 0.25, 0.125, 0.0625 and 0.03125.
        /// </summary>
        public override double GetValue(double x, double y, double z) {
            double value = 0.0;
            double curPersistence = 1.0;

            x *= this.Frequency;
            y *= this.Frequency;
            z *= this.Frequency;

            for (int currentOctave = 0; currentOctave < this.OctaveCount; ++currentOctave) {
                double ix = Utils.MakeInt32Range(x);
                double iy = Utils.MakeInt32Range(y);
                double iz = Utils.MakeInt32Range(z);

                // Each octave gets its own seed, the base seed plus the octave index, kept to the
                // low 32 bits in a long.
                long octaveSeed = (_seed + currentOctave) & 0xffffffff;
                double tempValue = Utils.GradientCoherentNoise3D(ix, iy, iz, octaveSeed, Quality);

                value += tempValue * curPersistence;

                x *= this.Lacunarity;
                y *= this.Lacunarity;
                z *= this.Lacunarity;
                curPersistence *= this.Persistence;
            }

            return value;
        }

        public double Lacunarity { get; set; } = 2;

        public QualityMode Quality { get; set; } = QualityMode.Medium;
   
        public int OctaveCount
        {
            get
            {
                return _octaveCount;
            }
            set
            {
                // Keeps the octave loop between 1 and 30 passes: for example, 0 becomes 1 and 50
                // becomes 30.
                _octaveCount = Mathf.Clamp(value, 1, 30);
            }
        }
        private int _octaveCount = 6;
        
        public double Persistence { get; set; } = 0.5;

        public int Seed
        {
            get
            {
                return _seed;
            }
            set
            {
                _seed = value;
            }
        }
    }
}
