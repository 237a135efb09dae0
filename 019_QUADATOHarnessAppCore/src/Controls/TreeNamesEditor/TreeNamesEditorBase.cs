using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Utils;

namespace QUADATO.Harness.AppCore.Controls.TreeNamesEditor
{
    /// <summary>
    /// Settings editor of the tree-name templates (ProjectSettings "pgnTreeNameTemplates"), one
    /// TreeNameEditor per template. The settings screen
    /// hands it a TreeNameTemplates through SetValue and takes the same object back through
    /// PrepareValueForSetToObj; the variants only name the UVPEnvironment whose classes can get a
    /// template. Changes made in a TreeNameEditor's crumb bar edit the template in place.
    /// </summary>
    public abstract class TreeNamesEditorX : UserControl, IPropertyBarControl
    {
        private TreeNameTemplates _templates;
        private readonly Panel _pnlEditors;
        private readonly Panel _pnlAdd;
        private readonly ComboBoxStd _cmbClass;
        private readonly ButtonStd _btnAdd;

        public event EventHandler ValueChanged;

        public abstract UVPEnvironment Environment { get; }

        protected TreeNamesEditorX()
        {
            _pnlEditors = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = System.Drawing.Color.Transparent };
            _pnlAdd = new Panel { Dock = DockStyle.Top, Height = 26, BackColor = System.Drawing.Color.Transparent };
            _cmbClass = new ComboBoxStd { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            _btnAdd = new ButtonStd { Dock = DockStyle.Right, Width = 80 };
            _btnAdd.Text = Singleton<LRS>.Instance["Controls", "add", "Add"];
            _btnAdd.Click += btnAdd_Click;
            _pnlAdd.Controls.Add(_cmbClass);
            _pnlAdd.Controls.Add(_btnAdd);
            Controls.Add(_pnlEditors);
            Controls.Add(_pnlAdd);
            BackColor = ControlUtils.GetFormBGColor();
        }

        public bool ReadOnly
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }

        public void SetValue(object[] vals, object[] senders)
        {
            _templates = vals != null && vals.Length > 0 ? vals[0] as TreeNameTemplates : null;
            ReloadEditors();
        }

        public object PrepareValueForSetToObj(object valueinObj)
        {
            return _templates;
        }

        /// <summary>Removes the template of one editor and the editor itself.</summary>
        public void DeleteControl(TreeNameEditor editor)
        {
            if (_templates == null || editor == null)
                return;
            _templates.Templates.Remove(editor.Template);
            _pnlEditors.Controls.Remove(editor);
            editor.Dispose();
            ReloadClassList();
            OnValueChanged();
        }

        protected void OnValueChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ReloadEditors()
        {
            _pnlEditors.SuspendLayout();
            foreach (Control c in _pnlEditors.Controls.Cast<Control>().ToList())
            {
                _pnlEditors.Controls.Remove(c);
                c.Dispose();
            }
            if (_templates != null)
            {
                // Docked to the top in reverse so the first template stands first.
                foreach (TreeNameTemplate template in Enumerable.Reverse(_templates.Templates))
                    AddEditor(template);
            }
            _pnlEditors.ResumeLayout();
            ReloadClassList();
        }

        private void AddEditor(TreeNameTemplate template)
        {
            var editor = new TreeNameEditor(template, this) { Dock = DockStyle.Top };
            _pnlEditors.Controls.Add(editor);
        }

        /// <summary>The classes of this environment that have no template yet, by UI name.</summary>
        private void ReloadClassList()
        {
            _cmbClass.Items.Clear();
            if (_templates == null)
                return;
            var used = new HashSet<string>(_templates.Templates.Select(t => t.OccTypeName));
            foreach (UvpClassInfo ci in UvpClassInfo.Classes
                .Where(c => c.TreeNameEnvironment.TestFlag(Environment) && !used.Contains(c.Name))
                .OrderBy(c => c, UvpClassInfo.ComparerByUiName))
                _cmbClass.Items.Add(ci);
            if (_cmbClass.Items.Count > 0)
                _cmbClass.SelectedIndex = 0;
            _btnAdd.Enabled = _cmbClass.Items.Count > 0;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (_templates == null || !(_cmbClass.SelectedItem is UvpClassInfo ci))
                return;
            var template = new TreeNameTemplate(ci.Name);
            _templates.Templates.Add(template);
            var editor = new TreeNameEditor(template, this) { Dock = DockStyle.Top };
            _pnlEditors.Controls.Add(editor);
            // Docked to the top: the newest control goes to the bottom of the list.
            editor.BringToFront();
            ReloadClassList();
            OnValueChanged();
        }
    }
}
