using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Designer;
using QUADATO.Harness.Nailboard;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Project;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Tests;
using QUADATO.Harness.Project.Controls;
using QUADATO.Harness.Studio.Forms;
using QUADATO.Harness.AppCore.Shared;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Reports;
using DevComponents.DotNetBar;
using Xunit;

namespace QUADATO.Harness.Studio.Tests
{
    /// <summary>
    /// The main window behind the licence check: StudioApp built as Main builds it after the licence step (the
    /// licence stand-in refuses, so the test does the steps that follow the check itself).
    /// </summary>
    public class StudioAppTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "h026app_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            FlexProject.CurrentProject = null;
            try { Directory.Delete(_dir, true); } catch { }
        }

        [Fact]
        public void NewProjectThroughTheWizardThenADesignerOpenedSavedAndClosed()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            AppInitialization.InitializeReflection();
            AppInitialization.InitializeSettings();
            AppInitialization.InitializePlugins();
            Directory.CreateDirectory(_dir);
            StudioSettings.Instance.DeafultProjectsRoot = _dir;

            using (var app = new StudioApp(null, null))
            {
                app.Show();
                Application.DoEvents();
                Assert.Contains(app.OpenedDocuments, d => d is DocWelcome);

                Answer<WizNewProject>(w => ((Button)w.AcceptButton).PerformClick());
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_New, app, new object[] { null });
                Application.DoEvents();

                var projectDoc = app.OpenedDocuments.OfType<DocProject>().Single();
                Assert.DoesNotContain(app.OpenedDocuments, d => d is DocWelcome);
                var project = (FlexProject)projectDoc.FlexDataSource;
                Assert.StartsWith(_dir, project.Location);

                // A designer of the new project's variant, opened as the project structure opens it.
                var workspace = project.CreateWorkspace("W1", project.GetVariants().Single());
                Assert.Null(workspace.Lock());
                Assert.True(workspace.Read(DataReaderRequest.Full));
                workspace.IsOpened = true;
                Singleton<EventProvider>.Instance.InvokeSpecialOnlyEvent(NamedEvents.Entity_Open, this, workspace);
                Application.DoEvents();
                var designerDoc = app.OpenedDocuments.OfType<DocWorkspace>().Single();
                Assert.Same(workspace, designerDoc.FlexDataSource);

                // The licence stand-in is no commercial licence: saving a designer made under one first asks
                // whether to go on (Lamparna.CanSaveInNonCommercial); the user goes on.
                EventHandler goOn = null;
                goOn = (s, e) =>
                {
                    var ask = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Modal && f != app && f.GetType().Name == "MessageBoxForm");
                    if (ask != null)
                        ask.DialogResult = DialogResult.Yes;
                };
                Application.Idle += goOn;
                designerDoc.Modified = true;
                Assert.True(designerDoc.SaveDocument(false));
                Assert.False(designerDoc.Modified);
                Assert.True(File.Exists(workspace.Path));
                // File | Save all, then the window closes with nothing left to save.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Save_All_Documents, app);
                Assert.DoesNotContain(app.OpenedDocuments.OfType<QUADATO.Harness.AppCore.Documents.BaseDoc>(), d => d.Modified);
                Application.Idle -= goOn;

                app.Close();
                Application.DoEvents();
            }
        }

        [Fact]
        public void NailboardAddedFromTheDesignerOpensInItsDocumentSavedAndClosed()
        {
            using (var h = new DesignedHarness())
            {
                using (var app = ProjectDocTests.OpenSaved(h))
                {
                    var doc = AddNailboard(app);
                    var nailboard = (FlexNailboard)doc.FlexDataSource;
                    doc.Modified = true;
                    Assert.True(doc.SaveDocument(false));
                    Assert.True(File.Exists(nailboard.Path));
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Entity_Close, this, nailboard);
                    Assert.DoesNotContain(app.OpenedDocuments, d => d is DocNailboard);
                    Assert.False(nailboard.IsOpened);
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Save_All_Documents, app);
                    app.Close();
                }
            }
        }

        /// <summary>
        /// A cable drawing derived from a cable unit, then a connector renamed in the designer: the drawing given on the
        /// command line opens in its document, and the project structure's Update on its row updates the open drawing.
        /// </summary>
        [Fact]
        public void OpenCableDrawingIsUpdatedFromTheStructure()
        {
            SimpleIoCContainer.TryRegisterType(typeof(ReportColumnService));
            using (var h = new DesignedHarness())
            {
                var cu = new OccCableUnit(h.Designer) { Name = "CU1" };
                h.Designer.AddOccurrence(cu);
                foreach (var occ in new BaseOccurrence[] { h.X1, h.X2, h.Wire }) cu.AddOccurrence(occ);
                var inputs = new Flex2DDrawingInputs("CD", h.Project, h.Variant);
                var unit = inputs.CableUnits[cu.ID];
                unit.Use = true;
                inputs.CableUnits[cu.ID] = unit;
                var path = h.Project.CreateCableDrawing(inputs, h.Variant).Path;
                h.X2.Name = "X9";
                Assert.True(h.Designer.Write());
                // The designer saved a minute after the derivation.
                h.Designer.CommonProps.LastModified = DateTime.Now.AddMinutes(1);
                Assert.Null(h.Project.Lock());
                h.Project.SaveProject();

                using (var app = ProjectDocTests.Open(Path.Combine(h.Dir, "PH." + FlexProject.EXTENSION), path))
                {
                    var doc = Assert.IsType<DocCableDrawing>(app.SelectedDocument);
                    var drawing = (FlexCableDrawing)doc.FlexDataSource;
                    // The user goes to the project's tab, selects the drawing's row and clicks Update.
                    var projectDoc = app.OpenedDocuments.OfType<DocProject>().Single();
                    app.TabDocs.SelectedTab = app.TabDocs.Tabs.Cast<TabItem>().Single(t => t.AttachedControl == projectDoc);
                    var grid = (FlexFlexGridTreeSupport)projectDoc.Controls.Find("flxStructure", true).Single();
                    grid.Select(Enumerable.Range(1, grid.Rows.Count - 1).Single(i => grid.Rows[i][0] as string == drawing.Name), 0);
                    ((Bar)projectDoc.Controls.Find("barStructure", true).Single()).Items["btnUpdate"].RaiseClick();

                    var names = drawing.GetOrganizerOccurrences().OfType<OccCConnectableObject>().Select(c => c.Name);
                    Assert.Equal(new[] { h.X1.Name, "X9" }, names.OrderBy(n => n));
                    // The window closes as the user closes it: the updated drawing is offered for saving.
                    Answer<SaveMultipleDocumentsForm>(f => ((Button)f.AcceptButton).PerformClick());
                    app.Close();
                }
            }
        }

        // A modal dialog is answered from the message loop it runs (a timer: the loop may wait with nothing else to do).
        // The designer's "new nailboard" action raises the request; the wizard is taken as it comes (the designer's
        // harness, opened after creating): the nailboard's document.
        internal static DocNailboard AddNailboard(StudioApp app)
        {
            var designer = FlexProject.CurrentProject.GetAllDocuments<FlexWorkspace>().Single();
            Answer<WizNewNailboard>(w => ((Button)w.AcceptButton).PerformClick());
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Nailboard_Add_Request, designer, designer);
            Application.DoEvents();
            return app.OpenedDocuments.OfType<DocNailboard>().Single();
        }

        internal static void Answer<T>(Action<T> answer) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal);
                if (form == null) return;
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Save and close events that name no open document (an entity no tab shows, or no data at all) leave the
        /// window usable: it is enabled again, and nothing throws.
        /// </summary>
        [Fact]
        public void SaveAndCloseEventsForNoOpenDocumentLeaveTheWindowUsable()
        {
            using (var h = new DesignedHarness())
            using (var app = ProjectDocTests.OpenSaved(h))
            {
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Entity_Save, this, new object());
                Assert.True(app.Enabled);
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Entity_Close, this);
                Assert.Contains(app.OpenedDocuments, d => d is DocProject);
                app.Close();
            }
        }
    }
}
