using System;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Uvp;

namespace QUADATO.Harness.AppCore.Forms
{
    /// <summary>
    /// Dialog for writing or editing one UV property path (a Uvp) over a UvpComplexEditorControl:
    /// the classes it may start from, the type the value must have and the name of the edited
    /// property are given to ShowDialog; EditedUvp holds the result after OK. Its
    /// callers: PropGrid.HandleUvpEditedItem, SepPropCrumbItem. OK is enabled
    /// while the editor reports a finished path.
    /// </summary>
    public class UvpDialog : Form
    {
        private readonly UVPEnvironment _environment;
        private readonly Panel _pnlButtons;
        private readonly Button _btnOk;
        private readonly Button _btnCancel;
        private UvpComplexEditorControl _editor;

        public UvpDialog(UVPEnvironment environment)
        {
            _environment = environment;
            Text = Singleton<LRS>.Instance["Controls", "UvpDialog", "User value property"];
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Width = 640;
            Height = 360;
            _pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 34 };
            _btnOk = new Button { Text = Singleton<LRS>.Instance["Controls", "ok", "OK"], DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Top, Width = 80, Top = 5 };
            _btnCancel = new Button { Text = Singleton<LRS>.Instance["Controls", "cancel", "Cancel"], DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Top, Width = 80, Top = 5 };
            _pnlButtons.Controls.Add(_btnOk);
            _pnlButtons.Controls.Add(_btnCancel);
            _pnlButtons.Layout += (s, e) =>
            {
                _btnCancel.Left = _pnlButtons.ClientSize.Width - _btnCancel.Width - 8;
                _btnOk.Left = _btnCancel.Left - _btnOk.Width - 6;
            };
            Controls.Add(_pnlButtons);
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
        }

        /// <summary>The path as edited; null before ShowDialog.</summary>
        public Uvp EditedUvp => _editor?.EditedUvp;

        /// <summary>Writes a new path starting from one of the base classes.</summary>
        public DialogResult ShowDialog(UvpClassInfo[] baseClasses, Type targetType, string propertyName)
        {
            return ShowEditor(new UvpComplexEditorControl(baseClasses, targetType, _environment), propertyName);
        }

        /// <summary>Edits an existing path.</summary>
        public DialogResult ShowDialog(Uvp uvp, UvpClassInfo[] baseClasses, Type targetType, string propertyName)
        {
            return ShowEditor(new UvpComplexEditorControl(uvp, baseClasses, targetType, _environment), propertyName);
        }

        private DialogResult ShowEditor(UvpComplexEditorControl editor, string propertyName)
        {
            if (_editor != null)
            {
                Controls.Remove(_editor);
                _editor.Dispose();
            }
            _editor = editor;
            _editor.Dock = DockStyle.Fill;
            _editor.SetPropertyHeader(propertyName);
            _editor.UvpFinished += (s, e) => _btnOk.Enabled = true;
            _editor.UvpUnfinished += (s, e) => _btnOk.Enabled = false;
            Controls.Add(_editor);
            _editor.BringToFront();
            _btnOk.Enabled = _editor.IsUvpValid;
            return ShowDialog();
        }
    }
}
