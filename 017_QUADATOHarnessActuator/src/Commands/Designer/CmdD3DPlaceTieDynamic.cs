/*
 * Places a tie at a known point, without an interactive click, on either a bundle path or a flat
 * cable. The bundle constructor takes the path, its cylinder renderable and a segment index, and
 * keeps the point without orientation. The flat-cable constructor takes the cable's flat-path
 * renderable and derives an orientation: it projects the point between two named control points
 * and interpolates their orientations. Both constructors suppress the linked-parts dialog. Execute
 * then places the tie at the stored position straight away.
 */
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Core.Common;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Places a TIE to the opened bundles with mouse click
    /// </summary>
    public class CmdD3DPlaceTieDynamic : CmdD3DPlaceTie
    {
        #region ATTRIBUTES
        /// <summary>
        /// Placement point set once by either constructor and read by Execute.
        /// </summary>
        private readonly OrientedPoint _position;
        #endregion

        public CmdD3DPlaceTieDynamic(FlexDesigner designer,
                                                    BookmarkList bookmarks, GUIDVer partGuidVer,
                                                    IControlPath toPath, R3DPolycylinderBendChecking toCyl,
                                                    int index, Point3 pointPosition)
                                                    : base(designer, bookmarks, partGuidVer)
        {
            _pathOcc = toPath as BaseOccurrence;
            _pCylRend = toCyl;
            _index = index;
            // Only the location is known here; the orientation is Vector3Pair.Invalid.
            _position = new OrientedPoint(pointPosition, Vector3Pair.Invalid);
            _showLinkedPartsDialog = false;
        }


        public CmdD3DPlaceTieDynamic(FlexDesigner designer,
                                                   BookmarkList bookmarks, GUIDVer partGuidVer,
                                                   OccFlatCable toFCable, string branchId,
                                                   Point3 pointPosition, int index,
                                                   string controlPoint1, string controlPoint2)
                                                   : base(designer, bookmarks, partGuidVer)
        {
            // Uses the first flat-path renderable of the cable as the path for the projection
            // below.
            _fpath = toFCable.GetAllResponsibleRenderables()
                                .OfType<R3DFlatPath>()
                                .FirstOrDefault();
            _branch = branchId;
            
            // The two control points that bracket the click are looked up by id and converted to
            // oriented points.
            var point1 = designer.GetOccurrenceByID(controlPoint1) as IFlatPoint;
            var point2 = designer.GetOccurrenceByID(controlPoint2) as IFlatPoint;
            var op1 = GetOrientedPoint(point1);
            var op2 = GetOrientedPoint(point2);
            // interploatedT is the projection coefficient of the clicked point between op1 and
            // op2. InterpolateOP blends the two oriented points by that coefficient.
            float interploatedT = _fpath.ComputeProjectionCoeficient(op1, op2, pointPosition);
            float interpolatedResult = 0f;

            var interploatedOp = OrientedPoint.InterpolateOP(op1, op2, interploatedT, ref interpolatedResult);
            // The clicked location is kept exactly; only the orientation is taken from the
            // interpolated point.
            _position = new OrientedPoint(pointPosition, interploatedOp.Orientation);

            _index = index;
            _showLinkedPartsDialog = false;
        }

        /// <summary>
        /// The base setup runs first, then the tie is placed directly at the stored position.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            if (_position != null)
            {
                PlaceControlPoint(_position);
            }
        }
    }
}
