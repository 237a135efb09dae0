/*
 * A two-step occurrence picker. Setting Organizer fills the type combo with the distinct type
 * names of the organizer's occurrences. Committing a type fills the occurrence combo with the
 * occurrences of that type. Committing an occurrence raises OccSelected, and handlers then read
 * SelectedOccurrence. Both steps run only on user commits, because they hang on
 * SelectionChangeCommitted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.AppCore.FormsDebug
{
    public partial class OccSelector : UserControl
    {
        public delegate void OccurrenceSelected();

        public OccSelector()
        {
            InitializeComponent();
        }

        public event OccurrenceSelected OccSelected;

        public FlexBaseOrganizer Organizer
        {
            get { return _org; }
            set
            {
                // Any assignment, even of the same organizer, clears both combos and drops the
                // current selection.
                _org = value;
                ReloadCombos();
            }
        }

        void ReloadCombos()
        {
            cmbOccurrence.Items.Clear();
            cmbType.Items.Clear();

            if (_org == null)
                return;

            // Occurrences that share a type name collapse into one entry.
            cmbType.Items.AddRange(
                _org.GetOrganizerOccurrences()
                    .Select(bo => bo.GetTypeName())
                    .Distinct()
                    .ToArray());         
        }

        void FillOccCombo(string t)
        {
            cmbOccurrence.Items.Clear();

            if (_org == null || t == null)
                return;

            // The items are the occurrence objects themselves. The organizer is queried again on
            // each type commit, so the list reflects its occurrences at that moment.
            cmbOccurrence.Items.AddRange(
                _org.GetOrganizerOccurrences()
                    .Where(bo => bo.GetTypeName() == t)
                    .ToArray());
        }

        public BaseOccurrence SelectedOccurrence
        {
            get { return cmbOccurrence.SelectedItem as BaseOccurrence; }
        }

        private void cmbType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            FillOccCombo(cmbType.SelectedItem as string);
        }

        private void cmbOccurrence_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The event carries no arguments, so subscribers must read SelectedOccurrence.
            if (OccSelected != null)
                OccSelected();
        }

        FlexBaseOrganizer _org;
    }
}
