using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Designer.Controls;
using QUADATO.Harness.Designer.Controls.PropEditors;
using QUADATO.Harness.Designer.Forms;
using QUADATO.Harness.Designer.Forms.P8ProjectImportCtrls;
using QUADATO.Harness.Designer.Tasks;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using Xunit;

namespace QUADATO.Harness.Designer.Tests
{
    /// <summary>
    /// The designer documents: a workspace (021 DocWorkspace) and a workdesk (011 DocWorkdesk) of a saved project
    /// opened in their DocDesigner the way the main window's RegisterWindow does, on a plain form under Xvfb, worked
    /// in as the user does (ribbon buttons, command panel, task list) and closed as its CloseDocument does, without
    /// errors; the new-designer wizards.
    /// </summary>
    public class DesignerDocTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "h021doc_" + Guid.NewGuid().ToString("N"));

        internal static T Open<T>(Form host, BarUIProvider ui, T doc, ICommonDocProps entity) where T : BaseStudioDoc
        {
            doc.FlexDataSource = entity;
            doc.Dock = DockStyle.Fill;
            doc.DI_CreateControls();
            doc.DI_LoadLayout();
            // The main window's side bar shows the document's panels.
            new NavigatorMapper(new NavigationPane(), ui, null).Map(doc);
            host.Controls.Add(doc);
            doc.DI_AttachControls();
            doc.DI_LoadData();
            doc.Activate(true);
            return doc;
        }

        // The main window's CloseDocument steps.
        internal static void Close(BaseStudioDoc doc)
        {
            doc.DI_SaveLayout();
            doc.Activate(false);
            doc.Visible = false;
            doc.BeforeDestroy();
            doc.Parent?.Controls.Remove(doc);
            doc.Dispose();
        }

        // The main window's ribbons on the form: the document's, its views' and the running command's.
        internal static BarUIProvider UI(Form host)
        {
            var manager = new DotNetBarManager { ParentForm = host, ToolbarTopDockSite = new DockSite(), ToolbarBottomDockSite = new DockSite() };
            Bar doc = new Bar(), view = new Bar(), command = new Bar();
            host.Controls.AddRange(new Control[] { doc, view, command });
            return new BarUIProvider(manager, doc, view, command, new Bar()) { ToolBarDockSite = manager.ToolbarTopDockSite };
        }

        // The user clicks a ribbon button of the form.
        internal static void Click(Form host, string id) =>
            host.Controls.OfType<Bar>().SelectMany(b => b.Items.Cast<BaseItem>()).First(i => (string)i.Tag == id).RaiseClick();

        public void Dispose()
        {
            FlexProject.CurrentProject = null;
            try { Directory.Delete(_dir, true); } catch { }
        }

        // A new designer of a saved project, opened as the project structure opens a document (lock, read whole,
        // mark opened) in its document on a plain form; the 3D view is shown; then the work is done in it.
        internal void InItsDocument<T>(Func<FlexProject, FlexVariant, FlexDesigner> create, Func<BarUIProvider, T> document,
            Action<Form, FlexDesigner, ctrl3Dwnd> work = null) where T : DocDesigner
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            var project = FlexProject.CreateProject(_dir, "P1", null);
            Assert.Null(project.Lock());
            var designer = create(project, project.CreateVariant("V1"));
            project.SaveProject();
            Assert.Null(designer.Lock());
            Assert.True(designer.Read(DataReaderRequest.Full));
            designer.IsOpened = true;

            using (var host = new Form())
            {
                host.Show();
                var ui = UI(host);
                var doc = Open(host, ui, document(ui), designer);
                Application.DoEvents();
                var view = doc.GetAllChildControls().OfType<ctrl3Dwnd>().Single();
                Assert.True(view.Visible);
                try { work?.Invoke(host, designer, view); }
                finally { Close(doc); }
                Assert.False(designer.IsOpened);
            }
        }

        [Fact]
        public void WorkdeskOpensInItsDocument() =>
            InItsDocument((p, v) => p.CreateWorkdesk("D1", v), ui => new Workdesk.DocWorkdesk(ui, false));

        // A connector placed the way the user does it: the 3D view's ribbon button, the rapid-prototype definition
        // taken as the command panel shows it (its OK), a click in the middle of the 3D view (the mouse events the
        // view gets from the window); undone with the Undo of the view's default command.
        [Fact]
        public void ConnectorIsPlacedThroughTheRibbonActionAndUndone() =>
            InItsDocument((p, v) => p.CreateWorkspace("W1", v), ui => new DocWorkspace(ui, false), (host, designer, view) =>
            {
                var at = PlaceConnector(host, view);

                // It stands where the view puts the clicked pixel; the place command has finished.
                Assert.DoesNotContain(view.CommandInvoker.RunningCommands, c => c is CmdD3DPlaceRPConnectorR);
                var connector = Assert.Single(designer.GetOrganizerOccurrences().OfType<OccConnector>());
                var clicked = new FMouseEventArgs(at, view.GraphicsControl).WorldLoc;
                Assert.Equal(0f, (connector.Translation - clicked.ToVector3()).Length, 4);
                // The default command polls (each 500 ms) what can be undone: its Undo button is enabled after that.
                var undo = ((IExposeAction)view.CommandInvoker.DefaultCommand).ExposedMainActions.Single(a => a.ID == "Undo").Action;
                for (int i = 0; i < 50 && !undo.Enabled; i++) { Thread.Sleep(20); Application.DoEvents(); }
                undo.DoExecute();
                Assert.Empty(designer.GetOrganizerOccurrences().OfType<OccConnector>());
            });

        // The view's ribbon button, the rapid-prototype definition's OK, a click in the middle of the view: the clicked point.
        static MouseEventArgs PlaceConnector(Form host, ctrl3Dwnd view)
        {
            Click(host, "PlaceRPConnector");
            ((IExposeAction)view.CommandInvoker.InputProvider).ExposedMainActions.Single(a => a.ID == "OK").Action.DoExecute();
            var gc = (Control)view.GraphicsControl;
            var at = new MouseEventArgs(MouseButtons.Left, 1, gc.Width / 2, gc.Height / 2, 0);
            foreach (var step in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gc, new object[] { at });
            return at;
        }

        // A selected part that is shown is hidden with the view's Hide ribbon button.
        [Fact]
        public void SelectedConnectorIsHiddenThroughTheRibbonAction() =>
            InItsDocument((p, v) => p.CreateWorkspace("W1", v), ui => new DocWorkspace(ui, false), (host, designer, view) =>
            {
                PlaceConnector(host, view);
                var connector = designer.GetOrganizerOccurrences().OfType<OccConnector>().Single();
                designer.SelectSet.Clear();
                designer.SelectSet.Add(connector);
                Assert.True(connector.Visible);

                Click(host, "Hide");

                Assert.False(connector.Visible);
            });

        // The new-designer wizards as the project structure runs them: the user goes Next (the name page checks the
        // name) and Finish; the document is made under the name; the next wizard of its kind proposes a free name.
        [Fact]
        public void DesignerWizardsNameTheirNewDocuments()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            var project = FlexProject.CreateProject(_dir, "P1", null);
            var variant = project.CreateVariant("V1");
            foreach (var type in new[] { FlexDocType.Workspace, FlexDocType.Workdesk, FlexDocType.Workspace, FlexDocType.Workdesk })
            {
                using (var wizard = WizDesignerFactory.GetDesignerWizard(project.Location, type, null))
                {
                    int step = 0;
                    EventHandler answer = null;
                    answer = (s, e) =>
                    {
                        if (++step == 1)
                            wizard.GetAllChildControls().OfType<Button>().Single(b => b.Text == "Next >").PerformClick();
                        else
                        {
                            Application.Idle -= answer;
                            ((Button)wizard.AcceptButton).PerformClick();
                        }
                    };
                    Application.Idle += answer;
                    Assert.Equal(DialogResult.OK, wizard.ShowDialog());
                    Assert.Null(wizard.TemplatePath);
                    var designer = type == FlexDocType.Workspace
                        ? (FlexDesigner)project.CreateWorkspace(wizard.DesignerName, variant, wizard.TemplatePath)
                        : project.CreateWorkdesk(wizard.DesignerName, variant, wizard.TemplatePath);
                    Assert.True(File.Exists(designer.Path));
                }
            }
            Assert.Equal(4, project.GetAllDocuments<FlexDesigner>().Select(d => d.Path).Distinct().Count());
        }

        // The task list of the open designer processed as the user does it (its "Process" button) over a design
        // made to break a rule: a bundle that holds no wire is reported, and no rule fails on the way (an error
        // box would tell of it).
        [Fact]
        public void TaskListReportsTheEmptyBundle() =>
            InItsDocument((p, v) => p.CreateWorkspace("W1", v), ui => new DocWorkspace(ui, false), (host, designer, view) =>
            {
                var points = new[] { new Point3(0f, 0f, 0f), new Point3(0.1f, 0f, 0f), new Point3(0.1f, 0.1f, 0f) };
                var place = new CmdD3DPlaceBundleDynamic(designer, CmdRunEnv.Designer, points.Select(p => new SnappedPositionData(p)).ToList());
                view.CommandInvoker.ExecuteCommand(place);
                string box = null;
                EventHandler close = (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => { box = f.Text; f.Close(); });
                Application.Idle += close;
                view._taskView.GetAllChildControls().OfType<Bar>().SelectMany(b => b.Items.Cast<BaseItem>()).Single(i => i.Name == "biFind").RaiseClick();
                Application.Idle -= close;

                Assert.Null(box);
                var task = Assert.IsType<EmptyBundleTask>(Assert.Single(designer.Tasks));
                Assert.Equal(place.CreatedOccurrenceSorted.Occurrence.ID, task.IDForSelectSet.Single());
            });

        // The designer's dialogs that read their own resources, opened as the program opens them in an open workspace:
        // the wire connection form of the cable commands (through the 3D view's control factory), the platform project
        // import wizard with its data filter page (the platform import panel's) and the super pin editor's dialog (its
        // button in the property grid); each is shown and closed.
        [Fact]
        public void DesignerDialogsOpen() =>
            InItsDocument((p, v) => p.CreateWorkspace("W1", v), ui => new DocWorkspace(ui, false), (host, designer, view) =>
            {
                var connect = CmdD3DPlaceCableForked.GetConnectionForm(designer);
                Assert.IsType<frmConnectWires>(connect);
                connect.Workspace = designer;
                connect.LoadData(new Dictionary<IOccCablesSubpart, Dictionary<OccCablesSubpartGraph.SIDE, IOccPin>>());
                connect.ShowForm();
                Application.DoEvents();
                connect.DisposeForm();

                var shown = new List<Form>();
                EventHandler close = (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => { shown.Add(f); f.Close(); });
                Application.Idle += close;
                try
                {
                    view._p8Panel.ShowProjectImportWizard(new ProjectImportSettings());
                    Assert.Single(Assert.Single(shown).GetAllChildControls().OfType<P8ImportProjectFilter>());

                    var superPin = new OccSuperPin(designer);
                    designer.AddOccurrence(superPin);
                    InPropGrid(host, view, new object[] { superPin }, grid =>
                        grid.GetAllChildControls().OfType<ctrlSuperPinEditor>().Single().GetAllChildControls().OfType<ButtonX>().Single().PerformClick());
                    Assert.IsType<frmEditSuperPin>(shown.ElementAtOrDefault(1));
                }
                finally { Application.Idle -= close; }
            });

        // Two labels with customized texts of their own, selected together: the property grid's label text editor
        // shows an empty box; the user leaves it without typing; each label keeps its own text.
        [Fact]
        public void LabelTextsStayWhenTheirEmptyMixedTextBoxIsLeft() =>
            InItsDocument((p, v) => p.CreateWorkspace("W1", v), ui => new DocWorkspace(ui, false), (host, designer, view) =>
            {
                var labels = new[] { "L-100", "L-200" }.Select(text =>
                {
                    var label = new OccLabel(designer, "", 0);
                    designer.AddOccurrence(label);
                    label.CustomizedText = true;
                    label.LabelText = text;
                    return label;
                }).ToArray();
                InPropGrid(host, view, labels, grid =>
                {
                    var box = grid.GetAllChildControls().OfType<ctrlLabelText>().Single().GetAllChildControls().OfType<TextBox>().Single();
                    Assert.Equal("", box.Text);
                    typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
                    Application.DoEvents();
                });
                Assert.Equal(new[] { "L-100", "L-200" }, labels.Select(l => l.LabelText));
            });

        // The property grid in the document's host showing selected, with its General category (where the editors
        // stand) open as the user has it; work is done in it, then the category is as it was.
        static void InPropGrid(Form host, ctrl3Dwnd view, object[] selected, Action<AppCore.PropGrid.PropGrid> work)
        {
            var opened = QUADATO.Harness.Core.Settings.Settings.Common.PropGridCatStates;
            opened.TryGetValue("pgcGeneral", out var wasOpen);
            opened["pgcGeneral"] = true;
            try
            {
                using (var grid = new AppCore.PropGrid.PropGrid { Width = 380 })
                {
                    host.Controls.Add(grid);
                    grid.Init(view.CommandInvoker, view.GraphicsControl);
                    grid.SelectedObjects = selected;
                    Application.DoEvents();
                    work(grid);
                }
            }
            finally { opened["pgcGeneral"] = wasOpen; }
        }
    }
}
