// The small name-entry dialog that 019 (task configurations, user tasks) and
// 026 (display configurations) open; they reach it from unrelated namespaces, so it stands in QUADATO.Harness.
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Primitives.Forms;

namespace QUADATO.Harness
{
    /// <summary>
    /// Asks for a name: the text box starts with the given name, the window shows the title and the box the label.
    /// OK is offered only while the text is not blank; GetName gives the text as typed.
    /// </summary>
    public class RenameEntity : FlexForm
    {
        private readonly TextBox _name = new TextBox { Left = 12, Top = 30, Width = 336, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };
        private readonly Button _ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Top = 62, Left = 192 };

        public RenameEntity(string name, string title)
            : this(name, title, null)
        {
        }

        public RenameEntity(string name, string title, string label)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 96);
            var caption = new Label { Left = 12, Top = 10, AutoSize = true, Text = label ?? string.Empty };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Top = 62, Left = 273 };
            _name.Text = name ?? string.Empty;
            _name.TextChanged += (s, e) => _ok.Enabled = !string.IsNullOrWhiteSpace(_name.Text);
            _ok.Enabled = !string.IsNullOrWhiteSpace(_name.Text);
            Controls.Add(caption);
            Controls.Add(_name);
            Controls.Add(_ok);
            Controls.Add(cancel);
            AcceptButton = _ok;
            CancelButton = cancel;
        }

        /// <summary>The entered name.</summary>
        public string GetName() => _name.Text;
    }
}
