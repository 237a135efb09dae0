using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// Revising and promoting (FlexProject.ReviseDocument, PromotedDocument, as the project tree's revise and
    /// promote actions call them): a saved, closed designer is revised into a revision of it holding a copy of
    /// the designer with the same parts, and that copy promoted is a new designer of the variant with them.
    /// </summary>
    public class RevisionJobTests
    {
        [Fact]
        public void RevisedDesignerIsPromotedToANewDesignerOfTheVariant()
        {
            using (var h = new DesignedHarness())
            {
                Assert.True(h.Designer.Write());
                h.Project.SaveProject();
                h.Designer.IsOpened = false;
                var revision = h.Project.ReviseDocument(h.Designer);

                Assert.Contains(revision, h.Project.GetRevisions(h.Designer));
                var revised = Assert.IsType<FlexWorkspace>(Assert.Single(h.Project.GetRevisionDocuments(revision)));
                Assert.NotEqual(h.Designer.ID, revised.ID);

                Assert.True(h.Project.PromotedDocument(revised, out var promoted));

                Assert.Contains(promoted, h.Project.GetVariantDocuments<FlexWorkspace>(h.Variant));
                Assert.DoesNotContain(promoted.ID, new[] { h.Designer.ID, revised.ID });
                Assert.True(((FlexWorkspace)promoted).Read(DataReaderRequest.Full));
                Assert.Equal(new[] { h.X1.Name, h.X2.Name }, ((FlexWorkspace)promoted).GetOrganizerOccurrences().OfType<OccConnector>().Select(c => c.Name).OrderBy(n => n));
            }
        }

        /// <summary>
        /// A nailboard derived from the designer and read from its file, not opened in a view, is revised: the
        /// revision holds a copy of it under a new ID, and the nailboard keeps its own.
        /// </summary>
        [Fact]
        public void NailboardReadFromItsFileIsRevised()
        {
            using (var h = new DesignedHarness())
            {
                var nailboard = NailboardCompareTests.Derive(h, "NB");
                h.Project.SaveProject();
                Assert.True(nailboard.Read(DataReaderRequest.Full));
                var id = nailboard.ID;

                var revision = h.Project.ReviseDocument(nailboard);

                var revised = Assert.IsType<FlexNailboard>(Assert.Single(h.Project.GetRevisionDocuments(revision)));
                Assert.NotEqual(id, revised.ID);
                Assert.Equal(id, nailboard.ID);
            }
        }

        /// <summary>
        /// The same for a cable drawing derived from a cable unit of the designer: read from its file, not
        /// opened in a view, it is revised, and keeps its own ID.
        /// </summary>
        [Fact]
        public void CableDrawingReadFromItsFileIsRevised()
        {
            using (var h = new DesignedHarness())
            {
                var cd = CableDrawingJobTests.CreateCableDrawing(h);
                h.Project.SaveProject();
                Assert.True(cd.Read(DataReaderRequest.Full));
                var id = cd.ID;

                var revision = h.Project.ReviseDocument(cd);

                var revised = Assert.IsType<QUADATO.Harness.ProjectCore.Organization.FlexCableDrawing>(Assert.Single(h.Project.GetRevisionDocuments(revision)));
                Assert.NotEqual(id, revised.ID);
                Assert.Equal(id, cd.ID);
            }
        }
    }
}
