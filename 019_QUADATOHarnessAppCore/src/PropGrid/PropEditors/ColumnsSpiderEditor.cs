/*
 * Property-bar editor that picks two columns of a TableColumns value with a pair of combos.
 * SetValue lists the column names and preselects the first two visible ones while _killEvents
 * mutes the combo handlers. A user pick raises ValueChanged. PrepareValueForSetToObj turns the two
 * picks into a reordered copy of the object's columns, with only those two visible.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Core.Interfaces;
using System;
using System.Linq;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public partial class ColumnsSpiderEditor : UserControl, IPropertyBarControl
    {
        /// <summary>
        /// Set during SetValue so that clearing and filling the combos does not raise ValueChanged.
        /// </summary>
        protected bool _killEvents = false;

        public ColumnsSpiderEditor()
        {
            InitializeComponent();

        }

        #region Interface IPropertyBarControlBase

        public event System.EventHandler ValueChanged;

        /// <summary>
        /// Offers every column of the splice spider's text definition in both combos and selects
        /// the first and the second visible column (the two texts of a leg). With several
        /// selected spiders the columns of the first are shown.
        /// </summary>
        public void SetValue(object[] vals, object[] senders)
        {
            _killEvents = true;
            cmbFirstText.Items.Clear();
            cmbSecondText.Items.Clear();
            // Any other value leaves both combos empty; a pick then yields null, which
            // PrepareValueForSetToObj drops.
            if (vals.Length > 0 && vals[0] is TableColumns cols)
            {
                foreach (TableColumnSetting col in cols)
                {
                    cmbFirstText.Items.Add(col.Name);
                    cmbSecondText.Items.Add(col.Name);
                }
                var visible = cols.GetVisibleColumns().ToList();
                // IndexOf gives -1, an empty selection, when the visible entry is not among the
                // listed names. With only one visible column the second combo stays empty.
                cmbFirstText.SelectedIndex = visible.Count > 0 ? cmbFirstText.Items.IndexOf(visible[0]) : -1;
                cmbSecondText.SelectedIndex = visible.Count > 1 ? cmbSecondText.Items.IndexOf(visible[1]) : -1;
            }
            _killEvents = false;
        }

        /// <summary>
        /// A copy of the object's columns in which only the chosen first and second columns are
        /// visible, in that order, ahead of the others.
        /// </summary>
        public object PrepareValueForSetToObj(object valueinObj)
        {
            if (!(valueinObj is TableColumns cols))
                return valueinObj;
            TableColumns copy = cols.Clone();
            // Null picks are dropped, and a column chosen twice counts once. For example, columns
            // A, B, C, D with C first and A second become C, A, B, D with only C and A visible.
            // With no pick every column is hidden and the order is kept.
            var chosen = new[] { cmbFirstText.SelectedItem as string, cmbSecondText.SelectedItem as string }
                .Where(n => n != null).Distinct().ToList();
            copy.ForEach(c => c.Visible = chosen.Contains(c.Name));
            // Each chosen name must exist in this object's columns, or First throws. With several
            // selected objects the names come from the first one.
            var front = chosen.Select(n => copy.First(c => c.Name == n)).ToList();
            // The front entries are removed before being inserted at 0, so each column appears
            // exactly once.
            copy.RemoveAll(front.Contains);
            copy.InsertRange(0, front);
            return copy;
        }


        public bool ReadOnly
        {
            get
            {
                return !Enabled;
            }

            set
            {
                // Setting true disables; setting false enables.
                Enabled = !value;
            }
        }

        #endregion

        private void cmbFirstText_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!_killEvents)
            {
                OnColumnChanged();
            }
        }

        private void cmbSecondText_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!_killEvents)
            {
                OnColumnChanged();
            }
        }

        /// <summary>
        /// Checks _killEvents again, so the event stays muted even when this is called directly.
        /// </summary>
        private void OnColumnChanged()
        {
            if (!_killEvents && ValueChanged != null)
                ValueChanged(this, new System.EventArgs());
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.cmbFirstText = new QUADATO.Harness.Primitives.StdControls.ComboBoxStd();
            this.cmbSecondText = new QUADATO.Harness.Primitives.StdControls.ComboBoxStd();
            this.SuspendLayout();
            // 
            // cmbFirstText
            // 
            this.cmbFirstText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFirstText.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFirstText.FormattingEnabled = true;
            this.cmbFirstText.Location = new System.Drawing.Point(0, 0);
            this.cmbFirstText.Name = "cmbFirstText";
            this.cmbFirstText.Size = new System.Drawing.Size(150, 21);
            this.cmbFirstText.TabIndex = 0;
            this.cmbFirstText.SelectedIndexChanged += new System.EventHandler(this.cmbFirstText_SelectedIndexChanged);
            // 
            // cmbSecondText
            // 
            this.cmbSecondText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSecondText.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSecondText.FormattingEnabled = true;
            this.cmbSecondText.Location = new System.Drawing.Point(0, 24);
            this.cmbSecondText.Name = "cmbSecondText";
            this.cmbSecondText.Size = new System.Drawing.Size(150, 21);
            this.cmbSecondText.TabIndex = 1;
            this.cmbSecondText.SelectedIndexChanged += new System.EventHandler(this.cmbSecondText_SelectedIndexChanged);
            // 
            // ColumnsSpiderEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbSecondText);
            this.Controls.Add(this.cmbFirstText);
            this.Name = "ColumnsSpiderEditor";
            this.Size = new System.Drawing.Size(150, 47);
            this.ResumeLayout(false);

        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private QUADATO.Harness.Primitives.StdControls.ComboBoxStd cmbFirstText;
        private QUADATO.Harness.Primitives.StdControls.ComboBoxStd cmbSecondText;


        #endregion
        #endregion
    }
}
