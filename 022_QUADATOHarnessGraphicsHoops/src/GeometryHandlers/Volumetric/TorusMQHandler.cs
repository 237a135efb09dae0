/*
 * Fixes the torus side count at three times the Standard-quality count and stops reacting to
 * quality changes.
 */
namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    internal class TorusMQHandler: TorusHandler
    {
        public override bool ReflectQualityChange => false;

        protected override int GetSidesCount(Core.Quality q)
        {
			return 3*GetNumSides(Core.Quality.Standard);
        }
    }
}
