using System;
using System.IO;
using System.Linq;
using QUADATO.Harness.Core.DataStructures;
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
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "h025occ_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            FlexProject.CurrentProject = null;
            try { Directory.Delete(_dir, true); } catch { }
        }

        [Fact]
        public void ConnectorFromALibraryPartGetsItsPins()
        {
            var project = FlexProject.CreateProject(_dir, "P2", null);
            var def = new RPConnectorDefinition { PinNamePrefix = "X" };
            def.PinCount.ValueHolder.NumVal = 3;
            var part = project.LibraryPool.GetEntityRPConnector(def, ConnectableObjectType.Connector);
            var designer = new FlexWorkdesk("D2", project);

            var sorted = (SortedOccsConnector)project.OccurrenceFactory.CreateOccurrenceFromLibrary(part, designer, false, LinkType.None, false, null, false, out bool cancel);

            var relations = new RelationsContructor(designer, false);
            relations.BeginUpdate();
            relations.SetupConnector(sorted);
            relations.EndUpdate();

            Assert.False(cancel);
            var connector = Assert.IsType<OccConnector>(sorted.Occurrence);
            Assert.Equal(part.GUID, connector.LibID);
            var pins = sorted.Superpins.Single().Pins.Select(p => (IOccPin)p.Occurrence).ToList();
            Assert.Equal(3, pins.Count);
            Assert.All(pins, pin => Assert.Equal("X", pin.PinInfo.Name));
        }
    }
}
