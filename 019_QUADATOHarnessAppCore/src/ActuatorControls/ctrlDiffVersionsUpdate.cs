/*
 * A grid control that lists DifferentVersionItem entries with a check column, the part name and
 * the current and new version strings, and reports the user's choice through SelectionFinished.
 * LoadList fills rows from index 1 and stores each item in the row's UserData. GetObjektList
 * copies the check column back into UpdateVersion. Clicking a row selects the matching occurrence
 * in the organizer's view. Items that are not updatable are struck through and cannot be edited,
 * and the organizer reference is dropped once the result is raised.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.AppCore.Properties;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.AppCore.ActuatorControls
{
    public partial class ctrlDiffVersionsUpdate : UserControl, CmdD3DDifferentVersionResolving.IActionControl
    {
        /// <summary>
        /// OnControlResult invokes this directly, so a handler must be attached before the update
        /// button is clicked.
        /// </summary>
        public event CmdD3DDifferentVersionResolving.SelectionFinished SelectionFinished;
        FlexBaseOrganizer _organizer;
        public ctrlDiffVersionsUpdate()
        {
            InitializeComponent();
            flxObjects.Load2007Style();

            Singleton<LRS>.Instance.Load(langRes1);
        }
        /// <summary>
        /// Rows are loaded while _organizer is still null, so any RowColChange raised during
        /// loading skips the viewport selection.
        /// </summary>
        public ctrlDiffVersionsUpdate(List<CmdD3DDifferentVersionResolving.DifferentVersionItem> objectList, FlexBaseOrganizer organizer)
            : this()
        {
            LoadList(objectList);
            _organizer = organizer;
        }

        public FlexBaseOrganizer Organizer
        {
            get { return _organizer; }
            set { _organizer = value; }
        }

        /// <summary>
        /// Changes the items themselves by setting UpdateVersion from each row's check cell, and
        /// returns them in grid order. Rows without an item, such as row 0, are skipped.
        /// </summary>
        public List<CmdD3DDifferentVersionResolving.DifferentVersionItem> GetObjektList()
        {
            List<CmdD3DDifferentVersionResolving.DifferentVersionItem> listreturn = new List<CmdD3DDifferentVersionResolving.DifferentVersionItem>();
            foreach (Row r in flxObjects.Rows)
            {
                CmdD3DDifferentVersionResolving.DifferentVersionItem itemToAdd = r.UserData as CmdD3DDifferentVersionResolving.DifferentVersionItem;
                if (itemToAdd != null)
                {
                    // Column 0 always holds the bool written by LoadList or ChangeSelection4All.
                    itemToAdd.UpdateVersion = ((bool)r[0]);
                    listreturn.Add(itemToAdd);
                }
            }
            return listreturn;
        }

        /// <summary>
        /// Columns are: 0 for the check state, 1 for the occurrence name looked up by PartID, 2 for
        /// the current version and 3 for the new version. Row 0 is left unfilled, so three items
        /// give Rows.Count 4, with data in rows 1 to 3.
        /// </summary>
        public void LoadList(List<CmdD3DDifferentVersionResolving.DifferentVersionItem> objectList)
        {
            flxObjects.SelectionMode = SelectionModeEnum.Row;

            flxObjects.Rows.Count = objectList.Count + 1;
            flxObjects.Cols.Count = 4;

            int r = 1;
            foreach (CmdD3DDifferentVersionResolving.DifferentVersionItem di in objectList)
            {
                int c = 0;
                flxObjects[r, c] = di.UpdateVersion;
                c++;
                flxObjects[r, c] = SelfControler<BaseOccurrence>.FindInstance(di.PartID).Name;
                c++;
                flxObjects[r, c] = di.VersionCurrent.GetVersionString();
                c++;
                flxObjects[r, c] = di.VersionNew.GetVersionString();

                flxObjects.Rows[r].UserData = di;

                // The strikethrough only marks the row. flxObjects_BeforeEdit is what stops these
                // rows from being ticked by hand.
                if (!di.IsUpdatable)
                    flxObjects.Rows[r].Style = flxObjects.Styles["Strikethrough"];

                r++;
            }
        }

        /// <summary>
        /// Clearing _organizer after notifying also stops later row changes from selecting
        /// occurrences.
        /// </summary>
        void OnControlResult(bool finishedOK)
        {
            SelectionFinished(this, finishedOK);
            _organizer = null;
        }

        /// <summary>
        /// Writes into column 0 of every row except row 0, whatever the item's IsUpdatable value.
        /// </summary>
        void ChangeSelection4All(bool value)
        {
            foreach (Row r in flxObjects.Rows)
                if (r.Index > 0)
                    r[0] = value;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            OnControlResult(true);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            OnControlResult(false);
        }

        /// <summary>
        /// Makes the occurrence of the selected row the only entry in the organizer's select set,
        /// then re-renders the current view.
        /// </summary>
        private void flxObjects_RowColChange(object sender, EventArgs e)
        {
            if (_organizer != null && flxObjects.RowSel >= 0)
            {
                CmdD3DDifferentVersionResolving.DifferentVersionItem di = flxObjects.Rows[flxObjects.RowSel].UserData as CmdD3DDifferentVersionResolving.DifferentVersionItem;
                if (di != null)
                {
                    BaseOccurrence bocc = SelfControler<BaseOccurrence>.FindInstance(di.PartID);
                    _organizer.SelectSet.Clear();
                    _organizer.SelectSet.Add(bocc);
                    _organizer.CurrentView.Render();
                }
            }
        }

        private void btnSelAll_Click(object sender, EventArgs e)
        {
            ChangeSelection4All(true);
        }

        private void btnDeselAll_Click(object sender, EventArgs e)
        {
            ChangeSelection4All(false);
        }

        /// <summary>
        /// Rows without an item leave e.Cancel untouched. Item rows may be edited only when
        /// IsUpdatable is true.
        /// </summary>
        private void flxObjects_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (!(flxObjects.Rows[e.Row].UserData is CmdD3DDifferentVersionResolving.DifferentVersionItem))
                return;
            if ((flxObjects.Rows[e.Row].UserData as CmdD3DDifferentVersionResolving.DifferentVersionItem).IsUpdatable)
                e.Cancel = false;
            else
                e.Cancel = true;
        }
    }
}
