// The base of the report settings
// dialogs (GaltaNexCables, GaltaNexConnectors, GaltaNexWires, ...). It shows the report's columns
// (used and available) and OK / Cancel / Default buttons; the derived dialogs add their check boxes
// and store them on OK.
namespace QUADATO.Harness.ProjectCore.Reports.Formaters.Editors
{
	using System;
	using System.Linq;
	using System.Windows.Forms;

	using QUADATO.Harness.Common;
	using QUADATO.Harness.Common.LrsSystem;
	using QUADATO.Harness.ProjectCore.Report;

	public class GaltaNexBase : Form
	{
		/// <summary>
		/// The formater whose settings the dialog edits.
		/// </summary>
		protected ReportFormater _formater;

		protected GaltaNexColumns galtaNexColumns;
		protected Button btnOK;
		protected Button btnCancel;
		protected Button btnDefault;
		public HelpProvider helpProvider1;

		public GaltaNexBase()
		{
			this.InitializeComponent();
		}

		public GaltaNexBase(ReportFormater formater)
			: this()
		{
			_formater = formater;
		}

		/// <summary>
		/// Shows the formater's columns: the report columns as used, the others as available.
		/// </summary>
		public virtual void Init()
		{
			if (_formater == null)
				return;
			_formater.ResetColumns();
			galtaNexColumns.SetItems(_formater.RepColumns, _formater.NotUsedRepColumns);
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			btnOK.Text = Singleton<LRS>.Instance["Report", "OK", "OK"];
			btnCancel.Text = Singleton<LRS>.Instance["Report", "Cancel", "Cancel"];
			btnDefault.Text = Singleton<LRS>.Instance["Report", "Default", "Default"];
		}

		/// <summary>
		/// Stores the used columns on the formater and closes the dialog with OK.
		/// </summary>
		protected virtual void btnOK_Click(object sender, EventArgs e)
		{
			if (_formater != null)
			{
				_formater.RepColumns = galtaNexColumns.UsedItems.ToList();
				_formater.ResetColumns();
				_formater.ReportUpdateRequired = true;
			}
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Shows the formater's default columns again (stored only on OK).
		/// </summary>
		protected virtual void btnDefault_Click(object sender, EventArgs e)
		{
			if (_formater == null)
				return;
			var defaults = _formater.CreateDefaultColumns();
			var names = defaults.Select(c => c.ToString()).ToList();
			var others = galtaNexColumns.UsedItems.Concat(galtaNexColumns.UnusedItems).Where(c => !names.Contains(c.ToString()));
			galtaNexColumns.SetItems(defaults, others);
		}

		private void InitializeComponent()
		{
			this.galtaNexColumns = new GaltaNexColumns();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.btnDefault = new Button();
			this.helpProvider1 = new HelpProvider();
			this.SuspendLayout();

			this.galtaNexColumns.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.galtaNexColumns.Location = new System.Drawing.Point(12, 12);
			this.galtaNexColumns.Name = "galtaNexColumns";
			this.galtaNexColumns.Size = new System.Drawing.Size(546, 340);
			this.galtaNexColumns.TabIndex = 0;

			this.btnDefault.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnDefault.Location = new System.Drawing.Point(12, 425);
			this.btnDefault.Name = "btnDefault";
			this.btnDefault.Size = new System.Drawing.Size(90, 25);
			this.btnDefault.TabIndex = 10;
			this.btnDefault.Text = "Default";
			this.btnDefault.Click += new EventHandler(this.btnDefault_Click);

			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.Location = new System.Drawing.Point(378, 425);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(90, 25);
			this.btnOK.TabIndex = 11;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);

			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(474, 425);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 25);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "Cancel";

			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(576, 462);
			this.Controls.Add(this.galtaNexColumns);
			this.Controls.Add(this.btnDefault);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GaltaNexBase";
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
