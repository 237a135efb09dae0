using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.Designer.Forms
{
	public class frmP8ExchangeResult : Form
	{
		private IContainer components;
		private ButtonStd btnOk;
		private ButtonStd btnCancel;
		private GroupBoxStd grpOptions;
		private Primitives.Grids.FlexGrid.FlexFlexGrid fgInfo;
		private Primitives.Grids.FlexGrid.Binding.FlexBinding<TaskBindingModel> _bind;

		public frmP8ExchangeResult(IEnumerable<TaskInfo> tasks)
		{
			InitializeComponent();
			this.fgInfo.Load2007Style();
			BackColor = Primitives.Utils.ControlUtils.GetFormBGColor();

			_bind = new Primitives.Grids.FlexGrid.Binding.FlexBinding<TaskBindingModel> { OnAfterDataLoaded = b => b.Grid.AutoSizeCols()}.BindGrid(fgInfo)
				.BindData(tasks.Select(t => new TaskBindingModel(t)).ToList());
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (DesignMode == false) Primitives.Utils.UIFormSet.LoadForm(GetType().Name.ToString(), this);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			Primitives.Utils.UIFormSet.SaveForm(GetType().Name.ToString(), this);
			base.OnClosing(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmP8ExchangeResult));
			this.btnOk = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
			this.btnCancel = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
			this.grpOptions = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
			this.fgInfo = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
			this.grpOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fgInfo)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnOk.DialogResult = DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(298, 332);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnOk.TabIndex = 7;
			this.btnOk.Text = "Ok";
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(379, 332);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			// 
			// grpOptions
			// 
			this.grpOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.grpOptions.Controls.Add(this.fgInfo);
			this.grpOptions.DrawTitleBox = false;
			this.grpOptions.Location = new System.Drawing.Point(12, 12);
			this.grpOptions.Name = "grpOptions";
			this.grpOptions.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
			this.grpOptions.Size = new System.Drawing.Size(442, 314);
			// 
			// 
			// 
			this.grpOptions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpOptions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpOptions.Style.BorderBottomWidth = 1;
			this.grpOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpOptions.Style.BorderLeftWidth = 1;
			this.grpOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpOptions.Style.BorderRightWidth = 1;
			this.grpOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpOptions.Style.BorderTopWidth = 1;
			this.grpOptions.Style.CornerDiameter = 4;
			this.grpOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grpOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grpOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpOptions.TabIndex = 9;
			this.grpOptions.Text = "Errors and warnings";
			// 
			// fgInfo
			// 
			this.fgInfo.AllowDeselect = true;
			this.fgInfo.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.fgInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
			this.fgInfo.BackColor = System.Drawing.Color.WhiteSmoke;
			this.fgInfo.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
			this.fgInfo.ColumnInfo = "10,1,0,0,0,85,Columns:0{Width:18;}\t";
			this.fgInfo.ExtendLastCol = true;
			this.fgInfo.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
			this.fgInfo.Location = new System.Drawing.Point(13, 5);
			this.fgInfo.Name = "fgInfo";
			this.fgInfo.Rows.DefaultSize = 17;
			this.fgInfo.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
			this.fgInfo.Size = new System.Drawing.Size(413, 278);
			this.fgInfo.TabIndex = 2;
			// 
			// frmP8ExchangeResult
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(466, 367);
			this.Controls.Add(this.grpOptions);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmP8ExchangeResult";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "P8 Exchange Results";
			this.grpOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fgInfo)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
