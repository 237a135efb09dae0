using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore.Tools.DocComparer;
using Xunit;

namespace QUADATO.Harness.AppCore.Tests
{
    /// <summary>
    /// The nailboard comparison wizard: after the target page come the object and the property page; both can
    /// be left with Next or Finish (also after going back), and Finish keeps what was changed on the page shown.
    /// </summary>
    public class CompareDocsWizardTests
    {
        [Fact]
        public void WizardCanBeFinishedAfterGoingBackAndKeepsThePropertyPagesChoice()
        {
            var settings = new ComparerSettings { SourceDocumentName = "NB new", TargetDocumentName = "NB old" };

            using (var wizard = new WizCompareDocs(settings, null))
            {
                wizard.Show();
                Application.DoEvents();

                Assert.True(wizard.NavigateNext()); // to the object page
                Assert.True(wizard.NavigateNext()); // to the property page
                Assert.True(wizard.NavigateBack()); // back to the object page
                Assert.True(wizard.EnableNextFinish);
                Assert.True(wizard.NavigateNext());

                string routing = Singleton<LRS>.Instance["Controls", "cmpRoutingChange", "Routing"];
                wizard.ActiveUserControl.GetAllChildControls().OfType<CheckBox>().Single(c => c.Text == routing).Checked = false;
                wizard.GetAllChildControls().OfType<Button>().Single(b => b.Text == wizard.Wizard.FinishButtonText).PerformClick();

                Assert.Equal(DialogResult.OK, wizard.DialogResult);
                Assert.False(settings.PropertiesToCompare.RoutingChange);
            }
        }
    }
}
