using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Import;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.PlatformCore.ProjectImport;

using QUADATO.Harness.Primitives.Grids.FlexGrid.Binding;
namespace QUADATO.Harness.Designer.Forms.P8ProjectImportCtrls
{
    public class P8ImportProjectFilter : UserControl, IOrderableControl, IValidateUserControl
    {
        private FlexBinding<ImportFilterViewModelHarness> _bindingHarnesses;

        private FlexBinding<ImportFilterViewModelLayoutSpace> _bindingLayoutSpaces;

        private bool _editGrid;

        private System.ComponentModel.IContainer components;
        private QUADATO.Harness.Designer.Controls.P8ImportPanel p8ImportPanel1;
        private System.Windows.Forms.TabControl tabControl1;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblHarness;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkAllHarnesses;
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid flxHarness;
        private System.Windows.Forms.TabPage tabHarnesses;
        private System.Windows.Forms.TabPage tabLayoutSpaces;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkDirectConnections;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkUnassignedToHarness;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblLayoutSpaces;
        private SelectLayoutSpacesCtrl selectLayoutSpacesCtrl;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnLine;

        private ObservableCollection<ImportFilterViewModelHarness> HarnessesRows { get; set; }
        private ObservableCollection<ImportFilterViewModelLayoutSpace> LayoutSpacesRows { get; set; }



        /// <summary>
        /// Creates new instance of object P8ImportProjectFilter
        /// </summary>
        /// <param name="importFilter"></param>
        public P8ImportProjectFilter(ProjectImportFilter importFilter)
        {
            HarnessesRows = new ObservableCollection<ImportFilterViewModelHarness>();
            LayoutSpacesRows = new ObservableCollection<ImportFilterViewModelLayoutSpace>();
            InitializeComponent();
            SetControls(importFilter ?? new ProjectImportFilter());
            selectLayoutSpacesCtrl.Location = new System.Drawing.Point(0, 0);
            selectLayoutSpacesCtrl.Size = tabLayoutSpaces.Size;
            tabLayoutSpaces.SizeChanged += (sender, args) => 
            {
                selectLayoutSpacesCtrl.Size = tabLayoutSpaces.Size;
            };
            selectLayoutSpacesCtrl.Size = tabLayoutSpaces.Size;
            selectLayoutSpacesCtrl.SelectAllLayoutSpacesCheckedChanged += SelectAllLayoutSpacesCheckedChanged;
        }

        private void SelectAllLayoutSpacesCheckedChanged(object sender1, EventArgs eventArgs)
        {
            bool isChecked = selectLayoutSpacesCtrl.SelectAllLayoutSpaces == System.Windows.Forms.CheckState.Checked;
            foreach (var vm in _bindingLayoutSpaces.Data)
            {
                vm.IsIncluded = isChecked;
            }

        }


        void SetControls(ProjectImportFilter importFilter)
        {
            this.tabHarnesses.Text = Singleton<LRS>.Instance["Controls", $"{nameof(P8ImportProjectFilter)}.{this.tabHarnesses.Name}", "Harnesses"];
            this.chkAllHarnesses.Text = Singleton<LRS>.Instance["Controls", $"{nameof(P8ImportProjectFilter)}.{this.chkAllHarnesses.Name}", "All harnesses"];
            this.lblHarness.Text = Singleton<LRS>.Instance["Controls", $"{nameof(P8ImportProjectFilter)}.{this.lblHarness.Name}", "Select harness:"];
            this.chkUnassignedToHarness.Text = Singleton<LRS>.Instance["Controls", $"{nameof(P8ImportProjectFilter)}.{this.chkUnassignedToHarness.Name}", "Include objects unassigned to any harness"];
            this.chkDirectConnections.Text = Singleton<LRS>.Instance["Controls", $"{nameof(P8ImportProjectFilter)}.{this.chkDirectConnections.Name}", "Include direct connections"];
            this.lblLayoutSpaces.Text = Singleton<LRS>.Instance["Controls", $"{nameof(P8ImportProjectFilter)}.{this.lblLayoutSpaces.Name}", "#lblLayoutSpaces"];
            this.tabLayoutSpaces.Text = Singleton<LRS>.Instance["Controls", $"{nameof(P8ImportProjectFilter)}.{this.tabLayoutSpaces.Name}", "#tabLayoutSpaces"];
            flxHarness.ExtendLastCol = true;
            flxHarness.AllowAddNew = false;
            flxHarness.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            flxHarness.AllowDelete = false;
            flxHarness.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            chkAllHarnesses.Enabled = flxHarness.Rows.Count > 1;
            chkAllHarnesses.CheckValueChanged += chkAllHarnesses_checkValueChanged;

            chkDirectConnections.Checked = importFilter.IncludeDirectConnections;
            chkUnassignedToHarness.Checked = importFilter.IncludeObjectsNotInHarness;
        }

        /// <summary>
        /// Fires when this control will be created.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            _bindingHarnesses = new FlexBinding<ImportFilterViewModelHarness>()
                   .BindGrid(flxHarness)
                   .BindData(HarnessesRows);
            _bindingLayoutSpaces = new FlexBinding<ImportFilterViewModelLayoutSpace>()
                .BindGrid(selectLayoutSpacesCtrl.LayoutSpacesGrid)
                .BindData(LayoutSpacesRows);
        }

        /// <summary>
        /// Order of this control.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Returns if this control is valid
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Returns selected Harnesses
        /// </summary>
        /// <returns></returns>
        public List<string> GetSelectedHarnesses()
        {
            return FilterViewModelsHarnesses.Where(vm => vm.IsIncluded).Select(vm => vm.Harness).ToList();
        }

        public List<string> GetSelectedLayoutSpaces()
        {
            return FilterViewModelsLayoutSpaces.Where(vm => vm.IsIncluded).Select(vm => vm.LayoutSpace).ToList();
        }

        /// <summary>
        /// Fill Advenced filtering options
        /// </summary>
        /// <param name="importFilter"></param>
        public void FillAdvancedFilteringOptions(ProjectImportFilter importFilter)
        {
            importFilter.IncludeDirectConnections = IncludeDirectConnections;
            importFilter.IncludeObjectsNotInHarness = IncludeObjectsUnassignedToWireHarness;
        }

        public void ReloadViewModels(List<ImportFilterViewModelHarness> harnesses, List<ImportFilterViewModelLayoutSpace> layoutSpaces)
        {
            _editGrid = true;
            HarnessesRows.Clear();
            HarnessesRows.AddRange(harnesses);
            LayoutSpacesRows.Clear();
            LayoutSpacesRows.AddRange(layoutSpaces);
            harnesses.ForEach(vm => vm.PropertyChanged += _viewModel_PropertyChanged);
            chkAllHarnesses.CheckState = GetCheckBoxSelectAllValue(harnesses);
            layoutSpaces.ForEach(vm => vm.PropertyChanged += _viewModel_PropertyChanged);
            selectLayoutSpacesCtrl.SetAllLayoutSpacesWithKillEvents(GetCheckBoxSelectAllValue(FilterViewModelsLayoutSpaces));
            _editGrid = false;
        }

        private void chkAllHarnesses_checkValueChanged(object sender, EventArgs e)
        {
            if (_editGrid)
            {
                return;
            }
            _editGrid = true;
            var checkBox = (Primitives.StdControls.CheckBoxStd)sender;
            FilterViewModelsHarnesses.ForEach(vm => vm.IsIncluded = checkBox.Checked);
            _editGrid = false;
        }

        private CheckState GetCheckBoxSelectAllValue(IEnumerable<ImportFilterViewModel> viewModels)
        {
            bool valAll = viewModels.Any();
            bool valNone = true;
            foreach (ImportFilterViewModel vm in viewModels)
            {
                if (!valAll && !valNone)
                {
                    return CheckState.Indeterminate;
                }
                if (vm.IsIncluded)
                {
                    valNone = false;
                }
                if (!vm.IsIncluded){
                    valAll = false;
                }
            }
            if (valAll)
            {
                return CheckState.Checked;
            }
            if (valNone)
            {
                return CheckState.Unchecked;
            }
            return CheckState.Indeterminate;
        }

        private void _viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (_editGrid)
            {
                return;
            }
            _editGrid = true;
            if (e.PropertyName == nameof(ImportFilterViewModel.IsIncluded))
            {
                if (!(sender is ImportFilterViewModel vm))
                {
                    return;
                }
                chkAllHarnesses.CheckState = GetCheckBoxSelectAllValue(FilterViewModelsHarnesses);
                selectLayoutSpacesCtrl.SetAllLayoutSpacesWithKillEvents(GetCheckBoxSelectAllValue(FilterViewModelsLayoutSpaces));
            }
            _editGrid = false;
        }



        private IEnumerable<ImportFilterViewModelHarness> FilterViewModelsHarnesses
        {
            get
            {
                foreach (C1.Win.C1FlexGrid.Row row in flxHarness.Rows)
                {
                    if (row.UserData is ImportFilterViewModelHarness vm)
                    {
                        yield return vm;
                    }
                }
            }
        }

        private IEnumerable<ImportFilterViewModelLayoutSpace> FilterViewModelsLayoutSpaces
        {
            get
            {
                foreach (C1.Win.C1FlexGrid.Row row in selectLayoutSpacesCtrl.LayoutSpacesGrid.Rows)
                {
                    if (row.UserData is ImportFilterViewModelLayoutSpace vm)
                    {
                        yield return vm;
                    }
                }
            }
        }

        public SelectLayoutSpacesCtrl LayoutSpacesControl { get { return selectLayoutSpacesCtrl; } }
        public bool IncludeDirectConnections { get { return chkDirectConnections.Checked; } set { chkDirectConnections.Checked = value; } }
        public bool IncludeObjectsUnassignedToWireHarness { get { return chkUnassignedToHarness.Checked; } set { chkUnassignedToHarness.Checked = value; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(P8ImportProjectFilter));
            this.p8ImportPanel1 = new QUADATO.Harness.Designer.Controls.P8ImportPanel();
            this.tabHarnesses = new System.Windows.Forms.TabPage();
            this.flxHarness = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.chkAllHarnesses = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.lblHarness = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.chkDirectConnections = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.chkUnassignedToHarness = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.tabLayoutSpaces = new System.Windows.Forms.TabPage();
            this.lblLayoutSpaces = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.selectLayoutSpacesCtrl = new SelectLayoutSpacesCtrl();
            this.btnLine = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.tabHarnesses.SuspendLayout();
            this.tabLayoutSpaces.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flxHarness)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectLayoutSpacesCtrl
            // 
            this.selectLayoutSpacesCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // p8ImportPanel1
            // 
            this.p8ImportPanel1.AutoScroll = true;
            this.p8ImportPanel1.BackColor = System.Drawing.Color.FromArgb(222, 232, 245);
            this.p8ImportPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.p8ImportPanel1.Location = new System.Drawing.Point(0, 0);
            this.p8ImportPanel1.Name = "p8ImportPanel1";
            this.p8ImportPanel1.Size = new System.Drawing.Size(486, 632);
            this.p8ImportPanel1.TabIndex = 0;
            // 
            // tabHarnesses
            // 
            this.tabHarnesses.Controls.Add(this.chkUnassignedToHarness);
            this.tabHarnesses.Controls.Add(this.flxHarness);
            this.tabHarnesses.Controls.Add(this.chkAllHarnesses);
            this.tabHarnesses.Controls.Add(this.lblHarness);
            this.tabHarnesses.Controls.Add(this.chkDirectConnections);
            this.tabHarnesses.Controls.Add(this.btnLine);
            this.tabHarnesses.Location = new System.Drawing.Point(4, 22);
            this.tabHarnesses.Name = "tabHarnesses";
            this.tabHarnesses.Padding = new System.Windows.Forms.Padding(3);
            this.tabHarnesses.Size = new System.Drawing.Size(482, 210);
            this.tabHarnesses.TabIndex = 0;
            this.tabHarnesses.Text = "Harnesses";
            this.tabHarnesses.UseVisualStyleBackColor = true;
            // 
            // flxHarness
            // 
            this.flxHarness.AllowDeselect = true;
            this.flxHarness.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flxHarness.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flxHarness.BackColor = System.Drawing.Color.Gainsboro;
            this.flxHarness.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.flxHarness.ColumnInfo = "5,0,0,0,0,90,Columns:1{AllowEditing:False;}\t2{AllowEditing:False;}\t3{AllowEditing:False;}\t4{AllowEditing:False;}\t";
            this.flxHarness.ExtendLastCol = true;
            this.flxHarness.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flxHarness.IsControlInvalid = false;
            this.flxHarness.Location = new System.Drawing.Point(14, 30);
            this.flxHarness.Name = "flxHarness";
            this.flxHarness.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.flxHarness.Size = new System.Drawing.Size(456, 80);
            this.flxHarness.StyleInfo = resources.GetString("flxHarness.StyleInfo");
            this.flxHarness.TabIndex = 12;
            // 
            // chkAllHarnesses
            // 
            this.chkAllHarnesses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkAllHarnesses.AutoSize = true;
            this.chkAllHarnesses.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkAllHarnesses.FocusCuesEnabled = false;
            this.chkAllHarnesses.IsControlInvalid = false;
            this.chkAllHarnesses.Location = new System.Drawing.Point(14, 120);
            this.chkAllHarnesses.Name = "chkAllHarnesses";
            this.chkAllHarnesses.Size = new System.Drawing.Size(89, 17);
            this.chkAllHarnesses.TabIndex = 14;
            this.chkAllHarnesses.Text = "All harnesses";
            // 
            // lblHarness
            // 
            this.lblHarness.AutoSize = true;
            this.lblHarness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblHarness.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblHarness.IsControlInvalid = false;
            this.lblHarness.Location = new System.Drawing.Point(9, 6);
            this.lblHarness.Name = "lblHarness";
            this.lblHarness.Size = new System.Drawing.Size(125, 15);
            this.lblHarness.TabIndex = 13;
            this.lblHarness.Text = "Select harness:";
            // 
            // lblLayoutSpaces
            // 
            this.lblLayoutSpaces.AutoSize = true;
            this.lblLayoutSpaces.IsControlInvalid = false;
            this.lblLayoutSpaces.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLayoutSpaces.Location = new System.Drawing.Point(9, 6);
            this.lblLayoutSpaces.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblLayoutSpaces.Name = "lblLayoutSpaces";
            this.lblLayoutSpaces.Size = new System.Drawing.Size(125, 15);
            this.lblLayoutSpaces.TabIndex = 0;
            this.lblLayoutSpaces.Text = "Select layout spaces:";
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Controls.Add(this.tabHarnesses);
            this.tabControl1.Controls.Add(this.tabLayoutSpaces);
            this.tabControl1.Location = new System.Drawing.Point(13, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(0, 0);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(490, 236);
            this.tabControl1.TabIndex = 18;
            // 
            // tabLayoutSpaces
            // 
            this.tabLayoutSpaces.Location = new System.Drawing.Point(4, 22);
            this.tabLayoutSpaces.Name = "tabLayoutSpaces";
            this.tabLayoutSpaces.Padding = new System.Windows.Forms.Padding(3);
            this.tabLayoutSpaces.Size = new System.Drawing.Size(482, 210);
            this.tabLayoutSpaces.TabIndex = 2;
            this.tabLayoutSpaces.Text = "Layout spaces";
            this.tabLayoutSpaces.UseVisualStyleBackColor = true;
            this.tabLayoutSpaces.Controls.Add(this.lblLayoutSpaces);
            this.tabLayoutSpaces.Controls.Add(this.selectLayoutSpacesCtrl);
            // 
            // chkDirectConnections
            // 
            this.chkDirectConnections.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDirectConnections.BackColor = System.Drawing.Color.Transparent;
            this.chkDirectConnections.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkDirectConnections.FocusCuesEnabled = false;
            this.chkDirectConnections.IsControlInvalid = false;
            this.chkDirectConnections.Location = new System.Drawing.Point(14, 178);
            this.chkDirectConnections.Name = "chkDirectConnections";
            this.chkDirectConnections.Size = new System.Drawing.Size(230, 15);
            this.chkDirectConnections.TabIndex = 17;
            this.chkDirectConnections.Text = "Include direct connections";
            // 
            // chkUnassignedToHarness
            // 
            this.chkUnassignedToHarness.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkUnassignedToHarness.AutoSize = true;
            this.chkUnassignedToHarness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkUnassignedToHarness.FocusCuesEnabled = false;
            this.chkUnassignedToHarness.IsControlInvalid = false;
            this.chkUnassignedToHarness.Location = new System.Drawing.Point(14, 144);
            this.chkUnassignedToHarness.Name = "chkUnassignedToHarness";
            this.chkUnassignedToHarness.Size = new System.Drawing.Size(230, 17);
            this.chkUnassignedToHarness.TabIndex = 15;
            this.chkUnassignedToHarness.Text = "Include objects unassigned to any harness";
            // 
            // btnLine
            // 
            this.btnLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLine.BackColor = System.Drawing.Color.Black;
            this.btnLine.Location = new System.Drawing.Point(14, 168);
            this.btnLine.Name = "btnLine";
            this.btnLine.Size = new System.Drawing.Size(456, 1);
            this.btnLine.TabIndex = 16;
            this.btnLine.Text = "btnLine";
            // 
            // P8ImportProjectFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "P8ImportProjectFilter";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.Size = new System.Drawing.Size(516, 453);
            this.tabHarnesses.ResumeLayout(false);
            this.tabHarnesses.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flxHarness)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
