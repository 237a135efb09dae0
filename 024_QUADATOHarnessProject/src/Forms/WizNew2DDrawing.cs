using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Project.Controls
{
    /// <summary>
    /// Wizard that fills the inputs of a new 2D drawing (CtrlStructure opens WizNewNailboard and
    /// WizNewCableDrawing; built like 021's WizNewDesigner family). It asks
    /// for the drawing's name, the drawing sources it is derived from (harnesses or cable units of the variant), the
    /// electrical configuration, an optional template and whether to open the drawing. Opened from a designer, the
    /// sources of that designer are chosen at first; else all of them. OK writes the choice into the inputs and is
    /// refused while the name is empty or no source is chosen.
    /// </summary>
    public abstract class WizNew2DDrawing : FlexForm
    {
        private readonly Flex2DDrawingInputs _inputs;
        private readonly TextBox txtName = new TextBox();
        private readonly CheckedListBox clbSources = new CheckedListBox { CheckOnClick = true, Height = 110 };
        private readonly ComboBox cmbElConfig = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtTemplate = new TextBox();
        private readonly CheckBox chkOpen = new CheckBox { Checked = true };
        private readonly List<string> _sourceKeys;

        protected WizNew2DDrawing(Flex2DDrawingInputs inputs, FlexDesigner designer, string lrsSection)
        {
            _inputs = inputs;
            Text = Singleton<LRS>.Instance[lrsSection, "NewDrawingTitle", lrsSection];
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(480, 330);

            txtName.Text = inputs.Name;
            var sources = GetSources(inputs);
            _sourceKeys = sources.Keys.ToList();
            foreach (var source in sources)
            {
                bool use = designer == null || source.Value.DesignerID == designer.ID;
                clbSources.Items.Add(source.Value.DrawingSourceName + " (" + source.Value.DesignerName + ")", use);
            }
            cmbElConfig.Items.Add(string.Empty);
            foreach (var elConfig in inputs.ElConfigs ?? new ElectricConfigurationList())
                cmbElConfig.Items.Add(elConfig.Name);
            cmbElConfig.SelectedIndex = 0;
            chkOpen.Text = Singleton<LRS>.Instance["Studio", "OpenPromptly", "Open after creating"];

            var table = new TableLayoutPanel { Dock = DockStyle.Top, Height = 280, ColumnCount = 2, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(table, 0, "Name", txtName);
            AddRow(table, 1, "DrawingSources", clbSources);
            AddRow(table, 2, "ElConfiguration", cmbElConfig);
            AddRow(table, 3, "Template", txtTemplate);
            table.Controls.Add(chkOpen, 1, 4);

            var btnOk = new Button { Text = "OK", Location = new Point(310, 295) };
            var btnCancel = new Button { Text = Singleton<LRS>.Instance["Studio", "Cancel", "Cancel"], DialogResult = DialogResult.Cancel, Location = new Point(395, 295) };
            btnOk.Click += (s, e) =>
            {
                if (Accept())
                    DialogResult = DialogResult.OK;
            };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Controls.Add(table);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public bool OpenPromptly => chkOpen.Checked;

        protected Flex2DDrawingInputs Inputs => _inputs;

        /// <summary>The sources the drawing can be derived from, by key.</summary>
        protected abstract IDictionary<string, IDrawingSourceInfo> GetSources(Flex2DDrawingInputs inputs);

        /// <summary>Marks whether the source of that key is used.</summary>
        protected abstract void SetUse(Flex2DDrawingInputs inputs, string key, bool use);

        internal static void AddRow(TableLayoutPanel table, int row, string lrsKey, Control editor)
        {
            table.Controls.Add(new Label { Text = Singleton<LRS>.Instance["Studio", lrsKey, lrsKey], AutoSize = true }, 0, row);
            editor.Dock = DockStyle.Fill;
            table.Controls.Add(editor, 1, row);
        }

        private bool Accept()
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0 || clbSources.CheckedIndices.Count == 0)
                return false;
            _inputs.Name = name;
            for (int i = 0; i < _sourceKeys.Count; i++)
                SetUse(_inputs, _sourceKeys[i], clbSources.GetItemChecked(i));
            _inputs.SelectedElConfig = cmbElConfig.SelectedIndex > 0 ? _inputs.ElConfigs[cmbElConfig.SelectedIndex - 1].Id : null;
            string template = txtTemplate.Text.Trim();
            _inputs.TemplatePath = template.Length > 0 && FlexIOBase.FileExists(template) ? template : null;
            return true;
        }
    }

    /// <summary>New nailboard: derived from the variant's harnesses (see WizNew2DDrawing).</summary>
    public class WizNewNailboard : WizNew2DDrawing
    {
        // The nailboard is derived in the open project's default display configuration (the derivation numbers the BOM
        // by it); this wizard offers no other.
        public WizNewNailboard(Flex2DDrawingInputs inputs, FlexDesigner designer) : base(inputs, designer, "Nailboard")
        {
            inputs.NailboardDisplayConfiguration = inputs.NailboardDisplayConfiguration ?? FlexProject.CurrentProject?.NailboardDisplayConfigurationSet.NailboardDefaultDisplayConfiguration;
        }

        public Flex2DDrawingInputs NailboardInputs => Inputs;

        protected override IDictionary<string, IDrawingSourceInfo> GetSources(Flex2DDrawingInputs inputs) =>
            inputs.Harnesses.ToDictionary(h => h.Key, h => (IDrawingSourceInfo)h.Value);

        protected override void SetUse(Flex2DDrawingInputs inputs, string key, bool use)
        {
            WHarness harness = inputs.Harnesses[key];
            harness.Use = use;
            inputs.Harnesses[key] = harness;
        }
    }

    /// <summary>New cable drawing: derived from the variant's cable units (see WizNew2DDrawing).</summary>
    public class WizNewCableDrawing : WizNew2DDrawing
    {
        public WizNewCableDrawing(Flex2DDrawingInputs inputs, FlexDesigner designer) : base(inputs, designer, "CableDrawing") { }

        public Flex2DDrawingInputs DrawingInputs => Inputs;

        protected override IDictionary<string, IDrawingSourceInfo> GetSources(Flex2DDrawingInputs inputs) =>
            inputs.CableUnits.ToDictionary(c => c.Key, c => (IDrawingSourceInfo)c.Value);

        protected override void SetUse(Flex2DDrawingInputs inputs, string key, bool use)
        {
            WCableUnit cableUnit = inputs.CableUnits[key];
            cableUnit.Use = use;
            inputs.CableUnits[key] = cableUnit;
        }
    }
}
