/*
 * Property-bar editor that lets the user lock selected endpoints to a connector with a positional
 * constraint, or delete the constraints that already hold them. SetValue collects endpoint IDs
 * from the values and enables the create button when some endpoint has connectable connectors and
 * no master. It enables delete when some endpoint has a master, and it lists the master names.
 * Each button click records which action was chosen and raises ValueChanged; PrepareCommand then
 * builds the matching command from the stored IDs, so SetValue must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.Designer.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public partial class CPPositionalConstrain : UserControl, IPropertyBarControlCMD
    {
        public event EventHandler ValueChanged;

        /// <summary>
        /// IDs of the OccEndPoint values from the last SetValue call.
        /// </summary>
        List<string> edObjectsIDs;
        /// <summary>
        /// Which button was clicked last; true selects the create branch in PrepareCommand, and it
        /// starts true.
        /// </summary>
        bool lastCommandCreate = true;


        public CPPositionalConstrain()
        {
            InitializeComponent();
            InitMe();
        }

        public void InitMe()
        {
            btnDeleteConstraint.Tooltip = Singleton<LRS>.Instance["Studio", "DeleteConstraintEndPointConnectorTooltip", "DeleteConstraintEndPointConnectorTooltip"];
            btnCreateConstraint.Tooltip = Singleton<LRS>.Instance["Studio", "CreateConstraintEndPointConnectorTooltip", "CreateConstraintEndPointConnectorTooltip"];
        }


        #region IPropertyBarControlBase
        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            // IDs are resolved again because occurrences may have been removed since SetValue; any
            // missing one aborts with null.
            List<BaseOccurrence> baseOccs = edObjectsIDs.Select(id => SelfControler<BaseOccurrence>.FindInstance(id)).ToList();
            if (baseOccs.Any(occ => occ == null))
                return null;

            // All edited occurrences must share exactly one parent organizer, matched by organizer
            // ID; an empty selection counts zero groups and also returns null.
            if (baseOccs.Select(occ => occ.ParentOrganizer).GroupBy(organizer => organizer.ID).Count() != 1)
                return null;

            FlexBaseOrganizer parentOrganizer = baseOccs.First().ParentOrganizer;

            CmdOccMultiCmdHandler cmd = null;

            if (lastCommandCreate)
            {

                // Endpoints are fetched through the shared organizer, and IDs that don't resolve
                // to an OccEndPoint are dropped.
                List<OccEndPoint> pts = edObjectsIDs.Select(id => parentOrganizer.GetOccurrenceByID(id)).OfType<OccEndPoint>().ToList();
                cmd = new CmdD3DLockEndPointsToConnector(parentOrganizer, pts);
            }
            else
            {
                // Delete branch: one multi-command that removes every simple constraint between
                // each endpoint and each of its immediate masters.
                cmd = new CmdOccMultiCmdHandler(parentOrganizer);
                foreach (string edObjectsID in edObjectsIDs)
                {
                    BaseOccurrence edObj = SelfControler<BaseOccurrence>.FindInstance(edObjectsID);
                    foreach (BaseOccurrence immediateMaster in BaseOccurrence.GetConstrainedImediateMasters<OccConstraintSimple, BaseOccurrence>(edObj))
                    {
                        foreach (BaseOccurrence constrain in BaseOccurrence.GetOccOccConstrains<OccConstraintSimple>(immediateMaster, edObj))
                        {
                            // Each delete is issued on the constraint's own parent organizer.
                            CmdDeleteOcc cI = new CmdDeleteOcc(constrain.ParentOrganizer, constrain);
                            cmd.AddCommand(cI);
                        }
                    }
                }
            }
            return cmd;
        }


        public void SetValue(object[] vals, object[] senders)
        {
            this.edObjectsIDs = new List<String>();

            bool createUI = false;
            bool deleteUI = false;
            string text = string.Empty;

            // Only vals is read; senders is ignored, and non-endpoint values are skipped.
            if (vals != null)
            {
                foreach (var val in vals)
                {
                    OccEndPoint occEndPoint = (val as OccEndPoint);
                    if (occEndPoint != null)
                    {
                        edObjectsIDs.Add(occEndPoint.ID);

                        var masterConstraints = BaseOccurrence.GetConstrainedImediateMasters<OccConstraintSimple, BaseOccurrence>(occEndPoint);
                        var connectables = occEndPoint.GetConnectableConnectors();

                        foreach (var masterConst in masterConstraints)
                        {
                            // Names are comma-joined with no space, so masters A and B give "A,B";
                            // names from several endpoints go into the same string.
                            if (text.Length == 0)
                                text = masterConst.Name;
                            else
                                text = text + "," + masterConst.Name;
                        }


                        int mCount = masterConstraints.Count();

                        // Once any endpoint sets this flag true, it stays true; create needs at
                        // least one connectable connector and zero masters on the same endpoint.
                        if (!createUI)
                            createUI = connectables.Count() > 0 && mCount == 0;

                        if (!deleteUI)
                            deleteUI = mCount > 0;
                    }
                }
            }

            SetUI(createUI, deleteUI, text);
        }
        #endregion

        private void SetUI(bool canCreate, bool canDelete, string text)
        {
            this.btnCreateConstraint.Enabled = canCreate;
            this.btnDeleteConstraint.Enabled = canDelete;
            // The label is enabled together with the delete button, since it shows the masters
            // that a delete would remove.
            this.lblTargetName.Enabled = canDelete;
            this.lblTargetName.Text = text;
        }

        /// <summary>
        /// Always reports editable and ignores assignments.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return false;
            }
            set
            {
            }
        }


        protected virtual void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Selects the create branch before raising ValueChanged, so a later PrepareCommand builds
        /// the lock command.
        /// </summary>
        private void btnGotoConstraint_Click(object sender, EventArgs e)
        {
            lastCommandCreate = true;
            OnValueChanged();
        }

        private void btnDeleteConstraint_Click(object sender, EventArgs e)
        {
            // Selects the delete branch before raising ValueChanged.
            lastCommandCreate = false;
            OnValueChanged();
        }
    }
}
