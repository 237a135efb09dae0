using System;
using System.IO;
using System.Linq;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using Xunit;

// The project model keeps its documents and occurrences in static registries (SelfControler); the
// program runs on one thread, so the tests do too.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// The project folder job: a project (FlexProject) with a variant holding an attached document, a
    /// workdesk, a workspace, a nailboard, a cable drawing and a report is saved, backed up and opened again. The program starts behind the licence check, which the refusing licence
    /// stand-in fails; documents whose module is not licensed are then left out of a variant's list.
    /// </summary>
    public class ProjectJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "h025prj_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            FlexProject.CurrentProject = null;
            try { Directory.Delete(_dir, true); } catch { }
        }

        [Fact]
        public void LicenceIsRefusedAndUnlicensedWorkdesksAreLeftOut()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());

            var project = FlexProject.CreateProject(_dir, "P0", null);
            var variant = project.CreateVariant("V0");
            var workdesk = new FlexWorkdesk("D0", project);
            project.AddWorkdesk(workdesk, variant);

            Assert.Contains(project.GetVariantDocuments<IFlexStudioDocument>(variant), d => d.ID == workdesk.ID);
            Assert.DoesNotContain(project.GetVariantDocumentsFilteredByLicensing<IFlexStudioDocument>(variant), d => d.ID == workdesk.ID);
        }

        /// <summary>Writes a note into a new text file of the temp folder whose name starts with prefix; returns its path.</summary>
        private static string WriteNote(string prefix)
        {
            var attached = Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(attached, "note");
            return attached;
        }

        [Fact]
        public void ProjectIsSavedAndOpenedWithItsDocuments()
        {
            var attached = WriteNote("h025note_");
            try
            {
                var project = FlexProject.CreateProject(_dir, "P1", null);
                Assert.Null(project.Lock());
                var variant = project.CreateVariant("V1");
                var doc = project.CreateAttachedDoc(attached, variant);
                var workdesk = project.CreateWorkdesk("W1", variant);
                var workspace = project.CreateWorkspace("S1", variant);
                var nailboard = project.CreateNailboard(new Flex2DDrawingInputs("N1", project, variant), variant);
                var cableDrawing = project.CreateCableDrawing(new Flex2DDrawingInputs("C1", project, variant), variant);
                var report = project.CreateReport("R1", variant, new System.Collections.Generic.List<ReportSource>(), "", true, typeof(QUADATO.Harness.ProjectCore.Report.WireListReporter).AssemblyQualifiedName);
                project.SaveProject();
                variant.Backup(false);
                Assert.True(variant.CheckBackup());
                FlexProject.CurrentProject = null;
                SelfControler<FlexProject>.ClearAllHashes();

                var reopened = FlexProject.OpenProject(Path.Combine(_dir, "P1." + FlexProject.EXTENSION));

                Assert.NotNull(reopened);
                var variant2 = reopened.GetAllDocuments<FlexVariant>().Single(v => v.ID == variant.ID);
                Assert.Equal("V1", variant2.Name);
                var docs = reopened.GetVariantDocuments<IFlexStudioDocument>(variant2);
                Assert.Equal(new[] { doc.ID, workdesk.ID, workspace.ID, nailboard.ID, cableDrawing.ID, report.ID }.OrderBy(id => id), docs.Select(d => d.ID).OrderBy(id => id));
            }
            finally
            {
                File.Delete(attached);
            }
        }

        [Fact]
        public void AttachedDocumentOfTheProjectRootIsListedOnce()
        {
            var attached = WriteNote("h025root_");
            try
            {
                var project = FlexProject.CreateProject(_dir, "P4", null);
                var doc = project.CreateAttachedDoc(attached);

                Assert.Equal(new[] { doc.ID }, project.GetAttachedDocs().Select(d => d.ID));
                Assert.Same(doc, project.GettAllProjectDocuments()[doc.ID]);
            }
            finally
            {
                File.Delete(attached);
            }
        }

        [Fact]
        public void CopiedDisplayConfigurationSetKeepsItsDefault()
        {
            // Display configurations take their default fonts from the current project's settings.
            FlexProject.CreateProject(_dir, "P3", null);
            var set = new NailboardDisplayConfigurationSet();
            var style = set.Create("Shop floor");
            set.DefaultDisplayConfigurationId = style.ID;
            Assert.False(set.AddDisplayConfiguration(new CableDrawingDisplayConfiguration()));

            var copy = (NailboardDisplayConfigurationSet)set.Clone();

            var copied = copy.DefaultDisplayConfiguration;
            Assert.NotNull(copied);
            Assert.NotSame(style, copied);
            Assert.Equal("Shop floor", copied.Name);
        }
    }
}
