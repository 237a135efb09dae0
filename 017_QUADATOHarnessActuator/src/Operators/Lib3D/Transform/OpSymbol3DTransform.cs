/*
 * Declares the handler type for a 3D object transform, which passes property change arguments
 * holding a Vector3.
 */
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;


namespace QUADATO.Harness.Actuator.Operators.Lib3D.Transform
{
    public delegate void Op3DTransformObjectEventHandler(object sender, OpPropChangeEventArgs<Vector3> e);
}
