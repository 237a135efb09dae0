/*
 * Dialog that adds one pin check box to the shared report settings of GaltaNexBase and binds it to
 * ShowPins of a ReportFormaterConnectors. Init loads the flag, OK stores it after the base
 * handler, and Default checks the box again. GaltaNexSpecialComponents runs this class's
 * constructor and InitializeComponent before its own, so the box already exists when that subclass
 * changes it.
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
	/// Report settings editor for connector reports.
	/// </summary>
	public class GaltaNexConnectors : GaltaNexBase
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// Protected so that GaltaNexSpecialComponents can relabel this box and reuse it for its own
		/// ShowPins setting.
		/// </summary>
		protected CheckBoxX chShowPins;

		/// <inheritdoc/>
		public GaltaNexConnectors() => this.InitializeComponent();

		/// <inheritdoc/>
		public GaltaNexConnectors(ReportFormater formater)
			: base(formater)
		{
			this.InitializeComponent();
		}

		/// <inheritdoc/>
		public override void Init()
		{
			base.Init();

			if (this._formater is ReportFormaterConnectors formater)
			{
                // For any other formatter type the box keeps its current state.
                this.chShowPins.Checked = formater.ShowPins;
			}
		}

		/// <inheritdoc/>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			this.chShowPins.Text = Singleton<LRS>.Instance["Report", "chShowPins", "chShowPins"];
		}

		/// <inheritdoc/>
		protected override void btnOK_Click(object sender, System.EventArgs e)
		{
			base.btnOK_Click(sender, e);

            if (this._formater is ReportFormaterConnectors formater)
			{
                formater.ShowPins = this.chShowPins.Checked;
			}
		}

		/// <inheritdoc/>
		protected override void btnDefault_Click(object sender, EventArgs e)
		{
			base.btnDefault_Click(sender, e);

			this.chShowPins.Checked = true;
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
		/// Sets up the pin box and resizes the inherited galtaNexColumns and btnCancel.
		/// SetChildIndex 0 brings a control to the front, so chShowPins, set last, lies in front of
		/// btnCancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.chShowPins = new CheckBoxX();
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
			// chShowPins
			// 
			this.chShowPins.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.chShowPins.AutoSize = true;
			this.chShowPins.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chShowPins.Location = new System.Drawing.Point(13, 370);
			this.chShowPins.Name = "chShowPins";
			this.chShowPins.Size = new System.Drawing.Size(345, 16);
			this.chShowPins.TabIndex = 2;
			this.chShowPins.Text = "Handle items with different suppliers  separately (requires update)";

			// 
			// GaltaNexConnectors
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(584, 462);
			this.Controls.Add(this.chShowPins);
			this.helpProvider1.SetHelpKeyword(this, "REP_Report_Settings.htm");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider1.SetHelpString(this, "REP_Report_Settings.htm");
			this.Name = "GaltaNexConnectors";
			this.helpProvider1.SetShowHelp(this, true);
			this.Text = "Report settings";

			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.chShowPins, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
