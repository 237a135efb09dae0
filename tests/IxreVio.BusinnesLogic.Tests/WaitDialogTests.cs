using System.Threading;
using System.Windows.Forms;
using IxreVio.BusinnesLogic.FileDialogs;
using IxreVio.Excel;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class DialogTests
    {
        [Fact]
        public void WaitDialogOpensAndClosesWhenFinished()
        {
            var dialog = new WaitDialog();
            dialog.Display("Working");
            Thread.Sleep(1000);
            Assert.Contains(Application.OpenForms.Cast(), f => f is WaitForm);

            dialog.FinishedProcessing = true;
            Thread.Sleep(1000);
            Assert.DoesNotContain(Application.OpenForms.Cast(), f => f is WaitForm);
        }

        [Fact]
        public void TheTypicalFilePickerOpensAndCancelGivesNoFile()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 1000 };
            var seen = false;
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast())
                {
                    seen = true;
                    form.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();

            var shown = new SelectSingleTypicalDialog(new MsoSelectSingleFileDialog()).Show();
            timer.Stop();

            Assert.True(seen);
            Assert.False(shown);
        }
    }

    internal static class FormsExtensions
    {
        public static System.Collections.Generic.IEnumerable<Form> Cast(this FormCollection forms)
        {
            var list = new System.Collections.Generic.List<Form>();
            lock (forms)
            {
                foreach (Form form in forms)
                {
                    list.Add(form);
                }
            }
            return list;
        }
    }
}
