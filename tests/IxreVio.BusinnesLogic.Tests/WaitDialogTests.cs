/*
 * Checks that WaitDialog shows a WaitForm once Display is called and closes it after
 * FinishedProcessing is set, polling Application.OpenForms for each change instead of expecting it
 * at once.
 */
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class DialogTests
    {
        /// <summary>Whether the wait form is open (or closed) within ten seconds.</summary>
        private static bool WaitFormOpenBecomes(bool open)
        {
            var watch = Stopwatch.StartNew();
            // Cast() with no type argument binds to the FormsExtensions method below, since
            // Enumerable.Cast needs its type argument spelled out.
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
    }

    internal static class FormsExtensions
    {
        public static System.Collections.Generic.IEnumerable<Form> Cast(this FormCollection forms)
        {
            // Copies the forms while holding the collection's lock, so the query runs over a
            // snapshot rather than the live collection.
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
