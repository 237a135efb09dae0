/*
 * Declares two 2D transform handler types. One serves an ongoing transform and carries a list of
 * transformed renderables, and the other serves a finished transform and carries change arguments.
 */
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Common.Events;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
    public delegate void Op2DTransformingObjectEventHandler(object sender, EventArgs<List<BaseTransform2DVHSyncRenderable>> e);
    public delegate void Op2DTransformedObjectEventHandler(object sender,OpChangeItemEventArgs e);
}
