/*
 * Builds a bundle from an ordered list of snapped positions. After the base setup, each position
 * becomes one control point. Free positions become end points at the first and last index and
 * non-oriented points in between. Positions snapped to a master occurrence get their point from
 * HandleOccurrence. Finish runs once after the loop.
 */
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using VectorEx = QUADATO.Harness.MathLib.Vector3;
using P3 = QUADATO.Harness.MathLib.Point3;
using QUADATO.Harness.Actuator.DataRequests;

namespace QUADATO.Harness.Actuator.Commands.Designer.Place_Commands
{
    public class CmdD3DPlaceBundleDynamic : CmdD3DPlaceBundle
    {
        private List<SnappedPositionData> _positions;

        public CmdD3DPlaceBundleDynamic(FlexBaseOrganizer workspace, CmdRunEnv environment, List<SnappedPositionData> snappedPositions) : base(workspace, environment)
        {
            // The environment argument only reaches the base constructor; this command itself
            // always runs in batch mode.
            RuntimeEnvironment = CmdRunEnv.Batch;
            _positions = snappedPositions;
        }

        public override void Execute()
        {
            base.Execute();

            int index = 0;

            foreach (var positionData in _positions)
            {
                OccControlPoint cpoint;

                // For a free position the index decides the point type. For example, with four
                // positions, indices 0 and 3 become end points and 1 and 2 non-oriented points.
                if (positionData.MasterOccurrence == null)
                {
                    //end point
                    if (index == 0 || index == _positions.Count - 1)
                    {
                        cpoint = CreateControlPoint<OccEndPoint, R3DEndPoint>(positionData.Position);
                    }
                    //non-orient point
                    else
                    {
                        cpoint = CreateControlPoint<OccNonOrientedControlPoint, R3DNonOrientedControlPoint>(positionData.Position);
                    }
                }
                else
                {
                    cpoint = HandleOccurrence(positionData.MasterOccurrence, positionData.Position);
                }

                cpoint.Highlightable = true;
                cpoint.Selectable = true;
                // Rendering is suppressed for each point, so Finish completes the bundle only after all points
                // have been added.
                AddControlPoint(cpoint, false, false);

                // The index counts every position, including ones with a master occurrence, so the
                // end-point check follows the position in the list.
                index++;
            }

            Finish();
        }
    }
}
