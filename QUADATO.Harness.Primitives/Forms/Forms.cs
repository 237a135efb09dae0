// The program's base form and the progress form that runs a long job off the UI thread.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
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

        /// <summary>Lets the documents' automatic backup run again (it is held off while a modal dialog works on a document).</summary>
        protected void AutosaveEnable()
        {
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Entity_Backup_Supressed, this, false);
        }
    }

    /// <summary>A small modal form with a moving bar, shown while <see cref="Run"/> carries out a job on a worker thread.</summary>
    public class ProgressForm : FlexForm
    {
        public delegate object ObjectDelegate(object[] objs);

        private readonly Label _caption = new Label { Dock = DockStyle.Top, Height = 28, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ProgressBar _bar = new ProgressBar { Dock = DockStyle.Top, Style = ProgressBarStyle.Marquee, Height = 18 };

        /// <summary>A progress form for the progress reports of one kind (<paramref name="progressFilter"/>, e.g. a revision being made).</summary>
        public ProgressForm(string progressFilter) : this()
        {
            ProgressFilter = progressFilter;
        }

        /// <summary>The kind of progress reports the form stands for (null: any).</summary>
        public string ProgressFilter { get; }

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
        public object Run(string caption, ObjectDelegate job, IWin32Window owner = null, params object[] args)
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

    /// <summary>
    /// A progress form that names what is worked on and has a Cancel button: Cancel raises
    /// NamedEvents.Progress_Cancel (the running job listens to it and stops); the form closes when the job ends.
    /// </summary>
    public class ProgressFormCancel : ProgressForm
    {
        private readonly Label _text = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
        private readonly Button _cancel = new Button { Text = "Cancel", Anchor = AnchorStyles.Bottom | AnchorStyles.Right };

        public ProgressFormCancel()
        {
            ClientSize = new Size(360, 120);
            Controls.Add(_text);
            _text.BringToFront();
            _cancel.Location = new Point(ClientSize.Width - _cancel.Width - 10, ClientSize.Height - _cancel.Height - 8);
            Controls.Add(_cancel);
            _cancel.Click += (s, e) =>
            {
                _cancel.Enabled = false;
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Cancel, this);
            };
        }

        /// <summary>As <see cref="ProgressForm.Run"/>, the form also showing <paramref name="text"/> (e.g. the file worked on).</summary>
        public object Run(string caption, string text, ObjectDelegate job, IWin32Window owner = null, params object[] args)
        {
            _text.Text = text;
            return Run(caption, job, owner, args);
        }
    }
}

namespace QUADATO.Harness.Primitives.Forms
{
    /// <summary>An error box that names a log file: the user may open the log from it.</summary>
    public static class MsgBoxWithLog
    {
        /// <summary>
        /// Shows the message; when the log file exists, the box asks whether to open it and opens it with the
        /// program the system links to it. Returns the box's answer (OK when there is no log).
        /// </summary>
        public static DialogResult ShowError(string message, string logFilePath)
        {
            string caption = Application.ProductName;
            if (string.IsNullOrEmpty(logFilePath) || !System.IO.File.Exists(logFilePath))
                return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            DialogResult answer = MessageBox.Show(message + Environment.NewLine + Environment.NewLine + "Open the log file?" +
                Environment.NewLine + logFilePath, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            if (answer == DialogResult.Yes)
                ControlUtils.ShellExec(logFilePath);
            return answer;
        }
    }

    /// <summary>
    /// An information box whose text may hold web addresses (http://, https://, www.): each is shown as a link
    /// that opens with the program the system links to it.
    /// </summary>
    public static class MsgBoxWithHyperlink
    {
        private static readonly System.Text.RegularExpressions.Regex UrlPattern =
            new System.Text.RegularExpressions.Regex(@"(https?://|www\.)[^\s]+[^\s.,;:!?)\]]");

        public static DialogResult ShowInfo(string message)
        {
            using (var form = new FlexForm
            {
                Text = Application.ProductName,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Padding = new Padding(12)
            })
            {
                var text = new LinkLabel { Text = message ?? "", AutoSize = true, MaximumSize = new Size(480, 0), Dock = DockStyle.Top };
                text.Links.Clear();
                foreach (System.Text.RegularExpressions.Match m in UrlPattern.Matches(text.Text))
                    text.Links.Add(m.Index, m.Length, m.Value.StartsWith("www.") ? "http://" + m.Value : m.Value);
                text.LinkClicked += (s, e) => ControlUtils.ShellExec((string)e.Link.LinkData);
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(ok);
                form.Controls.Add(text);
                form.AcceptButton = ok;
                form.CancelButton = ok;
                return form.ShowDialog();
            }
        }
    }

    /// <summary>
    /// A modal form with a moving bar, shown while a job the caller runs goes on; the caller closes it by setting
    /// DialogResult. When cancellable, a Cancel button closes it with DialogResult.Cancel. ProgressFormClosed is
    /// raised however it closes.
    /// </summary>
    public class ProgressFormNew : FlexForm
    {
        private readonly ProgressBar _bar = new ProgressBar { Dock = DockStyle.Top, Style = ProgressBarStyle.Marquee, Height = 18 };
        private readonly Button _cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };

        public ProgressFormNew(bool cancellable)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 70);
            Padding = new Padding(10);
            _cancel.Location = new Point(ClientSize.Width - _cancel.Width - 10, ClientSize.Height - _cancel.Height - 6);
            Controls.Add(_cancel);
            Controls.Add(_bar);
            CancelButton = _cancel;
            Cancellable = cancellable;
        }

        public bool Cancellable
        {
            get => _cancel.Visible;
            set => _cancel.Visible = value;
        }

        public event FormClosedEventHandler ProgressFormClosed;

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            ProgressFormClosed?.Invoke(this, e);
        }
    }
}

namespace QUADATO.Harness.Primitives.Browsers
{
    using QUADATO.Harness.Primitives.Forms;

    /// <summary>
    /// Lists the files of a folder that match an extension ("hxzproj", ".hxzproj" or a pattern "*.hxzproj"); the
    /// user picks one. SelectedFileName is its full path once the dialog ends with OK.
    /// </summary>
    public class SelectFileFromFolderForm : FlexForm
    {
        private readonly ListBox _files = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly string _folder;

        public SelectFileFromFolderForm(string folder, string extension)
        {
            _folder = folder;
            Text = folder;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 300);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK" };
            ok.Click += (s, e) => Accept();
            _files.DoubleClick += (s, e) => Accept();
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(_files);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;

            string pattern = string.IsNullOrEmpty(extension) ? "*" : extension.Contains("*") ? extension
                : "*" + (extension.StartsWith(".") ? extension : "." + extension);
            if (System.IO.Directory.Exists(folder))
            {
                string[] names = System.IO.Directory.GetFiles(folder, pattern);
                Array.Sort(names, StringComparer.CurrentCultureIgnoreCase);
                foreach (string name in names)
                    _files.Items.Add(System.IO.Path.GetFileName(name));
            }
            if (_files.Items.Count > 0)
                _files.SelectedIndex = 0;
        }

        /// <summary>The full path of the picked file; null until the user confirms one.</summary>
        public string SelectedFileName { get; private set; }

        private void Accept()
        {
            if (!(_files.SelectedItem is string name)) return;
            SelectedFileName = System.IO.Path.Combine(_folder, name);
            DialogResult = DialogResult.OK;
        }
    }
}
