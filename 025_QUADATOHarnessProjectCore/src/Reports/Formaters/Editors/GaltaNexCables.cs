/*
 * Dialog that edits the wire and other-content switches of a cables report formatter, on top of
 * the shared settings of GaltaNexBase. Init copies ShowWires and ShowOther into the two boxes, OK
 * writes them back and derives the sort type from them, and Default resets the boxes. Each
 * override calls the base method first, and the formatter is touched only when _formater is a
 * ReportFormaterCables.
 */
namespace QUADATO.Harness.ProjectCore.Reports.Formaters.Editors
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using DevComponents.DotNetBar.Controls;

	using QUADATO.Harness.Common;
	using QUADATO.Harness.Common.LrsSystem;

	/// <summary>
	/// Report settings editor for cable reports.
	/// </summary>
	public class GaltaNexCables : GaltaNexBase
	{
		private IContainer components;
		private CheckBoxX chShowOther;
		private CheckBoxX chShowWires;

		/// <inheritdoc cref="System.Object()"/>
		public GaltaNexCables() => this.InitializeComponent();

		/// <inheritdoc/>
		public GaltaNexCables(ProjectCore.Report.ReportFormater formater)
			: base(formater)
		{
			this.InitializeComponent();
		}

		/// <inheritdoc/>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// The LRS lookups replace the designer placeholder texts once the control is created.
			this.chShowWires.Text = Singleton<LRS>.Instance["Report", "Show_wires", "Show_wires"];
			this.chShowOther.Text = Singleton<LRS>.Instance["Report", "Show_other_content", "Show_other_content"];
		}

		/// <inheritdoc/>
		public override void Init()
		{
			base.Init();

			if (this._formater is ProjectCore.Report.ReportFormaterCables formater)
			{
				this.chShowWires.Checked = formater.ShowWires;
				this.chShowOther.Checked = formater.ShowOther;
			}
		}

		/// <inheritdoc/>
		protected override void btnOK_Click(object sender, EventArgs e)
		{
			base.btnOK_Click(sender, e);

			if (this._formater is ProjectCore.Report.ReportFormaterCables formater)
			{
				formater.ShowWires = this.chShowWires.Checked;
				formater.ShowOther = this.chShowOther.Checked;

				// Plain ParentGrouping is used only when both boxes are off; for example,
				// ShowWires true with ShowOther false gives ParentGroupingSeparated.
				if (!(formater.ShowWires || formater.ShowOther))
				{
					formater.SortType = ProjectCore.Report.ReportFormater.SortingType.ParentGrouping;
				}
				else
				{
					formater.SortType = ProjectCore.Report.ReportFormater.SortingType.ParentGroupingSeparated;
				}
			}
		}

		/// <inheritdoc/>
		protected override void btnDefault_Click(object sender, EventArgs e)
		{
			base.btnDefault_Click(sender, e);

			this.chShowWires.Checked = true;
			this.chShowOther.Checked = false;
		}

		/// <inheritdoc/>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates both boxes and resizes the inherited galtaNexColumns and btnCancel.
		/// SetChildIndex 0 brings a control to the front, so chShowWires, set last, ends on top.
		/// </summary>
		private void InitializeComponent()
		{
			this.chShowOther = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chShowWires = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.SuspendLayout();

			//
			// galtaNexColumns
			//
			this.galtaNexColumns.Size = new System.Drawing.Size(548, 304);

			//
			// btnCancel
			//
			this.btnCancel.Location = new System.Drawing.Point(474, 424);

			//
			// chShowOther
			//
			this.chShowOther.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.chShowOther.AutoSize = true;
			this.chShowOther.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chShowOther.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.chShowOther.Location = new System.Drawing.Point(24, 402);
			this.chShowOther.Name = "chShowOther";
			this.chShowOther.Size = new System.Drawing.Size(114, 16);
			this.chShowOther.TabIndex = 3;
			this.chShowOther.Text = "ShowOtherContent";

			//
			// chShowWires
			//
			this.chShowWires.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.chShowWires.AutoSize = true;
			this.chShowWires.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chShowWires.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.chShowWires.Location = new System.Drawing.Point(24, 379);
			this.chShowWires.Name = "chShowWires";
			this.chShowWires.Size = new System.Drawing.Size(76, 16);
			this.chShowWires.TabIndex = 2;
			this.chShowWires.Text = "ShowWires";

			//
			// GaltaNexCables
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(232)))), ((int)(((byte)(245)))));
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(584, 462);
			this.Controls.Add(this.chShowWires);
			this.Controls.Add(this.chShowOther);
			this.helpProvider1.SetHelpKeyword(this, "REP_Report_Settings.htm");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider1.SetHelpString(this, "REP_Report_Settings.htm");
			this.Name = "GaltaNexCables";
			this.helpProvider1.SetShowHelp(this, true);
			this.Text = "Report settings";

			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.chShowOther, 0);
			this.Controls.SetChildIndex(this.chShowWires, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
