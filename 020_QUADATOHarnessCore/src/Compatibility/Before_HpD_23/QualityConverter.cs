/*
 * Translates between the current Quality enum and the pre-23 Quality enum, and maps a pre-23 value
 * onto a continuous range number. The two switches mirror each other name by name. ToRange reads
 * the numeric value of the pre-23 member as a percentage on a logarithmic scale.
 */
using QUADATO.Harness.Core.Compatibility.Before_HpD_23;


namespace QUADATO.Harness.Core.Compatibility.Before_HpD_23
{
	public static class QualityConverter
    {

        public static QUADATO.Harness.Core.Quality ToActual(Quality oldQ)
        {
            switch(oldQ)
            {
                case Quality.Worst:
                    return QUADATO.Harness.Core.Quality.Worst;
                case Quality.Low:
                    return QUADATO.Harness.Core.Quality.Low;
                case Quality.Standard:
                // Any value without a named case, including ones cast from arbitrary integers,
                // maps to Standard.
                default:
                    return QUADATO.Harness.Core.Quality.Standard;
                case Quality.High:
                    return QUADATO.Harness.Core.Quality.High;
                case Quality.Best:
                    return QUADATO.Harness.Core.Quality.Best;
            }
        }
        public static Quality ToPre23(QUADATO.Harness.Core.Quality quality)
        {
            switch (quality)
            {
                case QUADATO.Harness.Core.Quality.Worst:
                    return Quality.Worst;
                case QUADATO.Harness.Core.Quality.Low:
                    return Quality.Low;
                case QUADATO.Harness.Core.Quality.Standard:
                // Any current value without a named case falls back to the pre-23 Standard.
                default:
                    return Quality.Standard;
                case QUADATO.Harness.Core.Quality.High:
                    return Quality.High;
                case QUADATO.Harness.Core.Quality.Best:
                    return Quality.Best;
            }
        }

        /// <summary>
        /// The range is ln(v/100)·0.5/ln5 + 0.7, so each factor of 5 in v moves it by 0.5: v = 100
        /// gives 0.7, v = 500 gives 1.2 and v = 20 gives 0.2. A value of 0 gives negative infinity.
        /// </summary>
        public static float ToRange(Quality oldQuality)
        {
            float step = 0.5f / (float)System.Math.Log(5);
            return (float)System.Math.Log((int)oldQuality / 100f) * step + 0.7f;
        }
    }
}
