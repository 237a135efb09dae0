/*
 * Property-bar editor that shows and hides the columns of one or more TableColumns values through
 * a checked list. SetValue builds the list from the first table with a tri-state check per column.
 * Each user check is stored as an index and new state and raises ValueChanged.
 * PrepareValueForSetToObj applies that one change to a copy of each object it is given. Only the
 * most recent check is carried, and SetValue forgets it.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public partial class ColumnsTableEditor : UserControl, IPropertyBarControl
    {
        /// <summary>
        /// Raised while SetValue refills the list, so the initial check states are not taken as
        /// user checks.
        /// </summary>
        protected bool _killEvents = false;

        /// <summary>
        /// _state and _index hold the last user check; an _index of -1 means none is pending.
        /// _topindex records the list's scroll position at that check.
        /// </summary>
        CheckState _state;
        int _index = -1, _topindex = -1;

        public ColumnsTableEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Indeterminate wins over the checked flag: (true, false) gives Checked, (false, false)
        /// gives Unchecked, and any pair with true second gives Indeterminate.
        /// </summary>
        private CheckState BoolsToCheckState(bool isChecked, bool isIndeterminate)
        {
            if (isIndeterminate)
                return CheckState.Indeterminate;

            return isChecked ? CheckState.Checked : CheckState.Unchecked;
        }

        #region Interface IPropertyBarControlBase

        public event System.EventHandler ValueChanged;

        /// <summary>
        /// Lists the columns of the first table; a column is checked when it is visible in every
        /// selected table, unchecked when in none, indeterminate otherwise. The last user check is
        /// forgotten, and the list keeps its scroll position.
        /// </summary>
        public void SetValue(object[] vals, object[] senders)
        {
            _killEvents = true;
            // Taken before Clear and restored only if the new list still has that many rows.
            int topIndex = lbcCols.TopIndex;
            lbcCols.Items.Clear();
            var tables = vals.OfType<TableColumns>().ToList();
            if (tables.Count > 0)
            {
                foreach (TableColumnSetting col in tables[0])
                {
                    // Columns are matched by Name but listed by Caption. For example, with three
                    // tables and the column visible in two, visibleInAll is false and visibleInAny
                    // is true, so the row is indeterminate.
                    bool visibleInAll = tables.All(t => t.IsColumnVisible(col.Name));
                    bool visibleInAny = tables.Any(t => t.IsColumnVisible(col.Name));
                    lbcCols.Items.Add(col.Caption, BoolsToCheckState(visibleInAll, visibleInAny && !visibleInAll));
                }
                if (topIndex < lbcCols.Items.Count)
                    lbcCols.TopIndex = topIndex;
            }
            _index = -1;
            _killEvents = false;
        }

        /// <summary>
        /// Applies the last user check to a copy of the object's columns (the column at that
        /// index shown or hidden); without a check, or for other values, the value is returned
        /// as it is.
        /// </summary>
        public object PrepareValueForSetToObj(object valueinObj)
        {
            // The index is a row of the first table's list and is applied by position to every
            // object. An index past this object's columns, or an indeterminate state, leaves the
            // value unchanged.
            if (!(valueinObj is TableColumns cols) || _index < 0 || _index >= cols.Count || _state == CheckState.Indeterminate)
                return valueinObj;
            TableColumns copy = cols.Clone();
            copy[_index].Visible = _state == CheckState.Checked;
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
                Enabled = !value;
            }
        }

        #endregion

        private void lbcCols_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!_killEvents)
            {
                // ItemCheck fires before the list updates the item, so NewValue is the state the
                // user is moving to.
                _index = e.Index;
                _state = e.NewValue;
                _topindex = lbcCols.TopIndex;
                OnColumnChanged();
            }
        }

        private void OnColumnChanged()
        {
            if (!_killEvents && ValueChanged != null)
                ValueChanged(this, new System.EventArgs());
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            lbcCols = new System.Windows.Forms.CheckedListBox();
            SuspendLayout();
            // 
            // lbcCols
            // 
            lbcCols.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lbcCols.CheckOnClick = true;
            lbcCols.FormattingEnabled = true;
            lbcCols.IntegralHeight = false;
            lbcCols.Location = new System.Drawing.Point(0, 0);
            lbcCols.Name = "lbcCols";
            lbcCols.Size = new System.Drawing.Size(128, 136);
            lbcCols.TabIndex = 0;
            lbcCols.ThreeDCheckBoxes = true;
            lbcCols.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(lbcCols_ItemCheck);
            // 
            // ColumnsTableEditor
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(lbcCols);
            Name = "ColumnsTableEditor";
            Size = new System.Drawing.Size(130, 137);
            ResumeLayout(false);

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
        private System.Windows.Forms.CheckedListBox lbcCols;

        #endregion
        #endregion
    }
}
