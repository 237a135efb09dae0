using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
    /// <summary>
    /// Event signatures for 2D grip modify and transform operators.
    /// </summary>
    public delegate void Op2DModifyObjectEventHandler(object sender, EventArgs<R2DGripPoint> e);
    public delegate void Op2DModifyingObjectEventHandler(object sender, EventArgs<R2DGripPoint> e);
    // Stands twice: the built copy is in Operators/Lib2D/Op2DBaseTransform.cs.
    // public delegate void Op2DTransformObjectEventHandler(object sender, System.EventArgs e);
}
