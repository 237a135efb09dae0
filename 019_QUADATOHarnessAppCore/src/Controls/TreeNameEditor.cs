/*
 * A user control that edits one TreeNameTemplate with two parts: a label showing the UI name of
 * the template's class, and a crumb bar showing the template's items as a nested chain. Crumb
 * items call back into AddTreeNameItemToTemplate, RemoveTreeNameItemFromTemplate and
 * ReloadCrumbBar. Each change to Template.TreeNameItems ends in a full rebuild of the bar from
 * that list. The remove button asks the owning TreeNamesEditorX to delete this whole control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;
using QUADATO.Harness.AppCore.Controls.TreeNamesEditor;
using QUADATO.Harness.AppCore.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Primitives.Utils;

namespace QUADATO.Harness.AppCore.Controls
{
    public class TreeNameEditor : UserControl
    {
        /// <summary>
        /// Owning list of editors; it stays null with the parameterless constructor, and then the
        /// remove button does nothing.
        /// </summary>
        private TreeNamesEditorX _parentEditor;

        #region dNNSaveCode
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel2;
        private TreeNameCrumbBar crumbBar1;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnRemove;
        private System.Windows.Forms.Panel panel1;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblType;

        #endregion dNNSaveCode

        /// <summary>
        /// Crumb items read OccTypeName from it, and the order of its TreeNameItems is the order of
        /// the crumb chain.
        /// </summary>
        public TreeNameTemplate Template { set; get; }

        #region Construction
        public TreeNameEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Without a template the label stays empty and the bar is not built.
        /// </summary>
        public TreeNameEditor(TreeNameTemplate template, TreeNamesEditorX parentEditor) : this()
        {
            _parentEditor = parentEditor;
            Template = template;

            UvpClassInfo classInfo = null;
            if (Template != null)
            {
                classInfo = UvpClassInfo.GetClassByName(Template.OccTypeName);
            }

            lblType.Text = classInfo?.UiName ?? string.Empty;
            ReloadCrumbBar();
        }

        #endregion Construction

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            BackColor = ControlUtils.GetFormBGColor();
            crumbBar1.BackgroundStyle.BorderColor = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.DataGridView.SelectorBorder;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            _parentEditor?.DeleteControl(this);
        }

        /// <summary>
        /// Rebuilds from scratch, nesting each template item as a sub-item of the previous crumb.
        /// Items [A, B] give root &gt; A &gt; B with B selected; an empty list leaves the root
        /// selected.
        /// </summary>
        public void ReloadCrumbBar()
        {
            if (Template == null)
            {
                return;
            }

            crumbBar1.Items.Clear();

            SepPropCrumbItem crumbItem = SepPropCrumbItem.CreateRootNode(this);
            crumbBar1.Items.Add(crumbItem);

            foreach (TreeNameItem currentNameItem in Template.TreeNameItems)
            {
                SepPropCrumbItem subCrumb = SepPropCrumbItem.CreateBarItem(this, crumbItem.NameItem, currentNameItem);
                crumbItem.SubItems.Add(subCrumb);
                crumbItem = subCrumb;
            }

            //temporarily disable select dialog to select last element in crumbBar without popup
            crumbItem.OnSelectDialogEnabled = false;
            // The flag is restored straight after, so later clicks on the selected crumb open its
            // popup again.
            crumbBar1.SelectedItem = crumbItem;
            crumbItem.OnSelectDialogEnabled = true;
        }

        #region Adding and deleting TreeNameItems

        /// <summary>
        /// The same object already in the list is ignored. Otherwise the item goes right after
        /// parentItem, and a null or root parent puts it first. Example: [A, B] with parent A gives
        /// index 0 + 1 = 1, so [A, new, B]. A parent not in the list gives IndexOf -1, so index 0.
        /// </summary>
        public void AddTreeNameItemToTemplate(TreeNameItem newItem, TreeNameItem parentItem)
        {
            if (Template.TreeNameItems.Contains(newItem))
            {
                return;
            }

            if (parentItem != null && parentItem.ItemType != TreeNameItemType.Root)
            {
                Template.TreeNameItems.Insert(Template.TreeNameItems.IndexOf(parentItem) + 1, newItem);
            }
            else
            {
                Template.TreeNameItems.Insert(0, newItem);
            }

            ReloadCrumbBar();
        }

        public void RemoveTreeNameItemFromTemplate(TreeNameItem itemToRemove)
        {
            // The rebuild after removal re-chains the remaining items, so the crumbs after the
            // removed one move up a level.
            Template.TreeNameItems.Remove(itemToRemove);
            ReloadCrumbBar();
        }

        #endregion Adding and deleting TreeNameItems

        /// <summary>
        /// Returns the screen point just below the bar's bottom-left corner; crumbItem is not used.
        /// </summary>
        public Point GetPopupPosition(SepPropCrumbItem crumbItem)
        {
            var hOffset = crumbBar1.Height;
            var wOffset = 0;
            return crumbBar1.PointToScreen(new Point(wOffset, hOffset));
        }

        #region dNNSaveCode
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the container's components are disposed here; the child controls go with base
            // disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnRemove = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.crumbBar1 = new TreeNameCrumbBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblType = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.btnRemove);
            this.panel2.Controls.Add(this.crumbBar1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 26);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(2);
            this.panel2.Size = new System.Drawing.Size(340, 26);
            this.panel2.TabIndex = 1;
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemove.ColorTable = (DevComponents.DotNetBar.eButtonColor)3;
            this.btnRemove.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRemove.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Delete;
            this.btnRemove.IsControlInvalid = false;
            this.btnRemove.Location = new System.Drawing.Point(316, 2);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(22, 22);
            this.btnRemove.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // crumbBar1
            // 
            this.crumbBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            // 
            // 
            // 
            this.crumbBar1.BackgroundStyle.Class = "CrumbBarBackgroundKey";
            this.crumbBar1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.crumbBar1.ContainerControlProcessDialogKey = true;
            this.crumbBar1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.crumbBar1.Location = new System.Drawing.Point(2, 2);
            this.crumbBar1.Name = "crumbBar1";
            this.crumbBar1.PathSeparator = ";";
            this.crumbBar1.Size = new System.Drawing.Size(308, 22);
            this.crumbBar1.Style = (DevComponents.DotNetBar.eCrumbBarStyle)4;
            this.crumbBar1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.lblType);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2);
            this.panel1.Size = new System.Drawing.Size(340, 26);
            this.panel1.TabIndex = 0;
            // 
            // lblType
            // 
            this.lblType.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblType.IsControlInvalid = false;
            this.lblType.Location = new System.Drawing.Point(2, 2);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(336, 22);
            this.lblType.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.lblType.TabIndex = 0;
            this.lblType.Text = "General";
            // 
            // TreeNameEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Margin = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.MinimumSize = new System.Drawing.Size(200, 44);
            this.Name = "TreeNameEditor";
            this.Size = new System.Drawing.Size(340, 52);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion dNNSaveCode
        #endregion
    }
}
