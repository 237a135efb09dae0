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
    }
}
