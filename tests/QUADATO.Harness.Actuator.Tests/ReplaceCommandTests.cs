/*
 * Tests the connector replace command. A placed connector X1 is exchanged for a connector part
 * imported from a library. The test checks that the new occurrence takes over the wire on the pin
 * of the same name, that undo and redo exchange the two occurrences back and forth, and that a
 * property value changed by the user survives the replace. ImportConnectorPart builds the part
 * with pins named like X1's, so both tests can match old and new pins by name.
 */
using System;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.Replace;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tests;
using QUADATO.Harness.StdProviders.Storage;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>A placed connector replaced by a library part through the command invoker, keeping its wire and the user's property values.</summary>
    [Collection("FlexProject")]
    public class ReplaceCommandTests
    {
        [Fact]
        public void ReplacedConnectorKeepsItsWireAndTheReplaceIsUndone()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            using (var h = new DesignedHarness())
            {
                var part = ImportConnectorPart(h);

                // The fixture has only one connected pin on X1, so Single fails otherwise. Its
                // name is kept because the replacing connector's pins are new objects and can only
                // be found by name.
                var wiredPin = h.X1.Pins.Single(p => p.Connected);
                var wiredName = wiredPin.Name;
                var invoker = new CommandInvoker();
                // PartGuidVer selects the imported part, and AllowRender set to false keeps the
                // command from rendering.
                var replace = new CmdD3DReplaceConnector(h.Designer, null) { PartGuidVer = part.GuidVer, AllowRender = false };
                replace.Items.Add(h.X1);
                invoker.ExecuteCommand(replace);
                // The replacing occurrence carries X1's name, so it is looked up by that name.
                // NotSame then proves that a new object took X1's place.
                var x1 = h.Designer.GetOrganizerOccurrences().OfType<OccConnector>().Single(c => c.Name == h.X1.Name);
                Assert.NotSame(h.X1, x1);
                Assert.Contains(h.Wire, x1.Pins.Single(p => p.Name == wiredName).GetConnectedWires());
                // The connection is checked from both sides: the pin lists the wire, and the wire
                // lists the pin among its ending pins.
                Assert.Contains((BaseOccurrence)x1.Pins.Single(p => p.Name == wiredName), h.Wire.GetEndingPins());

                // Undo must put back the very same X1 object and reconnect the wire to its old
                // pin, not to a copy.
                invoker.Undo();
                Assert.Contains(h.X1, h.Designer.GetOrganizerOccurrences());
                Assert.Contains(h.Wire, wiredPin.GetConnectedWires());
                // Redo brings back the same replacing object x1, not a newly built one, still
                // wired on the pin of the same name.
                invoker.Redo();
                Assert.Contains(x1, h.Designer.GetOrganizerOccurrences());
                Assert.Contains(h.Wire, x1.Pins.Single(p => p.Name == wiredName).GetConnectedWires());
            }
        }

        [Fact]
        public void ValueTheUserChangedIsKeptOnTheReplacingPart()
        {
            using (var h = new DesignedHarness())
            {
                var part = ImportConnectorPart(h);

                // Both parts define the user property "Code" in the library; on X1 the user changed it.
                var code = new PropDef(UNIT_CLASS.STRING, "Code", PROP_TYPE.USER | PROP_TYPE.STRING);
                h.X1.GetLibEntity().Properties.Add(new Property(code, new ValueHolder("A")));
                h.Project.LibraryPool.GetEntity(part.GuidVer).Properties.Add(new Property(code, new ValueHolder("B")));
                // The occurrence now holds its own Code value, which differs from its library
                // value A. The replace must keep this value over the new part's B.
                h.X1.Properties.AddPropertySafe(new Property(code, new ValueHolder("by user")));

                var replace = new CmdD3DReplaceConnector(h.Designer, null) { PartGuidVer = part.GuidVer, AllowRender = false };
                replace.Items.Add(h.X1);
                new CommandInvoker().ExecuteCommand(replace);

                var x1 = h.Designer.GetOrganizerOccurrences().OfType<OccConnector>().Single(c => c.Name == h.X1.Name);
                Assert.NotSame(h.X1, x1);
                Assert.Equal("by user", x1.Properties[code].ValueHolder.StrVal);
            }
        }

        /// <summary>A library connector whose pins carry the placed one's names (P:1, P:2), taken into the project from a library.</summary>
        private static Connector ImportConnectorPart(DesignedHarness h)
        {
            // A new GUID gives each call a distinct GuidVer. PartNumber and Category make the part
            // a connector.
            var part = new Connector { GUID = Guid.NewGuid().ToString("N"), VersionNum = 1, PartNumber = "X-200", Category = new Category("Connectors", CategoryType.Connector) };
            part.Superpin = new SuperPinInfo(Guid.NewGuid().ToString("N"), "SP");
            foreach (var name in new[] { "P:1", "P:2" })
                part.Superpin.Pins.Add(new PinInfo(Guid.NewGuid().ToString("N"), name, false, false, false, 0f, "", FlexColor.Black, 0f, 0.005f, part.PinType));
            // The part is registered with an in-memory provider and then saved into its read-write
            // storage under its GuidVer. The storage handle is closed before ImportLibEntities
            // reads from the provider.
            ILibraryProvider library = new MemoryLibraryProvider();
            library.RegisterPart(part.ExportGenericPart());
            var storage = library.GetStorageReadWrite();
            int fid = storage.StorageOpenWrite(part.GuidVer);
            part.Save(fid, storage);
            storage.StorageClose(fid, true);
            h.Project.LibraryPool.ImportLibEntities(new[] { part.GuidVer }, library);
            return part;
        }
    }
}
