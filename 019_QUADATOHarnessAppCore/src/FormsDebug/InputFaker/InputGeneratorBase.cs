/*
 * Base for the fake input generators; each GetNext returns one event, and GetAndleByStep turns a
 * step index into an angle.
 */
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.AppCore.FormsDebug.InputFaker
{
    abstract class InputGeneratorBase<T> where T : InputEventArgs
    {
        protected InputGeneratorBase()
        {
        }

        public abstract T GetNext();

        protected static float GetAndleByStep(int step, int stepMAX, float alphaOffset = 0)
        {
            // A fraction of a full turn plus offset, wrapped; step 125 of 500 gives π/2.
            return AngleUtils.AngleWrapTo2Pi((step / (float) stepMAX) * MathUtils.TwoPI + alphaOffset);
        }
    }
}
