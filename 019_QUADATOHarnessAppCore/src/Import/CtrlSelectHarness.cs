/*
 * Lists report sources in a grid with a check-box column so the user can pick which ones to
 * export. Row 0 is a header, so grid row i stands for _sources[i - 1]; GetData depends on that
 * mapping. The "All harnesses" check box and the row checks keep each other in step. Checking the
 * box sets every row. Editing a row recomputes the box as Checked, Unchecked or Indeterminate.
 * IsValid requires at least one checked row and shows an error otherwise. The parameterless
 * constructor leaves _sources null and skips SetControls, so the grid keeps its designer layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

using QUADATO.Harness.Common.LrsSystem;
using LRS = QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Primitives.Wizards;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Tasks;

namespace QUADATO.Harness.AppCore.Import
{
    /// <summary>
    /// Control for selecting the harness to export.
    /// </summary>
    public partial class CtrlSelectHarness : UserControl, IValidateUserControl, IOrderableControl
    {
        #region Fields

        /// <summary>
        /// Kept in the same order as grid rows 1..n.
        /// </summary>
        List<ReportSource> _sources;

        #endregion Fields

        #region Properties

        public int Order { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Default <see cref="CtrlSelectHarness"/> constructor.
        /// </summary> 
        public CtrlSelectHarness()
        {   
            _sources = null;
            InitializeComponent();
        }

        /// <summary>
        /// sources must not be null, because SetControls enumerates it and reads its Count.
        /// </summary>
        public CtrlSelectHarness(List<ReportSource> sources)
        {
            _sources = sources;
            InitializeComponent();
            SetControls();
        }
        #endregion Constructors

        #region Methods

        /// <summary>Initialises control properties</summary>
        void SetControls()
        {
            flxHarness.ExtendLastCol = true;
            flxHarness.AllowAddNew = false;
            flxHarness.AllowSorting = AllowSortingEnum.None;
            flxHarness.AllowDelete = false;
            // Two columns with one fixed header row and no fixed columns: column 0 holds the check
            // and column 1 holds the name.
            flxHarness.Cols.Count = 2;
            flxHarness.Rows.Count = 1;
            flxHarness.Cols.Fixed = 0;
            flxHarness.Rows.Fixed = 1;
            // A bool column is rendered as check boxes, which SetCellCheck and GetCellCheck
            // operate on.
            flxHarness.Cols[0].DataType = typeof(bool);
            flxHarness.Cols[0].TextAlignFixed = TextAlignEnum.CenterCenter;
            flxHarness.Cols[0].ImageAlign = ImageAlignEnum.CenterCenter;
            flxHarness.Cols[0].AllowEditing = true;
            flxHarness.Cols[1].DataType = typeof(string);
            flxHarness.Cols[1].AllowEditing = false;
            flxHarness.SelectionMode = SelectionModeEnum.Row;

            flxHarness.Rows[0][0] = LRS.Instance["Nailboard", "Use", "Use"];
            flxHarness.Rows[0][1] = LRS.Instance["Report", "HarnessCableUnit", "HarnessCableUnit"];
			
            foreach (BaseDataSource source in _sources)
            {
                // Rows are appended in list order, which keeps the row-to-source index mapping
                // intact.
                flxHarness.AddItem(new object[] { "", source.ReportedObjectName });
            }

            // The box is enabled only when at least one source row exists below the header.
            chkAllHarnesses.Enabled = flxHarness.Rows.Count > 1;

            // With exactly one source, checking the box also checks its row through
            // chkAllHarnesses_CheckedChanged.
            if (_sources.Count == 1)
                chkAllHarnesses.Checked = true;
        }

        /// <summary>
        /// Returns true if all items checked
        /// </summary>
        public bool AllHarnessesChecked
        {
            get { return chkAllHarnesses.CheckState == CheckState.Checked; }
            set { chkAllHarnesses.Checked = value; }
        }
        
        /// <summary>
        /// Checks or unchecks all harnesses
        /// </summary>
        private void chkAllHarnesses_CheckedChanged(object sender, EventArgs e)
        {
            // flxHarness_AfterEdit sets Indeterminate for a mixed selection; skipping that state
            // keeps it from overwriting the rows.
            if (chkAllHarnesses.CheckState != CheckState.Indeterminate)
            {
                for (int i = 1; i < flxHarness.Rows.Count; i++)
                    flxHarness.SetCellCheck(i, 0, chkAllHarnesses.Checked ? CheckEnum.Checked : CheckEnum.Unchecked);
            }
        }

        public bool IsValid()
        {
            bool res = false;
            
            // A grid with only the header row has nothing to export.
            if (flxHarness.Rows.Count <= 1)
                res = false;
            else
            {
                for (int i = 1; i < flxHarness.Rows.Count; i++)
                    if (flxHarness.GetCellCheck(i, 0) == CheckEnum.Checked)
                    {
                        res = true;
                        break;
                    }
            }

            if (!res)
                FlexMessageBox.Error("Controls", "ExportWPDNoSelectedHarnesses", "No wire harnesses selected");

            return res;
        }

        private void flxHarness_AfterEdit(object sender, RowColEventArgs e)
        {
            // Starts false when there are no data rows, so an empty grid never reports "all
            // checked".
            bool isAllChecked = flxHarness.Rows.Count > 1;
            bool isAllUnchecked = true;

            if (e.Col == 0)
            {
                chkAllHarnesses.Enabled = flxHarness.Rows.Count > 1;

                for (int i = 1; i < flxHarness.Rows.Count; i++)
                {
                    // Example: rows checked, checked, unchecked leave both flags false, so the box
                    // becomes Indeterminate.
                    isAllChecked &= (flxHarness.GetCellCheck(i, 0) == CheckEnum.Checked);
                    isAllUnchecked &= (flxHarness.GetCellCheck(i, 0) == CheckEnum.Unchecked);
                }

                if (isAllChecked)
                    chkAllHarnesses.CheckState = CheckState.Checked;
                else if (isAllUnchecked)
                    chkAllHarnesses.CheckState = CheckState.Unchecked;
                else
                    chkAllHarnesses.CheckState = CheckState.Indeterminate;
            }
        }

        public List<ReportSource> GetData()
        {
            List<ReportSource> res = new List<ReportSource>();

            // Returns checked sources in grid order. For example, only row 2 checked yields a list
            // holding just _sources[1].
            for (int i = 1; i < flxHarness.Rows.Count; i++)
                if (flxHarness.GetCellCheck(i, 0) == CheckEnum.Checked)
                    res.Add(_sources[i - 1]);

            return res;
        }
        #endregion Methods
    }
}
