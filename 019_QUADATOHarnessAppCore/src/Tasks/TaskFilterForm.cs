/*
 * Lets the user edit named task configurations, each a list of chosen task entries, held in a
 * StringListDict passed in by the caller. The combo box picks a configuration name. The grid shows
 * one row per task type, with a checkbox, an image and a localized caption; grid row i+1 holds
 * entry lst[i] because row 0 is the fixed header. Choosing a name loads its list into the
 * checkboxes. Checkbox edits, add, remove, select-all, clear and import all write straight into
 * that same dictionary, and export saves the whole dictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;


using C1.Win.C1FlexGrid;
using System.Drawing;

using QUADATO.Harness.Core.Commands;

using QUADATO.Harness.Actuator;
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Actuator.Commands.Designer;

using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Primitives.Grids.FlexGrid;

namespace QUADATO.Harness.AppCore.Tasks
{
    /// <summary>
    /// Filter for part selection.
    /// </summary>
    public class TaskFilterForm : Form
    {
        /// <summary>
        /// Entries for every task type in grid order, each prefixed with "@"; grid row i+1 shows
        /// lst[i]. It is also the full list used by select-all and by new configurations.
        /// </summary>
        List<string> lst;
        /// <summary>
        /// Maps a configuration name to its chosen entries; this is the caller's dictionary,
        /// changed in place rather than copied.
        /// </summary>
        private StringListDict _infos;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOk;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx1;
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid _flexFlexGrid1;
        private DevComponents.DotNetBar.ButtonX btnAdd;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.ButtonX btnRemove;
        private DevComponents.DotNetBar.ButtonX btnExport;
        private DevComponents.DotNetBar.ButtonX btnImport;
        private DevComponents.DotNetBar.ButtonX btnSelAll;
        private DevComponents.DotNetBar.ButtonX btnDeselAll;
        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private QUADATO.Harness.Core.FlexHelpProvider helpProvider1;

        /// <summary>
        /// Gets all Task configurations.
        /// </summary>
        /// <returns></returns>
        internal static List<string> getAllTasks()
        {
            List<string> erg = new List<string>();

            // Enum.GetValues returns the values sorted by numeric value, so the list, and with it
            // the grid rows, follow that order.
            foreach (TASK_TYPE tt in Enum.GetValues(typeof(TASK_TYPE)))
            {
                TASK_TYPE cur = tt;

                // Every task type except NONE and the ALL mask. The "@" prefix marks an entry as a
                // task type rather than free text.
                if (cur > TASK_TYPE.NONE &&
                    cur != TASK_TYPE.ALL)
                {
                    erg.Add("@" + cur.ToString());
                }
            }


            return erg;
        }

        /// <summary>
        /// Gets all Task configurations only default ones.
        /// </summary>
        /// <returns></returns>
        internal static List<string> getAllTasksForDefault()
        {
            // Applies the same filter as getAllTasks, so both methods return equal lists.
            List<string> erg = new List<string>();

            foreach (TASK_TYPE tt in Enum.GetValues(typeof(TASK_TYPE)))
            {
                TASK_TYPE cur = tt;

                // Same rule as getAllTasks.
                if (cur > TASK_TYPE.NONE &&
                    cur != TASK_TYPE.ALL)
                {
                    erg.Add("@" + cur.ToString());
                }
            }


            return erg;
        }

        /// <summary>
        ///  For Designer only.
        /// </summary>
        protected TaskFilterForm() :
            this(new StringListDict(), string.Empty)
        {

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="infos"></param>
        /// <param name="active"></param>
        public TaskFilterForm(StringListDict infos, string active)
        {
            // Runs first so every control exists before the code below touches the grid and combo
            // box.
            InitializeComponent();

            // set the color as the frame colors
            this.BackColor = ControlUtils.GetFormBGColor();

            _flexFlexGrid1.Load2007Style();

            lst = new List<string>();

            // Each finished cell edit writes the checkbox state back into the list of the selected
            // configuration.
            _flexFlexGrid1.AfterEdit += new RowColEventHandler(FlexFlexGrid1AfterEdit);

            // Example: if active names an existing configuration, its checkboxes are loaded; if
            // not, nothing is selected and the grid and buttons are disabled.
            Init(infos, active);

            btnSelAll.Tooltip = LRS.Instance["Controls", "Check_all", "Check all"];
            btnDeselAll.Tooltip = LRS.Instance["Controls", "UnCheck_all", "Uncheck all"];

            // Column 1 receives a task image per row in LoadGrid, hence the Image data type.
            _flexFlexGrid1.Cols[1].DataType = typeof(Image);
            _flexFlexGrid1.Cols[2].Caption = LRS.Instance["Designer", "task_type", "Task type"];
        }

        /// <summary>
        /// Restore size.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // UIFormSet keys the stored layout by the runtime type name, so a subclass gets its
            // own entry; the step is skipped at design time.
            if (!DesignMode)
            {
                UIFormSet.LoadForm(GetType().Name.ToString(), this);
            }
        }

        /// <summary>
        /// Save size.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            // Runs on every close, whether the dialog ends with OK or Cancel.
            UIFormSet.SaveForm(GetType().Name.ToString(), this);
        }

        /// <summary>
        /// Gets the Task image.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        protected Image GetRowImage(int row)
        {
            Row cur = _flexFlexGrid1.Rows[row];
            Image image = null;

            // Only "@" entries name a task type; other entries get no image. The text after "@"
            // must be an exact TASK_TYPE name, or Enum.Parse throws.
            if (cur.UserData.ToString().StartsWith("@"))
            {
                TASK_TYPE tt = (TASK_TYPE)Enum.Parse(typeof(TASK_TYPE), cur.UserData.ToString().Substring(1));

                image = TaskImageHolder.Instance.GetImage(tt);
                
            }

            return image;
        }

        

        private void Init(StringListDict infos, string active)
        {
            _infos = infos;

            // Rows are rebuilt before the combo box is refilled, because selecting an item below
            // triggers LoadValues on these rows.
            LoadGrid();

            // Clearing the items also drops the current selection, so SelectedItem is null until
            // the next step sets it.
            comboBoxEx1.Items.Clear();


            foreach (string s in infos.Keys)
            {
                comboBoxEx1.Items.Add(s);
            }


            // If active exists, setting SelectedItem raises SelectedIndexChanged, which loads its
            // entries. If active is null or unknown, nothing is selected, and the direct call
            // disables the grid and buttons.
            if (active != null && comboBoxEx1.Items.Contains(active) == true)
            {
                comboBoxEx1.SelectedItem = active;
            }
            else
            {
                comboBoxEx1_SelectedIndexChanged(this, null);
            }
        }

        private void LoadValues(List<string> v)
        {
            foreach (Row row in _flexFlexGrid1.Rows)
            {
                // Skips the fixed header row, which has no UserData.
                if (row.Index >= _flexFlexGrid1.Rows.Fixed)
                {
                    // A row is checked only when the list holds exactly the row's entry string,
                    // for example "@" followed by the task type name.
                    row[0] = v.Contains(row.UserData.ToString());
                }
            }
        }

        private void LoadGrid()
        {
            lst = getAllTasks();

            // Row-Anzahl setzen
            _flexFlexGrid1.Rows.Count = lst.Count + 1;

            int i = 1; // Automatisch einen FixedRow fuer die Spaltenueberschrift reserviert.
            Row gridrow;

            foreach (string s in lst)
            {
                gridrow = _flexFlexGrid1.Rows[i];
                
                if (s.StartsWith("@"))
                {
                    // Looks up the caption under the key "TASK_TYPE.<name>" and falls back to that
                    // key itself if there is no translation.
                    gridrow[2] = LRS.Instance["Studio", "TASK_TYPE." + s.TrimStart('@'), "TASK_TYPE." + s.TrimStart('@')];
                }
                else
                {
                    gridrow[2] = s;
                }

                
                gridrow.UserData = s.Clone();
                // UserData must be set first, because GetRowImage reads it to pick the image.
                gridrow[1] = GetRowImage(gridrow.Index);

                ++i;
            }
        }

        /// <summary>
        /// Selected configuration.
        /// </summary>
        public string SelectedConf
        {
            get
            {
                if (comboBoxEx1.SelectedItem == null)
                {
                    return null;
                }
                return comboBoxEx1.SelectedItem.ToString();
            }
        }

        private void btnSelAll_Click(object sender, EventArgs e)
        {
            if (comboBoxEx1.SelectedItem == null)
            {
                return;
            }

            // Rows 1 to lst.Count, the same mapping LoadGrid uses.
            for (int i = 0; i < lst.Count; i++)
            {
                _flexFlexGrid1.Rows[i + 1][0] = true;
                
            }

            // Replaces the list with a fresh copy of all entries instead of adding to it, so no
            // entry appears twice.
            _infos[comboBoxEx1.SelectedItem.ToString()] = new StringList(lst);

        }

        private void btnDeselAll_Click(object sender, EventArgs e)
        {
            if (comboBoxEx1.SelectedItem == null)
            {
                return;
            }

            for (int i = 0; i < lst.Count; i++)
            {
                _flexFlexGrid1.Rows[i + 1][0] = false;
            }

            // Empties the existing list in place; the same list object stays under the name.
            _infos[comboBoxEx1.SelectedItem.ToString()].Clear();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Import uses the same filter, so exported files show up there.
            saveFileDialog1.Filter = LRS.Instance["Controls", "export_task_filter", "Task export file"] + "(*.texp)|*.texp";
            saveFileDialog1.InitialDirectory = StudioSettings.Instance.Task_exchange_last_path;
            // SelectedItem is not null here, because the export button is disabled while nothing
            // is selected.
            saveFileDialog1.FileName = comboBoxEx1.SelectedItem.ToString();
            saveFileDialog1.AddExtension = true;


            if (saveFileDialog1.ShowDialog(FindForm()) == DialogResult.OK)
            {
                try
                {
                    // Writes every configuration in _infos, not only the selected one.
                    CmdExportTaskConfigurations cmd = new CmdExportTaskConfigurations(saveFileDialog1.FileName, _infos);
                    cmd.Execute();

                }
                catch (Exception ex)
                {

                    // Shows the localized error with the file name, followed by the exception text
                    // in brackets.
                    Core.Controls.FlexMessageBox.ShowText(Core.Controls.FlexMessageBox.Type.ERROR, LRS.Instance["cannot_write_file", ""].FormatMe(saveFileDialog1.FileName) + Environment.NewLine + "[" + ex.Message + "]");

                }


            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = LRS.Instance["Controls", "export_task_filter", "Task export file"] + "(*.texp)|*.texp";
            openFileDialog1.InitialDirectory = StudioSettings.Instance.Task_exchange_last_path;
            openFileDialog1.FileName = "";


            if (openFileDialog1.ShowDialog(FindForm()) == DialogResult.OK)
            {
                CmdImportTaskConfigurations cmd = new CmdImportTaskConfigurations(openFileDialog1.FileName);
                cmd.Execute();

                foreach (var vp in cmd.ImportedConfigurations)
                {
                    // A configuration with a name that already exists is replaced; new names are
                    // added.
                    _infos[vp.Key] = vp.Value;
                }

                // With the selection cleared and the combo box rebuilt, nothing is selected after
                // import, and the grid and buttons stay disabled until the user picks a
                // configuration.
                comboBoxEx1.SelectedItem = null;
                Init(_infos, null);
            }
        }

        private void comboBoxEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A chained assignment: all five controls are enabled only while a configuration is
            // selected.
            _flexFlexGrid1.Enabled = btnRemove.Enabled = btnSelAll.Enabled = btnDeselAll.Enabled = btnExport.Enabled = (comboBoxEx1.SelectedItem != null);

            if (comboBoxEx1.SelectedItem == null)
            {
                return;
            }

            LoadValues(_infos[comboBoxEx1.SelectedItem.ToString()]);

            
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {

            if (comboBoxEx1.SelectedItem != null &&
                comboBoxEx1.SelectedItem.ToString() != "")
            {
                _infos.Remove(comboBoxEx1.SelectedItem.ToString());
                comboBoxEx1.Items.Remove(comboBoxEx1.SelectedItem);


                // The combo box is sorted, so Items[0] is the alphabetically first remaining name;
                // selecting it raises SelectedIndexChanged and loads its checkboxes.
                if (comboBoxEx1.Items.Count > 0)
                {
                    comboBoxEx1.SelectedItem = comboBoxEx1.Items[0];
                }
                else
                {
                    // When no name is left, the handler is called directly with nothing selected,
                    // which disables the grid and buttons.
                    comboBoxEx1_SelectedIndexChanged(this, null);
                }

            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            RenameEntity ent = new RenameEntity("", LRS.Instance["Controls", "New task configuration", "New task configuration"]);

            if (ent.ShowDialog() == DialogResult.OK)
            {
                // A duplicate name gets a warning, and nothing is added.
                if (_infos.ContainsKey(ent.GetName()) == true)
                {
                    Core.Controls.FlexMessageBox.Warning("Library", "task_conf_same_name");
                    return;
                }

                // A new configuration starts with every task selected, as a copy of lst.
                _infos.Add(ent.GetName(), new StringList(lst));

                comboBoxEx1.Items.Add(ent.GetName());
                // Selecting the new name raises SelectedIndexChanged, so every row appears
                // checked.
                comboBoxEx1.SelectedItem = ent.GetName();
            }
        }

        private void flexflexGrid1_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            e.Style.ImageAlign = ImageAlignEnum.CenterCenter;

            if (e.Row == 0) // fixed
            {
                return;
            }

            if (e.Col == 1)
            {
                e.Style.ImageAlign = ImageAlignEnum.LeftCenter;
                e.Image = GetRowImage(e.Row);
            }

            e.DrawCell(DrawCellFlags.All);
        }

        private void FlexFlexGrid1AfterEdit(object sender, RowColEventArgs e)
        {
            if (comboBoxEx1.SelectedItem == null)
            {
                return;
            }
            
            Row row = _flexFlexGrid1.Rows[e.Row];

            // Column 0 holds the checkbox; checking adds the row's entry to the selected
            // configuration, and unchecking removes it.
            if ((bool)row[0] == true)
            {
                _infos[comboBoxEx1.SelectedItem.ToString()].Add(row.UserData.ToString());
            }
            else
            {
                _infos[comboBoxEx1.SelectedItem.ToString()].Remove(row.UserData.ToString());
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container holds the form's components, such as the language resource
            // helper, so they are released with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the grid's column layout and style come from the form's
        /// resources, the combo box is sorted, and OK and Cancel close the dialog through their
        /// DialogResult values.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskFilterForm));
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.comboBoxEx1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.btnImport = new DevComponents.DotNetBar.ButtonX();
            this.btnDeselAll = new DevComponents.DotNetBar.ButtonX();
            this.btnRemove = new DevComponents.DotNetBar.ButtonX();
            this.btnSelAll = new DevComponents.DotNetBar.ButtonX();
            this.btnAdd = new DevComponents.DotNetBar.ButtonX();
            this.btnExport = new DevComponents.DotNetBar.ButtonX();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.helpProvider1 = new QUADATO.Harness.Core.FlexHelpProvider();
            this._flexFlexGrid1 = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._flexFlexGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(335, 507);
            this.langRes1.SetLRSable(this.btnCancel, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Tooltip = "Cancel all changes and quit";
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(247, 507);
            this.langRes1.SetLRSable(this.btnOk, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(82, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.Tooltip = "Accept changes and quit";
            // 
            // comboBoxEx1
            // 
            this.comboBoxEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEx1.DisplayMember = "Text";
            this.comboBoxEx1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx1.FormattingEnabled = true;
            this.comboBoxEx1.ItemHeight = 15;
            this.comboBoxEx1.Location = new System.Drawing.Point(12, 28);
            this.langRes1.SetLRSable(this.comboBoxEx1, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.comboBoxEx1.Name = "comboBoxEx1";
            this.comboBoxEx1.Size = new System.Drawing.Size(291, 21);
            this.comboBoxEx1.Sorted = true;
            this.comboBoxEx1.TabIndex = 2;
            this.comboBoxEx1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx1_SelectedIndexChanged);
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(12, 52);
            this.langRes1.SetLRSable(this.labelX1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(30, 16);
            this.labelX1.TabIndex = 5;
            this.labelX1.Text = "Tasks";
            // 
            // labelX2
            // 
            this.labelX2.AutoSize = true;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(12, 8);
            this.langRes1.SetLRSable(this.labelX2, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(67, 16);
            this.labelX2.TabIndex = 5;
            this.labelX2.Text = "Configuration";
            // 
            // btnImport
            // 
            this.btnImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnImport.Image = Properties.Resources._16_Open;
            this.btnImport.Location = new System.Drawing.Point(395, 28);
            this.langRes1.SetLRSable(this.btnImport, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(27, 21);
            this.btnImport.TabIndex = 1;
            this.btnImport.Tooltip = "Import previously saved configurations";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnDeselAll
            // 
            this.btnDeselAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDeselAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeselAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDeselAll.Image = Properties.Resources._16_UncheckAll;
            this.btnDeselAll.Location = new System.Drawing.Point(40, 507);
            this.langRes1.SetLRSable(this.btnDeselAll, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnDeselAll.Name = "btnDeselAll";
            this.btnDeselAll.AccessibleName = "btnDeselAll";
            this.btnDeselAll.Size = new System.Drawing.Size(27, 21);
            this.btnDeselAll.TabIndex = 4;
            this.btnDeselAll.Tooltip = "Deselect all";
            this.btnDeselAll.Click += new System.EventHandler(this.btnDeselAll_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRemove.Image = Properties.Resources._16_Delete;
            this.btnRemove.Location = new System.Drawing.Point(335, 28);
            this.langRes1.SetLRSable(this.btnRemove, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(27, 21);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Tooltip = "Remove selected configuration";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnSelAll
            // 
            this.btnSelAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSelAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSelAll.Image = Properties.Resources._16_CheckAll;
            this.btnSelAll.Location = new System.Drawing.Point(12, 507);
            this.langRes1.SetLRSable(this.btnSelAll, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnSelAll.Name = "btnSelAll";
            this.AccessibleName = "btnSelAll";
            this.btnSelAll.Size = new System.Drawing.Size(27, 21);
            this.btnSelAll.TabIndex = 4;
            this.btnSelAll.Tooltip = "Select all";
            this.btnSelAll.Click += new System.EventHandler(this.btnSelAll_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAdd.Image = Properties.Resources._16_Add;
            this.btnAdd.Location = new System.Drawing.Point(307, 28);
            this.langRes1.SetLRSable(this.btnAdd, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(27, 21);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Tooltip = "Add new configuration";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnExport
            // 
            this.btnExport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnExport.Image = Properties.Resources._16_Save;
            this.btnExport.Location = new System.Drawing.Point(367, 28);
            this.langRes1.SetLRSable(this.btnExport, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(27, 21);
            this.btnExport.TabIndex = 1;
            this.btnExport.Tooltip = "Export all configurations";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "TaskFilterForm";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.langRes1.SetLRSable(this.openFileDialog1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            // 
            // saveFileDialog1
            // 
            this.langRes1.SetLRSable(this.saveFileDialog1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            // 
            // helpProvider1
            // 
            this.langRes1.SetLRSable(this.helpProvider1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            // 
            // _flexFlexGrid1
            // 
            this._flexFlexGrid1.AllowDeselect = true;
            this._flexFlexGrid1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this._flexFlexGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._flexFlexGrid1.BackColor = System.Drawing.Color.WhiteSmoke;
            this._flexFlexGrid1.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this._flexFlexGrid1.ColumnInfo = resources.GetString("_flexFlexGrid1.ColumnInfo");
            this._flexFlexGrid1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this._flexFlexGrid1.ExtendLastCol = true;
            this._flexFlexGrid1.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this._flexFlexGrid1.IsControlInvalid = false;
            this._flexFlexGrid1.Location = new System.Drawing.Point(12, 72);
            this.langRes1.SetLRSable(this._flexFlexGrid1, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this._flexFlexGrid1.Name = "_flexFlexGrid1";
            this._flexFlexGrid1.Rows.DefaultSize = 18;
            this._flexFlexGrid1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this._flexFlexGrid1.Size = new System.Drawing.Size(410, 427);
            this._flexFlexGrid1.StyleInfo = resources.GetString("_flexFlexGrid1.StyleInfo");
            this._flexFlexGrid1.TabIndex = 3;
            // 
            // TaskFilterForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 542);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.btnDeselAll);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnSelAll);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this._flexFlexGrid1);
            this.Controls.Add(this.comboBoxEx1);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnExport);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.helpProvider1.SetHelpKeyword(this, "wsp_task_list.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.helpProvider1.SetHelpString(this, "wsp_task_list.htm");
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.Name = "TaskFilterForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TaskFilterForm";
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._flexFlexGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
