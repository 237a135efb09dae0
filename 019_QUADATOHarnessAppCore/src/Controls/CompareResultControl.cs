/*
 * A panel that shows the result of comparing the current document with a target document, one row
 * per change. SetCompareResult stores the result, and DisplayResult fills both the visible grid
 * and an off-screen export grid row for row. Selecting, double-clicking or using Zoom To on a row
 * looks up that row's occurrence on Nailboard by Id, then highlights, selects and optionally zooms
 * to it. Sorting is done by DoSort on both grids and is remembered so a rebuild keeps the order.
 * Refresh re-runs the comparison with the stored settings, and Export writes the export grid in
 * the format picked in the save dialog.
 */
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Tools.DocComparer;
using Comparer = QUADATO.Harness.ProjectCore.Tools.DocComparer.Comparer;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Utils;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.Controls
{
    public class CompareResultControl : BaseControl
    {
        #region Members

        /// <summary>
        /// The result currently shown. Its CompareSettings provide the target document name and the
        /// settings that Refresh runs again.
        /// </summary>
        private CompareResult _result;

        /// <summary>
        /// True only while DisplayResult rebuilds the grids, so selection events raised by removing
        /// and inserting rows do not change the Nailboard's highlight or selection.
        /// </summary>
        private bool _killSelect;
        /// <summary>
        /// Set by AfterSort. The next Click or DoubleClick handler that runs clears it and ignores
        /// that click.
        /// </summary>
        private bool _isClickAfterSort;

        /// <summary>
        /// Built again on each DisplayResult and never shown. It holds the same rows in the same
        /// order as fgResultGrid, with text in place of the change icon so the export can write it.
        /// </summary>
        private FlexFlexGrid _exportGrid;
        
        /// <summary>
        /// The last sort request, applied again after each rebuild. Null until the user sorts once.
        /// </summary>
        private SortColEventArgs _lastSortColEventArgs;

        private IContainer components;
        private System.Windows.Forms.Label lblCompareTo;
        private FlexFlexGrid fgResultGrid;
        private LabelLinkStd lbCompareToDoc;
        private ImageList imlOccs;
        private LabelLinkStd btnExport;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.ButtonItem btnZoomTo;
        private ButtonStd btnRefresh;
        #endregion

        #region Props

        /// <summary>
        /// Must be set before any grid event or button click, because the handlers use it without a
        /// check.
        /// </summary>
        public FlexNailboard Nailboard { get; set; }

        #endregion

        #region Construction

        #region CompareResultControl

        /// <summary>
        /// Replaces the designer texts of the label, export link, refresh tooltip and Zoom To item
        /// with strings from the LRS singleton.
        /// </summary>
        public CompareResultControl()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                this.lblCompareTo.Text = Singleton<LRS>.Instance["Controls", "CompareResultControl.CompareTo", "#CompareTo"];
                this.btnExport.Text = Singleton<LRS>.Instance["Controls", "CompareResultControl.Export", "#Export"];
                btnRefresh.Tooltip = Singleton<LRS>.Instance["Controls", "CompareResultControl.Refresh", "#Refresh"];
                btnZoomTo.Text = Singleton<LRS>.Instance["Controls", "CompareResultControl.ZoomTo", "#ZoomTo"];
            }
            BackColor = ControlUtils.GetFormBGColor();

        }
        #endregion

        #endregion

        #region Event handlers

        #region OnCreateControl
        
        /// <summary>
        /// Places the document-name link 2 pixels to the right of the auto-sized label, so it
        /// follows the label's width after translation. For example, with the label at Left 8 and
        /// Width 75, the link goes to 85.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            lbCompareToDoc.Left = lblCompareTo.Left + lblCompareTo.Width + 2;
        }
        #endregion

        #region btnOpenCompareToDoc_Click

        private void btnOpenCompareToDoc_Click(object sender, EventArgs e)
        {
            // The target document is found by name among the project's nailboards. SingleOrDefault
            // throws if two of them share the name. If none matches, nothing opens.
            var compDoc = Nailboard.Project.GetNailboards().SingleOrDefault(n => n.Name == _result.CompareSettings.TargetDocumentName);
            if (compDoc != null)
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Open_Studio_Document, Nailboard, new object[] { compDoc });
        }
        #endregion

        #region fgResultGrid_SelChange_1

        /// <summary>
        /// Keeps the Nailboard's highlight and selection in step with the selected grid row, and
        /// enables Zoom To only when the row's occurrence is found.
        /// </summary>
        private void fgResultGrid_SelChange_1(object sender, EventArgs e)
        {
            if (_killSelect) return;
            // TopRow is negative when no row is selected, since the grid allows deselecting.
            if (fgResultGrid.Selection.TopRow < 0) return;
            // Only data rows carry a CompareResultRow in UserData, so the header row does nothing
            // here.
            if (fgResultGrid.Rows[fgResultGrid.Selection.TopRow].UserData is CompareResultRow rr)
            {
                string id = rr.Id;
                // Clearing each set before adding leaves the looked-up occurrence as the only
                // highlighted and selected item.
                var occ = Nailboard.GetOccurrenceByID(id);
                Nailboard.HighlightSet.Clear();
                Nailboard.HighlightSet.Add(occ);
                Nailboard.SelectSet.Clear();
                Nailboard.SelectSet.Add(occ);
                btnZoomTo.Enabled = occ != null;
            }
        }
        #endregion
        
        #region fgResultGrid_DoubleClick

        /// <summary>
        /// Does the same as Zoom To: selects the row's occurrence, then calls FitToSelectSet to
        /// bring it into view.
        /// </summary>
        private void fgResultGrid_DoubleClick(object sender, EventArgs e)
        {
            if (_killSelect) return;
            // Whichever of Click or DoubleClick runs first after a sort uses up the flag, so one
            // click after a sort never acts on a row.
            if (_isClickAfterSort)
            {
                //after-sorting double click workaround...
                _isClickAfterSort = false;
                return;
            }

            if (fgResultGrid.Selection.TopRow < 0) return;
            if (fgResultGrid.Rows[fgResultGrid.Selection.TopRow].UserData is CompareResultRow rr)
            {
                string id = rr.Id;
                var occ = Nailboard.GetOccurrenceByID(id);
                Nailboard.HighlightSet.Clear();
                Nailboard.HighlightSet.Add(occ);
                Nailboard.SelectSet.Clear();
                Nailboard.SelectSet.Add(occ);
                Nailboard.FitToSelectSet();
            }
        }
        #endregion

        #region fgResultGrid_Click

        /// <summary>
        /// Only disables Zoom To when the click leaves no row selected. SelChange enables it again
        /// when a row with a found occurrence is selected.
        /// </summary>
        private void fgResultGrid_Click(object sender, EventArgs e)
        {
            if (_killSelect) return;
            if (_isClickAfterSort)
            {
                //after-sorting double click workaround...
                _isClickAfterSort = false;
                return;
            }

            if (fgResultGrid.Selection.TopRow < 0) btnZoomTo.Enabled = false;
        }
        #endregion

        #region linkLblExport_Click

        private void linkLblExport_Click(object sender, EventArgs e)
        {
            if (_result == null || _result.CompareSettings == null) return;
            var result = new Comparer(_result.CompareSettings).
                GetResult(Nailboard.Project);
            SetCompareResult(result);
        }

        #endregion

        #region btnExport_Click

        private void btnExport_Click(object sender, EventArgs e)
        {
            Export();
        }
        #endregion

        #region fgResultGrid_BeforeSort

        /// <summary>
        /// DoSort sorts both grids with the custom comparer and sets Handled, so the grid's own
        /// sort does not run.
        /// </summary>
        private void fgResultGrid_BeforeSort(object sender, SortColEventArgs e)
        {
            DoSort(e);
        }
        #endregion

        #region fgResultGrid_AfterSort

        private void fgResultGrid_AfterSort(object sender, SortColEventArgs e)
        {
            _isClickAfterSort = true;
        }
        #endregion

        #region btnZoomTo_Click

        /// <summary>
        /// Runs from the grid's context menu. It acts on the top selected row and fits the view to
        /// its occurrence.
        /// </summary>
        private void btnZoomTo_Click(object sender, EventArgs e)
        {
            if (_killSelect) return;
            if (fgResultGrid.Selection.TopRow < 0) return;
            if (fgResultGrid.Rows[fgResultGrid.Selection.TopRow].UserData is CompareResultRow rr)
            {
                string id = rr.Id;
                var occ = Nailboard.GetOccurrenceByID(id);
                Nailboard.HighlightSet.Clear();
                Nailboard.HighlightSet.Add(occ);
                Nailboard.SelectSet.Clear();
                Nailboard.SelectSet.Add(occ);
                Nailboard.FitToSelectSet();
            }
        }
        #endregion

        #region btnRefresh_Click

        /// <summary>
        /// Does nothing until a result has been shown, because the comparison settings come from
        /// that result.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (_result == null || _result.CompareSettings == null) return;
            // The comparison runs against FlexProject.CurrentProject, not against
            // Nailboard.Project.
            var result = new Comparer(_result.CompareSettings).GetResult(FlexProject.CurrentProject);
            // The new result is stored on the Nailboard before the grid is rebuilt from it.
            Nailboard.CompareResultData = result;
            SetCompareResult(result);
        }

        #endregion

        #endregion

        #region Private methods

        #region SetCompareResult

        /// <summary>
        /// A null result is stored but does not clear the grid, so the old rows stay on screen.
        /// </summary>
        public void SetCompareResult(CompareResult compareResult)
        {
            _result = compareResult;
            if (_result != null)
                DisplayResult();
        }
        #endregion

        #region DisplayResult

        /// <summary>
        /// Rebuilds the header and all rows of both grids from _result, then applies the last sort
        /// again. _result and its CompareSettings must not be null.
        /// </summary>
        private void DisplayResult()
        {
            // Raised for the whole rebuild and lowered at the end, so SelChange, Click,
            // DoubleClick and Zoom To do nothing while rows change.
            _killSelect = true;
            this.lbCompareToDoc.Text = _result.CompareSettings.TargetDocumentName;
            this.fgResultGrid.SelectionMode = SelectionModeEnum.Row;
            // Keeps only row 0, which becomes the single fixed header row. This switches the grid
            // from its designer layout of no fixed rows and ListBox selection.
            this.fgResultGrid.Rows.Count = 1; //remove all rows
            this.fgResultGrid.Rows.Fixed = 1; //(either header row)
            // Column layout: 0 item-type icon, 1 name, 2 change icon, 3 change type or custom
            // property name, 4 old value, 5 new value.
            this.fgResultGrid.Cols.Count = 6;  //or grid cell display sometimes ...
            this.fgResultGrid.Cols[0].DataType = typeof(Image);
            this.fgResultGrid.Rows[0][0] = string.Empty; //.....!!!! gets drawn incorrectly !!!!!
            this.fgResultGrid.Rows[0][1] = Singleton<LRS>.Instance["Controls", "CompareResultControl.Name", "#Name"];
            this.fgResultGrid.Cols[2].DataType = typeof(Image);
            this.fgResultGrid.Rows[0][3] = Singleton<LRS>.Instance["Controls", "CompareResultControl.Change", "#Change"];
            // The old-value header is prefixed with the target document's name. For example,
            // target "DocA" and the translated text "old value" give "DocA old value".
            this.fgResultGrid.Rows[0][4] = string.Format("{0} {1}", _result.CompareSettings.TargetDocumentName, Singleton<LRS>.Instance["Controls", "CompareResultControl.OldValue", "#OldValue"]);
            this.fgResultGrid.Rows[0][5] = Singleton<LRS>.Instance["Controls", "CompareResultControl.NewValue", "#NewValue"];
            this.fgResultGrid.Cols[0].TextAlign = TextAlignEnum.LeftCenter;
            this.fgResultGrid.Cols[0].TextAlignFixed = TextAlignEnum.LeftCenter;
            this.fgResultGrid.Cols[1].TextAlign = TextAlignEnum.LeftCenter;
            this.fgResultGrid.Cols[1].TextAlignFixed = TextAlignEnum.LeftCenter;
            this.fgResultGrid.Cols[2].TextAlign = TextAlignEnum.LeftCenter;
            this.fgResultGrid.Cols[2].TextAlignFixed = TextAlignEnum.LeftCenter;
            this.fgResultGrid.Cols[3].TextAlign = TextAlignEnum.LeftCenter;
            this.fgResultGrid.Cols[3].TextAlignFixed = TextAlignEnum.LeftCenter;
            this.fgResultGrid.Cols[4].TextAlign = TextAlignEnum.LeftCenter;
            this.fgResultGrid.Cols[4].TextAlignFixed = TextAlignEnum.LeftCenter;
            this.fgResultGrid.Cols[5].TextAlign = TextAlignEnum.LeftCenter;
            this.fgResultGrid.Cols[5].TextAlignFixed = TextAlignEnum.LeftCenter;
            // No fixed column, so the icon column is a normal data column that can be sorted and
            // exported.
            this.fgResultGrid.Cols.Fixed = 0; //export...
            
            // Same six columns and header texts as the visible grid. Column 2 gets the category
            // name as text instead of the change icon.
            _exportGrid = new FlexFlexGrid();
            _exportGrid.Rows.Count = 1;
            _exportGrid.Rows.Fixed = 1;
            _exportGrid.Cols.Count = 6;
            _exportGrid.Cols[0].DataType = typeof(string);
            _exportGrid.Rows[0][0] = string.Empty; //.....!!!! gets drawn incorrectly !!!!!
            _exportGrid.Rows[0][1] = Singleton<LRS>.Instance["Controls", "CompareResultControl.Name", "#Name"];
            _exportGrid.Cols[2].DataType = typeof(string);
            _exportGrid.Rows[0][3] = Singleton<LRS>.Instance["Controls", "CompareResultControl.Change", "#Change"];
            _exportGrid.Rows[0][4] = string.Format("{0} {1}", _result.CompareSettings.TargetDocumentName, Singleton<LRS>.Instance["Controls", "CompareResultControl.OldValue", "#OldValue"]);
            _exportGrid.Rows[0][5] = Singleton<LRS>.Instance["Controls", "CompareResultControl.NewValue", "#NewValue"];
            this.fgResultGrid.Cols.Fixed = 0; //export...

            // Data rows start at 1 below the header. The same index is used in both grids, so each
            // result row sits at the same position in each.
            int rowNr = 1;
            foreach (var row in _result.ResultRows)
            {
                // Inserts the row as a level-1 node at position rowNr, after the rows already
                // added.
                Node node = this.fgResultGrid.Rows.InsertNode(rowNr, 1);
                node.Row[0] = GetImageForRow(row);
                node.Row[1] = row.OccName;
                node.Row[2] = GetImageForRowChange(row);
                // Custom-property rows show the property name. All other rows show the translated
                // change type.
                if (row.Category == ChangeCategoryEnum.CustomPropertiesChanged)
                    node.Row[3] = row.CustomPropertyName;
                else
                    node.Row[3] = Singleton<LRS>.Instance.GetEnum("Controls", typeof(ChangeTypeEnum), row.Change);
                node.Row[4] = row.OldValue;
                node.Row[5] = row.NewValue;
                // The row object is kept in UserData so the selection handlers can read its Id.
                node.Row.UserData = row;

                _exportGrid.Rows.Add();
                _exportGrid.Rows[rowNr][0] = GetImageForRow(row);
                _exportGrid.Rows[rowNr][1] = row.OccName;
                // The export gets the category as translated text, because an icon cannot be
                // written to text files.
                _exportGrid.Rows[rowNr][2] = Singleton<LRS>.Instance.GetEnum("Controls", typeof(ChangeCategoryEnum), row.Category);
                if (row.Category == ChangeCategoryEnum.CustomPropertiesChanged)
                    _exportGrid.Rows[rowNr][3] = row.CustomPropertyName;
                else
                    _exportGrid.Rows[rowNr][3] = Singleton<LRS>.Instance.GetEnum("Controls", typeof(ChangeTypeEnum), row.Change);
                _exportGrid.Rows[rowNr][4] = row.OldValue;
                _exportGrid.Rows[rowNr][5] = row.NewValue;
                _exportGrid.Rows[rowNr].UserData = row;

                rowNr++;
            }

            // Only the visible grid is sized to its content. The export grid is never shown.
            this.fgResultGrid.AutoSizeCols();
            //place any of the new rows at the same position as the last sorting

            if (_lastSortColEventArgs != null)
            {
                // DoSort sorts both grids again with the stored request. Then each grid is also
                // sorted by the stored order and column.
                DoSort(_lastSortColEventArgs);
                _exportGrid.Sort(_lastSortColEventArgs.Order,
                                 _lastSortColEventArgs.Col);
                this.fgResultGrid.Sort(_lastSortColEventArgs.Order,
                                 _lastSortColEventArgs.Col);
            }

            // Selection events act on the Nailboard again from here on.
            _killSelect = false;
        }
        #endregion

        #region Export

        /// <summary>
        /// Asks for a target file and writes the export grid, header included, to it. Cancelling
        /// the dialog writes nothing.
        /// </summary>
        private void Export()
        {
            var exportBox = new System.Windows.Forms.SaveFileDialog();
            exportBox.OverwritePrompt = true;
            exportBox.Filter = Singleton<LRS>.Instance["Report_ExpFilter", "Report_ExpFilter"];
            exportBox.RestoreDirectory = true;
            exportBox.AddExtension = true;

            if (exportBox.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var extension = System.IO.Path.GetExtension(exportBox.FileName);
                // The start and end calls bracket the export in one log task group.
                Log.StartTaskGroup("Begin NB comparation export");
                // The format follows the filter chosen in the dialog, not the extension typed. Any
                // index past 4 takes the default branch.
                switch (exportBox.FilterIndex) //filter index is 1 base!!!
                {
                    case 1: //Textdatei
                        // Tab-separated text.
                        _exportGrid.ExportGridContentToTXT(exportBox.FileName, false, "\t", 1, StudioSettings.Instance.ExportReportHeaders);
                        break;
                    case 2: //xlsx
                        _exportGrid.ExportGridDataToXLSX(exportBox.FileName, true, 1, StudioSettings.Instance.ExportReportHeaders, "HarnesProD");
                        break;
                    case 3: //xml
                        _exportGrid.ExportGridDataToXMLwithXSLT(exportBox.FileName, false, 1, string.Empty);
                        break;
                    case 4: //csv
                        // Semicolon-separated text, without the flag that the default branch sets.
                        _exportGrid.ExportGridContentToTXT(exportBox.FileName, false, ";", 1, StudioSettings.Instance.ExportReportHeaders);
                        break;
                    // Semicolon-separated text with the byte order mark flag set to true.
                    default: //Byte Order Mark
                        _exportGrid.ExportGridContentToTXT(exportBox.FileName, true, ";", 1, StudioSettings.Instance.ExportReportHeaders);
                        break;
                }
                Log.EndTaskGroup();
            }
        }
        #endregion

        #region GetImageForRowChange

        /// <summary>
        /// Picks the icon for the kind of change. PresenceChanged rows get an icon only for Added,
        /// Removed and Replaced. Every other combination returns null, leaving the cell empty.
        /// </summary>
        private Image GetImageForRowChange(CompareResultRow row)
        {
            Image img = null;
            switch (row.Category)
            {
                case ChangeCategoryEnum.PresenceChanged:
                    // The indices match the key names set on imlOccs in InitializeComponent: 21 is
                    // the add icon, 27 remove, 29 replace.
                    if (row.Change == ChangeTypeEnum.Added) img = this.imlOccs.Images[21];
                    else if (row.Change == ChangeTypeEnum.Removed) img = this.imlOccs.Images[27];
                    else if (row.Change == ChangeTypeEnum.Replaced) img = this.imlOccs.Images[29];
                    break;
                case ChangeCategoryEnum.P8IdChanged:
                    img = this.imlOccs.Images[23];
                    break;
                case ChangeCategoryEnum.PropertiesChanged:
                    img = this.imlOccs.Images[24];
                    break;
                case ChangeCategoryEnum.RoutingChanged:
                    img = this.imlOccs.Images[25];
                    break;
                case ChangeCategoryEnum.ConnectionChanged:
                    img = this.imlOccs.Images[22];
                    break;
                case ChangeCategoryEnum.CustomPropertiesChanged:
                    img = this.imlOccs.Images[26];
                    break;
            }
            return img;
        }
        #endregion

        #region GetImageForRow

        /// <summary>
        /// Picks the icon for the item type by its fixed position in imlOccs, so reordering that
        /// list changes the icons shown. Types without a case return null and show no icon.
        /// nLOOP takes a bitmap from the resources instead.
        /// </summary>
        private Image GetImageForRow(CompareResultRow row)
        {
            Image img = null;
            switch (row.OccType)
            {
                case OCC_TYPE.nHARNESS:
                    img = this.imlOccs.Images[0];
                    break;
                case OCC_TYPE.nWIRE:
                    img = this.imlOccs.Images[1];
                    break;
                case OCC_TYPE.nCONNECTOR:
                    img = this.imlOccs.Images[2];
                    break;
                case OCC_TYPE.nSPLICE:
                    img = this.imlOccs.Images[3];
                    break;
                case OCC_TYPE.nCABLE:
                    img = this.imlOccs.Images[4];
                    break;
                case OCC_TYPE.nFLATCABLE:
                    img = this.imlOccs.Images[5];
                    break;
                case OCC_TYPE.nBUNDLE:
                    img = this.imlOccs.Images[6];
                    break;
                case OCC_TYPE.nBUNDLE_LOOM:
                    img = this.imlOccs.Images[7];
                    break;
                case OCC_TYPE.nBUNDLE_WRAP_TAPE:
                    img = this.imlOccs.Images[8];
                    break;
                case OCC_TYPE.nBUNDLE_SURFACE_PROTECTION:
                    img = this.imlOccs.Images[9];
                    break;
                // Braided sleeve uses index 28, not 10. Index 10 holds a second copy of the bundle
                // icon.
                case OCC_TYPE.nBUNDLE_BRAIDED_SLEEVE:
                    img = this.imlOccs.Images[28];
                    break;
                case OCC_TYPE.nBUNDLE_FLEX_TUBING:
                    img = this.imlOccs.Images[11];
                    break;
                case OCC_TYPE.nBUNDLE_SHRINK_TUBING:
                    img = this.imlOccs.Images[12];
                    break;
                case OCC_TYPE.nLEADING_PART:
                    img = this.imlOccs.Images[13];
                    break;
                case OCC_TYPE.nLEADING_GROMMET:
                    img = this.imlOccs.Images[14];
                    break;
                case OCC_TYPE.LEADING_PART_MULTI:
                    img = this.imlOccs.Images[15];
                    break;
                case OCC_TYPE.GROMMETMULTI:
                    img = this.imlOccs.Images[16];
                    break;
                case OCC_TYPE.nLEADING_CLIP:
                    img = this.imlOccs.Images[17];
                    break;
                case OCC_TYPE.nTIE:
                    img = this.imlOccs.Images[18];
                    break;
                case OCC_TYPE.nCAPACITOR:
                    img = this.imlOccs.Images[30];
                    break;
                case OCC_TYPE.nRESISTOR:
                    img = this.imlOccs.Images[31];
                    break;
                case OCC_TYPE.nFUSE:
                    img = this.imlOccs.Images[32];
                    break;
                case OCC_TYPE.nLIGHT:
                    img = this.imlOccs.Images[33];
                    break;
                case OCC_TYPE.nLOOP:
                    // The only icon not taken from imlOccs. The resource is turned into a new
                    // bitmap on each call.
                    img = Properties.Resources._16_Loop.ToBitmap();
                    break;
                case OCC_TYPE.nTWISTAH:
                    img = this.imlOccs.Images[34];
                    break;
            }
            return img;
        }
        #endregion

        #region DoSort

        /// <summary>
        /// Sorts only data rows 1 to Count-1 of both grids with one comparer built from the sort
        /// request, so the header stays on top. Both grids must exist, which means DisplayResult
        /// has already run.
        /// </summary>
        private void DoSort(SortColEventArgs e)
        {
            this.fgResultGrid.GetCellRange(1, e.Col,
                                          this.fgResultGrid.Rows.Count - 1, e.Col);
            IComparer sc = new CompareResultComparer(e);
            this.fgResultGrid.Sort(1, this.fgResultGrid.Rows.Count - 1, sc);
            this._exportGrid.Sort(1, this._exportGrid.Rows.Count - 1, sc);
            // Stored so DisplayResult can sort the rebuilt rows the same way.
            _lastSortColEventArgs = e;
            // Marks the request as done, which stops the grid's built-in sort from running after
            // the custom one.
            e.Handled = true; //take over sorting
        }
        #endregion

        #endregion

        #region Designer

        /// <summary>
        /// Disposing the components container also disposes the parts created with it: the two link
        /// labels and imlOccs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. The document-name link opens the target
        /// document, the grid raises the sort, selection and click handlers, and its context menu
        /// holds Zoom To. imlOccs is filled from resources with the key names that the two icon
        /// methods reach by index.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo1 = new DevComponents.DotNetBar.SuperTooltipInfo();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompareResultControl));
            this.alpBaseLC.Parent = this;
            this.lbCompareToDoc = new LabelLinkStd(this.components);
            this.btnExport = new LabelLinkStd(this.components);
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoomTo = new DevComponents.DotNetBar.ButtonItem();
            this.lblCompareTo = new System.Windows.Forms.Label();
            this.fgResultGrid = new FlexFlexGrid();
            this.imlOccs = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.btnRefresh = new ButtonStd();
            ((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgResultGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // _toolTipInfo
            // 
            this.langRes1.SetLRSable(this._toolTipInfo, LRSOption.Translate);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "CompareResultControl";
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultTooltipSettings = superTooltipInfo1;
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.langRes1.SetLRSable(this.superTooltip1, LRSOption.Translate);
            // 
            // acCmdRecord
            // 
            this.acCmdRecord.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdRecord, LRSOption.Translate);
            // 
            // acCmdPlay
            // 
            this.acCmdPlay.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdPlay, LRSOption.Translate);
            // 
            // acCmdPlayOne
            // 
            this.acCmdPlayOne.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdPlayOne, LRSOption.Translate);
            // 
            // acCmdStop
            // 
            this.acCmdStop.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdStop, LRSOption.Translate);
            // 
            // lbCompareToDoc
            // 
            this.alpBaseLC.SetAction(this.lbCompareToDoc, null);
            this.lbCompareToDoc.AutoRight = false;
            this.lbCompareToDoc.AutoSize = true;
            this.lbCompareToDoc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbCompareToDoc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbCompareToDoc.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbCompareToDoc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lbCompareToDoc.IsControlInvalid = false;
            this.lbCompareToDoc.Location = new System.Drawing.Point(82, 7);
            this.langRes1.SetLRSable(this.lbCompareToDoc, LRSOption.Translate);
            this.lbCompareToDoc.Name = "lbCompareToDoc";
            this.lbCompareToDoc.Size = new System.Drawing.Size(140, 15);
            this.lbCompareToDoc.TabIndex = 4;
            this.lbCompareToDoc.Tag = "";
            this.lbCompareToDoc.Text = "#CompareToDocumentName";
            this.lbCompareToDoc.Click += new System.EventHandler(this.btnOpenCompareToDoc_Click);
            // 
            // btnExport
            // 
            this.alpBaseLC.SetAction(this.btnExport, null);
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.AutoRight = false;
            this.btnExport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.btnExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnExport.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnExport.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnExport.IsControlInvalid = false;
            this.btnExport.Location = new System.Drawing.Point(260, 417);
            this.langRes1.SetLRSable(this.btnExport, LRSOption.Translate);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(123, 16);
            this.btnExport.TabIndex = 7;
            this.btnExport.Text = "#Export";
            this.btnExport.TextAlignment = System.Drawing.StringAlignment.Far;
            this.btnExport.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // buttonItem1
            // 
            this.alpBaseLC.SetAction(this.buttonItem1, null);
            this.buttonItem1.AutoExpandOnClick = true;
            this.langRes1.SetLRSable(this.buttonItem1, LRSOption.Translate);
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnZoomTo});
            this.buttonItem1.Text = "buttonItem1";
            // 
            // btnZoomTo
            // 
            this.alpBaseLC.SetAction(this.btnZoomTo, null);
            this.btnZoomTo.Icon = ((System.Drawing.Icon)(resources.GetObject("btnZoomTo.Icon")));
            this.langRes1.SetLRSable(this.btnZoomTo, LRSOption.Translate);
            this.btnZoomTo.Name = "btnZoomTo";
            this.btnZoomTo.Text = "#ZoomTo";
            this.btnZoomTo.Click += new System.EventHandler(this.btnZoomTo_Click);
            // 
            // lblCompareTo
            // 
            this.lblCompareTo.AutoSize = true;
            this.lblCompareTo.Location = new System.Drawing.Point(8, 8);
            this.langRes1.SetLRSable(this.lblCompareTo, LRSOption.Translate);
            this.lblCompareTo.Name = "lblCompareTo";
            this.lblCompareTo.Size = new System.Drawing.Size(75, 13);
            this.lblCompareTo.TabIndex = 0;
            this.lblCompareTo.Text = "#Compare to:";
            this.lblCompareTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fgResultGrid
            // 
            this.fgResultGrid.AllowDeselect = true;
            this.fgResultGrid.AllowDragging = AllowDraggingEnum.None;
            this.fgResultGrid.AllowEditing = false;
            this.fgResultGrid.AllowSorting = AllowSortingEnum.MultiColumn;
            this.fgResultGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fgResultGrid.BackColor = System.Drawing.Color.WhiteSmoke;
            this.fgResultGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.fgResultGrid.ColumnInfo = "3,1,0,0,0,90,Columns:";
            this.contextMenuBar1.SetContextMenuEx(this.fgResultGrid, this.buttonItem1);
            this.fgResultGrid.ExtendLastCol = true;
            this.fgResultGrid.FocusRect = FocusRectEnum.None;
            this.fgResultGrid.IsControlInvalid = false;
            this.fgResultGrid.Location = new System.Drawing.Point(7, 28);
            this.langRes1.SetLRSable(this.fgResultGrid, LRSOption.Translate);
            this.fgResultGrid.Name = "fgResultGrid";
            this.fgResultGrid.Rows.Count = 1;
            this.fgResultGrid.Rows.DefaultSize = 18;
            this.fgResultGrid.Rows.Fixed = 0;
            this.fgResultGrid.SelectionMode = SelectionModeEnum.ListBox;
            this.fgResultGrid.Size = new System.Drawing.Size(383, 382);
            this.fgResultGrid.StyleInfo = resources.GetString("fgResultGrid.StyleInfo");
            this.fgResultGrid.TabIndex = 2;
            this.fgResultGrid.BeforeSort += new SortColEventHandler(this.fgResultGrid_BeforeSort);
            this.fgResultGrid.AfterSort += new SortColEventHandler(this.fgResultGrid_AfterSort);
            this.fgResultGrid.SelChange += new System.EventHandler(this.fgResultGrid_SelChange_1);
            this.fgResultGrid.Click += new System.EventHandler(this.fgResultGrid_Click);
            this.fgResultGrid.DoubleClick += new System.EventHandler(this.fgResultGrid_DoubleClick);
            // 
            // imlOccs
            // 
            this.imlOccs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlOccs.ImageStream")));
            this.langRes1.SetLRSable(this.imlOccs, LRSOption.Translate);
            this.imlOccs.TransparentColor = System.Drawing.Color.Transparent;
            this.imlOccs.Images.SetKeyName(0, "16_Harness.ico");
            this.imlOccs.Images.SetKeyName(1, "16_Wire.ico");
            this.imlOccs.Images.SetKeyName(2, "16_Connector.ico");
            this.imlOccs.Images.SetKeyName(3, "16_Splice.ico");
            this.imlOccs.Images.SetKeyName(4, "16_Cable.ico");
            this.imlOccs.Images.SetKeyName(5, "16_FlatCable.ico");
            this.imlOccs.Images.SetKeyName(6, "16_Bundle.ico");
            this.imlOccs.Images.SetKeyName(7, "16_Loom.ico");
            this.imlOccs.Images.SetKeyName(8, "16_Wrap.ico");
            this.imlOccs.Images.SetKeyName(9, "16_SurfaceProtection.ico");
            this.imlOccs.Images.SetKeyName(10, "16_Bundle.ico");
            this.imlOccs.Images.SetKeyName(11, "16_FlexTubing.ico");
            this.imlOccs.Images.SetKeyName(12, "16_ShrinkTube.ico");
            this.imlOccs.Images.SetKeyName(13, "16_LeadingPart.ico");
            this.imlOccs.Images.SetKeyName(14, "16_Grommet.ico");
            this.imlOccs.Images.SetKeyName(15, "16_LeadingPart.ico");
            this.imlOccs.Images.SetKeyName(16, "16_Grommet.ico");
            this.imlOccs.Images.SetKeyName(17, "16_Clip.ico");
            this.imlOccs.Images.SetKeyName(18, "16_Tie.ico");
            this.imlOccs.Images.SetKeyName(19, "16_LabelLib.ico");
            this.imlOccs.Images.SetKeyName(20, "16_InsertControlPoint.ico");
            this.imlOccs.Images.SetKeyName(21, "16_Add.ico");
            this.imlOccs.Images.SetKeyName(22, "16_Change_Connection.ico");
            this.imlOccs.Images.SetKeyName(23, "16_Change_P8_ID.ico");
            this.imlOccs.Images.SetKeyName(24, "16_Change_Properties.ico");
            this.imlOccs.Images.SetKeyName(25, "16_Change_Routing.ico");
            this.imlOccs.Images.SetKeyName(26, "16_Change_User_Properties.ico");
            this.imlOccs.Images.SetKeyName(27, "16_Remove.ico");
            this.imlOccs.Images.SetKeyName(28, "16_BraidedSleeving.ico");
            this.imlOccs.Images.SetKeyName(29, "16_Replace.ico");
            this.imlOccs.Images.SetKeyName(30, "16_Capacitor.ico");
            this.imlOccs.Images.SetKeyName(31, "16_Resistor.ico");
            this.imlOccs.Images.SetKeyName(32, "16_Fuse.ico");
            this.imlOccs.Images.SetKeyName(33, "16_Light.ico");
            this.imlOccs.Images.SetKeyName(34, "16_TwistedPair.ico");
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.AntiAlias = true;
            this.contextMenuBar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1});
            this.contextMenuBar1.Location = new System.Drawing.Point(224, 368);
            this.langRes1.SetLRSable(this.contextMenuBar1, LRSOption.Translate);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new System.Drawing.Size(75, 25);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contextMenuBar1.TabIndex = 9;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.Text = "contextMenuBar1";
            this.contextMenuBar1.WrapItemsDock = true;
            // 
            // btnRefresh
            // 
            this.btnRefresh.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnRefresh.FocusCuesEnabled = false;
            this.btnRefresh.Image = Properties.Resources._16_ProcessTasks;
            this.btnRefresh.IsControlInvalid = false;
            this.btnRefresh.Location = new System.Drawing.Point(363, 4);
            this.langRes1.SetLRSable(this.btnRefresh, LRSOption.Ignore);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnRefresh.Size = new System.Drawing.Size(24, 21);
            this.btnRefresh.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRefresh.SymbolSize = 12F;
            this.btnRefresh.TabIndex = 10;
            this.btnRefresh.Tooltip = "#Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // CompareResultControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.lblCompareTo);
            this.Controls.Add(this.lbCompareToDoc);
            this.Controls.Add(this.contextMenuBar1);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.fgResultGrid);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.langRes1.SetLRSable(this, LRSOption.Translate);
            this.Name = "CompareResultControl";
            this.Size = new System.Drawing.Size(390, 436);
            ((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgResultGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
