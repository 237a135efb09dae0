/*
 * Lets the user load delimited text or an XML file, preview it in a grid and pick a block of
 * columns and rows to import as a DataTable. ValidateSourceFile or ValidateLines parses the input
 * into _dtable. SetControls then binds that table to the preview and resets the four range
 * spinners to cover the whole table. Changes to the separators or the omit prefix rerun
 * ToDataTable on the same text and call SetControls again, while spinner changes only restyle the
 * preview. GetDataTable returns a copy cut to the chosen range, and GetState/SetState save and
 * restore the parsing options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.AppCore.ActuatorControls {
  public class ImportFileToTable : UserControl {
    /// <summary>
    /// Characters handed to TrimBothEnds for each parsed field: double quote, single quote and
    /// space.
    /// </summary>
    private const string TRIMSTRING = @"""' ";

    /// <summary>
    /// Set while SetControls rewrites the spinner limits, so the ValueChanged handlers don't
    /// tighten each other's bounds or restyle the grid against half-updated ranges.
    /// </summary>
    private bool _killEvents;
    private string _sourceFile;

    /// <summary>
    /// Raw text of the file, reparsed from here when the options change and no line array was
    /// passed in.
    /// </summary>
    private string _txtcontent;
    private DataTable _dtable;
    private enum ImportedDocType {
      None,
      TXT,
      XML
    }
    /// <summary>
    /// The separator options don't apply to XML sources, so uisettings_changed skips them and
    /// SetControls disables those controls.
    /// </summary>
    private ImportedDocType _type;

    /// <summary>
    /// Set only by ValidateLines. When not null, reparsing reads these lines from _LinePos instead
    /// of _txtcontent.
    /// </summary>
    private string[] _lines;
    private int _LinePos;

    private IContainer components;
    private GroupBoxStd grbDataProps;
    private TextBoxStd txtSeparator;
    private CheckBoxStd chkNext;
    private CheckBoxStd chkSpace;
    private CheckBoxStd chkSemicolon;
    private CheckBoxStd chkComma;
    private CheckBoxStd chkTAB;
    private GroupBoxStd grbPreveiw;
    private LabelStd lblTo1;
    private LabelStd lblRows;
    private LabelStd lblTo2;
    private LabelStd lblColums;
    private NudStd nudColumn2;
    private NudStd nudRow1;
    private NudStd nudRow2;
    private NudStd nudColumn1;
    private C1.Win.C1FlexGrid.C1FlexGrid flxPreview;
    private LabelStd lblSeparator;
    private LabelStd lblDoNotImportLines;
    private TextBoxStd txtComment;
    protected LangRes langRes1;

    public ImportFileToTable() {
      InitializeComponent();
    }

    protected override void OnCreateControl() {
      base.OnCreateControl();
      // Stretches the preview box down to two pixels above the control's bottom edge.
      grbPreveiw.Height = Height - grbPreveiw.Top - 2;
      Load2007Style();
    }

    private void Load2007Style() {
      // The cast throws if the global renderer is not an Office2007Renderer.
      var panelColors = ((DevComponents.DotNetBar.Rendering.Office2007Renderer)DevComponents.DotNetBar.Rendering.GlobalManager.Renderer).ColorTable;
      var advTreeColors = panelColors.AdvTree;
      var comboboxColors = panelColors.ComboBox;
      var dataGridColors = panelColors.DataGridView;

      flxPreview.Styles["EmptyArea"].BackColor = SystemColors.Window;
      flxPreview.Styles["EmptyArea"].Border.Color = advTreeColors.GridLines;

      flxPreview.Styles.Alternate.BackColor = SystemColors.Window;
      flxPreview.Styles.Normal.BackColor    = Color.WhiteSmoke;

      flxPreview.Styles.Fixed.BackColor = dataGridColors.ColumnHeaderNormalBackground.Start;
      flxPreview.Styles.Fixed.ForeColor = SystemColors.WindowText;

      flxPreview.Styles.Highlight.BackColor        = dataGridColors.SelectorMouseOverBackground.Start;
      flxPreview.Styles.Highlight.ForeColor        = SystemColors.HighlightText;
      flxPreview.Styles.Highlight.Border.Color     = dataGridColors.SelectorBorder;
    }

    public bool ValidateSourceFile(string sourceFile) {
      bool _return = true;
      // Clearing _lines makes later reparsing read _txtcontent rather than lines left by an
      // earlier ValidateLines call.
      _sourceFile = sourceFile;
      _lines = null;
      _type = ImportedDocType.None;
      if (FlexIOBase.FileExists(_sourceFile)) {
        string ext = FlexIOBase.GetExtension(_sourceFile).ToUpper();
        if (ext == "XML") {
          _dtable = null;
          DataSet ds = new DataSet();
          try {
            // Only the first table of the XML dataset is used, and it must have at least one
            // column and one row.
            ds.ReadXml(_sourceFile);
            if (ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Columns.Count > 0 && ds.Tables[0].Rows.Count > 0) {
              _dtable = ds.Tables[0];
              _type = ImportedDocType.XML;
              _return = _dtable == null;
            } else {
              FlexMessageBox.Error("Controls", "EmptyTXT", ext);
            }
          } catch {
            FlexMessageBox.Error("Controls", "WrongTXT", ext);
          }
        } else {
          _txtcontent = "";
          try {
            _txtcontent = FlexIOBase.ReadTextFile(_sourceFile);
            // Parses with whatever separator and omit settings the controls hold at this moment.
            _dtable = ToDataTable(null, 0);
            if (_dtable.Columns.Count > 0 && _dtable.Rows.Count > 0) {
              _type = ImportedDocType.TXT;
              _return = _dtable == null;
            } else {
              FlexMessageBox.Error("Controls", "EmptyTXT", ext);
            }
          } catch {
            FlexMessageBox.Error("Controls", "WrongTXT", ext);
          }
        }
      } else {
        FlexMessageBox.Error("FileNotExits");
      }
      return _return;
    }


    public bool ValidateLines(string[] lines, int start) {
      bool _return = true;
      // Any non-empty value lets the guards in SetControls, SetDeadArea and uisettings_changed
      // treat the lines as loaded.
      _sourceFile = "!@#$";
      _lines = lines;
      _LinePos = start;
      _dtable = ToDataTable(lines, start);
      if (_dtable.Columns.Count > 0 && _dtable.Rows.Count > 0) {
        _type = ImportedDocType.TXT;
        _return = _dtable == null;
      }
      return _return;
    }

    public void SetControls() {
      // With nothing loaded, the grid is cleared down to its fixed rows.
      if (_sourceFile == null || _sourceFile == string.Empty || _dtable.Columns.Count == 0 || _dtable.Rows.Count == 0) {
        flxPreview.DataSource = null;
        flxPreview.Rows.Count = flxPreview.Rows.Fixed;
        return;
      }
      _killEvents = true;

      flxPreview.DataSource = _dtable;
      flxPreview.ExtendLastCol = true;
      flxPreview.AllowEditing = false;
      flxPreview.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
      flxPreview.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
      flxPreview.Styles.Normal.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;

      // Each range starts as the whole table, so 4 columns and 10 rows give columns 1–4 and rows
      // 1–10.
      SetLimits(nudColumn1, 1, _dtable.Columns.Count, 1);
      SetLimits(nudColumn2, 1, _dtable.Columns.Count, _dtable.Columns.Count);
      SetLimits(nudRow1, 1, _dtable.Rows.Count, 1);
      SetLimits(nudRow2, 1, _dtable.Rows.Count, _dtable.Rows.Count);

      SetDeadArea();
      SetSeparatorsAvailbale(_type == ImportedDocType.TXT);
      _killEvents = false;
    }

    public DataTable GetDataTable() {
      int _c;
      // Works on a copy so the preview table keeps every row and column. For example, 5 columns
      // with range 2–4 removes 5−4=1 column from the end, then 2−1=1 from the start, leaving
      // original columns 2, 3 and 4. Rows are cut the same way.
      DataTable _temp = _dtable.Copy();
      _c = _dtable.Columns.Count - nudColumn2.Value;
      for (int i = 1; i <= _c; i++) {
        _temp.Columns.RemoveAt(_temp.Columns.Count - 1);
      }
      _c = nudColumn1.Value - 1;
      for (int i = 1; i <= _c; i++) {
        _temp.Columns.RemoveAt(0);
      }
      _c = _dtable.Rows.Count - nudRow2.Value;
      for (int i = 1; i <= _c; i++) {
        _temp.Rows.RemoveAt(_temp.Rows.Count - 1);
      }
      _c = nudRow1.Value - 1;
      for (int i = 1; i <= _c; i++) {
        _temp.Rows.RemoveAt(0);
      }
      return _temp;
    }

    private void SetSeparatorsAvailbale(bool enabled) {
      lblSeparator.Enabled = enabled;
      chkComma.Enabled = enabled;
      chkTAB.Enabled = enabled;
      chkSpace.Enabled = enabled;
      chkSemicolon.Enabled = enabled;
      chkNext.Enabled = enabled;
      txtSeparator.Enabled = enabled;
    }

    private void SetLimits(NudStd numUpDown, int min, int max, int value) {
      numUpDown.MinValue = min;
      numUpDown.MaxValue = max;
      numUpDown.Value = value;
    }

    /// <summary>
    /// Each checked option adds its character, and the custom option adds every character of its
    /// text. ToDataTable splits on each character separately, so "ab" splits on a and on b.
    /// </summary>
    public string GetDeliminer() {
      string _ret = "";
      if (chkSemicolon.Checked) {
        _ret += ";";
      }
      if (chkComma.Checked) {
        _ret += ",";
      }
      if (chkSpace.Checked) {
        _ret += " ";
      }
      if (chkTAB.Checked) {
        _ret += "\t";
      }
      if (chkNext.Checked) {
        _ret += txtSeparator.Text;
      }
      return _ret;
    }

    private DataTable ToDataTable(string[] cnt, int startupPos) {
      DataTable _retDt = new DataTable();

      List<string[]> _rows = new List<string[]>();
      string _del = GetDeliminer();
      int _rr = 0;
      if (cnt == null) {
        // Splitting on both newline characters with empty entries removed handles CR LF in one
        // pass and also drops blank lines.
        cnt = _txtcontent.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
      }
      // The check uses the trimmed text, but StartsWith compares the untrimmed text, so any spaces
      // around the prefix still have to match.
      bool _hasComment = txtComment.Text.Trim().Length > 0;
      for (int n = startupPos; n < cnt.Length; n++) {
        if (_hasComment) {
          if (cnt[n].StartsWith(txtComment.Text)) {
            continue;
          }
        }

        if (!string.IsNullOrWhiteSpace(cnt[n])) {
          // If no separator is chosen the array is empty, and String.Split then splits on white
          // space.
          string[] _subStr = cnt[n].Split(_del.ToCharArray());
          // The widest line sets the column count. Lines "a;b" and "c;d;e" give three columns, and
          // the first row's third cell stays DBNull.
          if (_subStr.Length > _rr) {
            _rr = _subStr.Length;
          }
          _rows.Add(_subStr);
        }
      }

      // Columns are named from the text looked up under "column", plus a space and a 1-based
      // index.
      var column = LRS.Instance["column", "column"] + @" ";
      for (int n = 1; n <= _rr; n++) {
        _retDt.Columns.Add(column + n, typeof(string));
      }

      foreach (string[] sr in _rows) {
        DataRow _nr = _retDt.NewRow();
        for (int n = 0; n < sr.Length; n++) {
          _nr[n] = sr[n].TrimBothEnds(TRIMSTRING.ToCharArray()).Trim();
        }
        _retDt.Rows.Add(_nr);
      }
      return _retDt;
    }

    private void SetDeadArea() {
      if (_sourceFile == null || _sourceFile == string.Empty) {
        return;
      }
      C1.Win.C1FlexGrid.CellStyle _style;
      // Spinner values are 1-based, and SetCellStyle receives row r and column c−1. Cells inside
      // the chosen range get the Normal style and all others the Frozen style.
      for (int c = 1; c <= _dtable.Columns.Count; c++) {
        for (int r = 1; r <= _dtable.Rows.Count; r++) {
          if ((c >= nudColumn1.Value && c <= nudColumn2.Value) && (r >= nudRow1.Value && r <= nudRow2.Value)) {
            _style = flxPreview.Styles.Normal;
          } else {
            _style = flxPreview.Styles.Frozen;
          }
          flxPreview.SetCellStyle(r, c - 1, _style);
        }
      }
    }

    public IFTSettings GetState() {
      IFTSettings f = new IFTSettings {
        Comma = chkComma.Checked,
        Semicolon = chkSemicolon.Checked,
        SPACE = chkSpace.Checked,
        TAB = chkTAB.Checked,
        Other = chkNext.Checked,
        OtherStr = txtSeparator.Text,
        OmitStr = txtComment.Text
      };
      return f;
    }
    /// <summary>
    /// Each assignment fires a CheckedChanged or TextChanged handler. With a text source loaded,
    /// every line here reparses the data and resets the ranges.
    /// </summary>
    public void SetState(IFTSettings f) {
      chkComma.Checked = f.Comma;
      chkSemicolon.Checked = f.Semicolon;
      chkSpace.Checked = f.SPACE;
      chkTAB.Checked = f.TAB;
      chkNext.Checked = f.Other;
      txtSeparator.Text = f.OtherStr;
      txtComment.Text = f.OmitStr;
    }

    /// <summary>
    /// Separators don't apply to XML. The following SetControls call resets the row and column
    /// ranges to cover the full new table.
    /// </summary>
    private void uisettings_changed(object sender, EventArgs e) {
      if (_sourceFile == null || _sourceFile == string.Empty || _type == ImportedDocType.XML) {
        return;
      }
      Cursor = Cursors.WaitCursor;
      if (_lines != null) {
        _dtable = ToDataTable(_lines, _LinePos);
      } else {
        _dtable = ToDataTable(null, 0);
      }
      SetControls();
      Cursor = Cursors.Default;
    }

    private void nudColumn1_ValueChanged(object sender, EventArgs e) {
      if (!_killEvents) {
        // Ties the end spinner's lower bound to the start value so the column range stays ordered;
        // the other three handlers mirror this for their partner.
        nudColumn2.MinValue = nudColumn1.Value;
        SetDeadArea();
      }
    }

    private void nudColumn2_ValueChanged(object sender, EventArgs e) {
      if (!_killEvents) {
        nudColumn1.MaxValue = nudColumn2.Value;
        SetDeadArea();
      }
    }

    private void nudRow1_ValueChanged(object sender, EventArgs e) {
      if (!_killEvents) {
        nudRow2.MinValue = nudRow1.Value;
        SetDeadArea();
      }
    }

    private void nudRow2_ValueChanged(object sender, EventArgs e) {
      if (!_killEvents) {
        nudRow1.MaxValue = nudRow2.Value;
        SetDeadArea();
      }
    }

    // To be sure that even column won't be selectable
    private void flxPreview_BeforeSelChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e) {
      e.Cancel = true;
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Wires all five separator options and the omit text box to uisettings_changed, and each range
    /// spinner to its own ValueChanged handler.
    /// </summary>
    private void InitializeComponent() {
      components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ImportFileToTable));
      grbDataProps = new GroupBoxStd();
      lblDoNotImportLines = new LabelStd();
      txtComment = new TextBoxStd();
      nudRow2 = new NudStd();
      lblTo2 = new LabelStd();
      lblRows = new LabelStd();
      nudRow1 = new NudStd();
      lblTo1 = new LabelStd();
      lblSeparator = new LabelStd();
      nudColumn2 = new NudStd();
      txtSeparator = new TextBoxStd();
      chkNext = new CheckBoxStd();
      lblColums = new LabelStd();
      chkSpace = new CheckBoxStd();
      chkSemicolon = new CheckBoxStd();
      nudColumn1 = new NudStd();
      chkComma = new CheckBoxStd();
      chkTAB = new CheckBoxStd();
      grbPreveiw = new GroupBoxStd();
      flxPreview = new C1.Win.C1FlexGrid.C1FlexGrid();
      langRes1 = new LangRes(components);
      grbDataProps.SuspendLayout();
      ((ISupportInitialize)nudRow2).BeginInit();
      ((ISupportInitialize)nudRow1).BeginInit();
      ((ISupportInitialize)nudColumn2).BeginInit();
      ((ISupportInitialize)nudColumn1).BeginInit();
      grbPreveiw.SuspendLayout();
      ((ISupportInitialize)flxPreview).BeginInit();
      ((ISupportInitialize)langRes1).BeginInit();
      SuspendLayout();
      //
      // grbDataProps
      //
      grbDataProps.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      grbDataProps.ColorSchemeStyle = eDotNetBarStyle.Office2007;
      grbDataProps.Controls.Add(lblDoNotImportLines);
      grbDataProps.Controls.Add(txtComment);
      grbDataProps.Controls.Add(nudRow2);
      grbDataProps.Controls.Add(lblTo2);
      grbDataProps.Controls.Add(lblRows);
      grbDataProps.Controls.Add(nudRow1);
      grbDataProps.Controls.Add(lblTo1);
      grbDataProps.Controls.Add(lblSeparator);
      grbDataProps.Controls.Add(nudColumn2);
      grbDataProps.Controls.Add(txtSeparator);
      grbDataProps.Controls.Add(chkNext);
      grbDataProps.Controls.Add(lblColums);
      grbDataProps.Controls.Add(chkSpace);
      grbDataProps.Controls.Add(chkSemicolon);
      grbDataProps.Controls.Add(nudColumn1);
      grbDataProps.Controls.Add(chkComma);
      grbDataProps.Controls.Add(chkTAB);
      grbDataProps.DisabledBackColor = Color.Empty;
      grbDataProps.DrawTitleBox = false;
      grbDataProps.IsControlInvalid = false;
      grbDataProps.Location = new Point(4, 4);
      langRes1.SetLRSable(grbDataProps, LRSOption.Translate);
      grbDataProps.Name = "grbDataProps";
      grbDataProps.Padding = new Padding(10, 2, 2, 2);
      grbDataProps.Size = new Size(590, 110);
      grbDataProps.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
      grbDataProps.Style.BackColorSchemePart = eColorSchemePart.PanelBackground2;
      grbDataProps.Style.BorderBottom = eStyleBorderType.Solid;
      grbDataProps.Style.BorderBottomWidth = 1;
      grbDataProps.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
      grbDataProps.Style.BorderLeft = eStyleBorderType.Solid;
      grbDataProps.Style.BorderLeftWidth = 1;
      grbDataProps.Style.BorderRight = eStyleBorderType.Solid;
      grbDataProps.Style.BorderRightWidth = 1;
      grbDataProps.Style.BorderTop = eStyleBorderType.Solid;
      grbDataProps.Style.BorderTopWidth = 1;
      grbDataProps.Style.CornerDiameter = 4;
      grbDataProps.Style.CornerType = eCornerType.Square;
      grbDataProps.Style.TextColorSchemePart = eColorSchemePart.BarCaptionText;
      grbDataProps.Style.TextLineAlignment = eStyleTextAlignment.Near;
      grbDataProps.StyleMouseDown.CornerType = eCornerType.Square;
      grbDataProps.StyleMouseOver.CornerType = eCornerType.Square;
      grbDataProps.TabIndex = 0;
      grbDataProps.Text = "Imported Data";
      //
      // lblDoNotImportLines
      //
      lblDoNotImportLines.AutoSize = true;
      lblDoNotImportLines.BackColor = Color.Transparent;
      lblDoNotImportLines.BackgroundStyle.CornerType = eCornerType.Square;
      lblDoNotImportLines.ForeColor = SystemColors.WindowText;
      lblDoNotImportLines.IsControlInvalid = false;
      lblDoNotImportLines.Location = new Point(175, 43);
      langRes1.SetLRSable(lblDoNotImportLines, LRSOption.Translate);
      lblDoNotImportLines.Name = "lblDoNotImportLines";
      lblDoNotImportLines.Size = new Size(154, 16);
      lblDoNotImportLines.TabIndex = 7;
      lblDoNotImportLines.Text = "Omit import lines starting with:";
      //
      // txtComment
      //
      txtComment.Border.Class = "TextBoxBorder";
      txtComment.Border.CornerType = eCornerType.Square;
      txtComment.ButtonCustom.Tooltip = "";
      txtComment.ButtonCustom2.Tooltip = "";
      txtComment.IsControlInvalid = false;
      txtComment.Location = new Point(183, 62);
      langRes1.SetLRSable(txtComment, LRSOption.Ignore);
      txtComment.Name = "txtComment";
      txtComment.Size = new Size(68, 21);
      txtComment.TabIndex = 8;
      txtComment.TextChanged += new EventHandler(uisettings_changed);
      //
      // nudRow2
      //
      nudRow2.BackgroundStyle.Class = "DateTimeInputBackground";
      nudRow2.BackgroundStyle.CornerType = eCornerType.Square;
      nudRow2.ButtonCalculator.Tooltip = "";
      nudRow2.ButtonClear.Tooltip = "";
      nudRow2.ButtonCustom.Tooltip = "";
      nudRow2.ButtonCustom2.Tooltip = "";
      nudRow2.ButtonDropDown.Tooltip = "";
      nudRow2.ButtonFreeText.Tooltip = "";
      nudRow2.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
      nudRow2.IsControlInvalid = false;
      nudRow2.Location = new Point(487, 62);
      langRes1.SetLRSable(nudRow2, LRSOption.Translate);
      nudRow2.MaxValue = 100;
      nudRow2.MinValue = 0;
      nudRow2.Name = "nudRow2";
      nudRow2.ShowUpDown = true;
      nudRow2.Size = new Size(52, 21);
      nudRow2.TabIndex = 16;
      nudRow2.ValueChanged += new EventHandler(nudRow2_ValueChanged);
      //
      // lblTo2
      //
      lblTo2.AutoSize = true;
      lblTo2.BackColor = Color.Transparent;
      lblTo2.BackgroundStyle.CornerType = eCornerType.Square;
      lblTo2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
      lblTo2.ForeColor = SystemColors.WindowText;
      lblTo2.IsControlInvalid = false;
      lblTo2.Location = new Point(467, 22);
      langRes1.SetLRSable(lblTo2, LRSOption.Translate);
      lblTo2.Name = "lblTo2";
      lblTo2.Size = new Size(6, 15);
      lblTo2.TabIndex = 11;
      lblTo2.Tag = "nolrs";
      lblTo2.Text = "-";
      //
      // lblRows
      //
      lblRows.AutoSize = true;
      lblRows.BackColor = Color.Transparent;
      lblRows.BackgroundStyle.CornerType = eCornerType.Square;
      lblRows.ForeColor = SystemColors.WindowText;
      lblRows.IsControlInvalid = false;
      lblRows.Location = new Point(391, 43);
      langRes1.SetLRSable(lblRows, LRSOption.Translate);
      lblRows.Name = "lblRows";
      lblRows.Size = new Size(32, 16);
      lblRows.TabIndex = 13;
      lblRows.Text = "Rows:";
      //
      // nudRow1
      //
      nudRow1.BackgroundStyle.Class = "DateTimeInputBackground";
      nudRow1.BackgroundStyle.CornerType = eCornerType.Square;
      nudRow1.ButtonCalculator.Tooltip = "";
      nudRow1.ButtonClear.Tooltip = "";
      nudRow1.ButtonCustom.Tooltip = "";
      nudRow1.ButtonCustom2.Tooltip = "";
      nudRow1.ButtonDropDown.Tooltip = "";
      nudRow1.ButtonFreeText.Tooltip = "";
      nudRow1.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
      nudRow1.IsControlInvalid = false;
      nudRow1.Location = new Point(403, 62);
      langRes1.SetLRSable(nudRow1, LRSOption.Translate);
      nudRow1.MaxValue = 100;
      nudRow1.MinValue = 0;
      nudRow1.Name = "nudRow1";
      nudRow1.ShowUpDown = true;
      nudRow1.Size = new Size(52, 21);
      nudRow1.TabIndex = 14;
      nudRow1.ValueChanged += new EventHandler(nudRow1_ValueChanged);
      //
      // lblTo1
      //
      lblTo1.AutoSize = true;
      lblTo1.BackColor = Color.Transparent;
      lblTo1.BackgroundStyle.CornerType = eCornerType.Square;
      lblTo1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
      lblTo1.ForeColor = SystemColors.WindowText;
      lblTo1.IsControlInvalid = false;
      lblTo1.Location = new Point(467, 66);
      langRes1.SetLRSable(lblTo1, LRSOption.Translate);
      lblTo1.Name = "lblTo1";
      lblTo1.Size = new Size(6, 15);
      lblTo1.TabIndex = 15;
      lblTo1.Tag = "nolrs";
      lblTo1.Text = "-";
      //
      // lblSeparator
      //
      lblSeparator.AutoSize = true;
      lblSeparator.BackColor = Color.Transparent;
      lblSeparator.BackgroundStyle.CornerType = eCornerType.Square;
      lblSeparator.ForeColor = SystemColors.WindowText;
      lblSeparator.IsControlInvalid = false;
      lblSeparator.Location = new Point(14, 2);
      langRes1.SetLRSable(lblSeparator, LRSOption.Translate);
      lblSeparator.Name = "lblSeparator";
      lblSeparator.Size = new Size(58, 16);
      lblSeparator.TabIndex = 0;
      lblSeparator.Text = "Separators:";
      //
      // nudColumn2
      //
      nudColumn2.BackgroundStyle.Class = "DateTimeInputBackground";
      nudColumn2.BackgroundStyle.CornerType = eCornerType.Square;
      nudColumn2.ButtonCalculator.Tooltip = "";
      nudColumn2.ButtonClear.Tooltip = "";
      nudColumn2.ButtonCustom.Tooltip = "";
      nudColumn2.ButtonCustom2.Tooltip = "";
      nudColumn2.ButtonDropDown.Tooltip = "";
      nudColumn2.ButtonFreeText.Tooltip = "";
      nudColumn2.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
      nudColumn2.IsControlInvalid = false;
      nudColumn2.Location = new Point(487, 18);
      langRes1.SetLRSable(nudColumn2, LRSOption.Translate);
      nudColumn2.MaxValue = 100;
      nudColumn2.MinValue = 0;
      nudColumn2.Name = "nudColumn2";
      nudColumn2.ShowUpDown = true;
      nudColumn2.Size = new Size(52, 21);
      nudColumn2.TabIndex = 12;
      nudColumn2.ValueChanged += new EventHandler(nudColumn2_ValueChanged);
      //
      // txtSeparator
      //
      txtSeparator.Border.Class = "TextBoxBorder";
      txtSeparator.Border.CornerType = eCornerType.Square;
      txtSeparator.ButtonCustom.Tooltip = "";
      txtSeparator.ButtonCustom2.Tooltip = "";
      txtSeparator.IsControlInvalid = false;
      txtSeparator.Location = new Point(183, 18);
      langRes1.SetLRSable(txtSeparator, LRSOption.Ignore);
      txtSeparator.Name = "txtSeparator";
      txtSeparator.Size = new Size(68, 21);
      txtSeparator.TabIndex = 6;
      txtSeparator.TextChanged += new EventHandler(uisettings_changed);
      //
      // chkNext
      //
      chkNext.AutoSize = true;
      chkNext.BackColor = Color.Transparent;
      chkNext.BackgroundStyle.CornerType = eCornerType.Square;
      chkNext.FocusCuesEnabled = false;
      chkNext.IsControlInvalid = false;
      chkNext.Location = new Point(175, -1);
      langRes1.SetLRSable(chkNext, LRSOption.Translate);
      chkNext.Name = "chkNext";
      chkNext.Size = new Size(103, 16);
      chkNext.TabIndex = 5;
      chkNext.Text = "Other separator:";
      chkNext.CheckedChanged += new EventHandler(uisettings_changed);
      //
      // lblColums
      //
      lblColums.AutoSize = true;
      lblColums.BackColor = Color.Transparent;
      lblColums.BackgroundStyle.CornerType = eCornerType.Square;
      lblColums.ForeColor = SystemColors.WindowText;
      lblColums.IsControlInvalid = false;
      lblColums.Location = new Point(391, -1);
      langRes1.SetLRSable(lblColums, LRSOption.Translate);
      lblColums.Name = "lblColums";
      lblColums.Size = new Size(48, 16);
      lblColums.TabIndex = 9;
      lblColums.Text = "Columns:";
      //
      // chkSpace
      //
      chkSpace.AutoSize = true;
      chkSpace.BackColor = Color.Transparent;
      chkSpace.BackgroundStyle.CornerType = eCornerType.Square;
      chkSpace.FocusCuesEnabled = false;
      chkSpace.IsControlInvalid = false;
      chkSpace.Location = new Point(26, 53);
      langRes1.SetLRSable(chkSpace, LRSOption.Translate);
      chkSpace.Name = "chkSpace";
      chkSpace.Size = new Size(51, 16);
      chkSpace.TabIndex = 3;
      chkSpace.Text = "Space";
      chkSpace.CheckedChanged += new EventHandler(uisettings_changed);
      //
      // chkSemicolon
      //
      chkSemicolon.AutoSize = true;
      chkSemicolon.BackColor = Color.Transparent;
      chkSemicolon.BackgroundStyle.CornerType = eCornerType.Square;
      chkSemicolon.FocusCuesEnabled = false;
      chkSemicolon.IsControlInvalid = false;
      chkSemicolon.Location = new Point(26, 35);
      langRes1.SetLRSable(chkSemicolon, LRSOption.Translate);
      chkSemicolon.Name = "chkSemicolon";
      chkSemicolon.Size = new Size(72, 16);
      chkSemicolon.TabIndex = 2;
      chkSemicolon.Text = "Semicolon";
      chkSemicolon.CheckedChanged += new EventHandler(uisettings_changed);
      //
      // nudColumn1
      //
      nudColumn1.BackgroundStyle.Class = "DateTimeInputBackground";
      nudColumn1.BackgroundStyle.CornerType = eCornerType.Square;
      nudColumn1.ButtonCalculator.Tooltip = "";
      nudColumn1.ButtonClear.Tooltip = "";
      nudColumn1.ButtonCustom.Tooltip = "";
      nudColumn1.ButtonCustom2.Tooltip = "";
      nudColumn1.ButtonDropDown.Tooltip = "";
      nudColumn1.ButtonFreeText.Tooltip = "";
      nudColumn1.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
      nudColumn1.IsControlInvalid = false;
      nudColumn1.Location = new Point(403, 18);
      langRes1.SetLRSable(nudColumn1, LRSOption.Translate);
      nudColumn1.MaxValue = 100;
      nudColumn1.MinValue = 0;
      nudColumn1.Name = "nudColumn1";
      nudColumn1.ShowUpDown = true;
      nudColumn1.Size = new Size(52, 21);
      nudColumn1.TabIndex = 10;
      nudColumn1.ValueChanged += new EventHandler(nudColumn1_ValueChanged);
      //
      // chkComma
      //
      chkComma.AutoSize = true;
      chkComma.BackColor = Color.Transparent;
      chkComma.BackgroundStyle.CornerType = eCornerType.Square;
      chkComma.FocusCuesEnabled = false;
      chkComma.IsControlInvalid = false;
      chkComma.Location = new Point(26, 17);
      langRes1.SetLRSable(chkComma, LRSOption.Translate);
      chkComma.Name = "chkComma";
      chkComma.Size = new Size(59, 16);
      chkComma.TabIndex = 1;
      chkComma.Text = "Comma";
      chkComma.CheckedChanged += new EventHandler(uisettings_changed);
      //
      // chkTAB
      //
      chkTAB.AutoSize = true;
      chkTAB.BackColor = Color.Transparent;
      chkTAB.BackgroundStyle.CornerType = eCornerType.Square;
      chkTAB.FocusCuesEnabled = false;
      chkTAB.IsControlInvalid = false;
      chkTAB.Location = new Point(26, 71);
      langRes1.SetLRSable(chkTAB, LRSOption.Translate);
      chkTAB.Name = "chkTAB";
      chkTAB.Size = new Size(42, 16);
      chkTAB.TabIndex = 4;
      chkTAB.Text = "TAB";
      chkTAB.CheckedChanged += new EventHandler(uisettings_changed);
      //
      // grbPreveiw
      //
      grbPreveiw.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      grbPreveiw.ColorSchemeStyle = eDotNetBarStyle.Office2007;
      grbPreveiw.Controls.Add(flxPreview);
      grbPreveiw.DisabledBackColor = Color.Empty;
      grbPreveiw.DrawTitleBox = false;
      grbPreveiw.IsControlInvalid = false;
      grbPreveiw.Location = new Point(4, 120);
      langRes1.SetLRSable(grbPreveiw, LRSOption.Translate);
      grbPreveiw.Name = "grbPreveiw";
      grbPreveiw.Padding = new Padding(10, 2, 2, 2);
      grbPreveiw.Size = new Size(590, 146);
      grbPreveiw.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
      grbPreveiw.Style.BackColorSchemePart = eColorSchemePart.PanelBackground2;
      grbPreveiw.Style.BorderBottom = eStyleBorderType.Solid;
      grbPreveiw.Style.BorderBottomWidth = 1;
      grbPreveiw.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
      grbPreveiw.Style.BorderLeft = eStyleBorderType.Solid;
      grbPreveiw.Style.BorderLeftWidth = 1;
      grbPreveiw.Style.BorderRight = eStyleBorderType.Solid;
      grbPreveiw.Style.BorderRightWidth = 1;
      grbPreveiw.Style.BorderTop = eStyleBorderType.Solid;
      grbPreveiw.Style.BorderTopWidth = 1;
      grbPreveiw.Style.CornerDiameter = 4;
      grbPreveiw.Style.CornerType = eCornerType.Square;
      grbPreveiw.Style.TextColorSchemePart = eColorSchemePart.BarCaptionText;
      grbPreveiw.Style.TextLineAlignment = eStyleTextAlignment.Near;
      grbPreveiw.StyleMouseDown.CornerType = eCornerType.Square;
      grbPreveiw.StyleMouseOver.CornerType = eCornerType.Square;
      grbPreveiw.TabIndex = 1;
      grbPreveiw.Text = "Preview";
      //
      // flxPreview
      //
      flxPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      flxPreview.ColumnInfo = "6,0,0,0,0,90,Columns:";
      flxPreview.Location = new Point(13, 5);
      langRes1.SetLRSable(flxPreview, LRSOption.Translate);
      flxPreview.Name = "flxPreview";
      flxPreview.Rows.DefaultSize = 18;
      flxPreview.Size = new Size(564, 118);
      flxPreview.StyleInfo = resources.GetString("flxPreview.StyleInfo");
      flxPreview.TabIndex = 0;
      flxPreview.BeforeSelChange += new C1.Win.C1FlexGrid.RangeEventHandler(flxPreview_BeforeSelChange);
      //
      // langRes1
      //
      langRes1.ControlClass = "ImportFileToTableCtrl";
      langRes1.Namespace = "Controls";
      langRes1.Parent = this;
      //
      // ImportFileToTable
      //
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      BackColor = SystemColors.Control;
      Controls.Add(grbPreveiw);
      Controls.Add(grbDataProps);
      Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
      langRes1.SetLRSable(this, LRSOption.Translate);
      Name = "ImportFileToTable";
      Size = new Size(596, 271);
      grbDataProps.ResumeLayout(false);
      grbDataProps.PerformLayout();
      ((ISupportInitialize)nudRow2).EndInit();
      ((ISupportInitialize)nudRow1).EndInit();
      ((ISupportInitialize)nudColumn2).EndInit();
      ((ISupportInitialize)nudColumn1).EndInit();
      grbPreveiw.ResumeLayout(false);
      ((ISupportInitialize)flxPreview).EndInit();
      ((ISupportInitialize)langRes1).EndInit();
      ResumeLayout(false);
    }
  }
}
