using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Designer.Controls;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore;
using Xunit;

namespace QUADATO.Harness.Designer.Tests
{
    /// <summary>
    /// The designer documents: a workspace (021 DocWorkspace) and a workdesk (011 DocWorkdesk) of a saved project
    /// opened in their DocDesigner the way the main window's RegisterWindow does, on a plain form under Xvfb, and
    /// closed as its CloseDocument does.
    /// </summary>
    public class DesignerDocTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "h021doc_" + Guid.NewGuid().ToString("N"));

        internal static T Open<T>(Form host, T doc, ICommonDocProps entity) where T : BaseStudioDoc
        {
            doc.FlexDataSource = entity;
            doc.Dock = DockStyle.Fill;
            doc.DI_CreateControls();
            doc.DI_LoadLayout();
            host.Controls.Add(doc);
            doc.DI_AttachControls();
            doc.DI_LoadData();
            doc.Activate(true);
            return doc;
        }

        // The main window's CloseDocument steps; like it, teardown errors are swallowed.
        internal static void Close(BaseStudioDoc doc)
        {
            try
            {
                doc.DI_SaveLayout();
                doc.Activate(false);
                doc.Visible = false;
                doc.BeforeDestroy();
            }
            catch (Exception) { }
            doc.Parent?.Controls.Remove(doc);
            try { doc.Dispose(); } catch (Exception) { }
        }

        internal static BarUIProvider UI(Form host)
        {
            var manager = new DotNetBarManager { ParentForm = host, ToolbarTopDockSite = new DockSite(), ToolbarBottomDockSite = new DockSite() };
            return new BarUIProvider(manager, null, null, null, new Bar()) { ToolBarDockSite = manager.ToolbarTopDockSite };
        }

        public void Dispose()
        {
            FlexProject.CurrentProject = null;
            try { Directory.Delete(_dir, true); } catch { }
        }

        // A new designer of a saved project, opened as the project structure opens a document (lock, read whole,
        // mark opened) in its document on a plain form; the 3D view is shown.
        private void OpensInItsDocument<T>(Func<FlexProject, FlexVariant, FlexDesigner> create, Func<BarUIProvider, T> document) where T : DocDesigner
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            var project = FlexProject.CreateProject(_dir, "P1", null);
            Assert.Null(project.Lock());
            var designer = create(project, project.CreateVariant("V1"));
            project.SaveProject();
            Assert.Null(designer.Lock());
            Assert.True(designer.Read(DataReaderRequest.Full));
            designer.IsOpened = true;

            var host = new Form();
            host.Show();
            var doc = document(UI(host));
            try
            {
                Open(host, doc, designer);
                Application.DoEvents();
                var view = doc.GetAllChildControls().OfType<ctrl3Dwnd>().Single();
                Assert.True(view.Visible);
            }
            finally
            {
                Close(doc);
                host.Dispose();
            }
        }

        [Fact]
        public void WorkspaceOpensInTheDesignerDocument() =>
            OpensInItsDocument((p, v) => p.CreateWorkspace("W1", v), ui => new DocWorkspace(ui, false));

        [Fact]
        public void WorkdeskOpensInItsDocument() =>
            OpensInItsDocument((p, v) => p.CreateWorkdesk("D1", v), ui => new Workdesk.DocWorkdesk(ui, false));
    }
}
