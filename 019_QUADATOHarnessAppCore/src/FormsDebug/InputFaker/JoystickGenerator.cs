/*
 * Builds joystick events whose position and rotation circle in the XY plane, repeating every 500
 * calls, with a slower vertical swing added to position.
 */
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.AppCore.FormsDebug.InputFaker
{
    class JoystickGenerator : InputGeneratorBase<JoystickEventArgs>
    {
        private const int Steps = 500;

        private const float PositionFactor = 0.3f;
        private const float RotationFactor = 1f;

        private int _step;

        public JoystickGenerator()
        {
        }

        public float Period { get; set; }

        public override JoystickEventArgs GetNext()
        {
            // Counts 1 to 499, then back to 0.
            _step = (++_step) % Steps;

            // The Z term is sin(angle + π/2), which is cos(angle); using _step / 2 makes it cover
            // only half a turn per cycle.
            var posv = GetVector(_step, 0) + MathUtils.Sin(GetAndleByStep(_step / 2, Steps, MathUtils.HalfPI)) * Vector3.UnitZ;
            // Rotation follows the same circle, a quarter turn ahead of position.
            var rotv = GetVector(_step, MathUtils.HalfPI);

            return new JoystickEventArgs(PositionFactor * posv, RotationFactor * rotv, Period);
        }

        Vector3 GetVector(int step, float alphaOffset)
        {
            var aN = GetAndleByStep(step, Steps, alphaOffset);
            return new Vector3(MathUtils.Cos(aN), MathUtils.Sin(aN), 0);
        }
    }
}
