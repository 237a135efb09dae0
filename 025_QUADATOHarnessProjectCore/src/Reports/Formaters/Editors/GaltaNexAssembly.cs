// The settings dialog of the assembly
// report, made like the other report dialogs: the columns and two check boxes, show sub parts and
// show attached parts.
namespace QUADATO.Harness.ProjectCore.Reports.Formaters.Editors
{
	using System;
	using System.Windows.Forms;

	using QUADATO.Harness.Common;
	using QUADATO.Harness.Common.LrsSystem;
	using QUADATO.Harness.ProjectCore.Report;

	/// <summary>
	/// Report settings editor for assembly reports.
	/// </summary>
	public class GaltaNexAssembly : GaltaNexBase
	{
		private CheckBox chShowSubParts;
		private CheckBox chShowAttached;

		public GaltaNexAssembly() => this.InitializeComponent();

		public GaltaNexAssembly(ReportFormater formater)
			: base(formater)
		{
			this.InitializeComponent();
		}

		public override void Init()
		{
			base.Init();

			// The pattern match also fails on null, so with no formater, or one of another type,
			// the boxes keep the unchecked state from InitializeComponent.
			if (this._formater is ReportFormaterAssembly formater)
			{
				this.chShowSubParts.Checked = formater.ShowSubParts;
				this.chShowAttached.Checked = formater.ShowAttached;
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// This runs once the control is created, after either constructor, and replaces the
			// placeholder texts ShowSubParts and ShowAttached that InitializeComponent sets.
			this.chShowSubParts.Text = Singleton<LRS>.Instance["Report", "Show_subparts", "Show_subparts"];
			this.chShowAttached.Text = Singleton<LRS>.Instance["Report", "Show_attached", "Show_attached"];
		}

		protected override void btnOK_Click(object sender, EventArgs e)
		{
			base.btnOK_Click(sender, e);

			// The base handler runs first; the two flags are written only to a
			// ReportFormaterAssembly, and otherwise the box states are dropped.
			if (this._formater is ReportFormaterAssembly formater)
			{
				formater.ShowSubParts = this.chShowSubParts.Checked;
				formater.ShowAttached = this.chShowAttached.Checked;
			}
		}

		/// <inheritdoc/>
		protected override void btnDefault_Click(object sender, EventArgs e)
		{
			base.btnDefault_Click(sender, e);
			// The defaults of a new assembly formater: sub parts shown, attached parts not.
			this.chShowSubParts.Checked = true;
			this.chShowAttached.Checked = false;
		}

		/// <summary>
		/// The boxes sit at y 370 and 392, 22 pixels apart, and are anchored bottom-left so they
		/// follow the bottom edge when the dialog is resized.
		/// </summary>
		private void InitializeComponent()
		{
			this.chShowSubParts = new CheckBox();
			this.chShowAttached = new CheckBox();
			this.SuspendLayout();

			this.galtaNexColumns.Size = new System.Drawing.Size(546, 323);

			this.chShowSubParts.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.chShowSubParts.AutoSize = true;
			this.chShowSubParts.Location = new System.Drawing.Point(20, 370);
			this.chShowSubParts.Name = "chShowSubParts";
			this.chShowSubParts.TabIndex = 2;
			this.chShowSubParts.Text = "ShowSubParts";

			this.chShowAttached.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.chShowAttached.AutoSize = true;
			this.chShowAttached.Location = new System.Drawing.Point(20, 392);
			this.chShowAttached.Name = "chShowAttached";
			this.chShowAttached.TabIndex = 3;
			this.chShowAttached.Text = "ShowAttached";

			this.Controls.Add(this.chShowAttached);
			this.Controls.Add(this.chShowSubParts);
			this.Name = "GaltaNexAssembly";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
