using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Actuator.Commands.Designer.Import;
using QUADATO.Harness.AppCore.Import;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using Xunit;

namespace QUADATO.Harness.AppCore.Tests
{
    /// <summary>
    /// The import wizard opens as a window (under Xvfb) as the designer view sets it up for the connector-name
    /// import: on its first page, the source-file choice, followed by the data set, column mapping and progress
    /// pages; the import command reports into the wizard's result list.
    /// </summary>
    public class ImportWizardTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "h019imp_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            FlexProject.CurrentProject = null;
            try { Directory.Delete(_dir, true); } catch { }
        }

        [Fact]
        public void ConnectorNameImportWizardOpensOnTheSourceFilePage()
        {
            var project = FlexProject.CreateProject(_dir, "P", null);
            var designer = new FlexWorkdesk("D", project);
            var command = new CmdD3DImportConnNames(designer, new TaskList());

            using (var wizardForm = new frmImportWizard(ImportType.ConnectorsNames, "wizzcnames", "Import connector names",
                       "Templates|*.hxcnit", "help.htm", false, _dir, path => { }, _dir, path => { }, command, new CommandInvoker()))
            {
                wizardForm.Show();
                Application.DoEvents();

                Assert.True(wizardForm.Visible);
                Assert.Equal("Import connector names", wizardForm.Text);
                var wizard = (Wizard)wizardForm.Controls.Find("wizzImport", true).Single();
                Assert.Equal(new[] { "wzpSource", "wzpDataset", "wzpColMapping", "wzpProgress" },
                    wizard.WizardPages.Cast<WizardPage>().Select(p => p.Name));
                Assert.Equal("wzpSource", wizard.SelectedPage.Name);
                Assert.NotNull(command.ImportInfoTasks);
                wizardForm.Close();
            }
        }
    }
}
