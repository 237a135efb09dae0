/*
 * Places a label at a position fixed when the command is built, so Execute places it right after
 * the base start. One constructor targets a control path at a segment index and leaves the
 * orientation unset. The other targets a flat cable branch and derives the orientation by
 * interpolating between two flat control points looked up by id. Both turn off the linked parts
 * dialog.
 */
using System;
using System.Linq;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceLabelDynamic : CmdD3DPlaceLabel
    {
        private readonly OrientedPoint _position;

        #region Constructors

        public CmdD3DPlaceLabelDynamic(FlexDesigner workspace, BookmarkList bookmarks, GUIDVer partGuidVer, IControlPath toPath, R3DPolycylinderBendChecking toCyl, int index,
            Point3 pointPosition)
            : base(workspace, bookmarks, partGuidVer)
        {
            _pathOcc = toPath as BaseOccurrence;
            _pCylRend = toCyl;
            _index = index;
            // Vector3Pair.Invalid leaves the orientation unset, since only the position on the
            // path is known.
            _position = new OrientedPoint(pointPosition, Vector3Pair.Invalid);
            _showLinkedPartsDialog = false;
        }

        public CmdD3DPlaceLabelDynamic(FlexDesigner workspace, BookmarkList bookmarks, GUIDVer partGuidVer, OccFlatCable toFCable, String branchId, Point3 pointPosition, int index, String controlPoint1, String controlPoint2)
            : base(workspace, bookmarks, partGuidVer)
        {
            // The first R3DFlatPath among the flat cable's renderables is used to project the
            // position.
            _fpath = toFCable.GetAllResponsibleRenderables().OfType<R3DFlatPath>().FirstOrDefault();
            _branch = branchId;
            IFlatPoint cp1 = workspace.GetOccurrenceByID(controlPoint1) as IFlatPoint;
            IFlatPoint cp2 = workspace.GetOccurrenceByID(controlPoint2) as IFlatPoint;
            var o1 = GetOrientedPoint(cp1);
            var o2 = GetOrientedPoint(cp2);

            // The coefficient locates pointPosition between the two control points, and
            // InterpolateOP blends their orientations by it. Only the orientation of the result is
            // kept; the position stays as given.
            var coefficient = _fpath.ComputeProjectionCoeficient(o1, o2, pointPosition);
            float res = 0;
            var o3 = OrientedPoint.InterpolateOP(o1, o2, coefficient, ref res);

            _position = new OrientedPoint(pointPosition, o3.Orientation);
            _index = index;
            _showLinkedPartsDialog = false;
        }
        #endregion

        #region Command implementation

        public override void Execute()
        {
            base.Execute();

            if (_position != null)
            {
                PlaceControlPoint(_position);
            }
        }
        #endregion
    }
}
