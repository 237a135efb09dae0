/*
 * Turns a numeric entry into a move of an active dimension's free point. PrepareCommand takes the
 * first OccActiveDimensionControlPath among the changed objects and the first entered value. It
 * asks ComputePointPos for the target position and wraps that position in
 * CmdD3DMoveHarnessSegmentDynamic. The distance variant changes only how the position is computed.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Actuator.Commands.Workdesk;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public class wdskActiveDimensionLengthEditor : n1LabCtrlStudioCMD
    {
        public wdskActiveDimensionLengthEditor() : this(null)
        {
            // TxtCount is set only on the parameterless path; the constructor that takes a
            // designer leaves TxtCount as the base sets it.
            TxtCount = 1;
        }

        public wdskActiveDimensionLengthEditor(FlexDesigner designer) : base(designer)
        {
        }

        protected virtual Point3 ComputePointPos(OccActiveDimensionControlPath dim, float numval)
        {
            // An invalid number, a missing dimension or point, or an invalid point centre gives
            // Point3.Invalid, which makes PrepareCommand return null.
            if (!numval.IsValid() || dim == null || dim.FreePoint == null || dim.AnchorPoint == null || !dim.FreePoint.Center.IsValid() || !dim.AnchorPoint.Center.IsValid())
                return Point3.Invalid;

            return dim.ComputeLengthPointPos(numval);
        }

        public override IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            var occPoint = changedobj.OfType<OccActiveDimensionControlPath>().FirstOrDefault();
            // No dimension among the changes, or no entered value, means no command is built.
            if (occPoint == null || _value == null || _value.Count == 0) return null;

            // The value holder's number is narrowed to float before the position is computed.
            Point3 p = ComputePointPos(occPoint, (float)_value[0].NumVal);
            if (!p.IsValid()) return null;
            return new CmdD3DMoveHarnessSegmentDynamic(occPoint, p);
        }
    }

    public class wdskActiveDimensionDistanceEditor : wdskActiveDimensionLengthEditor
    {
        protected override Point3 ComputePointPos(OccActiveDimensionControlPath dim, float numval)
        {
            // The position comes from the distance computation, and PrepareCommand still rejects
            // an invalid result.
            return dim.ComputeDistancePointPos(numval);
        }
    }
}
