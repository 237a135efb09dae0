/*
 * Report settings dialog for surface protection reports that adds no controls of its own. It only
 * resizes the inherited galtaNexColumns, moves btnCancel and sets the dialog size and help topic,
 * and leaves loading and saving of settings to GaltaNexBase.
 */
namespace QUADATO.Harness.ProjectCore.Reports.Formaters.Editors
{
	using System.ComponentModel;

	using QUADATO.Harness.ProjectCore.Report;

	/// <summary>
	/// Report settings editor for surface protection reports.
	/// </summary>
	public class GaltaNexSurfProt : GaltaNexBase
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		/// <inheritdoc/>
		public GaltaNexSurfProt() => this.InitializeComponent();

		/// <inheritdoc/>
		public GaltaNexSurfProt(ReportFormater formater)
			: base(formater)
		{
			this.InitializeComponent();
		}

		/// <inheritdoc/>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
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

		private void InitializeComponent()
		{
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
			// GaltaNexSurfProt
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(584, 462);
			this.helpProvider1.SetHelpKeyword(this, "REP_Report_Settings.htm");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider1.SetHelpString(this, "REP_Report_Settings.htm");
			this.Name = "GaltaNexSurfProt";
			this.helpProvider1.SetShowHelp(this, true);
			this.Text = "Report settings";
			this.ResumeLayout(false);
		}
	}
}
