using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IxreVio.BusinnesLogic.FileDialogs;
using IxreVio.Excel;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class DialogTests
    {
        /// <summary>Whether the wait form is open (or closed) within ten seconds.</summary>
        private static bool WaitFormOpenBecomes(bool open)
        {
            var watch = Stopwatch.StartNew();
            while (Application.OpenForms.Cast().Any(f => f is WaitForm) != open)
            {
                if (watch.ElapsedMilliseconds > 10000)
                {
                    return false;
                }
                Thread.Sleep(20);
            }
            return true;
        }

        [Fact]
        public void WaitDialogOpensAndClosesWhenFinished()
        {
            var dialog = new WaitDialog();
            dialog.Display("Working");
            Assert.True(WaitFormOpenBecomes(true));

            dialog.FinishedProcessing = true;
            Assert.True(WaitFormOpenBecomes(false));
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
