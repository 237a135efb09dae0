// NvgGeneralInfoPrj shows its library-connection editor through FlexToolContainer.ShowDialog
// (a dialog around one editing control, OK keeps the edits).
using System.Windows.Forms;

namespace QUADATO.Harness.Project.Controls
{
    /// <summary>
    /// A modal dialog that hosts one editing control with OK and Cancel below it.
    /// </summary>
    public class FlexToolContainer : Form
    {
        private FlexToolContainer(Control content)
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);

            content.Dock = DockStyle.Fill;
            Controls.Add(content);
            Controls.Add(buttons);

            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(content.Width, content.Height + buttons.PreferredSize.Height);
        }

        /// <summary>
        /// Shows the control in the dialog; the control is taken out again when the dialog closes, so the
        /// caller can read its values.
        /// </summary>
        public static DialogResult ShowDialog(Control content)
        {
            using (var dlg = new FlexToolContainer(content))
            {
                DialogResult result = dlg.ShowDialog();
                dlg.Controls.Remove(content);
                return result;
            }
        }
    }
}
