/*
 * Each test builds a project in its own temporary folder, takes a part from the project's library
 * pool and places it on a workdesk through OccurrenceFactory.CreateOccurrenceFromLibrary. The call
 * returns a sorted occurrence group whose Occurrence is the placed object. Its children (super
 * pins, pins, subparts) are inspected only after a RelationsContructor has run its setup between
 * BeginUpdate and EndUpdate. Dispose resets the static current project and removes the folder.
 */
using System;
using System.IO;
using System.Linq;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// Placing occurrences from library parts: OccFactory turns a library connector (here the project's
    /// rapid-prototype connector of a definition) into a connector occurrence whose super pin holds the part's
    /// pin count of pins, each tied to the part's pin once the relations are set up.
    /// </summary>
    public class OccFactoryJobTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so each test gets its own
        /// freshly named folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "h025occ_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // CurrentProject is set on the type, not on this instance, so it outlives the test; it
            // is cleared here before the next test runs.
            FlexProject.CurrentProject = null;
            // Any exception from the delete is swallowed, so a folder that cannot be removed never
            // turns a passing test into a failure.
            try { Directory.Delete(_dir, true); } catch { }
        }

        [Fact]
        public void ConnectorFromALibraryPartGetsItsPins()
        {
            var project = FlexProject.CreateProject(_dir, "P2", null);
            var def = new RPConnectorDefinition { PinNamePrefix = "X" };
            // The pin count of 3 set here is what the assertion on the pin list expects. Each of
            // the three pins is expected to carry the bare prefix "X" as its name, with nothing
            // appended per pin.
            def.PinCount.ValueHolder.NumVal = 3;
            var part = project.LibraryPool.GetEntityRPConnector(def, ConnectableObjectType.Connector);
            var designer = new FlexWorkdesk("D2", project);

            // The out flag must come back false; the test checks it before looking at the result.
            var sorted = (SortedOccsConnector)project.OccurrenceFactory.CreateOccurrenceFromLibrary(part, designer, false, LinkType.None, false, null, false, out bool cancel);

            var relations = new RelationsContructor(designer, false);
            // The cable test below uses the same bracket: BeginUpdate, then the setup call for the
            // sorted group, then EndUpdate.
            relations.BeginUpdate();
            relations.SetupConnector(sorted);
            relations.EndUpdate();

            Assert.False(cancel);
            var connector = Assert.IsType<OccConnector>(sorted.Occurrence);
            Assert.Equal(part.GUID, connector.LibID);
            // Single() fails unless the connector has exactly one super pin. The cast fails if any
            // pin entry's occurrence is not an IOccPin.
            var pins = sorted.Superpins.Single().Pins.Select(p => (IOccPin)p.Occurrence).ToList();
            Assert.Equal(3, pins.Count);
            Assert.All(pins, pin => Assert.Equal("X", pin.PinInfo.Name));
        }

        [Fact]
        public void FlatCableDrawnAtAStockLengthIsManufacturedAtThatLength()
        {
            var project = FlexProject.CreateProject(_dir, "P3", null);
            var part = (FlatCable)project.LibraryPool.GetEntityRPFlatCable(new RPFlatCableDefinition());
            // With fixed lengths on and stock lengths of 0.5, 1.0 and 2.0, the drawn length of 1.0
            // passed below is one of the stock values. The produced length is therefore expected
            // to stay exactly 1.0.
            part.FixedLengths.ValueHolder = new ValueHolder(true);
            foreach (var stock in new[] { 0.5, 1.0, 2.0 })
                part.Lengths.Add(new ValueHolder(stock));
            var workdesk = new FlexWorkdesk("D3", project);

            // Unlike the connector test, this call passes true and a ValueHolder holding the drawn
            // length where that test passes false and null.
            var sorted = project.OccurrenceFactory.CreateOccurrenceFromLibrary(part, workdesk, false, LinkType.None, true, new ValueHolder(1.0), false, out bool cancel);

            Assert.False(cancel);
            var cable = Assert.IsType<OccFlatCableEC>(sorted.Occurrence);
            Assert.Equal(1.0, cable.ProducedLength.NumVal);
        }

        [Fact]
        public void InsulatorOfACableWithoutWiresTakesAnEditedDiameterAndThickness()
        {
            // DesignedHarness supplies the project and designer and is disposed at the end of the
            // block, so this test does not use the class's folder.
            using (var h = new DesignedHarness())
            {
                var def = new RPCableDefinition();
                // With zero wires, OfType<OccCablesInsulatorGraph>().Single() below expects
                // exactly one insulator among the subparts and fails on none or several.
                def.WireCount.ValueHolder.NumVal = 0;
                var part = h.Project.LibraryPool.GetEntityRPCable(def);
                var sorted = (SortedOccsCable)h.Project.OccurrenceFactory.CreateOccurrenceFromLibrary(part, h.Designer, false, LinkType.None, false, null, false, out bool cancel);
                var relations = new RelationsContructor(h.Designer, false);
                relations.BeginUpdate();
                relations.SetupCable(sorted);
                relations.EndUpdate();
                var insulator = sorted.Subparts.Select(sp => sp.Occurrence).OfType<OccCablesInsulatorGraph>().Single();

                insulator.OutsideDiameter_Editable = new ValueHolder(0.008);
                insulator.Thickness_RP = new ValueHolder(0.001);

                // Both read-backs are compared to six decimal places, so 0.008 and 0.001 must
                // survive the setters within that precision.
                Assert.Equal(0.008, insulator.OutsideDiameter_Editable.NumVal, 6);
                Assert.Equal(0.001, insulator.Thickness_RP.NumVal, 6);
            }
        }
    }
}
