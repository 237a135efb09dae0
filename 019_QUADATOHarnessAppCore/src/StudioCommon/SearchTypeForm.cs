/*
 * Shows a dialog whose grid lists enum values as checkable rows. LoadItems fills the grid, and the
 * user ticks rows directly or with the select-all and deselect-all buttons. SelectedVals then
 * reads the ticked rows back as OCC_TYPE values. Each data row keeps its enum value in UserData,
 * its check state in column 0, an optional icon in column 1 and a localized name in column 2.
 * Icons are drawn in the owner-draw handler from imgList, filled through ImgStreamer, at the index
 * IconIndexFunct returns for the row's value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.Properties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.ProjectCore;
using StdControls = QUADATO.Harness.Primitives.StdControls;
using LrsSystem = QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.AppCore.StudioCommon
{
    public class SearchTypeForm<TEnum> : Form
    {
        /// <summary>
        /// Maps a row's value to an index in imgList; while it is null, column 1 is drawn without
        /// an image.
        /// </summary>
        public Func<OCC_TYPE, int> IconIndexFunct;
        #region WINDOWS FORM 

        private IContainer components;
        private TableLayoutPanel layoutPanel;
        private StdControls.ButtonStd btnOK;
        private StdControls.ButtonStd btnCancel;

        private StdControls.ButtonStd btnSelAll;
        private  StdControls.ButtonStd btnDeselAll;

        protected ImageList imgList;
        private FlexFlexGrid flexType;

        private LangRes langRes1;

        /// <summary>
        /// Replaces the images in imgList, so the indexes returned by IconIndexFunct refer to the
        /// images supplied here.
        /// </summary>
        public ImageListStreamer ImgStreamer
        {
            get
            {
                return imgList.ImageStream;
            }
            set
            {
                imgList.ImageStream = value;
            }
        }

        #endregion

        #region INIT
        
        /// <summary>
        /// The texts looked up through LRS here replace the literal texts that InitializeComponent
        /// assigned to the column and buttons.
        /// </summary>
        public SearchTypeForm()
        {
            InitializeComponent();
            
            BackColor = Primitives.Utils.ControlUtils.GetFormBGColor();

            // Column 1 is typed as Image so its cells hold icons rather than text; the actual
            // picture is supplied only while the cell is drawn.
            flexType.Cols[1].DataType = typeof(Image);

            flexType.Cols[2].Caption = Singleton<LRS>.Instance["Controls", "objectType", "Object type"];

            btnOK.Text = Singleton<LRS>.Instance["Controls", "btnOk", "OK"];
            btnCancel.Text = Singleton<LRS>.Instance["Controls", "btnCancel", "Cancel"];

            btnSelAll.Tooltip = Singleton<LRS>.Instance["Controls", "Check_all", "Select all"];
            btnDeselAll.Tooltip = Singleton<LRS>.Instance["Controls", "UnCheck_all", "Deselect all"];
        }
        #endregion

        #region HANDLERS
      

        private void btnSelAll_Click(object sender, EventArgs e)
        {
            // Starting at Rows.Fixed skips the header row, which the designer leaves as the only
            // row (Rows.Count = 1).
            for (int r = flexType.Rows.Fixed; r < flexType.Rows.Count; r++)
            {
                flexType.Rows[r][0] = true;
            }
        }

        private void btnDeselAll_Click(object sender, EventArgs e)
        {
            for (int r = flexType.Rows.Fixed; r < flexType.Rows.Count; r++)
            {
                flexType.Rows[r][0] = false;
            }
        }

        #endregion

        #region PUBLIC
   
        public List<OCC_TYPE> SelectedVals()
        {
            List<OCC_TYPE> ret = new List<OCC_TYPE>();

            // Rows are matched by UserData, not by their displayed text, so sorting and
            // translation do not change the result; with three rows and the first and third
            // ticked, the list holds those two values in the current grid order.
            for (int r = flexType.Rows.Fixed; r < flexType.Rows.Count; r++)
            {
                if ((bool) flexType.Rows[r][0])
                {
                    ret.Add((OCC_TYPE)flexType.Rows[r].UserData);
                }
            }

            return ret;
        }

        public void LoadItems(List<TEnum> lst, List<TEnum> preselected, string lrsNamespace)
        {
            // A null list means every value of TEnum; preselected has no such default and must not
            // be null, since Contains is called on it.
            if (lst == null)
                lst = new List<TEnum>((TEnum[])Enum.GetValues(typeof(TEnum)));

            foreach (var type in lst)
            {
                // Rows are appended, so a second call adds to the existing rows instead of
                // replacing them.
                Row r = flexType.Rows.Add();

                r[0] = preselected.Contains(type);
                r[2] = Singleton<LRS>.Instance.GetEnum(lrsNamespace, type);
                r.UserData = type;
            }

            // Sorting on column 2 orders the rows by their translated names rather than by enum
            // order; UserData moves with each row.
            flexType.Sort(SortFlags.Ascending, 2);
            flexType.ScaleRows(true);
        } 

        #endregion

        #region CUSTOM DRAWING

        private void FlexType_OnOwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            e.Style.ImageAlign = ImageAlignEnum.CenterCenter;

            // The header row keeps the centered image alignment set above and is left for the grid
            // to draw itself.
            if (e.Row == 0)
                return;
            
                if (e.Col == 1)
                {
                    e.Style.ImageAlign = ImageAlignEnum.LeftCenter;
                    // The index comes from the row's stored value, so the icon follows the row
                    // after sorting.
                    if (IconIndexFunct != null)
                    {
                        e.Image = imgList.Images[IconIndexFunct((OCC_TYPE)flexType.Rows[e.Row].UserData)];
                    }
                }
                
                // Draws the cell with the adjusted alignment and image.
                e.DrawCell(DrawCellFlags.All);
        }

        #endregion

        #region WINDOWS FORM CODE
        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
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
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof (SearchTypeForm<TEnum>));
            layoutPanel = new TableLayoutPanel();
            btnOK = new StdControls.ButtonStd();
            btnCancel = new StdControls.ButtonStd();
            btnSelAll = new StdControls.ButtonStd();
            btnDeselAll = new StdControls.ButtonStd();
            langRes1 = new LangRes(components);
            flexType = new FlexFlexGrid();
            imgList = new ImageList(components);
            ((ISupportInitialize)langRes1).BeginInit();
            ((ISupportInitialize)flexType).BeginInit();
            SuspendLayout();
            // 
            // layoutPanel
            // 
            layoutPanel.Location = new System.Drawing.Point(0, 0);
            langRes1.SetLRSable(layoutPanel, LrsSystem.LRSOption.Translate);
            layoutPanel.Name = "layoutPanel";
            layoutPanel.Size = new System.Drawing.Size(200, 100);
            layoutPanel.TabIndex = 0;
            // 
            // btnOK
            // 
            btnOK.AccessibleRole = AccessibleRole.PushButton;
            btnOK.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            btnOK.ColorTable = eButtonColor.OrangeWithBackground;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.IsControlInvalid = false;
            btnOK.Location = new System.Drawing.Point(126, 530);
            langRes1.SetLRSable(btnOK, LrsSystem.LRSOption.Translate);
            btnOK.Name = "btnOk";
            btnOK.Size = new System.Drawing.Size(82, 23);
            btnOK.Style = eDotNetBarStyle.StyleManagerControlled;
            btnOK.TabIndex = 1;
            btnOK.Text = "Ok";
            btnOK.Tooltip = "Accept changes and quit";
            // 
            // btnCancel
            // 
            btnCancel.AccessibleRole = AccessibleRole.PushButton;
            btnCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            btnCancel.ColorTable = eButtonColor.OrangeWithBackground;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.IsControlInvalid = false;
            btnCancel.Location = new System.Drawing.Point(220, 530);
            langRes1.SetLRSable(btnCancel, LrsSystem.LRSOption.Translate);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(82, 23);
            btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            btnCancel.TabIndex = 0;
            btnCancel.Text = "Cancel";
            btnCancel.Tooltip = "Cancel all changes and quit";
            // 
            // btnSelAll
            // 
            btnSelAll.AccessibleRole = AccessibleRole.PushButton;
            btnSelAll.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            btnSelAll.ColorTable = eButtonColor.OrangeWithBackground;
            btnSelAll.Image = Resources._16_CheckAll;
            btnSelAll.IsControlInvalid = false;
            btnSelAll.Location = new System.Drawing.Point(12, 530);
            langRes1.SetLRSable(btnSelAll, LrsSystem.LRSOption.Translate);
            btnSelAll.Name = "btnSelAll";
            btnSelAll.Size = new System.Drawing.Size(27, 23);
            btnSelAll.Style = eDotNetBarStyle.StyleManagerControlled;
            btnSelAll.TabIndex = 4;
            btnSelAll.Tooltip = "Select all";
            btnSelAll.Click += btnSelAll_Click;
            // 
            // btnDeselAll
            // 
            btnDeselAll.AccessibleName = "btnDeselAll";
            btnDeselAll.AccessibleRole = AccessibleRole.PushButton;
            btnDeselAll.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            btnDeselAll.ColorTable = eButtonColor.OrangeWithBackground;
            btnDeselAll.Image = Resources._16_UncheckAll;
            btnDeselAll.IsControlInvalid = false;
            btnDeselAll.Location = new System.Drawing.Point(40, 530);
            langRes1.SetLRSable(btnDeselAll, LrsSystem.LRSOption.Translate);
            btnDeselAll.Name = "btnDeselAll";
            btnDeselAll.Size = new System.Drawing.Size(27, 23);
            btnDeselAll.Style = eDotNetBarStyle.StyleManagerControlled;
            btnDeselAll.TabIndex = 4;
            btnDeselAll.Tooltip = "Deselect all";
            btnDeselAll.Click += btnDeselAll_Click;
            // 
            // langRes1
            // 
            langRes1.ControlClass = "SearchTypeForm";
            langRes1.Namespace = "Controls";
            langRes1.Parent = this;
            // 
            // flexType
            // 
            flexType.AllowDeselect = true;
            flexType.AllowDragging = AllowDraggingEnum.None;
            flexType.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            flexType.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            flexType.ColumnInfo = "3,0,0,0,0,85,Columns:0{Width:20;AllowSorting:False;AllowDragging:False;AllowResizing:False;Style:\"ComboList: \"\"...\"\"; DataType: System.Boolean; TextAlign: LeftCenter; ImageAlign: CenterCenter; \";}\t1{Width:19;AllowDragging:False;AllowResizing:False;AllowEditing:False;Style:\"\";}\t2{AllowDragging:False;AllowResizing:False;AllowEditing:False;Style:\"DataType: System.String; TextAlign: LeftCenter;\";}";
            flexType.DoNotUseAlternate = false;
            flexType.DrawMode = DrawModeEnum.OwnerDraw;
            flexType.ExtendLastCol = true;
            flexType.FocusRect = FocusRectEnum.None;
            flexType.IsControlInvalid = false;
            flexType.Location = new System.Drawing.Point(12, 12);
            langRes1.SetLRSable(flexType, LrsSystem.LRSOption.Translate);
            flexType.Name = "flexType";
            flexType.Rows.Count = 1;
            flexType.Rows.DefaultSize = 18;
            flexType.SelectionMode = SelectionModeEnum.ListBox;
            flexType.Size = new System.Drawing.Size(290, 506);
            flexType.TabIndex = 3;
            flexType.OwnerDrawCell += FlexType_OnOwnerDrawCell;
            // 
            // SearchTypeForm
            // 
            AcceptButton = btnOK;
            AccessibleName = "btnSelAll";
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ShowIcon = false;
            ClientSize = new System.Drawing.Size(314, 565);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(btnSelAll);
            Controls.Add(btnDeselAll);
            Controls.Add(flexType);
            langRes1.SetLRSable(this, LrsSystem.LRSOption.Translate);
            MinimumSize = new System.Drawing.Size(270, 300);
            Name = "SearchTypeForm";
            Text = "SearchTypeForm";
            ((ISupportInitialize)langRes1).EndInit();
            ((ISupportInitialize)flexType).EndInit();
            ResumeLayout(false);

        }

        #endregion WINDOWS FORM CODE
        
    }
}
