using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>A flat cable placed between two flat connectors through points and folded there through the command invoker: saved and opened again, and drawn on a nailboard.</summary>
    [Collection("FlexProject")]
    public class FlatCableCommandTests
    {
        [Fact]
        public void FlatCableFollowsItsPathAndTurnsOverAtItsFold()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                void Near(Vector3 expected, Vector3 actual) => Assert.True((actual - expected).Length < 1e-4f, actual.ToString());
                // One branch of all four wires from A along X to a point 100 mm on, then along Y to B (as the API places a ribbon cable).
                var flat = PlaceFlatCable(h, invoker, new Point3(0f, 0.1f, 0f), new Point3(0.1f, 0.2f, 0f), new Point3(0.1f, 0.1f, 0f));
                Assert.Equal(0.2, flat.RawLength_VH.NumVal, 4);
                var mid = h.Designer.GetSlavedOccsIs<OccFlatPoint, OccFlatPoint>(flat).Single();
                // Unfolded, the point lies along the bisector of the turn.
                Near(new Vector3(0.70711f, 0.70711f, 0f), mid.OrientationIn.Direction);

                // Folded once there (the point's fold property): the cable turns over, leaving along Y face down.
                invoker.ExecuteCommand(new CmdD3DModifyFlatType(h.Designer, mid, 1));
                Assert.Equal(1, mid.FoldPointType.FoldCount);
                Near(Vector3.UnitX, mid.OrientationIn.Direction);
                Near(Vector3.UnitY, mid.OrientationOut.Direction);
                Near(Vector3.NegativeUnitZ, mid.OrientationOut.Normal);
                invoker.Undo();
                Assert.Equal(0, mid.FoldPointType.FoldCount);
                invoker.Redo();

                // Saved and opened again: the same path, folded there.
                var designer = h.WriteAndReopenDesigner();
                flat = designer.GetOrganizerOccurrences().OfType<OccFlatCable>().Single();
                mid = designer.GetSlavedOccsIs<OccFlatPoint, OccFlatPoint>(flat).Single();
                Assert.Equal(0.2, flat.RawLength_VH.NumVal, 4);
                Assert.Equal(1, mid.FoldPointType.FoldCount);
                Near(Vector3.NegativeUnitZ, mid.OrientationOut.Normal);
                // Its branch still carries the four wires from the first (as widths are filled from on opening).
                var info = flat.FlatPathRnd.Node.Geometries.OfType<FlatPathGeometry>().Single().GetBranchInfos().Single();
                Assert.Equal((0, 4, 4), (info.StartIndex, info.Count, info.WireCount));
            }
        }
        /// <summary>A flat cable of four wires between two flat connectors placed at <paramref name="a"/> and <paramref name="b"/>, through the points <paramref name="via"/>.</summary>
        internal static OccFlatCable PlaceFlatCable(DesignedHarness h, CommandInvoker invoker, Point3 a, Point3 b, params Point3[] via)
        {
            OccConnector Place(Point3 at)
            {
                var def = new RPConnectorDefinition { PinNamePrefix = "F", Flat = true };
                def.PinCount.ValueHolder.NumVal = 4;
                var cmd = new CmdD3DPlaceRPConnectorR(h.Designer, def) { PreparedInputs = new List<Input> { new SnappedPositionInput(at) { RequestName = "Position" } } };
                invoker.ExecuteCommand(cmd);
                return (OccConnector)cmd.CreatedOccurrence;
            }
            OccConnector ca = Place(a), cb = Place(b);
            OccFlatSuperPin pa = ca.SuperPins.OfType<OccFlatSuperPin>().Single(), pb = cb.SuperPins.OfType<OccFlatSuperPin>().Single();
            var fdef = new RPFlatCableDefinition();
            fdef.WireCount.ValueHolder.NumVal = 4;
            var cable = (FlatCable)h.Project.LibraryPool.GetEntityRPFlatCable(fdef);
            var branch = new TemporaryBranchInfo(0, 4, pa, pb, via.Select(p => new ControlPointPositionInfo(p)).ToList());
            var pins = ca.GetPins().Zip(cb.GetPins(), (p, q) => new Pair<IOccPin, IOccPin>(p, q)).ToList();
            var place = new CmdD3DPlaceRpFlatCableWithCPsDynamic(h.Designer, cable, pa, pb, new List<TemporaryBranchInfo> { branch }, LinkType.None, cable.GUID, pins);
            invoker.ExecuteCommand(place);
            return (OccFlatCable)place.CreatedOccurrence;
        }

        [Fact]
        public void NailboardMirrorsTheAnglesBeyondAFoldUp()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var invoker = new CommandInvoker();
                // From A along X, left along Y, right along X to B; both turns folded once, the first one up.
                var flat = PlaceFlatCable(h, invoker, new Point3(0f, 0.1f, 0f), new Point3(0.2f, 0.2f, 0f), new Point3(0.1f, 0.1f, 0f), new Point3(0.1f, 0.2f, 0f));
                var pts = h.Designer.GetSlavedOccsIs<OccFlatPoint, OccFlatPoint>(flat).ToList();
                foreach (var p in pts)
                    invoker.ExecuteCommand(new CmdD3DModifyFlatType(h.Designer, p, 1));
                pts[0].FoldUp = true;
                h.Harness.AddOccurrencesToHarness(flat);
                var nb = NailboardCommandTests.OpenNailboard(h).GetOrganizerOccurrences().OfType<OccNFlatCable>().Single();
                Assert.Equal(new[] { 0f, 1.5708f, -1.5708f, 0f }, nb.MyAngles.Select(x => (float)System.Math.Round(x, 4)));
            }
        }

        [Fact]
        public void FlatPointWithoutItsFlatCableOffersNoFoldAndKeepsItsFoldCount()
        {
            using (var h = new DesignedHarness())
            {
                var pt = new OccFlatPoint(h.Designer);
                h.Designer.AddOccurrence(pt);
                // No cable owns the point: only the first button of the fold editor, and a fold count set there is ignored.
                Assert.Equal(1, pt.FoldPointType.ButtonMask);
                pt.FoldPointType = new QUADATO.Harness.Core.Common.FlatPointSettings { FoldCount = 1 };
                Assert.Equal(0, pt.FoldPointType.FoldCount);
            }
        }
    }
}
