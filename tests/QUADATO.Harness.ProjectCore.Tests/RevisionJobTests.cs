using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// Revising (FlexProject.ReviseDocument, as the project tree's revise action calls it): a saved,
    /// closed designer is revised into a revision of it holding a copy of the designer with the same parts.
    /// </summary>
    public class RevisionJobTests
    {
        [Fact]
        public void DesignerIsRevisedIntoACopyOfIt()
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
                Assert.True(revised.Read(DataReaderRequest.Full));
                Assert.Equal(new[] { h.X1.Name, h.X2.Name }, revised.GetOrganizerOccurrences().OfType<OccConnector>().Select(c => c.Name).OrderBy(n => n));
            }
        }
    }
}
