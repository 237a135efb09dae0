/*
 * Dialog for special component reports that reuses the pin box inherited from GaltaNexConnectors
 * and binds it to ShowPins of a ReportFormaterSpecialComponents. Each override first calls the
 * GaltaNexConnectors version, which handles ReportFormaterConnectors, and then handles its own
 * formatter type. A formatter that matches neither type leaves the box unchanged on Init and
 * unsaved on OK.
 */
namespace QUADATO.Harness.ProjectCore.Reports.Formaters.Editors
{
	using System;
	using System.ComponentModel;

	using DevComponents.DotNetBar.Controls;

	using QUADATO.Harness.Common;
	using QUADATO.Harness.Common.LrsSystem;
	using QUADATO.Harness.ProjectCore.Report;

	/// <summary>
	/// Report settings editor for special component reports.
	/// </summary>
	public class GaltaNexSpecialComponents : GaltaNexConnectors
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		/// <inheritdoc/>
		public GaltaNexSpecialComponents() => this.InitializeComponent();

		/// <inheritdoc/>
		public GaltaNexSpecialComponents(ReportFormater formater)
			: base(formater)
		{
			this.InitializeComponent();
		}

		/// <inheritdoc/>
		public override void Init()
		{
			base.Init();

			if (this._formater is ReportFormaterSpecialComponents formater)
			{
                // This overwrites whatever the base Init loaded, which can only matter if the
                // formatter also passes the ReportFormaterConnectors test.
                this.chShowPins.Checked = formater.ShowPins;
			}
		}

		/// <inheritdoc/>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// This runs after the base text assignment, so this lookup replaces the connector
			// label on the shared box.
			this.chShowPins.Text = Singleton<LRS>.Instance["Report", "chShowSpecialComponentPins", "chShowSpecialComponentPins"];
		}

		/// <inheritdoc/>
		protected override void btnOK_Click(object sender, EventArgs e)
		{
			base.btnOK_Click(sender, e);

            if (this._formater is ReportFormaterSpecialComponents formater)
			{
                formater.ShowPins = this.chShowPins.Checked;
			}
		}

		/// <inheritdoc/>
		protected override void btnDefault_Click(object sender, System.EventArgs e)
		{
			base.btnDefault_Click(sender, e);

			// This repeats the default already set by the base handler, and both leave the box
			// checked.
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
		/// chShowPins already exists here, because GaltaNexConnectors' own InitializeComponent ran in
		/// the base constructor. This one only moves, resizes and relabels it.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();

			// 
			// chShowPins
			//         
			this.chShowPins.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chShowPins.Location = new System.Drawing.Point(13, 371);
			this.chShowPins.Size = new System.Drawing.Size(125, 16);
			this.chShowPins.Text = "Show Connector Pins";

			// 
			// GaltaNexColumns
			// 
			this.galtaNexColumns.Size = new System.Drawing.Size(548, 304);

			//
			// btnCancel
			//
			this.btnCancel.Location = new System.Drawing.Point(474, 424);


			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(584, 462);
			this.helpProvider1.SetHelpKeyword(this, "REP_Report_Settings.htm");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider1.SetHelpString(this, "REP_Report_Settings.htm");
			this.Name = "GaltaNexSpecialComponents";
			this.helpProvider1.SetShowHelp(this, true);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
