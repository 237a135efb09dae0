/*
 * Gives mouse-wheel events whose delta follows one sine period over 500 calls, scaled by 10 and
 * truncated toward zero, within -10 to 10.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.FormsDebug.InputFaker
{
    class MouseWheelGenerator : InputGeneratorBase<MickeyMouseEventArgs>
    {
        const int  Steps = 500;
        const float WheelFactor = 10f;

        private int _step;

        public override MickeyMouseEventArgs GetNext()
        {
            _step = (++_step) % Steps;
            return new MickeyMouseEventArgs(Point.Empty, (int)(WheelFactor * Math.Sin(GetAndleByStep(_step, Steps))), MouseButtons.None);
        }
    }
}
