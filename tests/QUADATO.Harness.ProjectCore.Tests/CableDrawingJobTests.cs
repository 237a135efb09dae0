/*
 * Builds the shared harness fixture, groups its two connectors and wire into a cable unit, derives
 * a cable drawing from it, and checks the occurrences of that drawing. CreateCableDrawing does the
 * grouping and derivation. Derive then checks that the project lists the drawing, reads it in full
 * and returns its organizer occurrences, which most tests inspect. Each test makes its own
 * DesignedHarness in a using block, so its temporary project folder is removed afterwards. The
 * last test needs no fixture.
 */
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// Deriving a cable drawing from a cable unit of the designer (FlexProject.CreateCableDrawing with the
    /// inputs the cable drawing wizard fills): the derivation lays the cable unit out (CableDrawingLayouter),
    /// gives the wire its segment between its two points with the wire's 3D length
    /// and dimensions the exposed wire with it (AutodimensionsCreator); opened again the drawing holds it all.
    /// </summary>
    public class CableDrawingJobTests
    {
        [Fact]
        public void CableDrawingIsDerivedLaidOutAndDimensioned()
        {
            using (var h = new DesignedHarness())
            {
                var occs = Derive(h);
                Assert.Equal(new[] { h.X1.Name, h.X2.Name }, occs.OfType<OccCConnectableObject>().Select(c => c.Name).OrderBy(n => n));
                // The expected length is the wire's 3D length between its first two control
                // points; both the segment and the dimension are compared with it to three decimal
                // places.
                var length = h.Wire.GetLengthBetweenControlPointsReal(h.Wire.GetAllControlPoints()[0], h.Wire.GetAllControlPoints()[1]);
                var segment = Assert.Single(occs.OfType<OccCSegment>());
                Assert.Equal(length, segment.Length, 3);
                // The wire's path runs exactly from the segment's first point to its last point,
                // in that order.
                Assert.Equal(new[] { segment.FirstPoint, segment.LastPoint }, Assert.Single(occs.OfType<OccCWire>()).GetPathControlPoints());
                var dim = Assert.Single(occs.OfType<OccCOuterDimension>());
                Assert.Equal(AutodimensionType.ExposedWires, dim.AutodimensionType);
                Assert.Equal(length, dim.Length, 3);
            }
        }

        [Fact]
        public void WireDimensionShowsTheLengthInTheProjectUnit()
        {
            using (var h = new DesignedHarness())
            {
                var dim = Assert.Single(Derive(h).OfType<OccCOuterDimension>());
                var length = h.Wire.GetLengthBetweenControlPointsReal(h.Wire.GetAllControlPoints()[0], h.Wire.GetAllControlPoints()[1]);
                // The text is compared with the length formatted in the dimension's own ShowUnits,
                // so the expected text follows whatever unit the dimension shows.
                Assert.Equal(ConvertProp.ValueToString(length, UNIT_CLASS.LENGTH, dim.ShowUnits), dim.OriginalText);
            }
        }

        /// <summary>
        /// Makes a cable unit CU1 of the designer's connectors and wire and derives the cable drawing CD from it, as
        /// the cable drawing wizard does.
        /// </summary>
        internal static Organization.FlexCableDrawing CreateCableDrawing(DesignedHarness h)
        {
            // The cable unit is added to the designer and filled before the inputs are built, so
            // its ID is among the inputs' cable units.
            var cu = new OccCableUnit(h.Designer) { Name = "CU1" };
            h.Designer.AddOccurrence(cu);
            cu.AddOccurrence(h.X1);
            cu.AddOccurrence(h.X2);
            cu.AddOccurrence(h.Wire);
            var inputs = new Flex2DDrawingInputs("CD", h.Project, h.Variant);
            var unit = inputs.CableUnits[cu.ID];
            unit.Use = true;
            // The entry is read, changed and stored back under the same key, so the Use flag
            // reaches the inputs whether the entry is a value or a reference.
            inputs.CableUnits[cu.ID] = unit;
            return h.Project.CreateCableDrawing(inputs, h.Variant);
        }

        static System.Collections.Generic.List<Occurrences.BaseOccurrence> Derive(DesignedHarness h)
        {
            var cd = CreateCableDrawing(h);
            Assert.Contains(cd, h.Project.GetCableDrawings());
            // A full read loads the drawing's occurrences as reopening it would, so the checks see
            // what the drawing holds.
            Assert.True(cd.Read(DataReaderRequest.Full));
            return cd.GetOrganizerOccurrences().ToList();
        }

        [Fact]
        public void CableWithoutInsulatorOrTwistDoesNotShowTheDirection()
        {
            using (var h = new DesignedHarness())
            {
                var cd = CreateCableDrawing(h);
                Assert.True(cd.Read(DataReaderRequest.Full));
                var cable = new OccCCable(cd) { Name = "C1" };
                cd.AddOccurrence(cable);
                // A cable added by hand has no insulator or twist, so it has no top layer and the
                // direction property stays hidden.
                Assert.Null(cable.TopLayer);
                Assert.False(cable.ShowProperty(nameof(OccCCable.OverriddenDirection)));
            }
        }

        [Fact]
        public void RoutesOfEqualLengthCompareEqual()
        {
            using (var h = new DesignedHarness())
            {
                var cd = CreateCableDrawing(h);
                Assert.True(cd.Read(DataReaderRequest.Full));
                var connectors = cd.GetOrganizerOccurrences().OfType<OccCConnectableObject>().ToList();
                // The layout graph is taken from the first connector, and both connectors' nodes
                // are looked up in it by ID.
                var graph = cd.GetLayoutGraph(connectors[0]);
                var nodes = connectors.Select(c => graph.GetNodeByID(c.ID)).ToList();
                var route1 = new Tools.CableDrawing.CableUnitGraph.CuLayoutRoute(nodes);
                var route2 = new Tools.CableDrawing.CableUnitGraph.CuLayoutRoute(nodes);
                var comparer = new Tools.CableDrawing.CableUnitGraph.CuLayoutRouteLengthComparer(cd);
                // Both routes are built from the same node list, so their lengths match and the
                // comparer returns zero in either order.
                Assert.Equal(route1.CalculateLength(cd), route2.CalculateLength(cd));
                Assert.Equal(0, comparer.Compare(route1, route2));
                Assert.Equal(0, comparer.Compare(route2, route1));
            }
        }

        // A coated wire end whose wire is not found yet (as while the drawing loads) keeps its display length on update.
        [Fact]
        public void CoatingOfANodeWithoutItsWireKeepsItsLengthOnUpdate()
        {
            using (var h = new DesignedHarness())
            {
                var cd = CreateCableDrawing(h);
                Assert.True(cd.Read(DataReaderRequest.Full));
                var node = new OccCNodeStart(cd) { Coating = true };
                cd.AddOccurrence(node);
                var length = node.TrulyDisplayedLength;
                node.Update();
                // The length is captured before Update and must be positive, so the test cannot
                // pass with zero on both sides.
                Assert.True(length > 0);
                Assert.Equal(length, node.TrulyDisplayedLength);
            }
        }

        [Fact]
        public void PointNotYetInTheDrawingHasNoControlPaths()
        {
            // The point is created with no drawing at all, and the utility returns an empty
            // collection for it instead of failing.
            var point = new OccCControlPoint();
            Assert.Empty(Tools.CableDrawing.CableDrawingUtilities.CpointGetAllControlPaths(point));
        }
    }
}
