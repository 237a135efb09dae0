/*
 * Dialog that edits the cable and cable-content switches of a wire list formatter, on top of the
 * shared settings of GaltaNexBase. Init copies ShowCableContent and ShowCables into the two boxes,
 * OK writes them back after the base handler and picks the sort type, and Default checks both
 * boxes. All formatter access is guarded by a ReportFormaterWireList type test, so other
 * formatters leave the boxes and settings untouched.
 */
namespace QUADATO.Harness.ProjectCore.Reports.Formaters.Editors
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using DevComponents.DotNetBar.Controls;

	using QUADATO.Harness.Common;
	using QUADATO.Harness.Common.LrsSystem;
	using QUADATO.Harness.ProjectCore.Report;

	/// <summary>
	/// Report settings editor for wire list reports.
	/// </summary>
	public class GaltaNexWires : GaltaNexBase
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		private CheckBoxX chShowCables;
		private CheckBoxX chShowCableContent;

		/// <inheritdoc/>
		public GaltaNexWires() => this.InitializeComponent();

		/// <inheritdoc/>
		public GaltaNexWires(ReportFormater formater)
			: base(formater)
		{
			this.InitializeComponent();
		}

		/// <inheritdoc/>
		public override void Init()
		{
			base.Init();

			if (this._formater is ReportFormaterWireList formater)
			{
                this.chShowCableContent.Checked = formater.ShowCableContent;
                this.chShowCables.Checked = formater.ShowCables;
			}
		}

		/// <inheritdoc/>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			this.chShowCables.Text = Singleton<LRS>.Instance["Report", "Show_cables", "Show_cables"];
			this.chShowCableContent.Text = Singleton<LRS>.Instance["Report", "Show_cableContent", "Show_cableContent"];
		}

		/// <inheritdoc/>
		protected override void btnOK_Click(object sender, System.EventArgs e)
		{
			base.btnOK_Click(sender, e);

			if (this._formater is ReportFormaterWireList formater)
			{
                formater.ShowCableContent = this.chShowCableContent.Checked;
                formater.ShowCables = this.chShowCables.Checked;

                // Unlike the cables editor, separate grouping needs both flags. ShowCables true
                // with ShowCableContent false gives ParentGrouping, and only both true gives
                // ParentGroupingSeparated.
                if (formater.ShowCableContent && formater.ShowCables)
				{
                    formater.SortType = ReportFormater.SortingType.ParentGroupingSeparated;
				}
				else
				{
                    formater.SortType = ReportFormater.SortingType.ParentGrouping;
				}
			}
		}

		/// <inheritdoc/>
		protected override void btnDefault_Click(object sender, System.EventArgs e)
		{
			base.btnDefault_Click(sender, e);
			this.chShowCableContent.Checked = true;
			this.chShowCables.Checked = true;
		}

		/// <inheritdoc/>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (null != this.components)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The columns list is sized 546 by 323 here, and the two boxes sit at y 370 and 392.
		/// SetChildIndex 0 brings chShowCableContent, set last, to the front.
		/// </summary>
		private void InitializeComponent()
		{
			this.chShowCables = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chShowCableContent = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.SuspendLayout();

			// 
			// galtaNexColumns
			// 
			this.galtaNexColumns.Size = new System.Drawing.Size(546, 323);

			//
			// btnCancel
			//
			this.btnCancel.Location = new System.Drawing.Point(474, 425);

			// 
			// chShowCables
			// 
			this.chShowCables.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.chShowCables.AutoSize = true;
			this.chShowCables.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chShowCables.Location = new System.Drawing.Point(20, 370);
			this.chShowCables.Name = "chShowCables";
			this.chShowCables.Size = new System.Drawing.Size(81, 16);
			this.chShowCables.TabIndex = 2;
			this.chShowCables.Text = "ShowCables";

			// 
			// chShowCableContent
			// 
			this.chShowCableContent.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.chShowCableContent.AutoSize = true;
			this.chShowCableContent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chShowCableContent.Location = new System.Drawing.Point(20, 392);
			this.chShowCableContent.Name = "chShowCableContent";
			this.chShowCableContent.Size = new System.Drawing.Size(114, 16);
			this.chShowCableContent.TabIndex = 3;
			this.chShowCableContent.Text = "ShowCableContent";

			// 
			// GaltaNexWires
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(584, 462);
			this.Controls.Add(this.chShowCableContent);
			this.Controls.Add(this.chShowCables);
			this.helpProvider1.SetHelpKeyword(this, "REP_Report_Settings.htm");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider1.SetHelpString(this, "REP_Report_Settings.htm");
			this.Name = "GaltaNexWires";
			this.helpProvider1.SetShowHelp(this, true);
			this.Text = "Report settings";
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.chShowCables, 0);
			this.Controls.SetChildIndex(this.chShowCableContent, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
