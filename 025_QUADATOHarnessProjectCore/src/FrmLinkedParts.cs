// The dialog in which the user picks
// which parts linked to a library part are placed with it (OccFactory.ShowLinkedPartsDialog).
// Every linked part is listed with its name, variant and count, checked at first; OK gives back
// the checked ones.
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.ProjectCore
{
    public class FrmLinkedParts : Form
    {
        private readonly ProjectLibPool _libPool;
        private readonly CheckedListBox _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        private readonly Button _ok = new Button { DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly Button _cancel = new Button { DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        /// <summary>
        /// Kept index for index with the list's items, so a checked index i means _entries[i]; the
        /// setter copies the given list so later changes to the caller's list cannot shift that
        /// match.
        /// </summary>
        private List<GUIDVerLinkEntry> _entries = new List<GUIDVerLinkEntry>();

        public FrmLinkedParts(ProjectLibPool libPool)
        {
            _libPool = libPool;
            Text = Singleton<LRS>.Instance["Project", "FrmLinkedParts.Text", "Linked parts"];
            _ok.Text = Singleton<LRS>.Instance["Project", "FrmLinkedParts.OK", "OK"];
            _cancel.Text = Singleton<LRS>.Instance["Project", "FrmLinkedParts.Cancel", "Cancel"];
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 300);
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 34 };
            // Buttons are placed from the initial 400-pixel width and then kept at the right edge
            // by their anchors; with the default 75-pixel button width, Cancel sits at x 317 and
            // OK at 236.
            _cancel.Location = new Point(ClientSize.Width - _cancel.Width - 8, 5);
            _ok.Location = new Point(_cancel.Left - _ok.Width - 6, 5);
            buttons.Controls.Add(_ok);
            buttons.Controls.Add(_cancel);
            // The list is added before the bottom panel so the panel docks first and the list
            // fills what is left.
            Controls.Add(_list);
            Controls.Add(buttons);
            AcceptButton = _ok;
            CancelButton = _cancel;
        }

        /// <summary>
        /// Set: the linked parts to offer (all checked). Get: the checked ones.
        /// </summary>
        public List<GUIDVerLinkEntry> GuidVerLinkEntries
        {
            get
            {
                // Reads the checked state however the dialog closed, so the caller must test
                // DialogResult itself; returns an empty list if nothing was set.
                return _list.CheckedIndices.Cast<int>().Select(i => _entries[i]).ToList();
            }
            set
            {
                _entries = value?.ToList() ?? new List<GUIDVerLinkEntry>();
                _list.Items.Clear();
                foreach (GUIDVerLinkEntry entry in _entries)
                    _list.Items.Add(Describe(entry), true);
            }
        }

        private static string Describe(GUIDVerLinkEntry entry)
        {
            // A missing part name falls back to the GUID; for example PartName "Clip", no variant
            // and count 3 gives "Clip x 3", and with variant "A" it gives "Clip (A) x 3".
            string name = string.IsNullOrEmpty(entry.PartName) ? entry.GUID : entry.PartName;
            if (!string.IsNullOrEmpty(entry.Variant))
                name += " (" + entry.Variant + ")";
            return name + " x " + entry.Count_Unit.ToString(CultureInfo.CurrentCulture);
        }
    }
}
