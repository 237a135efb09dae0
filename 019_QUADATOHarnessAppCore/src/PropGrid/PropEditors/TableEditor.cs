/*
 * Shows and edits the table configurations of one or more selected table occurrences inside a
 * property bar. SetValue clones each incoming TableConfiguration and shows the column and row
 * counts and four flag checkboxes; where the selected tables disagree it shows "-" or an
 * Indeterminate checkbox. Checkbox changes, the Fit button and a confirmed edit dialog raise
 * ValueChanged. PrepareValueForSetToObj then merges either the checkbox states or the dialog's
 * settings into a clone of the configuration it is given. While SetValue fills the controls,
 * _killEvents suppresses ValueChanged, and a confirmed dialog stays in _frmTbl until the next
 * SetValue so later merges can read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.AppCore.ActuatorControls._2D;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    /// <summary>
    /// Edit table configuration
    /// </summary>
    public class TableEditor : UserControl, IPropertyBarControl
    {

        public TableEditor()
        {
            // Builds the child controls and attaches the CheckedChanged and Click handlers, so
            // from here on setting a checkbox's state in code also reaches OnValueChanged.
            InitializeComponent();
        }

        /// <summary>
        /// Raised only through OnValueChanged, so never while _killEvents is set.
        /// </summary>
        public event EventHandler ValueChanged;

        #region Member variables
        // member fields
        /// <summary>fit table</summary>
        protected bool _fit;
        /// <summary>ignore changed event</summary>
        protected bool _killEvents;
        /// <summary>table config</summary>
        private List<TableConfiguration> _tblCfgs;
        #endregion

        #region Interface IPropertyBarControl
        /// <summary>
        /// Config current value
        /// </summary>
        /// <param name="vals">values; array has one unit</param>
        /// <param name="senders">sender object; array with one reference</param>
        public virtual void SetValue(object[] vals, object[] senders)
        {
            // Only the first sender is looked at; if it is not an OccNTable or OccNCommonTable,
            // _editedTable keeps the occurrence from the previous call.
            if (senders.Length > 0 && (senders[0] as OccNTable != null || senders[0] as OccNCommonTable != null))
            {
                _editedTable = senders[0] as BaseOccurrence;
            }

            // Set before the checkbox states are assigned below, so their CheckedChanged handlers
            // do not report these programmatic changes as user edits.
            _killEvents = true;
            // Each flag starts true and is cleared when any later configuration differs from the
            // first; noIntegrity instead means every table has at least one column and one row.
            var noIntegrity = true;
            var useHeaderIntegrity = true;
            var autoSizeIntegrity = true;
            var colCountIntegrity = true;
            var rowCountIntegrity = true;
            var useCaptionIntegrity = true;
            var useNoteIntegrity = true;

            // A new selection starts without a pending Fit and without a dialog result, so
            // GetNewTableCfg falls back to the checkbox path.
            _fit = false;
            _frmTbl = null;
            _tblCfgs = new List<TableConfiguration>();
            foreach (object tableConfiguration in vals)
            {
                var tblCfg = tableConfiguration as TableConfiguration;
                // A single value that is not a complete TableConfiguration disables the whole
                // control and returns, leaving labels and checkboxes as they were.
                if (tblCfg == null || tblCfg.TContent == null || tblCfg.TSettings == null)
                {
                    Enabled = false; return;
                }
                // A Clone is stored rather than the passed object; the edit dialog is built from
                // this list.
                _tblCfgs.Add((tableConfiguration as TableConfiguration).Clone());
            }
            // With an empty vals array nothing is displayed anew and Enabled is left unchanged.
            if (_tblCfgs.Count > 0)
            {
                Enabled = true;
                var tblCfg = _tblCfgs[0];

                // Dimension 0 is shown as the column count and dimension 1 as the row count, e.g.
                // content sized [3,4] shows "3" columns and "4" rows.
                noIntegrity = tblCfg.TContent.GetLength(0) > 0 && tblCfg.TContent.GetLength(1) > 0;
                // multi selection
                if (_tblCfgs.Count > 1)
                    for (int i = 1; i < _tblCfgs.Count; i++)
                    {
                        // Example: two selected tables with 3 and 5 columns clear
                        // colCountIntegrity, so the label shows "-" while the row count can still
                        // be shown.
                        if (tblCfg.TContent.GetLength(0) != _tblCfgs[i].TContent.GetLength(0)) colCountIntegrity = false;
                        if (tblCfg.TContent.GetLength(1) != _tblCfgs[i].TContent.GetLength(1)) rowCountIntegrity = false;
                        if (tblCfg.TSettings.UseHeader != _tblCfgs[i].TSettings.UseHeader) useHeaderIntegrity = false;
                        if (tblCfg.TSettings.AutoSizeText != _tblCfgs[i].TSettings.AutoSizeText) autoSizeIntegrity = false;
                        if (tblCfg.TSettings.UseCaption != _tblCfgs[i].TSettings.UseCaption) useCaptionIntegrity = false;
                        if (tblCfg.TSettings.UseNote != _tblCfgs[i].TSettings.UseNote) useNoteIntegrity = false;
                        // One empty table in the selection disables Edit and Fit for the whole
                        // selection.
                        if (_tblCfgs[i].TContent.GetLength(0) == 0 || _tblCfgs[i].TContent.GetLength(1) == 0)
                            noIntegrity = false;
                    }
                lblColumnsCount.Text = colCountIntegrity ? tblCfg.TContent.GetLength(0).ToString() : "-";
                lblRowsCount.Text = rowCountIntegrity ? tblCfg.TContent.GetLength(1).ToString() : "-";
                // A mismatch shows Indeterminate, which GetNewTableCfg reads as "leave each
                // table's own value".
                chkUseHeader.CheckState = useHeaderIntegrity ? ToCheckState(tblCfg.TSettings.UseHeader) : CheckState.Indeterminate;
                chkAutoSize.CheckState = autoSizeIntegrity ? ToCheckState(tblCfg.TSettings.AutoSizeText) : CheckState.Indeterminate;
                chkUseCaption.CheckState = useCaptionIntegrity ? ToCheckState(tblCfg.TSettings.UseCaption) : CheckState.Indeterminate;
                chkUseNote.CheckState = useNoteIntegrity ? ToCheckState(tblCfg.TSettings.UseNote) : CheckState.Indeterminate;
                // Edit and Fit are usable only when every selected table has content.
                btnEdit.Enabled = btnFit.Enabled = noIntegrity;
                tblCfg = null;
            }
            DisposeTableForm();

            _killEvents = false;
        }

        /// <summary>
        /// ReadOnly reports the opposite of Enabled; its setter can only disable the control, since
        /// setting false keeps Enabled as it is and never re-enables it.
        /// </summary>
        public bool ReadOnly
        {
            get { return !Enabled; }
            set { Enabled = Enabled && !value; }
        }
        #endregion

        /// <summary>
        /// Gets the edited tables configurations.
        /// </summary>
        /// <value>The edited tables configurations.</value>
        protected List<TableConfiguration> EditedTablesConfigurations { get { return _tblCfgs; } }

        /// <summary>
        /// Prepares the value that will be set to the Occurrence.
        /// </summary>
        /// <param name="valueinObj">The value as extracted from the ValueHolder</param>
        /// <returns>The value to be set</returns>
        public virtual object PrepareValueForSetToObj(object valueinObj)
        {
            // Anything that is not a TableConfiguration yields null; otherwise the current editor
            // state is merged into a copy of it.
            var tcfg = valueinObj as TableConfiguration;
            return tcfg == null ? null : GetNewTableCfg(tcfg);
        }

        /// <summary>
        /// Creates new Table Configuration from the current state
        /// </summary>
        /// <param name="tcfg">Original configuration</param>
        /// <returns> New (modified) table configuration </returns>
        protected virtual TableConfiguration GetNewTableCfg(TableConfiguration tcfg)
        {
            // The given configuration is cloned before changes, and FitTbWidth is written every
            // time, so a Fit click applies to every table the result is prepared for.
            tcfg = tcfg.Clone();
            tcfg.FitTbWidth = _fit;
            // Without a confirmed dialog only the four checkboxes are applied, each only when it
            // is not Indeterminate, so differing flags across a selection survive untouched.
            if (_frmTbl == null)
            {
                // simple editing in property bar
                if (chkUseHeader.CheckState != CheckState.Indeterminate) tcfg.TSettings.UseHeader = chkUseHeader.Checked;
                if (chkAutoSize.CheckState != CheckState.Indeterminate) tcfg.TSettings.AutoSizeText = chkAutoSize.Checked;
                if (chkUseCaption.CheckState != CheckState.Indeterminate) tcfg.TSettings.UseCaption = chkUseCaption.Checked;
                if (chkUseNote.CheckState != CheckState.Indeterminate) tcfg.TSettings.UseNote = chkUseNote.Checked;
            }
            else
            {
                // complex editing
                if (!_frmTbl.MultiSelect)
                {
                    tcfg.Caption = _frmTbl.Caption;
                    tcfg.TContent = _frmTbl.Content;
                    tcfg.TContentData = _frmTbl.ContentData;
                    tcfg.Note = _frmTbl.Note;
                    tcfg.TSettings.SortOrder = _frmTbl.SortOrder;
                    tcfg.TSettings.SortColumn = _frmTbl.SortColumn;
                }

                // As with the checkboxes, an Indeterminate value from the dialog leaves the
                // table's own flag unchanged.
                if (_frmTbl.UseHeader != CheckState.Indeterminate) tcfg.TSettings.UseHeader = FromCheckState(_frmTbl.UseHeader);
                if (_frmTbl.AutoSizeText != CheckState.Indeterminate) tcfg.TSettings.AutoSizeText = FromCheckState(_frmTbl.AutoSizeText);
                if (_frmTbl.UseCaption != CheckState.Indeterminate) tcfg.TSettings.UseCaption = FromCheckState(_frmTbl.UseCaption);
                if (_frmTbl.UseNote != CheckState.Indeterminate) tcfg.TSettings.UseNote = FromCheckState(_frmTbl.UseNote);

                // border lines
                if (_frmTbl.BorderLinesWidth != null) tcfg.TSettings.BorderLines.Width = (float)_frmTbl.BorderLinesWidth.NumVal;
                if (_frmTbl.BorderLinesPattern != 0) tcfg.TSettings.BorderLines.Pattern = _frmTbl.BorderLinesPattern;
                if (_frmTbl.BorderLinesColor != MathLib.Styling.FlexColor.Invalid) tcfg.TSettings.BorderLines.Color = _frmTbl.BorderLinesColor;

                if (_frmTbl.InnerLinesWidth != null) tcfg.TSettings.InnerLines.Width = (float)_frmTbl.InnerLinesWidth.NumVal;
                if (_frmTbl.InnerLinesPattern != 0) tcfg.TSettings.InnerLines.Pattern = _frmTbl.InnerLinesPattern;
                if (_frmTbl.InnerLinesColor != MathLib.Styling.FlexColor.Invalid) tcfg.TSettings.InnerLines.Color = _frmTbl.InnerLinesColor;

                // caption text
                if (_frmTbl.CaptionFont != null) tcfg.TSettings.CaptionText.TextFont.FamilyName = _frmTbl.CaptionFont;
                if (_frmTbl.CaptionSize != 0) tcfg.TSettings.CaptionText.TextFont.Size = _frmTbl.CaptionSize;
                if (_frmTbl.CaptionBold != CheckState.Indeterminate) tcfg.TSettings.CaptionText.TextFont.Bold = FromCheckState(_frmTbl.CaptionBold);
                if (_frmTbl.CaptionItalic != CheckState.Indeterminate) tcfg.TSettings.CaptionText.TextFont.Italic = FromCheckState(_frmTbl.CaptionItalic);
                if (_frmTbl.CaptionColor != MathLib.Styling.FlexColor.Invalid) tcfg.TSettings.CaptionText.Color = _frmTbl.CaptionColor;

                // note text
                if (_frmTbl.NoteFont != null) tcfg.TSettings.NoteText.TextFont.FamilyName = _frmTbl.NoteFont;
                if (_frmTbl.NoteSize != 0) tcfg.TSettings.NoteText.TextFont.Size = _frmTbl.NoteSize;
                if (_frmTbl.NoteBold != CheckState.Indeterminate) tcfg.TSettings.NoteText.TextFont.Bold = FromCheckState(_frmTbl.NoteBold);
                if (_frmTbl.NoteItalic != CheckState.Indeterminate) tcfg.TSettings.NoteText.TextFont.Italic = FromCheckState(_frmTbl.NoteItalic);
                if (_frmTbl.NoteColor != MathLib.Styling.FlexColor.Invalid) tcfg.TSettings.NoteText.Color = _frmTbl.NoteColor;

                // header config
                if (_frmTbl.HeaderLocation.IsValid)
                {
                    tcfg.TSettings.HeaderText.HLocation = _frmTbl.HeaderLocation.HLocation;
                    tcfg.TSettings.HeaderText.VLocation = _frmTbl.HeaderLocation.VLocation;
                }
                if (_frmTbl.HeaderFont != null) tcfg.TSettings.HeaderText.TextFont.FamilyName = _frmTbl.HeaderFont;
                if (_frmTbl.HeaderSize != 0) tcfg.TSettings.HeaderText.TextFont.Size = _frmTbl.HeaderSize;
                if (_frmTbl.HeaderBold != CheckState.Indeterminate) tcfg.TSettings.HeaderText.TextFont.Bold = FromCheckState(_frmTbl.HeaderBold);
                if (_frmTbl.HeaderItalic != CheckState.Indeterminate) tcfg.TSettings.HeaderText.TextFont.Italic = FromCheckState(_frmTbl.HeaderItalic);
                if (_frmTbl.HeaderColor != MathLib.Styling.FlexColor.Invalid) tcfg.TSettings.HeaderText.Color = _frmTbl.HeaderColor;
                if (_frmTbl.HeaderSpacing.IsValid) tcfg.TSettings.HeaderText.Spacing = _frmTbl.HeaderSpacing;

                // content texts
                if (_frmTbl.ContentLocation.IsValid)
                {
                    tcfg.TSettings.InnerText.HLocation = _frmTbl.ContentLocation.HLocation;
                    tcfg.TSettings.InnerText.VLocation = _frmTbl.ContentLocation.VLocation;
                }
                if (_frmTbl.ContentFont != null) tcfg.TSettings.InnerText.TextFont.FamilyName = _frmTbl.ContentFont;
                if (_frmTbl.ContentSize != 0) tcfg.TSettings.InnerText.TextFont.Size = _frmTbl.ContentSize;
                if (_frmTbl.ContentBold != CheckState.Indeterminate) tcfg.TSettings.InnerText.TextFont.Bold = FromCheckState(_frmTbl.ContentBold);
                if (_frmTbl.ContentItalic != CheckState.Indeterminate) tcfg.TSettings.InnerText.TextFont.Italic = FromCheckState(_frmTbl.ContentItalic);
                if (_frmTbl.ContentColor != MathLib.Styling.FlexColor.Invalid) tcfg.TSettings.InnerText.Color = _frmTbl.ContentColor;
                if (_frmTbl.ContentSpacing.IsValid) tcfg.TSettings.InnerText.Spacing = _frmTbl.ContentSpacing;
            }

            // The returned object is the clone, never the configuration passed in.
            return tcfg;
        }

        #region Event procesing

        private void chkUseHeader_CheckedChanged(object sender, EventArgs e) { OnValueChanged(); }

        private void chkAutoSize_CheckedChanged(object sender, EventArgs e) { OnValueChanged(); }

        private void chkUseCaption_CheckedChanged(object sender, EventArgs e) { OnValueChanged(); }

        private void chkUseNote_CheckedChanged(object sender, EventArgs e) { OnValueChanged(); }

        /// <summary>
        /// Call this when any value are changed
        /// </summary>
        protected void OnValueChanged()
        {
            // Does nothing while SetValue is filling the controls or when nobody is subscribed.
            if (!_killEvents && ValueChanged != null) ValueChanged(this, new EventArgs());
        }
        /// <summary>
        /// Button FIT OKclicked - fits table to the width of the containig element
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">ebentArgs</param>
        private void btnFit_Click(object sender, EventArgs e)
        {
            // _fit stays true until the next SetValue resets it, so every later GetNewTableCfg
            // call sets FitTbWidth.
            _fit = true;
            OnValueChanged();
        }

        /// <summary>
        /// Get visible columns from table occurrence
        /// </summary>
        /// <returns>Visible TableColumns</returns>
        private TableColumns GetVisibleTableColumns()
        {
            // Collects the visible columns of _editedTable whether it is an OccNTable or an
            // OccNCommonTable; for any other occurrence, or null, the result is empty.
            var tableColumns = new TableColumns();
            OccNTable table;
            if ((table = _editedTable as OccNTable) != null)
                tableColumns.AddRange(table.TableColumns.Where(column => column.Visible));
            OccNCommonTable commonTable;
            if ((commonTable = _editedTable as OccNCommonTable) != null)
                tableColumns.AddRange(commonTable.TableColumns.Where(column => column.Visible));
            return tableColumns;
        }

        /// <summary>
        /// Button EDIT clicked - displays the InsertTable form
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // need referenced object to update ListElements
            _frmTbl = CreateEditingForm();
            // The dialog gets the occurrence itself as well as the cloned configurations.
            _frmTbl.EditedTable = _editedTable;

            // On OK the form is kept in _frmTbl so GetNewTableCfg takes the dialog path; on any
            // other result it is disposed and the checkbox path applies again.
            if (_frmTbl.ShowDialog() == DialogResult.OK) OnValueChanged();
            else DisposeTableForm();
        }

        #endregion

        #region Utility methods

        private CheckState ToCheckState(bool isChecked)
        {
            // Maps a stored flag to a two-state checkbox value; Indeterminate is never produced
            // here.
            return isChecked ? CheckState.Checked : CheckState.Unchecked;
        }

        /// <summary>
        /// Converts CheckState to a bool value 
        /// Used to convert the property grid value to a structural value
        /// </summary>
        private bool FromCheckState(CheckState chState)
        {
            // Indeterminate converts to false, which is why every caller tests for Indeterminate
            // before converting.
            return chState == CheckState.Checked;
        }

        private void DisposeTableForm()
        {
            // Any exception from Dispose is swallowed, and the field is cleared in every case so
            // no later merge reads a disposed form.
            if (_frmTbl != null)
                try
                {
                    _frmTbl.Dispose();
                }
                catch
                {
                }
                finally
                {
                    _frmTbl = null;
                }
        }

        #endregion

        #region Factory Methods
        /// <summary>
        /// Creates an instance of the editing form
        /// </summary>
        protected virtual IInsertTableForm CreateEditingForm()
        {
            // Subclasses can override this to supply a different IInsertTableForm; the default
            // dialog receives the cloned configurations held in _tblCfgs.
            return new EditTableStudio(_tblCfgs);
        }

        /// <summary>
        /// Stored information about base occ. This is necessary to be aware of component possibilities.
        /// </summary>
        protected BaseOccurrence _editedTable;

        /// <summary>
        /// Reference to the inserting/editing form
        /// </summary>
        protected IInsertTableForm _frmTbl;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which holds langRes1, before the base control
            // cleans up its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-managed container; langRes1 is created with it so it is disposed together with
        /// this control.
        /// </summary>
        private IContainer components;
        private Label lblColumns;
        private Label lblRows;
        private ButtonStd btnEdit;
        private Label lblColumnsCount;
        private Label lblRowsCount;
        private Label lblAutoSize;
        private Label lblUseHeader;
        private CheckBoxStd chkUseHeader;
        private CheckBoxStd chkAutoSize;
        private CheckBoxStd chkUseNote;
        private Label lblUseNote;
        private Label lblUseCaption;
        private ButtonStd btnFit;
        private TableLayoutPanel tlpButtons;
        private LangRes langRes1;
        private CheckBoxStd chkUseCaption;

        /// <summary>
        /// Lays out the count labels, the four flag checkboxes and a bottom-docked two-column panel
        /// holding Fit and Edit, registers the controls with langRes1 for translation and wires the
        /// event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblColumns = new Label();
            this.lblRows = new Label();
            this.btnEdit = new ButtonStd();
            this.lblColumnsCount = new Label();
            this.lblRowsCount = new Label();
            this.lblAutoSize = new Label();
            this.lblUseHeader = new Label();
            this.chkUseHeader = new CheckBoxStd();
            this.chkAutoSize = new CheckBoxStd();
            this.chkUseNote = new CheckBoxStd();
            this.lblUseNote = new Label();
            this.lblUseCaption = new Label();
            this.btnFit = new ButtonStd();
            this.tlpButtons = new TableLayoutPanel();
            this.langRes1 = new LangRes(this.components);
            this.chkUseCaption = new CheckBoxStd();
            this.tlpButtons.SuspendLayout();
            ((ISupportInitialize)this.langRes1).BeginInit();
            this.SuspendLayout();
            // 
            // lblColumns
            // 
            this.lblColumns.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblColumns.Location = new Point(0, 2);
            this.langRes1.SetLRSable(this.lblColumns, LRSOption.Translate);
            this.lblColumns.Name = "lblColumns";
            this.lblColumns.Size = new Size(82, 18);
            this.lblColumns.TabIndex = 0;
            this.lblColumns.Text = "Columns:";
            this.lblColumns.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblRows
            // 
            this.lblRows.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblRows.Location = new Point(0, 18);
            this.langRes1.SetLRSable(this.lblRows, LRSOption.Translate);
            this.lblRows.Name = "lblRows";
            this.lblRows.Size = new Size(82, 18);
            this.lblRows.TabIndex = 2;
            this.lblRows.Text = "Rows:";
            this.lblRows.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnEdit
            // 
            this.btnEdit.AccessibleRole = AccessibleRole.PushButton;
            this.btnEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btnEdit.IsControlInvalid = false;
            this.btnEdit.Location = new Point(82, 3);
            this.langRes1.SetLRSable(this.btnEdit, LRSOption.Translate);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(73, 24);
            this.btnEdit.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // lblColumnsCount
            // 
            this.lblColumnsCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblColumnsCount.Location = new Point(88, 4);
            this.langRes1.SetLRSable(this.lblColumnsCount, LRSOption.Translate);
            this.lblColumnsCount.Name = "lblColumnsCount";
            this.lblColumnsCount.Size = new Size(41, 19);
            this.lblColumnsCount.TabIndex = 1;
            this.lblColumnsCount.Tag = "no_lrs";
            this.lblColumnsCount.Text = "0";
            // 
            // lblRowsCount
            // 
            this.lblRowsCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblRowsCount.Location = new Point(88, 22);
            this.langRes1.SetLRSable(this.lblRowsCount, LRSOption.Translate);
            this.lblRowsCount.Name = "lblRowsCount";
            this.lblRowsCount.Size = new Size(41, 15);
            this.lblRowsCount.TabIndex = 3;
            this.lblRowsCount.Tag = "no_lrs";
            this.lblRowsCount.Text = "0";
            // 
            // lblAutoSize
            // 
            this.lblAutoSize.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblAutoSize.Location = new Point(0, 85);
            this.langRes1.SetLRSable(this.lblAutoSize, LRSOption.Translate);
            this.lblAutoSize.Name = "lblAutoSize";
            this.lblAutoSize.Size = new Size(84, 18);
            this.lblAutoSize.TabIndex = 10;
            this.lblAutoSize.Text = "Auto Size:";
            this.lblAutoSize.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblUseHeader
            // 
            this.lblUseHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblUseHeader.Location = new Point(0, 69);
            this.langRes1.SetLRSable(this.lblUseHeader, LRSOption.Translate);
            this.lblUseHeader.Name = "lblUseHeader";
            this.lblUseHeader.Size = new Size(84, 18);
            this.lblUseHeader.TabIndex = 8;
            this.lblUseHeader.Text = "Use Header:";
            this.lblUseHeader.TextAlign = ContentAlignment.MiddleRight;
            // 
            // chkUseHeader
            // 
            this.chkUseHeader.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkUseHeader.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkUseHeader.FocusCuesEnabled = false;
            this.chkUseHeader.IsControlInvalid = false;
            this.chkUseHeader.Location = new Point(92, 71);
            this.langRes1.SetLRSable(this.chkUseHeader, LRSOption.Translate);
            this.chkUseHeader.Name = "chkUseHeader";
            this.chkUseHeader.Size = new Size(37, 19);
            this.chkUseHeader.TabIndex = 9;
            this.chkUseHeader.CheckedChanged += new EventHandler(this.chkUseHeader_CheckedChanged);
            // 
            // chkAutoSize
            // 
            this.chkAutoSize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkAutoSize.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkAutoSize.FocusCuesEnabled = false;
            this.chkAutoSize.IsControlInvalid = false;
            this.chkAutoSize.Location = new Point(92, 88);
            this.langRes1.SetLRSable(this.chkAutoSize, LRSOption.Translate);
            this.chkAutoSize.Name = "chkAutoSize";
            this.chkAutoSize.Size = new Size(37, 19);
            this.chkAutoSize.TabIndex = 11;
            this.chkAutoSize.CheckedChanged += new EventHandler(this.chkAutoSize_CheckedChanged);
            // 
            // chkUseNote
            // 
            this.chkUseNote.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkUseNote.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkUseNote.FocusCuesEnabled = false;
            this.chkUseNote.IsControlInvalid = false;
            this.chkUseNote.Location = new Point(92, 54);
            this.langRes1.SetLRSable(this.chkUseNote, LRSOption.Translate);
            this.chkUseNote.Name = "chkUseNote";
            this.chkUseNote.Size = new Size(37, 19);
            this.chkUseNote.TabIndex = 7;
            this.chkUseNote.CheckedChanged += new EventHandler(this.chkUseNote_CheckedChanged);
            // 
            // lblUseNote
            // 
            this.lblUseNote.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblUseNote.Location = new Point(0, 53);
            this.langRes1.SetLRSable(this.lblUseNote, LRSOption.Translate);
            this.lblUseNote.Name = "lblUseNote";
            this.lblUseNote.Size = new Size(84, 18);
            this.lblUseNote.TabIndex = 6;
            this.lblUseNote.Text = "Use Note:";
            this.lblUseNote.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblUseCaption
            // 
            this.lblUseCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblUseCaption.Location = new Point(0, 37);
            this.langRes1.SetLRSable(this.lblUseCaption, LRSOption.Translate);
            this.lblUseCaption.Name = "lblUseCaption";
            this.lblUseCaption.Size = new Size(84, 18);
            this.lblUseCaption.TabIndex = 4;
            this.lblUseCaption.Text = "Use Title:";
            this.lblUseCaption.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnFit
            // 
            this.btnFit.AccessibleRole = AccessibleRole.PushButton;
            this.btnFit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btnFit.IsControlInvalid = false;
            this.btnFit.Location = new Point(3, 3);
            this.langRes1.SetLRSable(this.btnFit, LRSOption.Translate);
            this.btnFit.Name = "btnFit";
            this.btnFit.Size = new Size(73, 24);
            this.btnFit.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnFit.TabIndex = 0;
            this.btnFit.Text = "Fit";
            this.btnFit.Click += new EventHandler(this.btnFit_Click);
            // 
            // tlpButtons
            // 
            this.tlpButtons.ColumnCount = 2;
            this.tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpButtons.Controls.Add(this.btnEdit, 1, 0);
            this.tlpButtons.Controls.Add(this.btnFit, 0, 0);
            this.tlpButtons.Dock = DockStyle.Bottom;
            this.tlpButtons.Location = new Point(0, 107);
            this.langRes1.SetLRSable(this.tlpButtons, LRSOption.Translate);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 1;
            this.tlpButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.tlpButtons.Size = new Size(158, 31);
            this.tlpButtons.TabIndex = 12;
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "TableEditor";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // chkUseCaption
            // 
            this.chkUseCaption.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkUseCaption.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkUseCaption.FocusCuesEnabled = false;
            this.chkUseCaption.IsControlInvalid = false;
            this.chkUseCaption.Location = new Point(92, 38);
            this.langRes1.SetLRSable(this.chkUseCaption, LRSOption.Translate);
            this.chkUseCaption.Name = "chkUseCaption";
            this.chkUseCaption.Size = new Size(37, 19);
            this.chkUseCaption.TabIndex = 13;
            this.chkUseCaption.CheckedChanged += new EventHandler(this.chkUseCaption_CheckedChanged);
            // 
            // TableEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chkUseCaption);
            this.Controls.Add(this.tlpButtons);
            this.Controls.Add(this.chkUseNote);
            this.Controls.Add(this.lblUseNote);
            this.Controls.Add(this.lblUseCaption);
            this.Controls.Add(this.chkAutoSize);
            this.Controls.Add(this.chkUseHeader);
            this.Controls.Add(this.lblAutoSize);
            this.Controls.Add(this.lblUseHeader);
            this.Controls.Add(this.lblRowsCount);
            this.Controls.Add(this.lblColumnsCount);
            this.Controls.Add(this.lblRows);
            this.Controls.Add(this.lblColumns);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.langRes1.SetLRSable(this, LRSOption.Translate);
            this.Name = "TableEditor";
            this.Size = new Size(158, 138);
            this.tlpButtons.ResumeLayout(false);
            ((ISupportInitialize)this.langRes1).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }

}
