// Path choosers: a text box with a browse button that opens the file or folder dialog.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.Primitives.Browsers
{
    /// <summary>
    /// A path box with a "..." button. <see cref="PathChanged"/> follows every change of the path,
    /// <see cref="PathChoosed"/> only a path picked in the dialog. As a settings editor (020's settings name the
    /// choosers by type name) the value is the path string: objects with different paths show an empty box and keep
    /// their paths until the user chooses one.
    /// </summary>
    public abstract class PathChooserBase : UserControl, IPropertyBarControl
    {
        private bool _settingValue;
        private bool _mixed;

        public readonly TextBoxStd txtPath = new TextBoxStd { Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };
        protected readonly ButtonStd btnBrowse = new ButtonStd { Text = "...", Width = 26, Anchor = AnchorStyles.Right | AnchorStyles.Top };

        protected PathChooserBase()
        {
            Height = 25;
            Controls.Add(txtPath);
            Controls.Add(btnBrowse);
            txtPath.TextChanged += (s, e) => PathChanged?.Invoke(this, EventArgs.Empty);
            PathChanged += (s, e) =>
            {
                if (_settingValue) return;
                _mixed = false;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            };
            btnBrowse.Click += (s, e) => Browse();
            LayoutParts();
        }

        public event EventHandler PathChanged;
        public event EventHandler PathChoosed;
        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            string[] all = (vals ?? new object[0]).Select(v => v as string ?? string.Empty).ToArray();
            _settingValue = true;
            try
            {
                _mixed = all.Length > 1 && all.Any(v => v != all[0]);
                Path = all.Length > 0 && !_mixed ? all[0] : string.Empty;
            }
            finally { _settingValue = false; }
        }

        /// <summary>The chosen path; while the objects' differing paths are untouched, the object's own path.</summary>
        public object PrepareValueForSetToObj(object valueinObj) => _mixed ? valueinObj : Path;

        /// <summary>The chosen path.</summary>
        [DefaultValue("")]
        public string Path
        {
            get => txtPath.Text;
            set => txtPath.Text = value ?? string.Empty;
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get => Path;
            set => Path = value;
        }

        /// <summary>The folder the dialog opens in while no path is chosen.</summary>
        [DefaultValue("")]
        public string InitialPath { get; set; } = string.Empty;

        [DefaultValue("")]
        public string Filter { get; set; } = string.Empty;

        [DefaultValue("")]
        public string DefaultExt { get; set; } = string.Empty;

        [DefaultValue("")]
        public string DefaultName { get; set; } = string.Empty;

        public bool CheckFileExists { get; set; }
        public bool CheckPathExists { get; set; }

        /// <summary>When set the path can only be chosen with the button, not typed.</summary>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get => txtPath.ReadOnly;
            set => txtPath.ReadOnly = value;
        }

        /// <summary>Shows the dialog; returns the picked path or null when cancelled.</summary>
        protected abstract string ShowDialog(string startFolder);

        /// <summary>The folder to start in: the current path's folder when it exists, else <see cref="InitialPath"/>.</summary>
        protected string StartFolder()
        {
            string p = Path;
            if (!string.IsNullOrEmpty(p))
            {
                if (Directory.Exists(p)) return p;
                string dir = System.IO.Path.GetDirectoryName(p);
                if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir)) return dir;
            }
            return InitialPath;
        }

        private void Browse()
        {
            string picked = ShowDialog(StartFolder());
            if (picked == null) return;
            Path = picked;
            PathChoosed?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutParts();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            txtPath.Enabled = btnBrowse.Enabled = Enabled;
        }

        private void LayoutParts()
        {
            btnBrowse.Bounds = new Rectangle(ClientSize.Width - btnBrowse.Width, 0, btnBrowse.Width, Math.Max(txtPath.Height, 23));
            txtPath.Bounds = new Rectangle(0, 1, Math.Max(0, ClientSize.Width - btnBrowse.Width - 3), txtPath.Height);
        }
    }

    /// <summary>Chooses a file (an existing one to open when <see cref="PathChooserBase.CheckFileExists"/>, else a name to save).</summary>
    public class FileChooser : PathChooserBase
    {
        protected override string ShowDialog(string startFolder)
        {
            using (FileDialog dlg = CheckFileExists ? new OpenFileDialog() : new SaveFileDialog())
            {
                dlg.Filter = Filter;
                dlg.DefaultExt = DefaultExt;
                dlg.FileName = string.IsNullOrEmpty(Path) ? DefaultName : System.IO.Path.GetFileName(Path);
                dlg.CheckFileExists = CheckFileExists;
                dlg.CheckPathExists = CheckPathExists;
                if (!string.IsNullOrEmpty(startFolder)) dlg.InitialDirectory = startFolder;
                return dlg.ShowDialog(FindForm()) == DialogResult.OK ? dlg.FileName : null;
            }
        }
    }

    /// <summary>Chooses a folder.</summary>
    public class DirectoryChooser : PathChooserBase
    {
        protected override string ShowDialog(string startFolder)
        {
            using (var dlg = new FolderBrowserDialog { ShowNewFolderButton = !CheckPathExists })
            {
                if (!string.IsNullOrEmpty(startFolder)) dlg.SelectedPath = startFolder;
                return dlg.ShowDialog(FindForm()) == DialogResult.OK ? dlg.SelectedPath : null;
            }
        }
    }
}
