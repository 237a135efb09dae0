/*
 * Places an assembly by computing one transform from the mouse release and handing it to listeners
 * through the placement events, instead of positioning graphics itself.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.MathLib.DataHolders;

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    /// <summary>
    /// Operator for placing a assembly in the mouse position
    /// </summary>
    public class OpD3DPlaceAssembly : OpD3DPlaceLibPart
    {
        public OpD3DPlaceAssembly(FlexBaseOrganizer workSpace,
                                  IRenderable parentNode,
                                  SortedOccurrences sorted)
            : base(workSpace, parentNode, sorted)
        {
        }

        public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
        {
            Transform t = ComputeTransformation(E);
            // Both events carry the same transform with the occurrences to place, each in its own
            // argument object.
            RaiseBeforePlaced(this, new OpPlaceEventArgsWithTransform<SortedOccurrences>(_sortedOccsToPlace, t));
            RaiseObjectPlaced(this, new OpPlaceEventArgsWithTransform<SortedOccurrences>(_sortedOccsToPlace, t));
            // Goes straight to the helper base's mouse-up, bypassing the library-part override
            // that attaches and moves graphics itself.
            return BaseOnLMouseUp(sender, E);
        }

    }
}
