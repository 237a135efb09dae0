using System;
using System.IO;
using System.Linq;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// A project whose designer holds a harness as the program's placing commands leave it: two
    /// rapid-prototype connectors of two pins placed from the project's library pool (OccFactory), the
    /// second 0.2 m from the first, and a
    /// rapid-prototype wire from a pin of the first to a pin of the second, all in the harness. The
    /// designer is created by the project and opened (read) before placing, as the program opens a
    /// document before editing it (and keeps it open).
    /// </summary>
    internal sealed class DesignedHarness : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "h025dh_" + Guid.NewGuid().ToString("N"));
        public FlexProject Project;
        public FlexVariant Variant;
        public FlexWorkspace Designer;
        public OccHarness Harness;
        public OccConnector X1, X2;
        public OccWire Wire;

        /// <summary>
        /// The studio registers its tree-view icon provider (021's OccurrenceIconProvider, out of the build
        /// with the designer's screens) at start; derivations ask it for each occurrence's icon. Here the
        /// host's part: one icon for all.
        /// </summary>
        private sealed class HostIcons : IOccurrenceIconProvider
        {
            public int GetTreeViewIconIndex(QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occ) => 0;
            public int GetInvalidIconIndex() => 0;
        }

        static DesignedHarness()
        {
            QUADATO.Harness.Common.IoC.SimpleIoCContainer.Register(typeof(IOccurrenceIconProvider), QUADATO.Harness.Common.IoC.LifeDefinition.Singleton, () => new HostIcons(), null);
        }

        public DesignedHarness()
        {
            Project = FlexProject.CreateProject(Dir, "PH", null);
            Variant = Project.CreateVariant("V");
            Designer = Project.CreateWorkspace("WS", Variant);
            // The program opens a designer into its view (here the graphics layer's empty control),
            // which loads with the designer's context (made by the read).
            var view = new QUADATO.Harness.Graphics.GraphicsControls.EmptyGraphicsControl();
            Designer.CurrentView = view;
            Designer.Read(DataReaderRequest.Full);
            view.LoadingContext = Designer.LoadingContext;
            Designer.IsOpened = true;

            Harness = new OccHarness(Designer) { Name = "H1" };
            Designer.AddOccurrence(Harness);

            var def = new RPConnectorDefinition { PinNamePrefix = "P" };
            def.PinCount.ValueHolder.NumVal = 2;
            var part = Project.LibraryPool.GetEntityRPConnector(def, ConnectableObjectType.Connector);
            var c1 = PlaceConnector(part, new QUADATO.Harness.MathLib.Point3(0, 0, 0));
            var c2 = PlaceConnector(part, new QUADATO.Harness.MathLib.Point3(0.2f, 0, 0));
            X1 = (OccConnector)c1.Occurrence;
            X2 = (OccConnector)c2.Occurrence;

            var wireDef = new RPWireDefinition();
            var wirePart = Project.LibraryPool.GetEntityRPWire(wireDef);
            var sw = (SortedOccsCableSubpart)Project.OccurrenceFactory.CreateOccurrenceFromLibrary(wirePart, Designer, false, LinkType.None, false, null, false, out _);
            Wire = (OccWire)sw.Occurrence;
            // A wire is drawn through the connectors' super pins and tied to one pin inside each.
            var pin1 = (IOccPin)c1.Superpins.Single().Pins.First().Occurrence;
            var pin2 = (IOccPin)c2.Superpins.Single().Pins.First().Occurrence;
            Wire.InitColor(false);
            Wire.CreateRoot(Designer.CurrentView.Scene);
            Wire.CreatePolycylinder(Wire.Radius, 0f, false, (OccPin)c1.Superpins.Single().Occurrence, (OccPin)c2.Superpins.Single().Occurrence);

            var rc = new RelationsContructor(Designer, true);
            rc.BeginUpdate();
            rc.SetupControlPath(sw);
            rc.SetupCableSubpart(sw);
            rc.ConnectWireToPin(Wire, pin1, sw.StartNode.Occurrence as OccNode);
            rc.ConnectWireToPin(Wire, pin2, sw.EndNode.Occurrence as OccNode);
            rc.EndUpdate();
            Wire.SetStartEndVectors(true);

            Harness.AddOccurrencesToHarness(X1, X2, Wire);
        }

        private SortedOccsConnector PlaceConnector(QUADATO.Harness.Core.LibEntities.LibEntity part, QUADATO.Harness.MathLib.Point3 at)
        {
            var sorted = (SortedOccsConnector)Project.OccurrenceFactory.CreateOccurrenceFromLibrary(part, Designer, false, LinkType.None, false, null, false, out _);
            var rc = new RelationsContructor(Designer, false);
            rc.BeginUpdate();
            rc.SetupConnector(sorted);
            rc.EndUpdate();
            // As the place command: the connector's graphics (its part's model) are loaded and
            // attached to the scene with its pins', the super pin where the user drops the part.
            var conn = (OccConnector)sorted.Occurrence;
            conn.LoadGraphics();
            conn.FinalizeLoadGraphic();
            foreach (var occ in conn.GraphicalPins.Concat<BaseGraphOccWsp>(conn.SuperPins).Prepend(conn))
                occ.AttachGraphics(Designer.CurrentView.Scene);
            foreach (var sp in conn.SuperPins)
                ((QUADATO.Harness.Graphics.Renderables.Lib3D.R3DControlPoint)sp.GetSpecialRenderable()).Center = at;
            return sorted;
        }

        /// <summary>Writes the designer and its project, and opens the designer again from the saved project.</summary>
        public FlexWorkspace WriteAndReopenDesigner()
        {
            Xunit.Assert.True(Designer.Write());
            Xunit.Assert.Null(Project.Lock());
            Project.SaveProject();
            FlexProject.CurrentProject = null;
            SelfControler<FlexProject>.ClearAllHashes();
            SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.ClearAllHashes();

            var project = FlexProject.OpenProject(Path.Combine(Dir, "PH." + FlexProject.EXTENSION));
            var variant = project.GetAllDocuments<FlexVariant>().Single(v => v.ID == Variant.ID);
            var designer = project.GetVariantDocuments<FlexWorkspace>(variant).Single(d => d.ID == Designer.ID);
            Xunit.Assert.True(designer.Read(DataReaderRequest.Full));
            return designer;
        }

        public void Dispose()
        {
            FlexProject.CurrentProject = null;
            try { Directory.Delete(Dir, true); } catch { }
        }
    }
}
