using System;
using System.IO;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>Deleting an occurrence of a designer through the command invoker, with undo and redo.</summary>
    [Collection("FlexProject")]
    public class DeleteOccurrenceCommandTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "QHActDel_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            FlexProject.CurrentProject = null;
            try { Directory.Delete(_dir, true); } catch { }
        }

        [Fact]
        public void DeletedConnectorTakesItsPinsAndComesBackWithThemOnUndo()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            var project = FlexProject.CreateProject(_dir, "PD", null);
            var designer = project.CreateWorkspace("WS", project.CreateVariant("V"));
            designer.CurrentView = new Graphics.GraphicsControls.EmptyGraphicsControl { LoadingContext = designer.LoadingContext };
            designer.Read(DataReaderRequest.Full);
            // A rapid-prototype connector of two pins, placed as the place command leaves it.
            var def = new RPConnectorDefinition { PinNamePrefix = "P" };
            def.PinCount.ValueHolder.NumVal = 2;
            var part = project.LibraryPool.GetEntityRPConnector(def, ConnectableObjectType.Connector);
            var sorted = Assert.IsType<SortedOccsConnector>(project.OccurrenceFactory.CreateOccurrenceFromLibrary(part, designer, false, LinkType.None, false, null, false, out _));
            var rc = new RelationsContructor(designer, false);
            rc.BeginUpdate();
            rc.SetupConnector(sorted);
            rc.EndUpdate();
            var connector = (OccConnector)sorted.Occurrence;
            // The connector with its super pin and virtual pins: the delete takes all of them.
            var occs = sorted.AllOccurrences.ToList();
            Assert.Contains(connector.SuperPins[0], occs);
            Assert.NotEmpty(occs.OfType<OccVirtualPin>());
            Assert.Subset(designer.GetOrganizerOccurrences().ToHashSet(), occs.ToHashSet());
            var invoker = new CommandInvoker();

            // As the designer's Delete action does it (CmdD3DBasic.actDelete_Execute).
            invoker.ExecuteCommand(new CmdDeleteOcc(designer, designer.CurrentView, CmdDeleteOcc.FilterOccBeforeDelete(designer, new[] { connector })));
            Assert.Empty(designer.GetOrganizerOccurrences().Intersect(occs));

            invoker.Undo();
            Assert.Subset(designer.GetOrganizerOccurrences().ToHashSet(), occs.ToHashSet());

            invoker.Redo();
            Assert.Empty(designer.GetOrganizerOccurrences().Intersect(occs));
        }
    }
}
