// The program's progress window, which callers take from the IoC container as
// IProgressWithMessage or IProgress (017's commands, 025's multi-level progress, Common's MultiStepProgress) or
// create directly (017 Cmd2DExplodeSymbolR); nothing else implements them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Primitives.Forms
{
    /// <summary>
    /// A progress window on its own thread (so it stays painted while the caller works): one bar with its text per
    /// progress level (level 0 from BeginProgress, one more for each AddProgress), values 0..1, and a Cancel button
    /// when cancelling is enabled; IsCancelled tells whether the user pressed it.
    /// </summary>
    [IoCRegister(typeof(IProgressWithMessage))]
    [IoCRegister(typeof(IProgress))]
    public class ProgressWithMessage : IProgressWithMessage
    {
        /// <summary>
        /// Holds one value per progress level; the index is the id that AddProgress returns, and
        /// level 0 always exists. _texts runs parallel to it, and both are guarded by locking
        /// _values, because callers write them while Update copies them.
        /// </summary>
        private readonly List<float> _values = new List<float> { 0f };
        private readonly List<string> _texts = new List<string> { string.Empty };
        /// <summary>
        /// Assigned on the window thread and read on the caller's thread. Update and EndProgress
        /// copy it to a local before using it.
        /// </summary>
        private ProgressWindow _window;
        private Thread _thread;
        private bool _cancelable;
        /// <summary>
        /// Volatile because the Cancel button sets it on the window thread while the caller polls
        /// IsCancelled on its own thread.
        /// </summary>
        private volatile bool _cancelled;

        public bool TopMost { get; set; }

        public bool ShowInTaskbar { get; set; }

        public bool IsCancelled => _cancelled;

        public void BeginProgress(string caption, bool isCancelEnabled = false)
        {
            // Any earlier window is closed first so only one runs at a time. Levels and their
            // values are kept, so the new window gets one bar per existing level.
            EndProgress();
            _cancelled = false;
            _cancelable = isCancelEnabled;
            // The caller blocks on this until the window is shown, so _window is set before Update
            // and any later call posts to it.
            var shown = new ManualResetEvent(false);
            _thread = new Thread(() =>
            {
                try
                {
                    // The window is built on the new thread so that its handle and message loop
                    // belong to that thread.
                    var window = new ProgressWindow(this, caption, _values.Count);
                    window.Shown += (s, e) => shown.Set();
                    _window = window;
                    Application.Run(window);
                }
                finally
                {
                    // Also set in finally so the caller never waits forever when creating or
                    // running the window throws.
                    shown.Set();
                }
            }) { IsBackground = true, Name = "ProgressWithMessage" };
            // A Windows Forms message loop needs a single-threaded apartment.
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
            shown.WaitOne();
            // Shows the current values, texts and Cancel visibility, since the window was built
            // with empty bars.
            Update();
        }

        public void DoProgress(float value, string text, int progressId = 0)
        {
            lock (_values)
            {
                if (progressId < 0 || progressId >= _values.Count)
                    return;
                // Values are clamped to 0..1, and NaN becomes 0: for example 1.7 shows as 1 and
                // -0.2 as 0. An id outside the existing levels is ignored.
                _values[progressId] = float.IsNaN(value) ? 0f : Math.Max(0f, Math.Min(1f, value));
                _texts[progressId] = text ?? string.Empty;
            }
            Update();
        }

        public void EndProgress()
        {
            var window = _window;
            // Cleared before the Close is posted, so Update calls made meanwhile post nothing to a
            // closing window.
            _window = null;
            if (window != null)
                Post(window, window.Close);
            _thread?.Join();
            _thread = null;
        }

        /// <summary>A further progress level (a bar below the others); its id for DoProgress.</summary>
        public int AddProgress()
        {
            lock (_values)
            {
                // The new level reaches the window on the next Update, when Show adds the missing
                // bars.
                _values.Add(0f);
                _texts.Add(string.Empty);
                return _values.Count - 1;
            }
        }

        /// <summary>The value of the main level, 0..1.</summary>
        public float GetProgress()
        {
            lock (_values)
                return _values[0];
        }

        public void SetCancelable(bool cancelable)
        {
            _cancelable = cancelable;
            // Takes effect at once if a window is shown; otherwise it applies to the next
            // BeginProgress.
            Update();
        }

        public void ShowMessage(FlexMessageBox.Type type, string message)
        {
            // Shown from the caller's thread, not the progress window's.
            FlexMessageBox.ShowText(type, message);
        }

        private void Update()
        {
            var window = _window;
            if (window == null)
                return;
            float[] values;
            string[] texts;
            lock (_values)
            {
                // The copies are taken under the lock, so the window thread reads arrays that
                // later DoProgress calls cannot change.
                values = _values.ToArray();
                texts = _texts.ToArray();
            }
            // BeginInvoke queues the update, so the caller does not wait for the window to
            // repaint.
            Post(window, () => window.Show(values, texts, _cancelable, TopMost, ShowInTaskbar));
        }

        private static void Post(Control window, Action action)
        {
            try
            {
                // Updates are dropped before the handle exists or after the window is disposed.
                if (window.IsHandleCreated && !window.IsDisposed)
                    window.BeginInvoke(action);
            }
            catch (InvalidOperationException)
            {
                // The window closed meanwhile.
            }
        }

        /// <summary>
        /// Runs on the window thread when the Cancel button is clicked.
        /// </summary>
        private void Cancel() => _cancelled = true;

        /// <summary>
        /// All of its members are touched only on the window thread; the owner reaches it through
        /// Post.
        /// </summary>
        private sealed class ProgressWindow : FlexForm
        {
            private readonly ProgressWithMessage _owner;
            private readonly FlowLayoutPanel _levels = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            private readonly Button _cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom };
            private readonly List<Label> _labels = new List<Label>();
            private readonly List<ProgressBar> _bars = new List<ProgressBar>();

            public ProgressWindow(ProgressWithMessage owner, string caption, int levels)
            {
                _owner = owner;
                Text = caption ?? string.Empty;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                ControlBox = false;
                StartPosition = FormStartPosition.CenterScreen;
                // Taken before the handle exists: changing them later recreates the handle, and a Close
                // posted meanwhile would be lost.
                TopMost = owner.TopMost;
                ShowInTaskbar = owner.ShowInTaskbar;
                // Client height grows by 44 per level: for example, 2 levels give 40 + 88 = 128.
                ClientSize = new Size(380, 40 + 44 * levels);
                Padding = new Padding(10);
                _cancel.Click += (s, e) => _owner.Cancel();
                Controls.Add(_levels);
                Controls.Add(_cancel);
                for (int i = 0; i < levels; i++)
                    AddLevel();
            }

            private void AddLevel()
            {
                var label = new Label { Width = 350, Height = 18, AutoEllipsis = true };
                // A 0..1 value maps onto 0..1000, truncated: 0.4567 becomes 456.
                var bar = new ProgressBar { Width = 350, Height = 18, Maximum = 1000 };
                _labels.Add(label);
                _bars.Add(bar);
                _levels.Controls.Add(label);
                _levels.Controls.Add(bar);
            }

            public void Show(float[] values, string[] texts, bool cancelable, bool topMost, bool showInTaskbar)
            {
                // Adds bars for levels created with AddProgress after the window was built, and
                // grows the window to match.
                while (_bars.Count < values.Length)
                {
                    AddLevel();
                    ClientSize = new Size(ClientSize.Width, 40 + 44 * _bars.Count);
                }
                for (int i = 0; i < values.Length; i++)
                {
                    _bars[i].Value = (int)(values[i] * 1000);
                    _labels[i].Text = texts[i];
                }
                _cancel.Visible = cancelable;
                if (TopMost != topMost)
                    TopMost = topMost;
                if (ShowInTaskbar != showInTaskbar)
                    ShowInTaskbar = showInTaskbar;
            }
        }
    }
}
