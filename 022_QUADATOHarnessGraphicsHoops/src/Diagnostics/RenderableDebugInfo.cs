using System;
using System.Windows.Forms;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Hoops;

namespace QUADATO.Harness.Graphics.Hoops.Diagnostics
{
    /// <summary>
    /// Debug property editor of an occurrence's kernel segment key (BaseGraphOcc.DBG_Renderable_GS_ID,
    /// category DEBUG): shows the key and opens a SegmentEditor on that segment. Its one user is
    /// the Editor type name on that property; the value is read only.
    /// </summary>
    public class RenderableDebugInfo : UserControl, IPropertyBarControl
    {
        private readonly Label _lblKey;
        private readonly LinkLabel _lnkEdit;
        private long _key;

        public event EventHandler ValueChanged;

        public RenderableDebugInfo()
        {
            _lblKey = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            _lnkEdit = new LinkLabel { Dock = DockStyle.Right, Width = 60, Text = "Segment", TextAlign = System.Drawing.ContentAlignment.MiddleRight };
            _lnkEdit.LinkClicked += lnkEdit_LinkClicked;
            Controls.Add(_lblKey);
            Controls.Add(_lnkEdit);
            Height = 20;
        }

        public bool ReadOnly { get; set; } = true;

        public void SetValue(object[] vals, object[] senders)
        {
            // One key is shown; several objects with different keys show none.
            _key = 0;
            if (vals != null && vals.Length > 0 && vals[0] is long first)
            {
                _key = first;
                foreach (object v in vals)
                    if (!(v is long k) || k != first)
                        _key = 0;
            }
            _lblKey.Text = _key == 0 ? string.Empty : _key.ToString();
            _lnkEdit.Enabled = _key != 0;
        }

        public object PrepareValueForSetToObj(object valueinObj)
        {
            return valueinObj;
        }

        private void lnkEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var segment = new Segment(_key);
            if (!segment.IsValid())
                return;
            var editor = new SegmentEditor { Dock = DockStyle.Fill };
            editor.SetSegment(segment);
            var form = new Form { Text = "Segment " + _key, Width = 500, Height = 400 };
            form.Controls.Add(editor);
            form.Show(FindForm());
        }
    }
}
