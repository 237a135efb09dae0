/*
 * Renderable form of the selection input. Selection, filtering and confirmation come from
 * OpInputSelectBase, and the chosen renderables are recorded through the renderable input
 * converter.
 */
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.Selection
{
    public class OpInputSelectRnd : OpInputSelectBase<IRenderable>
    {
        public OpInputSelectRnd(ICommand requestor, IGraphicsControl grControl, BaseSelectWithPredicateRequest<IRenderable>.Args args)
            : base(requestor, grControl, args)
        { }
        protected override Input ToInput(IEnumerable<IRenderable> selected)
        {
            // Produces the Input that the base raises when it previews or confirms a selection.
            return RecordableCommandsUtil.GetRndsInput(selected);   
        }
    }
}
