// Added for the build (no file of the first commit holds it): the settings editor of the bill of
// materials report (ReportFormaterBOM.CreateEditor). Like the surface protection editor it adds no
// options of its own to the base report editor: the column list and the buttons.
namespace QUADATO.Harness.ProjectCore.Reports.Formaters.Editors
{
	using System.ComponentModel;

	using QUADATO.Harness.ProjectCore.Report;

	/// <summary>
	/// Report settings editor for bill of materials reports.
	/// </summary>
	public class EdRBOM : GaltaNexBase
	{
		private IContainer components;

		public EdRBOM() => this.InitializeComponent();

		public EdRBOM(ReportFormater formater)
			: base(formater)
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.galtaNexColumns.Size = new System.Drawing.Size(548, 304);
			this.btnCancel.Location = new System.Drawing.Point(474, 424);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(584, 462);
			this.helpProvider1.SetHelpKeyword(this, "REP_Report_Settings.htm");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider1.SetHelpString(this, "REP_Report_Settings.htm");
			this.Name = "EdRBOM";
			this.helpProvider1.SetShowHelp(this, true);
			this.Text = "Report settings";
			this.ResumeLayout(false);
		}
	}
}
