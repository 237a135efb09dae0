using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Project.Controls
{
    /// <summary>
    /// Wizard of a new report (CtrlStructure opens it;
    /// built like 021's WizNewDesigner family). It asks for the report's name, the variant, the reporter (the exposed
    /// reporter types), the harnesses reported, an optional template and whether to open the report. The variant is
    /// the one handed in, else the first variant of the designer it is opened from, else the project's first; Variant
    /// holds it from the start, and the caller reads it once the dialog is confirmed. Opened from a designer, that designer's
    /// harnesses are chosen at first; else all of them. OK is refused while the name is empty or nothing is chosen.
    /// </summary>
    public class WizNewReport : FlexForm
    {
        private readonly FlexProject _project;
        private readonly FlexDesigner _designer;
        private readonly TextBox txtName = new TextBox();
        private readonly ComboBox cmbVariant = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbReporter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckedListBox clbHarnesses = new CheckedListBox { CheckOnClick = true, Height = 110 };
        private readonly TextBox txtTemplate = new TextBox();
        private readonly CheckBox chkOpen = new CheckBox { Checked = true };
        private readonly List<FlexVariant> _variants;
        private readonly List<Type> _reporters;
        private List<WHarness> _harnesses = new List<WHarness>();

        public WizNewReport(string name, FlexProject project, FlexVariant variant, FlexDesigner designer)
        {
            _project = project;
            _designer = designer;
            _variants = project.GetVariants();
            Variant = variant
                      ?? (designer != null ? project.GetVariants(designer).FirstOrDefault() : null)
                      ?? _variants.FirstOrDefault();
            _reporters = FlexReport.GetAllReporterTypes();

            Text = Singleton<LRS>.Instance["Report", "NewReportTitle", "New report"];
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(480, 360);

            txtName.Text = name;
            foreach (var v in _variants)
                cmbVariant.Items.Add(v.Name);
            cmbVariant.SelectedIndex = Variant != null ? _variants.IndexOf(Variant) : -1;
            cmbVariant.SelectedIndexChanged += (s, e) =>
            {
                Variant = cmbVariant.SelectedIndex >= 0 ? _variants[cmbVariant.SelectedIndex] : null;
                FillHarnesses();
            };
            foreach (var reporter in _reporters)
                cmbReporter.Items.Add(Singleton<LRS>.Instance["Report", reporter.ToString(), reporter.ToString()]);
            if (_reporters.Count > 0)
                cmbReporter.SelectedIndex = 0;
            chkOpen.Text = Singleton<LRS>.Instance["Studio", "OpenPromptly", "Open after creating"];
            FillHarnesses();

            var table = new TableLayoutPanel { Dock = DockStyle.Top, Height = 310, ColumnCount = 2, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            WizNew2DDrawing.AddRow(table, 0, "Name", txtName);
            WizNew2DDrawing.AddRow(table, 1, "Variant", cmbVariant);
            WizNew2DDrawing.AddRow(table, 2, "Reporter", cmbReporter);
            WizNew2DDrawing.AddRow(table, 3, "Harnesses", clbHarnesses);
            WizNew2DDrawing.AddRow(table, 4, "Template", txtTemplate);
            table.Controls.Add(chkOpen, 1, 5);

            var btnOk = new Button { Text = "OK", Location = new Point(310, 325) };
            var btnCancel = new Button { Text = Singleton<LRS>.Instance["Studio", "Cancel", "Cancel"], DialogResult = DialogResult.Cancel, Location = new Point(395, 325) };
            btnOk.Click += (s, e) =>
            {
                if (ReportName.Length > 0 && Variant != null && Reporter != null && clbHarnesses.CheckedIndices.Count > 0)
                    DialogResult = DialogResult.OK;
            };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Controls.Add(table);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public FlexVariant Variant { get; private set; }

        public string ReportName => txtName.Text.Trim();

        /// <summary>The reporter type; its ToString() is the type name the report is created with.</summary>
        public Type Reporter => cmbReporter.SelectedIndex >= 0 ? _reporters[cmbReporter.SelectedIndex] : null;

        /// <summary>The template file, or string.Empty when none (FlexProject.CreateReport reads a template for any other value).</summary>
        public string TemplatePath
        {
            get
            {
                string template = txtTemplate.Text.Trim();
                return template.Length > 0 && FlexIOBase.FileExists(template) ? template : string.Empty;
            }
        }

        public bool OpenPromptly => chkOpen.Checked;

        /// <summary>One source for each chosen harness: the harness inside its designer.</summary>
        public List<ReportSource> GetReportSource()
        {
            return clbHarnesses.CheckedIndices.Cast<int>().Select(i => _harnesses[i])
                .Select(h => new ReportSource(h.HarnessID, h.HarnessName, DerivationSourceDataType.HarnessOrCableUnit,
                                              h.DesignerID, h.DesignerName, DerivationSourceDataType.Designer, string.Empty))
                .ToList();
        }

        private void FillHarnesses()
        {
            clbHarnesses.Items.Clear();
            _harnesses = Variant != null ? _project.GetHarnessesDescriptors(Variant).Values.ToList() : new List<WHarness>();
            foreach (var harness in _harnesses)
                clbHarnesses.Items.Add(harness.HarnessName + " (" + harness.DesignerName + ")", _designer == null || harness.DesignerID == _designer.ID);
        }
    }
}
