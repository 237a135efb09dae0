/*
 * A debug dialog that creates a relation between two occurrences through the organizer given to
 * it. The Organizer property hands one organizer to both occurrence selectors, so master and slave
 * are picked from the same source. Selector events, list-box changes and form load all call
 * EnableControls, which keeps the Create Relation button usable only while both occurrences, a
 * type and at least one action are chosen. On click, the form turns the chosen names into enum
 * values, adds the relation, and then marks it invalid if IsValid is unchecked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.AppCore.FormsDebug
{
    public partial class AddRelationForm : Form
    {
        FlexBaseOrganizer _org;

        public AddRelationForm()
        {
            InitializeComponent();
        }

        public FlexBaseOrganizer Organizer
        {
            get { return this._org; }
            // The setter also pushes the organizer into both selectors.
            set 
            { 
                this._org = value;
                this.occSlave.Organizer = value;
                this.occMaster.Organizer = value;
            }
        }

        private void EnableControls()
        {
            // This is evaluated only when it is called, so the button reflects the state at the
            // last call.
            this.btnAdd.Enabled = this.occSlave.SelectedOccurrence != null &&
                this.occMaster.SelectedOccurrence != null &&
                this.cmbRelType.SelectedItem != null &&
                this.lbRelAction.SelectedItems.Count > 0;
        }

        private void AddRelationForm_Load(object sender, EventArgs e)
        {
            this.cmbRelType.Items.Clear();
            // The combo holds enum names as strings, so btnAdd_Click parses them back.
            this.cmbRelType.Items.AddRange(Enum.GetNames(typeof(RelationType)));

            this.lbRelAction.Items.AddRange(Enum.GetNames(typeof(RelationAction)));

            this.EnableControls();
        }

        private void occSlave_OccSelected()
        {
            this.EnableControls();
        }

        private void occMaster_OccSelected()
        {
            this.EnableControls();
        }

        /// <summary>
        /// Returns without action when no organizer was set.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (this._org == null) return;
            BaseOccurrence masterOcc = this.occMaster.SelectedOccurrence;
            BaseOccurrence slaveOcc = this.occSlave.SelectedOccurrence;
            // A name that is not defined in RelationType falls back to UNDEFINED.
            RelationType relType = Enum.IsDefined(typeof(RelationType), this.cmbRelType.SelectedItem.ToString()) ?
                (RelationType)Enum.Parse(typeof(RelationType), this.cmbRelType.SelectedItem.ToString()) : RelationType.UNDEFINED;
            int data;
            // Non-numeric or empty text, for example "12x", fails TryParse, and 0 is used instead.
            if (!Int32.TryParse(this.txtData.Text, out data))
            {
                data = 0;
            }
            List<RelationAction> relAction = new List<RelationAction>();
            // Only selected names that are defined in RelationAction are kept. Any others are
            // dropped without notice.
            foreach (String sAction in this.lbRelAction.SelectedItems)
            {
                if (Enum.IsDefined(typeof(RelationAction), sAction))
                {
                    relAction.Add((RelationAction)Enum.Parse(typeof(RelationAction), sAction));
                }
            }
            this._org.AddOccOccRelation(masterOcc, slaveOcc, relType, data, relAction, this.chbAdd2Tree.Checked);
            // Validity is set in a second call after the relation exists, using the same master,
            // slave and type.
            if (!this.chbRelValid.Checked)
            {
                this._org.SetRelationsValidity(masterOcc, slaveOcc, relType, false);
            }
        }

        private void lbRelAction_SelectedValueChanged(object sender, EventArgs e)
        {
            this.EnableControls();
        }
    }
}
