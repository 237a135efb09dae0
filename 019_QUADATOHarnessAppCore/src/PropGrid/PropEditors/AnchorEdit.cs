/*
 * Property-bar editor for the Anchored flag of one or more selected occurrences, shown as a single
 * lock toggle. SetValue records the ID and current Anchored value of each selected occurrence and
 * sets the toggle to match. A user click raises ValueChanged, and PrepareCommand then builds one
 * property-change item per recorded occurrence. SetValue must run before PrepareCommand, because
 * the recorded IDs exist only after it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public partial class AnchorEdit : UserControl, IPropertyBarControlCMD
    {
        /// <summary>
        /// Maps each occurrence ID to its Anchored value at load time; these become the old values
        /// of the undoable change, and a duplicate ID keeps the last value seen.
        /// </summary>
        protected Dictionary<string, bool> _editedObjectsIDs;
        /// <summary>
        /// True only while SetValue runs, so clicks during loading raise no ValueChanged.
        /// </summary>
        protected bool _init;

        public AnchorEdit()
        {
            InitializeComponent();
            InitMe();
        }

        private void InitMe()
        {
            this.chkAnchor.Tooltip = Singleton<LRS>.Instance["Studio", "AnchorTooltip", "AnchorTooltip"];
        }

        #region IPropertyBarControlCMD
        public IUndoable PrepareCommand(IEnumerable<Object> changedobj, IGraphicsControl ctrl)
        {
            CmdPropertyChange cmd = new CmdPropertyChange(null);
            // changedobj is not used; the targets come only from the IDs stored by SetValue, each
            // looked up again by ID.
            foreach (var changedItem in _editedObjectsIDs)
            {
                // The old value is the recorded Anchored flag; the new value is the inverse of the
                // toggle's current Checked state.
                cmd.AddChangedItem(new ChangedItem(SelfControler<BaseOccurrence>.FindInstance(changedItem.Key), "Anchored", changedItem.Value, !this.chkAnchor.Checked));
            }
            return cmd;
        }

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            _editedObjectsIDs = new Dictionary<string, bool>();
            int callCount = 0;

            _init = true;

            if (senders != null)
            {
                // Reads senders, not vals; entries that are not BaseOccurrence are skipped.
                foreach (var val in senders)
                {
                    BaseOccurrence occ = (val as BaseOccurrence);
                    if (occ != null)
                    {
                        // A mixed selection shows as checked. For Anchored false then true, the
                        // first sets Checked false and the second differs, so it sets true; true
                        // then false also ends true.
                        if (callCount > 0 && chkAnchor.Checked != occ.Anchored)
                            chkAnchor.Checked = true;
                        else
                            chkAnchor.Checked = occ.Anchored;

                        callCount++;
                        _editedObjectsIDs[occ.ID] = occ.Anchored;
                    }
                }
            }
            _init = false;
        }
        #endregion

        protected virtual void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }

        public bool ReadOnly
        {
            get
            {
                return !this.Enabled;
            }
            set
            {
                // Disables the control when read-only and re-enables it otherwise.
                this.Enabled = !value;
            }
        }

        private void chkAnchor_Click(object sender, EventArgs e)
        {
            if (_init)
                return;

            OnValueChanged();
        }
    }
}
