/*
 * Builds a wire from a library entity between given pins and oriented end points, with extra
 * control points at given middle positions and no user interaction. `CreateOccurrences` creates
 * the library occurrence, then `ComposeWire` lays the path: start point, one new non-oriented
 * point per middle position, end point. It then sets up the relations, colour and control path.
 * `Execute`, `Undo` and `Redo` each re-render after the base call.
 */
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib.Styling;

using QUADATO.Harness.Actuator.Commands.CommonOcc;



namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Dynamic wire creation classes.
    /// </summary>
    public class CmdD3DPlaceWireWithCPsDynamic : CmdD3DPlaceWireDynamic
    {
        #region fields
        /// <summary>
        /// Middle control points position
        /// </summary>
        private IEnumerable<Point3> _middleCPsPositions;
        #endregion

        /// <summary>
        /// General constructor.
        /// </summary>
        /// <param name="designer">Current harness designer.</param>
        /// <param name="libEnt">Wire library entity.</param>
        /// <param name="from_p">pin from.</param>
        /// <param name="to_p">pin to.</param>
        /// <param name="from_pcp">control point from to add.</param>
        /// <param name="middleCPsPositions">Positions of middle control points.</param>
        /// <param name="to_pcp">control point to add.</param>
        /// <param name="linkType">Link type.</param>
        public CmdD3DPlaceWireWithCPsDynamic(FlexDesigner designer, Wire libEnt, IOccPin from_p, IOccPin to_p, OccOrientedControlPoint from_pcp, IEnumerable<Point3> middleCPsPositions, OccOrientedControlPoint to_pcp, LinkType linkType)
            : base(designer, libEnt, from_p, to_p, from_pcp, to_pcp, linkType)
        {
            // Positions are only stored here and are enumerated when `ComposeWire` builds the
            // path.
            _middleCPsPositions = middleCPsPositions;
            AllowRender = true;
        }

        #region methods

        /// <summary>
        /// Executes command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            RenderControl();
        }

        /// <summary>
        /// Reverts before executed operation.
        /// </summary>
        public override void Undo()
        {
            base.Undo();

            RenderControl();
        }

        /// <summary>
        /// Redoes undone command.
        /// </summary>
        public override void Redo()
        {
            base.Redo();

            RenderControl();
        }

        protected override SortedOccurrences CreateOccurrences()
        {
            // The occurrence is returned even when `ComposeWire` exits early.
            var sortedWire = CreateOccurrenceFromLibrary() as SortedOccsCableSubpart;
            ComposeWire(Designer, sortedWire, _pinFrom, _pinTo, _ptFrom, _middleCPsPositions, _ptTo);
            return sortedWire;
        }

        private void ComposeWire(FlexDesigner designer, SortedOccsCableSubpart sortedWire, IOccPin from_p, IOccPin to_p, OccOrientedControlPoint from_pcp, IEnumerable<Point3> middleCPs, OccOrientedControlPoint to_pcp)
        {
            var wire = sortedWire.Occurrence as OccWire;
            // When no pin is given, the end control point serves as the pin if it is one.
            if (from_p == null) from_p = from_pcp as IOccPin;
            if (to_p == null) to_p = to_pcp as IOccPin;

            // A flat connector at either end skips all composition: no root, path, relations or
            // colour are set up.
            if (from_p?.Connector != null && from_p.Connector.IsFlatConnector || to_p?.Connector != null && to_p.Connector.IsFlatConnector)
            {
                return;
            }
            var rc = new RelationsContructor(designer, true);
            rc.SetupCableSubpart(sortedWire);
            // Algorithm and root are set before the polycylinder is created from the points.
            wire.Algorithm = OccControlPath.GetAlgorithmByOrganizer(designer);
            wire.CreateRoot(designer.CurrentView.Scene);
            var controlPoints = new List<OccControlPoint>();
            controlPoints.Add(from_pcp);
            // Points keep the given order between the two ends; for example, two middle positions
            // give four control points.
            foreach (var cp in _middleCPsPositions)
            {
                OccControlPoint controlPoint = CreateControlPoint(cp, wire);
                controlPoints.Add(controlPoint);
            }
            controlPoints.Add(to_pcp);
            wire.CreatePolycylinder(wire.Radius, wire.MinBendCoeficient, true, controlPoints.ToArray()).CheckCPLines();
            // Relations link the start and end nodes to the resolved pins and end points.
            CreatePointRels(rc, wire, sortedWire.StartNode.Occurrence as OccNodeStart, sortedWire.EndNode.Occurrence as OccNodeEnd, from_p, to_p, from_pcp, to_pcp);
            wire.InitColor(false);

            RelationsContructor.SetupControlPath(designer, sortedWire, false, true);
        }

        private OccControlPoint CreateControlPoint(Point3 position, OccWire wire)
        {
            // Size scales with wire radius; for example, ratio 50 and radius 2 give 0.01 × 50 × 2
            // = 1.0.
            var csize = 0.01f * Designer.Settings.ControlPointSizeRatio * wire.Radius;

            // Points take the wire colour when the takeover setting is on, else the studio default
            // colour.
            FlexColor color = Designer.Settings.ControlPointTakeoverColor ? wire.Color : StudioSettings.Instance.DefaultColor;

            return OccControlPoint.CreatePointOcc<OccNonOrientedControlPoint, R3DEndPoint>(Designer, position, csize, color, ParentRenderable);
        }

        #endregion
    }
}
