using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.Forms;

namespace QUADATO.Harness
{
    /// <summary>
    /// Asks for the file name of a project document (DocDesigner's save-as and 024
    /// CtrlStructure's renames open it). It starts with the name of the
    /// given path, without folder and extension; OK keeps the entered name when it is a valid file name (else the
    /// error cannotKey with the old and the entered name, as 024 CtrlStructure gives it, or ErrInvalidName; "Studio"
    /// messages) and no other file of that name and extension lies in the path's folder (else the error
    /// alreadyExistKey). GetName gives the name without extension.
    /// </summary>
    public class NewEntityName : FlexForm
    {
        private readonly string _path;
        private readonly string _alreadyExistKey;
        private readonly string _cannotKey;
        private readonly TextBox txtName = new TextBox();

        public NewEntityName(string path, string alreadyExistKey) : this(path, alreadyExistKey, null) { }

        public NewEntityName(string path, string alreadyExistKey, string cannotKey)
        {
            _path = path;
            _alreadyExistKey = alreadyExistKey;
            _cannotKey = cannotKey;

            Text = Singleton<LRS>.Instance["Studio", "EntityName", "Name"];
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(360, 80);

            txtName.Text = FlexIOBase.GetFileNameWithoutExt(path);
            txtName.SetBounds(10, 12, 340, 20);
            var btnOk = new Button { Text = "OK", Location = new Point(190, 45) };
            var btnCancel = new Button { Text = Singleton<LRS>.Instance["Studio", "Cancel", "Cancel"], DialogResult = DialogResult.Cancel, Location = new Point(275, 45) };
            btnOk.Click += (s, e) =>
            {
                if (CanTake())
                    DialogResult = DialogResult.OK;
            };
            Controls.Add(txtName);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public string GetName() => txtName.Text.Trim();

        private bool CanTake()
        {
            string name = GetName();
            string folder = FlexIOBase.GetParentPath(_path);
            if (name.Length == 0 || !FlexIOBase.IsValidFileName(name, FlexIOBase.GetFileSystem(folder)))
            {
                if (_cannotKey != null)
                    FlexMessageBox.Error("Studio", _cannotKey, new object[] { FlexIOBase.GetFileNameWithoutExt(_path), name });
                else
                    FlexMessageBox.Error("Studio", "ErrInvalidName", name);
                return false;
            }
            string ext = FlexIOBase.GetExtension(_path);
            string newPath = FlexIOBase.BuildPath(folder, ext.Length > 0 ? name + "." + ext : name);
            if (!string.Equals(newPath, _path, StringComparison.OrdinalIgnoreCase) && FlexIOBase.FileExists(newPath))
            {
                FlexMessageBox.Error("Studio", _alreadyExistKey, name);
                return false;
            }
            return true;
        }
    }
}
