// The program's base form and the progress form that runs a long job off the UI thread.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using QUADATO.Harness.Primitives.Utils;

namespace QUADATO.Harness.Primitives.Forms
{
    /// <summary>The base of the program's dialogs: the program's background colour and font.</summary>
    public class FlexForm : Form
    {
        public FlexForm()
        {
            BackColor = ControlUtils.GetFormBGColor();
            Font = new Font("Tahoma", 8.25f);
            AutoScaleMode = AutoScaleMode.Font;
        }
    }

    /// <summary>A small modal form with a moving bar, shown while <see cref="Run"/> carries out a job on a worker thread.</summary>
    public class ProgressForm : FlexForm
    {
        public delegate object ObjectDelegate(object[] objs);

        private readonly Label _caption = new Label { Dock = DockStyle.Top, Height = 28, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ProgressBar _bar = new ProgressBar { Dock = DockStyle.Top, Style = ProgressBarStyle.Marquee, Height = 18 };

        public ProgressForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 64);
            Padding = new Padding(10);
            Controls.Add(_bar);
            Controls.Add(_caption);
        }

        /// <summary>
        /// Runs <paramref name="job"/> with <paramref name="args"/> on a worker thread while the form shows
        /// <paramref name="caption"/>, and returns the job's result. An exception of the job is thrown here again.
        /// </summary>
        public object Run(string caption, ObjectDelegate job, IWin32Window owner = null, object[] args = null)
        {
            Text = caption;
            _caption.Text = caption;
            object result = null;
            Exception error = null;
            var worker = new Thread(() =>
            {
                try { result = job(args ?? new object[0]); }
                catch (Exception ex) { error = ex; }
                finally
                {
                    try { BeginInvoke(new Action(Close)); }
                    catch (InvalidOperationException) { }
                }
            }) { IsBackground = true, Name = "ProgressForm" };
            Shown += (s, e) => worker.Start();
            ShowDialog(owner);
            worker.Join();
            if (error != null) throw new System.Reflection.TargetInvocationException(error.Message, error);
            return result;
        }
    }
}
