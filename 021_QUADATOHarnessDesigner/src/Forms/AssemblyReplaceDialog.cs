using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Forms
{
    /// <summary>
    /// The dialog the designer's control factory gives for UIObject.frm_Designer_AssemblyReplace (ctrl3Dwnd's
    /// factory creates it): it lists the pins of the assembly
    /// being replaced and closes with OK or Cancel. No command of the program asks the factory for it, so it carries
    /// only what its one caller uses: the constructor over the assembly.
    /// </summary>
    public class AssemblyReplaceDialog : FlexForm, IFlexDynamicControl
    {
        public AssemblyReplaceDialog(BaseOccurrence assembly)
        {
            Assembly = assembly;
            Text = Singleton<LRS>.Instance["Designer", "AssemblyReplace", "Replace assembly"] + (assembly != null ? " - " + assembly.Name : string.Empty);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 320);

            var pins = new ListBox { Dock = DockStyle.Fill };
            if (assembly is BaseAssemblyOcc asm)
            {
                pins.Items.AddRange(asm.Pins.OfType<BaseOccurrence>().Select(p => (object)p.Name).ToArray());
            }
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new Button { Text = Singleton<LRS>.Instance["Studio", "Cancel", "Cancel"], DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.Add(pins);
            Controls.Add(buttons);
        }

        /// <summary>The assembly being replaced.</summary>
        public BaseOccurrence Assembly { get; }
    }
}
