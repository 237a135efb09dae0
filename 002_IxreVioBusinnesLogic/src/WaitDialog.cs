/*
 * Shows a modal wait form on its own thread, and a second thread closes it through Invoke once
 * FinishedProcessing turns true.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using IxreVio.Excel;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic
{
    public class WaitDialog : IWaitDialogWithInfo
    {
        public bool FinishedProcessing { get; set; }

        public void Display(string taskInfo)
        {
            FinishedProcessing = false;
            Application.EnableVisualStyles();
            var waitform = new WaitForm(taskInfo) { Text = Strings.PleaseWait, Icon = Images.IxreVioIcon };
            // Display returns right after this thread starts, so the caller must later set
            // FinishedProcessing to end the dialog.
            new Thread(new ThreadStart(threadStarter))
            {
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
                CurrentCulture = Thread.CurrentThread.CurrentCulture
            }.Start();

            void threadStarter()
            {
                waitform.Load += new EventHandler((x, y) => {
                    new Thread(new ThreadStart(closeThread)).Start();
                });

                waitform.ShowDialog();

                void closeThread()
                {
                    // Spins with Sleep(0) until the flag is true; there is no other exit.
                    while (true)
                    {
                        if (FinishedProcessing)
                        {
                            waitform.Invoke((MethodInvoker)delegate {
                                waitform.Close();
                            });
                            return;
                        }
                        else
                        {
                            Thread.Sleep(0);
                        }
                    }
                }
            }
        }
    }
}
