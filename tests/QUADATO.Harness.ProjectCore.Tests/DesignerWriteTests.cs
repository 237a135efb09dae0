using System.IO;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// A designer holding placed parts is written (FlexEntityBase.Write, as the program saves an open
    /// document) with its project, and opened again from the saved project it holds the same harness,
    /// connectors and wire.
    /// </summary>
    public class DesignerWriteTests
    {
        /// <summary>Writes the designer and its project, and opens the designer again from the saved project.</summary>
        private static FlexWorkspace WriteAndReopen(DesignedHarness h)
        {
            Assert.True(h.Designer.Write());
            Assert.Null(h.Project.Lock());
            h.Project.SaveProject();
            FlexProject.CurrentProject = null;
            SelfControler<FlexProject>.ClearAllHashes();
            SelfControler<BaseOccurrence>.ClearAllHashes();

            var project = FlexProject.OpenProject(Path.Combine(h.Dir, "PH." + FlexProject.EXTENSION));
            var variant = project.GetAllDocuments<FlexVariant>().Single(v => v.ID == h.Variant.ID);
            var designer = project.GetVariantDocuments<FlexWorkspace>(variant).Single(d => d.ID == h.Designer.ID);
            Assert.True(designer.Read(DataReaderRequest.Full));
            return designer;
        }

        [Fact]
        public void DesignerIsWrittenAndReopenedWithItsOccurrences()
        {
            using (var h = new DesignedHarness())
            {
                var designer = WriteAndReopen(h);

                var occs = designer.GetOrganizerOccurrences().ToList();
                Assert.Equal(new[] { h.X1.Name, h.X2.Name }, occs.OfType<OccConnector>().Select(c => c.Name).OrderBy(n => n));
                var wire = Assert.Single(occs.OfType<OccWire>());
                Assert.Equal(h.Wire.Name, wire.Name);
                Assert.Equal(h.Harness.GetAllOccurrences().Select(o => o.Name).OrderBy(n => n), Assert.Single(occs.OfType<OccHarness>()).GetAllOccurrences().Select(o => o.Name).OrderBy(n => n));
            }
        }
    }
}
