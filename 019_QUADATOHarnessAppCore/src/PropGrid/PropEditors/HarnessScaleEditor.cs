/*
 * Edits a harness scale ratio as two numeric boxes shown as "Ratio1 : Ratio2". SetValue loads one
 * ratio into the boxes and disables the Apply link. Changing either box enables Apply, and
 * clicking it raises ValueChanged and disables the link again. PrepareCommand reads the current
 * box values, writes them into each changed OccNHarness and wraps old and new values, plus
 * commands for related objects, in one undoable command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public partial class HarnessScaleEditor : UserControl, IPropertyBarControlCMD
    {
        public HarnessScaleEditor()
        {
            InitializeComponent();
        }

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            // Only a single selected value of type HarnessScaleRatio can be edited; several values
            // or any other type disable the whole control.
            if (vals.Length == 1 && vals[0] is ProjectCore.Occurrences.Nailboard.HarnessScaleRatio)
            {
                Enabled = true;
                ProjectCore.Occurrences.Nailboard.HarnessScaleRatio hsr =
                    (ProjectCore.Occurrences.Nailboard.HarnessScaleRatio) vals[0];

                // Values outside 1..100 show as 1, so a stored 0 or 250 appears as 1. The boxes
                // have a minimum of 1 and the default NumericUpDown maximum of 100, and assigning
                // a value outside that range would throw.
                nudRatio1.Value = hsr.Ratio1 >= 1 && hsr.Ratio1 <= 100 ? hsr.Ratio1 : 1;
                nudRatio2.Value = hsr.Ratio2 >= 1 && hsr.Ratio2 <= 100 ? hsr.Ratio2 : 1;

                // This must come after the Value assignments, because their ValueChanged handlers
                // enable the link.
                lnkApply.Enabled = false;
            }
            else
                Enabled = false;
        }

        public bool ReadOnly
        {
            // Read-only is tied to Enabled, so a disabled control reports itself as read-only.
            get { return !Enabled; }
            // Setting false never re-enables the control; SetValue does so for a valid value.
            set { Enabled = Enabled && !value; }
        }

        /// <summary>
        /// Returns null if no changed object is a BaseOccurrence whose parent is a FlexNailboard.
        /// The first such nailboard is used for every harness in the list.
        /// </summary>
        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            Actuator.Commands.Common.CmdPropertyStorage cmd = null;
            ProjectCore.FlexNailboard fnb = null;

            foreach (object obj in changedobj)
            {
                if (obj is ProjectCore.Occurrences.BaseOccurrence)
                {
                    fnb = ((ProjectCore.Occurrences.BaseOccurrence) obj).ParentOrganizer as ProjectCore.FlexNailboard;
                }
                if (fnb != null)
                {
                    break;
                }
            }

            if (fnb != null)
            {
                cmd = new Actuator.Commands.Common.CmdPropertyStorage(fnb.CurrentView, true);

                Dictionary<string, Core.Common.ChangedItem> dynChangedOccurr = new Dictionary<string, Core.Common.ChangedItem>();
                List<Core.Relations.DynamicCommandItem> drelOccLst = new List<Core.Relations.DynamicCommandItem>();
                Actuator.Commands.CommonOcc.CmdOccMultiCmdHandler objmulticmdhand;

                foreach (object obj in changedobj)
                {
                    if (obj is ProjectCore.Occurrences.Nailboard.OccNHarness)
                    {
                        ProjectCore.Occurrences.Nailboard.OccNHarness ohn =
                            obj as ProjectCore.Occurrences.Nailboard.OccNHarness;

                        // The entry is keyed by FullPath plus "HS", so two harnesses with the same
                        // FullPath would make Add throw. The new value is a blank placeholder
                        // until the line below the scale assignment fills it in.
                        dynChangedOccurr.Add(ohn.FullPath + "HS",
                            new Core.Common.ChangedItem(ohn, "HarnessScale", ohn.HarnessScale, new ProjectCore.Occurrences.Nailboard.HarnessScaleRatio(), false));

                        // The snapshot is built before HarnessScale is assigned.
                        fnb.ForceInternalSnapshotBuilding(ohn, ohn.ID, Core.RelationAction.PropertyChanged, MathLib.Vector3.Zero);
                        ProjectCore.Occurrences.Nailboard.HarnessScaleRatio newHrnsScaleRatio = GetNewHrnsScaleRatio(ohn.HarnessScale);
                        ohn.HarnessScale = newHrnsScaleRatio;

                        // Related-object items are collected after the new scale is set, and are
                        // turned into commands once the loop has finished.
                        drelOccLst.AddRange(fnb.InvokeRelatedObjectsOcc(ohn, ohn.ID, Core.RelationAction.PropertyChanged, MathLib.Vector3.Zero, true));
                        if (dynChangedOccurr.ContainsKey(ohn.FullPath + "HS"))
                            dynChangedOccurr[ohn.FullPath + "HS"].NewValue = newHrnsScaleRatio;
                    }
                }

                objmulticmdhand = new Actuator.Commands.CommonOcc.CmdOccMultiCmdHandler(fnb, false, false, false);
                objmulticmdhand.CreateCommandsFromRelActionItem(drelOccLst);
                cmd.SetMultiCommand(objmulticmdhand);

                string undoName = "";
                // The undo name is the control's Name, which the designer sets to
                // "HarnessScaleEditor".
                cmd.UndoName = Name;
                cmd.UndoDescription = undoName;
                cmd.AddChangedItems(dynChangedOccurr.Values);
            }

            return cmd;
        }

        private ProjectCore.Occurrences.Nailboard.HarnessScaleRatio
            GetNewHrnsScaleRatio(ProjectCore.Occurrences.Nailboard.HarnessScaleRatio hsr)
        {
            ProjectCore.Occurrences.Nailboard.HarnessScaleRatio newHR = hsr;

            // The decimal box values are cast to int; the boxes use the default of zero decimal
            // places.
            newHR.Ratio1 = (int) nudRatio1.Value;
            newHR.Ratio2 = (int) nudRatio2.Value;

            return newHR;
        }

        #region Events

        private void lnkApply_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Listeners are notified first, and the link stays disabled until either box changes
            // again.
            OnScaleChanged();
            lnkApply.Enabled = false;
        }

        private void nudRatio1_ValueChanged(object sender, EventArgs e)
        {
            lnkApply.Enabled = true;
        }

        private void nudRatio2_ValueChanged(object sender, EventArgs e)
        {
            lnkApply.Enabled = true;
        }

        #endregion

        #region Private Methods

        private void OnScaleChanged()
        {
            if (ValueChanged != null) ValueChanged(this, new EventArgs());
        }

        #endregion

        #region Override Methods

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }

        #endregion Override Methods
    }
}
