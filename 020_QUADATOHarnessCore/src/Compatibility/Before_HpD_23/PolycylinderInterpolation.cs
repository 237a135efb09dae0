/*
 * Converts a harness Quality into a polycylinder break angle, and a stored range value back into a
 * Quality, using QualityConverter's logarithmic scale on the pre-23 enum.
 */
namespace QUADATO.Harness.Core.Compatibility.Before_HpD_23
{
	public static class PolycylinderInterpolation
    {
        public static float GetBreakAngle(QUADATO.Harness.Core.Quality quality)
        {
            // The angle is π/(36·range), so range 0.7 gives π/25.2 ≈ 0.125 rad; a larger range
            // gives a smaller angle.
            float actRange = QualityConverter.ToRange(QualityConverter.ToPre23(quality));
            return (float)System.Math.PI / (36f * actRange);
        }

        public static QUADATO.Harness.Core.Quality PolycylinderQualityToEnum(float pQuality)
        {
            // These steps invert QualityConverter.ToRange as 100·e^((r−0.7)·2·ln5). So r = 0.7
            // gives 100 and r = 1.2 gives 500, and ToActual turns a result that matches no named
            // case into Standard.
            pQuality -= 0.7f;
            float step = (float)(2 * System.Math.Log(5));
            pQuality *= step;

            return QualityConverter.ToActual((Quality)(int)(System.Math.Round(System.Math.Pow(System.Math.E, pQuality) * 100)));
        }
    }
}
