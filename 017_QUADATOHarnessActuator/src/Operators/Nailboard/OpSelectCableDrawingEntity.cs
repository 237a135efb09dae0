/*
 * Declares two event-handler delegate types in the Nailboard operators namespace, each taking a
 * sender and selection arguments that carry a BaseOccurrence.
 */
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Primitives;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    public delegate void OpSelectCableDrawingEntityEventHandler(object sender, OpSelectOccEventArgs<BaseOccurrence> e);
    /// <summary>
    /// Same signature as the delegate above, so one method can handle both events.
    /// </summary>
    public delegate void OpSelectControlPointEventHandler(object sender, OpSelectOccEventArgs<BaseOccurrence> e);
}
