/*
 * Declares the handler type for a modified 2D object, which carries grip change event arguments.
 */
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
    public delegate void Op2DModifiedObjectEventHandler(object sender, OpChangeItemGripEventArgs e);
}
