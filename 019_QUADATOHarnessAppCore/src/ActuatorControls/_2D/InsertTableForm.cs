/*
 * Edits one or several table configurations in a modal dialog. The constructor copies their
 * settings into the controls, the grid previews and edits the cell text, and after ShowDialog
 * callers read the result through the getter properties and GetTableSettings. With more than one
 * configuration the form runs in multi mode: settings that differ show as indeterminate check
 * boxes, empty fonts, invalid colors or zero sizes, the grid and text boxes are locked, and
 * content, caption, note and GetTableSettings come back empty or null. Grid row 0 is a fixed row,
 * so table row r sits in grid row r+1, and the header row is grid row 1 or the last row depending
 * on the configurations' HeaderOnBtm flags. Changing the counts, header use or any header or
 * content style control re-applies the two named grid styles, and sorting goes through a BOM
 * comparer over the content rows only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives.Editors;
using QUADATO.Harness.Primitives.Editors.Patterns;
using QUADATO.Harness.Primitives.Editors.PropertyEditors;
using QUADATO.Harness.Primitives.Editors.TextAlignment;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using MathUtils = QUADATO.Harness.MathLib.Utils.MathUtils;

namespace QUADATO.Harness.AppCore.ActuatorControls._2D
{
	/// <summary>
	/// Implements IfrmInsertTable and IInsertTableForm through the same getters, and maps
	/// ShowDialog explicitly for each interface near the end of the class.
	/// </summary>
	public class InsertTableForm : FlexForm, IfrmInsertTable, IFlexDynamicControl, IInsertTableForm, IDisposable
	{
		/// <summary>
		/// Fixed in the constructor as "more than one configuration"; every getter and style
		/// refresh checks it and takes its multi-mode branch.
		/// </summary>
		private bool _multi;

		/// <summary>
		/// Fills the header row of the preview grid only; GetTableSettings does not carry it.
		/// </summary>
		private static readonly Color HEADER_ROW_BACK_COLOR = Color.FromArgb(245, 245, 220);

		private const string HEADER_STYLE = "TableHeader";

		private const string CONTENT_STYLE = "TableContent";

		private const float TEXT_GRID_PADDING = 1.2f;

		private const float TablePreviewFontSize = 9f;

		/// <summary>
		/// Width of the second dimension of ContentData. It is set from TContentData in SetControls
		/// and otherwise stays 0, which gives ContentData rows with no columns.
		/// </summary>
		private int dataRowCols;

		/// <summary>
		/// Stored only when the constructor gets a non-empty list; GetHeaderOnBottom reads it on
		/// every style refresh and sort.
		/// </summary>
		private List<TableConfiguration> _tableCfgs;

		/// <summary>
		/// Set by the caller. Its type decides whether Content rewrites a row-number column and
		/// whether SortGrid asks the drawing for a preferred BOM type order.
		/// </summary>
		private BaseOccurrence _editedTable;

		private IContainer components;

		private C1FlexGrid flxTable;

		private ButtonX btnOK;

		private ButtonX btnCancel;

		private PIColorPicker clrBorderColor;

		private PIColorPicker clrInnerColor;

		private LabelX lblInnerColor;

		private LabelX lblBorderColor;

		private LabelX lblInnerStyle;

		private LabelX lblBorderStyle;

		private LabelX lblInnerWidth;

		private LabelX lblBorderWidth;

		private GroupBox grbTable;

		private TableLayoutPanel tblColsRows;

		private LabelX lblColumns;

		private LabelX lblRows;

		private NumericUpDown nudColumns;

		private NumericUpDown nudRows;

		private CheckBoxStd chkUseHeader;

		private CheckBoxStd chkAutosizeText;

		private ComboBoxFontPicker cmfHeaderFont;

		private ComboBoxFontPicker cmfContentFont;

		private LabelX lblHeaderFont;

		private LabelX lblHeaderSize;

		private LabelX lblContentFont;

		private LabelX lblContentSize;

		private ComboBoxLocationPicker cmaHeaderLocation;

		private ComboBoxLocationPicker cmaContentLocation;

		private LabelX lblHeaderLocation;

		private LabelX lblContentLocation;

		private CheckBoxStd chkHeaderBold;

		private CheckBoxStd chkHeaderItalic;

		private CheckBoxStd chkContentBold;

		private CheckBoxStd chkContentItalic;

		private PIColorPicker clrHeaderColor;

		private LabelX lblHeaderSpacing;

		private NumericUpDown sudHeaderSpacing;

		private PIColorPicker clrContentColor;

		private LabelX lblHeaderColor;

		private LabelX lblContentColor;

		private LabelX lblContentSpacing;

		private ComboBoxPatternLine cmsBorderStyle;

		private ComboBoxPatternLine cmsInnerStyle;

		private NumUpDownFontSizePicker sudHeaderSize;

		private NumUpDownFontSizePicker sudContentSize;

		private NumericUpDown sudContentSpacing;

		private ButtonX btnImport;

		private TableLayoutPanel tblStyles;

		private GroupBox grbHeaderSettings;

		private GroupBox grbBorderSettings;

		private GroupBox grbCaptionSettings;

		private LabelX lblCaptionFont;

		private LabelX lblCaptionSize;

		private LabelX lblNoteFont;

		private LabelX lblNoteSize;

		private LabelX lblCaptionColor;

		private LabelX lblNoteColor;

		private ComboBoxFontPicker cmfCaptionFont;

		private ComboBoxFontPicker cmfNoteFont;

		private PIColorPicker clrCaptionColor;

		private PIColorPicker clrNoteColor;

		private NumUpDownFontSizePicker sudCaptionSize;

		private NumUpDownFontSizePicker sudNoteSize;

		private TableLayoutPanel tblHeader;

		private TableLayoutPanel tblContent;

		private TableLayoutPanel tblCaption;

		private CheckBoxStd chkCaptionBold;

		private CheckBoxStd chkCaptionItalic;

		private TableLayoutPanel tblNote;

		private CheckBoxStd chkNoteBold;

		private CheckBoxStd chkNoteItalic;

		private TableLayoutPanel tblUse;

		private CheckBoxStd chkUseNote;

		private CheckBoxStd chkUseCaption;

		private FlexHelpProvider helpProvider1;

		protected LangRes langRes1;

		private LabelX lblCaptionText;

		private TextBoxX txtNote;

		private LabelX lblNoteText;

		private TextBoxX txtCaption;

		private GroupBox grbContentSettings;

		private GroupBox grbNoteSettings;

		private GroupBox grbInnerSettings;

		private PropEdit peInnerWidth;

		private PropEdit peBorderWidth;

		/// <summary>
		/// Records column drags in the order they happened, each as (dragged column, target
		/// position) from AfterDragColumn. After construction the list is only appended to.
		/// </summary>
		private List<Tuple<int, int>> _columnReorder = new List<Tuple<int, int>>();

		public bool MultiSelect => _multi;

		public CheckState UseCaption => chkUseCaption.CheckState;

		public CheckState UseHeader => chkUseHeader.CheckState;

		public CheckState UseNote => chkUseNote.CheckState;

		public CheckState AutoSizeText => chkAutosizeText.CheckState;

		/// <summary>
		/// In multi mode the text box is ignored and an empty caption is returned.
		/// </summary>
		public string Caption
		{
			get
			{
				if (_multi)
				{
					return "";
				}
				return txtCaption.Text;
			}
		}

		/// <summary>
		/// Builds a [column, row] array from grid rows 1 onward, so grid row i lands at index i-1
		/// and the fixed row is left out. TableCell values and plain strings, as written by import,
		/// are read; any other cell becomes empty.
		/// </summary>
		public string[,] Content
		{
			get
			{
				int rowNumberColumn = -1;
				ReportColumn reportColumn = ReportFormater.CreateReportColumn("RowNr", false);
				if (_multi)
				{
					return new string[0, 0];
				}
				string[,] content = new string[flxTable.Cols.Count, flxTable.Rows.Count - 1];
				for (int i = 1; i < flxTable.Rows.Count; i++)
				{
					for (int j = 0; j < flxTable.Cols.Count; j++)
					{
						// Only grid row 1 is searched for the RowNr report column text. If nothing
						// matches, rowNumberColumn stays -1 and every value is copied as read.
						if (i == 1 && ((C1FlexGridBase)flxTable)[i, j].ToString() == reportColumn.Text)
						{
							rowNumberColumn = j;
						}
						string value = string.Empty;
						if (((C1FlexGridBase)flxTable)[i, j] is TableCell tableCell)
						{
							value = tableCell.Value;
						}
						else
						{
							string text = ((C1FlexGridBase)flxTable)[i, j] as string;
							if (text != null)
							{
								value = text;
							}
						}
						// For harness and cable unit tables, cells of the RowNr column below row 1
						// become their running number, e.g. grid row 3 gives "2"; all other cells
						// keep their value.
						content[j, i - 1] = ((j != rowNumberColumn || i == 1 || (!(_editedTable is OccNHarnessesTable) && !(_editedTable is OccCCableUnitsTable))) ? value : (i - 1).ToString());
					}
				}
				return content;
			}
		}

		/// <summary>
		/// Each output row repeats the Data object of that grid row's first cell across all
		/// dataRowCols columns. A plain string or an empty first cell gives a row of nulls.
		/// </summary>
		public object[,] ContentData
		{
			get
			{
				if (_multi)
				{
					return null;
				}
				if (flxTable.Rows.Count == 1)
				{
					return null;
				}
				// The array has one row per grid row below the fixed row, so rows added since
				// SetControls are included.
				object[,] data = new object[flxTable.Rows.Count - 1, dataRowCols];
				// Every grid row below the fixed row is copied. With 5 grid rows, rows 1..4 are
				// copied into data[0..3].
				for (int i = 1; i < flxTable.Rows.Count; i++)
				{
					object cellData = null;
					if (((C1FlexGridBase)flxTable)[i, 0] is TableCell tableCell)
					{
						cellData = tableCell.Data;
					}
					else if (((C1FlexGridBase)flxTable)[i, 0] is string)
					{
						cellData = null;
					}
					for (int j = 0; j < dataRowCols; j++)
					{
						data[i - 1, j] = cellData;
					}
				}
				return data;
			}
		}

		/// <summary>
		/// The first column with an ascending or descending flag wins, so the order and column come
		/// from the same grid column. When no column is sorted the result is NotSorted and -1.
		/// </summary>
		public SortedOrder SortOrder
		{
			get
			{
				if (_multi)
				{
					return SortedOrder.NotSorted;
				}
				for (int i = 0; i < flxTable.Cols.Count; i++)
				{
					if (flxTable.Cols[i].Sort == SortFlags.Ascending)
					{
						return SortedOrder.Ascending;
					}
					if (flxTable.Cols[i].Sort == SortFlags.Descending)
					{
						return SortedOrder.Descending;
					}
				}
				return SortedOrder.NotSorted;
			}
		}

		/// <summary>
		/// Since Cols.Fixed is 0, the index counts every grid column from 0 and matches the index
		/// used by Content.
		/// </summary>
		public int SortColumn
		{
			get
			{
				if (_multi)
				{
					return -1;
				}
				for (int i = 0; i < flxTable.Cols.Count; i++)
				{
					if (flxTable.Cols[i].Sort == SortFlags.Ascending || flxTable.Cols[i].Sort == SortFlags.Descending)
					{
						return i;
					}
				}
				return -1;
			}
		}

		public string Note
		{
			get
			{
				if (_multi)
				{
					return "";
				}
				return txtNote.Text;
			}
		}

		/// <summary>
		/// An empty StrVal yields null instead of the holder, so callers must handle a missing
		/// border width. InnerLinesWidth follows the same rule.
		/// </summary>
		public ValueHolder BorderLinesWidth
		{
			get
			{
				if (!(peBorderWidth.Property.ValueHolder.StrVal != string.Empty))
				{
					return null;
				}
				return peBorderWidth.Property.ValueHolder;
			}
		}

		public LPattern BorderLinesPattern => cmsBorderStyle.LinePattern;

		public FlexColor BorderLinesColor => clrBorderColor.Color;

		public ValueHolder InnerLinesWidth
		{
			get
			{
				if (!(peInnerWidth.Property.ValueHolder.StrVal != string.Empty))
				{
					return null;
				}
				return peInnerWidth.Property.ValueHolder;
			}
		}

		public LPattern InnerLinesPattern => cmsInnerStyle.LinePattern;

		public FlexColor InnerLinesColor => clrInnerColor.Color;

		/// <summary>
		/// SetControls writes an empty family name when the configurations disagree, and this
		/// getter turns that empty name into null. The other font getters below do the same.
		/// </summary>
		public string CaptionFont
		{
			get
			{
				if (!(cmfCaptionFont.FontFamilyName != string.Empty))
				{
					return null;
				}
				return cmfCaptionFont.FontFamilyName;
			}
		}

		/// <summary>
		/// Reads 0 when the configurations disagree on size, because SetControls writes 0f to the
		/// picker in that case.
		/// </summary>
		public float CaptionSize => sudCaptionSize.FontSize;

		public CheckState CaptionBold => chkCaptionBold.CheckState;

		public CheckState CaptionItalic => chkCaptionItalic.CheckState;

		public FlexColor CaptionColor => clrCaptionColor.Color;

		public string NoteFont
		{
			get
			{
				if (!(cmfNoteFont.FontFamilyName != string.Empty))
				{
					return null;
				}
				return cmfNoteFont.FontFamilyName;
			}
		}

		public float NoteSize => sudNoteSize.FontSize;

		public CheckState NoteBold => chkNoteBold.CheckState;

		public CheckState NoteItalic => chkNoteItalic.CheckState;

		public FlexColor NoteColor => clrNoteColor.Color;

		/// <summary>
		/// The form has no alignment choice for the caption and the note: both keep the default, as
		/// GetTableSettings places them at FlexLocation.Default.
		/// </summary>
		public FlexAlignment CaptionAlignment => FlexAlignment.Default;

		public FlexAlignment NoteAlignment => FlexAlignment.Default;

		public FlexLocation HeaderLocation => cmaHeaderLocation.FLocation;

		public string HeaderFont
		{
			get
			{
				if (!(cmfHeaderFont.FontFamilyName != string.Empty))
				{
					return null;
				}
				return cmfHeaderFont.FontFamilyName;
			}
		}

		public float HeaderSize => sudHeaderSize.FontSize;

		public CheckState HeaderBold => chkHeaderBold.CheckState;

		public CheckState HeaderItalic => chkHeaderItalic.CheckState;

		public FlexColor HeaderColor => clrHeaderColor.Color;

		/// <summary>
		/// A new FlexSpacing is built from the spin box on each read. The spin box minimum is zero,
		/// so the spacing is never negative.
		/// </summary>
		public FlexSpacing HeaderSpacing => new FlexSpacing((float)sudHeaderSpacing.Value);

		public FlexLocation ContentLocation => cmaContentLocation.FLocation;

		public string ContentFont
		{
			get
			{
				if (!(cmfContentFont.FontFamilyName != string.Empty))
				{
					return null;
				}
				return cmfContentFont.FontFamilyName;
			}
		}

		public float ContentSize => sudContentSize.FontSize;

		public CheckState ContentBold => chkContentBold.CheckState;

		public CheckState ContentItalic => chkContentItalic.CheckState;

		public FlexColor ContentColor => clrContentColor.Color;

		public FlexSpacing ContentSpacing => new FlexSpacing((float)sudContentSpacing.Value);

		public BaseOccurrence EditedTable
		{
			get
			{
				return _editedTable;
			}
			set
			{
				_editedTable = value;
			}
		}

		public List<Tuple<int, int>> ColumnReorder => _columnReorder;

		/// <summary>
		/// Exposed to subclasses that override SortGrid or AfterSort.
		/// </summary>
		protected C1FlexGrid Grid => flxTable;

		protected IReadOnlyList<TableConfiguration> TableConfigurations => _tableCfgs;

		/// <summary>
		/// Builds the controls without any configuration: _multi stays false, _tableCfgs stays
		/// null, and neither InitControls nor SetControls runs.
		/// </summary>
		public InsertTableForm()
		{
			InitializeComponent();
			BackColor = ControlUtils.GetFormBGColor();
			Load2007Style(flxTable);
			_columnReorder = new List<Tuple<int, int>>();
		}

		/// <summary>
		/// Order matters here. InitControls sets the fixed row and the named styles before
		/// SetControls fills cells and applies them, and EnableControls runs last so it overrides
		/// the enabled states that SetControls' change events produced. In the designer, or with a
		/// null or empty list, the constructor stops earlier.
		/// </summary>
		public InsertTableForm(List<TableConfiguration> tableCfgs)
		{
			InitializeComponent();
			if (Utils.IsInDesigner())
			{
				return;
			}
			BackColor = ControlUtils.GetFormBGColor();
			if (tableCfgs != null && tableCfgs.Count != 0)
			{
				_tableCfgs = tableCfgs;
				_columnReorder = new List<Tuple<int, int>>();
				// For the HStudio application, the designer's help topic is replaced with a
				// different page.
				if (ApplicationInfo.ApplicationName == "HStudio")
				{
					helpProvider1.SetHelpKeyword(this, "nlb_free_table.htm");
					helpProvider1.SetHelpString(this, "nlb_free_table.htm");
				}
				_multi = tableCfgs.Count > 1;
				InitControls();
				SetControls(tableCfgs);
				if (!_multi)
				{
					// A single table is never locked; only content, caption and note follow that
					// configuration's lock flags.
					EnableControls(tableCfgs[0].LockCaption, lockTable: false, tableCfgs[0].LockContent, tableCfgs[0].LockNote);
				}
				else
				{
					// In multi mode every part is locked, because per-table text and cells cannot
					// be shown for several tables at once.
					EnableControls(lockCaption: true, lockTable: true, lockContent: true, lockNote: true);
				}
			}
		}

		/// <summary>
		/// Restores the stored form layout, keyed by the runtime type name, outside design mode.
		/// OnClosing saves under the same key, so a subclass keeps its own layout.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (!base.DesignMode)
			{
				UIFormSet.LoadForm(GetType().Name.ToString(), this);
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			UIFormSet.SaveForm(GetType().Name.ToString(), this);
			base.OnClosing(e);
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
		}

		/// <summary>
		/// Setting DialogResult on a modal form closes it; the caller then reads the getters.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
		}

		private void chkUseCaption_CheckedChanged(object sender, EventArgs e)
		{
			SetTextBoxes();
		}

		private void chkUseNote_CheckedChanged(object sender, EventArgs e)
		{
			SetTextBoxes();
		}

		/// <summary>
		/// With autosized text the font sizes have no effect, so both size pickers are disabled.
		/// </summary>
		private void chkAutosizeText_CheckedChanged(object sender, EventArgs e)
		{
			sudHeaderSize.Enabled = !chkAutosizeText.Checked;
			sudContentSize.Enabled = !chkAutosizeText.Checked;
		}

		/// <summary>
		/// Resizing leaves the new cells null, so they are filled with empty TableCells before the
		/// styles are re-applied. A value of 0 leaves the column count as it is.
		/// </summary>
		private void nudColumns_ValueChanged(object sender, EventArgs e)
		{
			int count = (int)nudColumns.Value;
			if (count > 0)
			{
				flxTable.Cols.Count = count;
			}
			InstantiateNullTableCells(flxTable);
			SetHeaderTextStyle();
			SetContentTextStyle();
		}

		/// <summary>
		/// The grid keeps one fixed row above the table rows, so 3 table rows give Rows.Count 4.
		/// </summary>
		private void nudRows_ValueChanged(object sender, EventArgs e)
		{
			int count = (int)nudRows.Value;
			if (count > 0)
			{
				flxTable.Rows.Count = count + 1;
			}
			InstantiateNullTableCells(flxTable);
			SetHeaderTextStyle();
			SetContentTextStyle();
		}

		/// <summary>
		/// Switches the frozen row and header controls, then restyles both parts, because the
		/// content rows shift by one when the header is added or removed.
		/// </summary>
		private void chkUseHeader_CheckedChanged(object sender, EventArgs e)
		{
			SetControlsByUserHeader(chkUseHeader.Checked);
			SetHeaderTextStyle();
			SetContentTextStyle();
		}

		private void clrHeaderColor_SelectedColorChanged(object sender, EventArgs e)
		{
			SetHeaderTextStyle();
		}

		private void clrContentColor_SelectedColorChanged(object sender, EventArgs e)
		{
			SetContentTextStyle();
		}

		private void chkHeaderBold_CheckedChanged(object sender, EventArgs e)
		{
			SetHeaderTextStyle();
		}

		private void chkHeaderItalic_CheckedChanged(object sender, EventArgs e)
		{
			SetHeaderTextStyle();
		}

		private void chkContentBold_CheckedChanged(object sender, EventArgs e)
		{
			SetContentTextStyle();
		}

		private void chkContentItalic_CheckedChanged(object sender, EventArgs e)
		{
			SetContentTextStyle();
		}

		private void cmaHeaderLocation_TextLocationChanged(object sender, EventArgs e)
		{
			SetHeaderTextStyle();
		}

		private void cmfHeaderFont_SelectedFontChanged(object sender, EventArgs e)
		{
			SetHeaderTextStyle();
		}

		private void sudHeaderSize_FontSizeChanged(object sender, EventArgs e)
		{
			SetHeaderTextStyle();
		}

		private void cmaContentLocation_TextLocationChanged(object sender, EventArgs e)
		{
			SetContentTextStyle();
		}

		private void cmfContentFont_SelectedFontChanged(object sender, EventArgs e)
		{
			SetContentTextStyle();
		}

		private void sudContentSize_FontSizeChanged(object sender, EventArgs e)
		{
			SetContentTextStyle();
		}

		/// <summary>
		/// Handled set to true stops the grid's own sort, so only SortGrid reorders rows and the
		/// header row stays in place.
		/// </summary>
		private void flxTable_BeforeSort(object sender, SortColEventArgs e)
		{
			e.Handled = SortTableContent(e.Col, e.Order);
		}

		/// <summary>
		/// Setting the two counts first fires their ValueChanged handlers, which resize the grid
		/// and fill it with empty TableCells. The loops then overwrite cells with the raw imported
		/// objects, with DBNull written as an empty string. Because these objects are not wrapped
		/// in TableCell, Content reads them only when they are strings, and the sort comparer
		/// treats them as empty.
		/// </summary>
		private void btnImport_Click(object sender, EventArgs e)
		{
			InsertTableWizard insertTableWizard = new InsertTableWizard();
			if (insertTableWizard.ShowDialog(this) == DialogResult.OK)
			{
				DataTable importedTable = insertTableWizard.ImportedTable;
				if (importedTable != null)
				{
					// An empty imported table still gives one column and one row, the minimum of
					// both spin boxes.
					nudColumns.Value = Math.Max(importedTable.Columns.Count, 1);
					nudRows.Value = Math.Max(importedTable.Rows.Count, 1);
					for (int i = 0; i < importedTable.Columns.Count; i++)
					{
						for (int j = 0; j < importedTable.Rows.Count; j++)
						{
							((C1FlexGridBase)flxTable)[j + 1, i] = ((importedTable.Rows[j][i] is DBNull) ? "" : importedTable.Rows[j][i]);
						}
					}
				}
			}
		}

		private void flxTable_AfterDragColumn(object sender, DragRowColEventArgs e)
		{
			_columnReorder.Add(new Tuple<int, int>(e.Col, e.Position));
		}

		/// <summary>
		/// Row 0 is the fixed heading row and is excluded from every table index calculation. The
		/// two named styles start as copies of Normal and are filled by the style refresh methods.
		/// A row maximum of 2147483646 keeps count + 1 in nudRows_ValueChanged inside int range.
		/// </summary>
		private void InitControls()
		{
			flxTable.ExtendLastCol = true;
			flxTable.KeyActionTab = KeyActionEnum.MoveAcrossOut;
			flxTable.KeyActionEnter = KeyActionEnum.MoveAcross;
			flxTable.Rows.Fixed = 1;
			flxTable.Cols.Fixed = 0;
			flxTable.Styles[CellStyleEnum.Frozen].Border.Color = SystemColors.Control;
			flxTable.Styles[CellStyleEnum.Frozen].Border.Style = BorderStyleEnum.Flat;
			flxTable.Styles.Add("TableHeader", flxTable.Styles.Normal);
			flxTable.Styles.Add("TableContent", flxTable.Styles.Normal);
			nudColumns.Minimum = decimal.One;
			nudColumns.Maximum = new decimal(2147483646);
			nudColumns.Increment = decimal.One;
			nudRows.Minimum = decimal.One;
			nudRows.Maximum = new decimal(2147483646);
			nudRows.Increment = decimal.One;
		}

		/// <summary>
		/// Caption and note boxes stay enabled while their use box is checked and become read-only
		/// when locked, so locked text stays visible; their labels are disabled when locked. Size
		/// pickers follow the autosize box, overriding earlier header-based enabling.
		/// </summary>
		private void EnableControls(bool lockCaption, bool lockTable, bool lockContent, bool lockNote)
		{
			nudColumns.Enabled = !lockContent;
			nudRows.Enabled = !lockContent;
			flxTable.Enabled = !lockTable;
			foreach (object col in flxTable.Cols)
			{
				((Column)col).AllowEditing = !lockContent;
			}
			btnImport.Enabled = !lockContent;
			lblCaptionText.Enabled = !lockCaption && chkUseCaption.Checked;
			txtCaption.Enabled = chkUseCaption.Checked;
			txtCaption.ReadOnly = lockCaption;
			lblNoteText.Enabled = !lockNote && chkUseNote.Checked;
			txtNote.Enabled = chkUseNote.Checked;
			txtNote.ReadOnly = lockNote;
			sudHeaderSize.Enabled = !chkAutosizeText.Checked;
			sudContentSize.Enabled = !chkAutosizeText.Checked;
		}

		/// <summary>
		/// In multi mode every setting of the later configurations is compared with the first,
		/// floats within 1E-05, and each mismatch clears its flag. In single mode all flags stay
		/// true and the first configuration is shown as is. A cleared flag shows a neutral value:
		/// an indeterminate check, empty font, 0 size, invalid color or location, Solid pattern,
		/// default spacing, or a width Property built with true instead of a value.
		/// </summary>
		private void SetControls(List<TableConfiguration> tableCfgs)
		{
			bool sameUseHeader = true;
			bool sameUseCaption = true;
			bool sameUseNote = true;
			bool sameAutoSizeText = true;
			bool sameBorderWidth = true;
			bool sameBorderPattern = true;
			bool sameBorderColor = true;
			bool sameInnerWidth = true;
			bool sameInnerPattern = true;
			bool sameInnerColor = true;
			bool sameCaptionFont = true;
			bool sameCaptionSize = true;
			bool sameCaptionBold = true;
			bool sameCaptionItalic = true;
			bool sameCaptionColor = true;
			bool sameNoteFont = true;
			bool sameNoteSize = true;
			bool sameNoteBold = true;
			bool sameNoteItalic = true;
			bool sameNoteColor = true;
			bool sameHeaderLocation = true;
			bool sameHeaderFont = true;
			bool sameHeaderSize = true;
			bool sameHeaderBold = true;
			bool sameHeaderItalic = true;
			bool sameHeaderColor = true;
			bool sameHeaderSpacing = true;
			bool sameContentLocation = true;
			bool sameContentFont = true;
			bool sameContentSize = true;
			bool sameContentBold = true;
			bool sameContentItalic = true;
			bool sameContentColor = true;
			bool sameContentSpacing = true;
			TableConfiguration tableConfiguration = tableCfgs[0];
			if (_multi)
			{
				for (int i = 1; i < tableCfgs.Count; i++)
				{
					if (tableConfiguration.TSettings.UseHeader != tableCfgs[i].TSettings.UseHeader)
					{
						sameUseHeader = false;
					}
					if (tableConfiguration.TSettings.AutoSizeText != tableCfgs[i].TSettings.AutoSizeText)
					{
						sameAutoSizeText = false;
					}
					if (tableConfiguration.TSettings.UseCaption != tableCfgs[i].TSettings.UseCaption)
					{
						sameUseCaption = false;
					}
					if (tableConfiguration.TSettings.UseNote != tableCfgs[i].TSettings.UseNote)
					{
						sameUseNote = false;
					}
					if (MathUtils.Abs(tableConfiguration.TSettings.BorderLines.Width - tableCfgs[i].TSettings.BorderLines.Width) > 1E-05f)
					{
						sameBorderWidth = false;
					}
					if (tableConfiguration.TSettings.BorderLines.Pattern != tableCfgs[i].TSettings.BorderLines.Pattern)
					{
						sameBorderPattern = false;
					}
					if (tableConfiguration.TSettings.BorderLines.Color != tableCfgs[i].TSettings.BorderLines.Color)
					{
						sameBorderColor = false;
					}
					if (MathUtils.Abs(tableConfiguration.TSettings.InnerLines.Width - tableCfgs[i].TSettings.InnerLines.Width) > 1E-05f)
					{
						sameInnerWidth = false;
					}
					if (tableConfiguration.TSettings.InnerLines.Pattern != tableCfgs[i].TSettings.InnerLines.Pattern)
					{
						sameInnerPattern = false;
					}
					if (tableConfiguration.TSettings.InnerLines.Color != tableCfgs[i].TSettings.InnerLines.Color)
					{
						sameInnerColor = false;
					}
					if (tableConfiguration.TSettings.CaptionText.TextFont.FamilyName != tableCfgs[i].TSettings.CaptionText.TextFont.FamilyName)
					{
						sameCaptionFont = false;
					}
					if (MathUtils.Abs(tableConfiguration.TSettings.CaptionText.TextFont.Size - tableCfgs[i].TSettings.CaptionText.TextFont.Size) > 1E-05f)
					{
						sameCaptionSize = false;
					}
					if (tableConfiguration.TSettings.CaptionText.TextFont.Bold != tableCfgs[i].TSettings.CaptionText.TextFont.Bold)
					{
						sameCaptionBold = false;
					}
					if (tableConfiguration.TSettings.CaptionText.TextFont.Italic != tableCfgs[i].TSettings.CaptionText.TextFont.Italic)
					{
						sameCaptionItalic = false;
					}
					if (tableConfiguration.TSettings.CaptionText.Color != tableCfgs[i].TSettings.CaptionText.Color)
					{
						sameCaptionColor = false;
					}
					if (tableConfiguration.TSettings.NoteText.TextFont.FamilyName != tableCfgs[i].TSettings.NoteText.TextFont.FamilyName)
					{
						sameNoteFont = false;
					}
					if (MathUtils.Abs(tableConfiguration.TSettings.NoteText.TextFont.Size - tableCfgs[i].TSettings.NoteText.TextFont.Size) > 1E-05f)
					{
						sameNoteSize = false;
					}
					if (tableConfiguration.TSettings.NoteText.TextFont.Bold != tableCfgs[i].TSettings.NoteText.TextFont.Bold)
					{
						sameNoteBold = false;
					}
					if (tableConfiguration.TSettings.NoteText.TextFont.Italic != tableCfgs[i].TSettings.NoteText.TextFont.Italic)
					{
						sameNoteItalic = false;
					}
					if (tableConfiguration.TSettings.NoteText.Color != tableCfgs[i].TSettings.NoteText.Color)
					{
						sameNoteColor = false;
					}
					if (tableConfiguration.TSettings.HeaderText.HLocation != tableCfgs[i].TSettings.HeaderText.HLocation || tableConfiguration.TSettings.HeaderText.VLocation != tableCfgs[i].TSettings.HeaderText.VLocation)
					{
						sameHeaderLocation = false;
					}
					if (tableConfiguration.TSettings.HeaderText.TextFont.FamilyName != tableCfgs[i].TSettings.HeaderText.TextFont.FamilyName)
					{
						sameHeaderFont = false;
					}
					if (MathUtils.Abs(tableConfiguration.TSettings.HeaderText.TextFont.Size - tableCfgs[i].TSettings.HeaderText.TextFont.Size) > 1E-05f)
					{
						sameHeaderSize = false;
					}
					if (tableConfiguration.TSettings.HeaderText.TextFont.Bold != tableCfgs[i].TSettings.HeaderText.TextFont.Bold)
					{
						sameHeaderBold = false;
					}
					if (tableConfiguration.TSettings.HeaderText.TextFont.Italic != tableCfgs[i].TSettings.HeaderText.TextFont.Italic)
					{
						sameHeaderItalic = false;
					}
					if (tableConfiguration.TSettings.HeaderText.Color != tableCfgs[i].TSettings.HeaderText.Color)
					{
						sameHeaderColor = false;
					}
					if (tableConfiguration.TSettings.HeaderText.Spacing != tableCfgs[i].TSettings.HeaderText.Spacing)
					{
						sameHeaderSpacing = false;
					}
					if (tableConfiguration.TSettings.InnerText.HLocation != tableCfgs[i].TSettings.InnerText.HLocation || tableConfiguration.TSettings.InnerText.VLocation != tableCfgs[i].TSettings.InnerText.VLocation)
					{
						sameContentLocation = false;
					}
					if (tableConfiguration.TSettings.InnerText.TextFont.FamilyName != tableCfgs[i].TSettings.InnerText.TextFont.FamilyName)
					{
						sameContentFont = false;
					}
					if (MathUtils.Abs(tableConfiguration.TSettings.InnerText.TextFont.Size - tableCfgs[i].TSettings.InnerText.TextFont.Size) > 1E-05f)
					{
						sameContentSize = false;
					}
					if (tableConfiguration.TSettings.InnerText.TextFont.Bold != tableCfgs[i].TSettings.InnerText.TextFont.Bold)
					{
						sameContentBold = false;
					}
					if (tableConfiguration.TSettings.InnerText.TextFont.Italic != tableCfgs[i].TSettings.InnerText.TextFont.Italic)
					{
						sameContentItalic = false;
					}
					if (tableConfiguration.TSettings.InnerText.Color != tableCfgs[i].TSettings.InnerText.Color)
					{
						sameContentColor = false;
					}
					if (tableConfiguration.TSettings.InnerText.Spacing != tableCfgs[i].TSettings.InnerText.Spacing)
					{
						sameContentSpacing = false;
					}
				}
			}
			chkUseCaption.CheckState = (sameUseCaption ? ToCheckState(tableConfiguration.TSettings.UseCaption) : CheckState.Indeterminate);
			chkUseNote.CheckState = (sameUseNote ? ToCheckState(tableConfiguration.TSettings.UseNote) : CheckState.Indeterminate);
			chkUseHeader.CheckState = (sameUseHeader ? ToCheckState(tableConfiguration.TSettings.UseHeader) : CheckState.Indeterminate);
			chkAutosizeText.CheckState = (sameAutoSizeText ? ToCheckState(tableConfiguration.TSettings.AutoSizeText) : CheckState.Indeterminate);
			// Multi mode keeps a 1×1 grid. In single mode TContent is indexed [column, row], so
			// GetLength(0) is the column count. These assignments fire the ValueChanged handlers
			// that size the grid.
			nudColumns.Value = ((!_multi) ? tableConfiguration.TContent.GetLength(0) : 1);
			nudRows.Value = ((!_multi) ? tableConfiguration.TContent.GetLength(1) : 1);
			// Called directly because the check box may already hold this state, and then no
			// CheckedChanged event is raised.
			SetControlsByUserHeader(chkUseHeader.Checked);
			txtCaption.Text = ((!_multi) ? tableConfiguration.Caption : "");
			if (!_multi)
			{
				// Table cell [column, row] goes to grid row row+1, below the fixed row, wrapped in
				// a new TableCell.
				for (int column = 0; column < tableConfiguration.TContent.GetLength(0); column++)
				{
					for (int row = 0; row < tableConfiguration.TContent.GetLength(1); row++)
					{
						TableCell tableCell = new TableCell();
						tableCell.Value = tableConfiguration.TContent[column, row];
						((C1FlexGridBase)flxTable)[row + 1, column] = tableCell;
					}
				}
				if (tableConfiguration.TContentData != null)
				{
					// The second dimension of the data array becomes the width that ContentData
					// returns.
					dataRowCols = tableConfiguration.TContentData.GetLength(1);
					for (int row = 0; row < tableConfiguration.TContentData.GetLength(0); row++)
					{
						int count = flxTable.Cols.Count - 1;
						for (int column = 0; column < count; column++)
						{
							if (((C1FlexGridBase)flxTable)[row + 1, column] is TableCell dataCell)
							{
								dataCell.Data = tableConfiguration.TContentData[row, 0];
							}
						}
					}
				}
			}
			txtNote.Text = ((!_multi) ? tableConfiguration.Note : "");
			// Both width editors get their own PropDef, and widths are shown in millimeters.
			PropDef property = new PropDef(UNIT_CLASS.NUMBER, "LineWidth", PROP_TYPE.DOUBLE);
			peBorderWidth.Property = (sameBorderWidth ? new Property(property, new ValueHolder((double)tableConfiguration.TSettings.BorderLines.Width, UNIT.MILLIMETER)) : new Property(property, true));
			cmsBorderStyle.LinePattern = (sameBorderPattern ? tableConfiguration.TSettings.BorderLines.Pattern : LPattern.Solid);
			clrBorderColor.Color = (sameBorderColor ? tableConfiguration.TSettings.BorderLines.Color : FlexColor.Invalid);
			property = new PropDef(UNIT_CLASS.NUMBER, "LineWidth", PROP_TYPE.DOUBLE);
			peInnerWidth.Property = (sameInnerWidth ? new Property(property, new ValueHolder((double)tableConfiguration.TSettings.InnerLines.Width, UNIT.MILLIMETER)) : new Property(property, true));
			cmsInnerStyle.LinePattern = (sameInnerPattern ? tableConfiguration.TSettings.InnerLines.Pattern : LPattern.Solid);
			clrInnerColor.Color = (sameInnerColor ? tableConfiguration.TSettings.InnerLines.Color : FlexColor.Invalid);
			cmfCaptionFont.FontFamilyName = (sameCaptionFont ? tableConfiguration.TSettings.CaptionText.TextFont.FamilyName : "");
			sudCaptionSize.FontSize = (sameCaptionSize ? tableConfiguration.TSettings.CaptionText.TextFont.Size : 0f);
			chkCaptionBold.CheckState = (sameCaptionBold ? ToCheckState(tableConfiguration.TSettings.CaptionText.TextFont.Bold) : CheckState.Indeterminate);
			chkCaptionItalic.CheckState = (sameCaptionItalic ? ToCheckState(tableConfiguration.TSettings.CaptionText.TextFont.Italic) : CheckState.Indeterminate);
			clrCaptionColor.Color = (sameCaptionColor ? tableConfiguration.TSettings.CaptionText.Color : FlexColor.Invalid);
			cmfNoteFont.FontFamilyName = (sameNoteFont ? tableConfiguration.TSettings.NoteText.TextFont.FamilyName : "");
			sudNoteSize.FontSize = (sameNoteSize ? tableConfiguration.TSettings.NoteText.TextFont.Size : 0f);
			chkNoteBold.CheckState = (sameNoteBold ? ToCheckState(tableConfiguration.TSettings.NoteText.TextFont.Bold) : CheckState.Indeterminate);
			chkNoteItalic.CheckState = (sameNoteItalic ? ToCheckState(tableConfiguration.TSettings.NoteText.TextFont.Italic) : CheckState.Indeterminate);
			clrNoteColor.Color = (sameNoteColor ? tableConfiguration.TSettings.NoteText.Color : FlexColor.Invalid);
			cmaHeaderLocation.FLocation = (sameHeaderLocation ? new FlexLocation(tableConfiguration.TSettings.HeaderText.HLocation, tableConfiguration.TSettings.HeaderText.VLocation) : FlexLocation.Invalid);
			cmfHeaderFont.FontFamilyName = (sameHeaderFont ? tableConfiguration.TSettings.HeaderText.TextFont.FamilyName : "");
			sudHeaderSize.FontSize = (sameHeaderSize ? tableConfiguration.TSettings.HeaderText.TextFont.Size : 0f);
			chkHeaderBold.CheckState = (sameHeaderBold ? ToCheckState(tableConfiguration.TSettings.HeaderText.TextFont.Bold) : CheckState.Indeterminate);
			chkHeaderItalic.CheckState = (sameHeaderItalic ? ToCheckState(tableConfiguration.TSettings.HeaderText.TextFont.Italic) : CheckState.Indeterminate);
			clrHeaderColor.Color = (sameHeaderColor ? tableConfiguration.TSettings.HeaderText.Color : FlexColor.Invalid);
			sudHeaderSpacing.Value = (decimal)(sameHeaderSpacing ? tableConfiguration.TSettings.HeaderText.Spacing.Spacing : FlexSpacing.Default.Spacing);
			cmaContentLocation.FLocation = (sameContentLocation ? new FlexLocation(tableConfiguration.TSettings.InnerText.HLocation, tableConfiguration.TSettings.InnerText.VLocation) : FlexLocation.Invalid);
			cmfContentFont.FontFamilyName = (sameContentFont ? tableConfiguration.TSettings.InnerText.TextFont.FamilyName : "");
			sudContentSize.FontSize = (sameContentSize ? tableConfiguration.TSettings.InnerText.TextFont.Size : 0f);
			chkContentBold.CheckState = (sameContentBold ? ToCheckState(tableConfiguration.TSettings.InnerText.TextFont.Bold) : CheckState.Indeterminate);
			chkContentItalic.CheckState = (sameContentItalic ? ToCheckState(tableConfiguration.TSettings.InnerText.TextFont.Italic) : CheckState.Indeterminate);
			clrContentColor.Color = (sameContentColor ? tableConfiguration.TSettings.InnerText.Color : FlexColor.Invalid);
			sudContentSpacing.Value = (decimal)(sameContentSpacing ? tableConfiguration.TSettings.InnerText.Spacing.Spacing : FlexSpacing.Default.Spacing);
			// Styles and text box states are applied once at the end, because the assignments
			// above can fire handlers while other controls still hold their old values.
			SetHeaderTextStyle();
			SetContentTextStyle();
			SetTextBoxes();
		}

		/// <summary>
		/// Starts at row 1 so the fixed heading row keeps its text. Cells that already hold
		/// anything, including imported strings, are left alone.
		/// </summary>
		private void InstantiateNullTableCells(C1FlexGrid table)
		{
			for (int i = 1; i < table.Rows.Count; i++)
			{
				for (int j = 0; j < table.Cols.Count; j++)
				{
					if (((C1FlexGridBase)table)[i, j] == null)
					{
						((C1FlexGridBase)table)[i, j] = new TableCell();
					}
				}
			}
		}

		/// <summary>
		/// Copies one row of a 2D array, e.g. row 1 of a 3×2 array gives its two items.
		/// </summary>
		private object[] GetArrayRow(object[,] array, int row)
		{
			object[] result = new object[array.GetLength(1)];
			for (int i = 0; i < array.GetLength(1); i++)
			{
				result[i] = array[row, i];
			}
			return result;
		}

		private void SetControlsByUserHeader(bool UseHeader)
		{
			// One frozen row keeps the header row at the top of the grid while scrolling.
			flxTable.Rows.Frozen = (UseHeader ? 1 : 0);
			grbHeaderSettings.Enabled = UseHeader;
			clrHeaderColor.Enabled = UseHeader;
			cmfHeaderFont.Enabled = UseHeader;
			cmaHeaderLocation.Enabled = UseHeader;
			sudHeaderSize.Enabled = UseHeader;
			chkHeaderBold.Enabled = UseHeader;
			chkHeaderItalic.Enabled = UseHeader;
		}

		/// <summary>
		/// The named style is updated even when no header row is shown. GetHeaderOnBottom then
		/// picks the row: the last grid row, with frozen rows cleared so no top row stays pinned,
		/// or otherwise grid row 1. The row height is 1.2 times the 9-point preview font height,
		/// e.g. a 14-pixel font height gives 16 after truncation, so the preview ignores the chosen
		/// header size.
		/// </summary>
		private void SetHeaderTextStyle()
		{
			if (_multi)
			{
				return;
			}
			flxTable.Styles["TableHeader"].ForeColor = clrHeaderColor.Color;
			flxTable.Styles["TableHeader"].Font = GetHeaderFontForPreview().GetFont();
			flxTable.Styles["TableHeader"].TextAlign = GetC1Alignment(cmaHeaderLocation.HorizontalLocation, cmaHeaderLocation.VerticalLocation);
			flxTable.Styles["TableHeader"].BackColor = HEADER_ROW_BACK_COLOR;
			// No header row is styled when the header is off or only the fixed row exists.
			if (!chkUseHeader.Checked || flxTable.Rows.Count <= 1)
			{
				return;
			}
			if (GetHeaderOnBottom(defaultValue: false))
			{
				flxTable.Rows[flxTable.Rows.Count - 1].Style = flxTable.Styles["TableHeader"];
				flxTable.Rows[flxTable.Rows.Count - 1].Height = (int)(GetHeaderFontForPreview().GetFont().Height * 1.2f);
				flxTable.Rows.Frozen = 0;
			}
			else
			{
				flxTable.Rows[1].Style = flxTable.Styles["TableHeader"];
				flxTable.Rows[1].Height = (int)(GetHeaderFontForPreview().GetFont().Height * 1.2f);
			}
		}

		/// <summary>
		/// Applies the content style and height to every row between the indices from
		/// GetContentRowsIndices, so the header and fixed rows keep their own style.
		/// </summary>
		private void SetContentTextStyle()
		{
			if (_multi)
			{
				return;
			}
			flxTable.Styles["TableContent"].ForeColor = clrContentColor.Color;
			flxTable.Styles["TableContent"].Font = GetContentFontForPreview().GetFont();
			flxTable.Styles["TableContent"].TextAlign = GetC1Alignment(cmaContentLocation.HorizontalLocation, cmaContentLocation.VerticalLocation);
			var (top, bottom) = GetContentRowsIndices();
			for (int i = top; i <= bottom; i++)
			{
				flxTable.Rows[i].Style = flxTable.Styles["TableContent"];
				flxTable.Rows[i].Height = (int)(GetContentFontForPreview().GetFont().Height * 1.2f);
			}
		}

		/// <summary>
		/// In multi mode the states set by EnableControls are kept. Otherwise a read-only box keeps
		/// its label disabled.
		/// </summary>
		private void SetTextBoxes()
		{
			if (!_multi)
			{
				lblCaptionText.Enabled = chkUseCaption.Checked && !txtCaption.ReadOnly;
				txtCaption.Enabled = chkUseCaption.Checked;
				lblNoteText.Enabled = chkUseNote.Checked && !txtNote.ReadOnly;
				txtNote.Enabled = chkUseNote.Checked;
			}
		}

		/// <summary>
		/// Returns null in multi mode. Widths are read through NumVal and cast to float. Caption
		/// and note always get the default location and spacing, while header and content take
		/// theirs from the pickers.
		/// </summary>
		public TableSettings GetTableSettings()
		{
			if (_multi)
			{
				return null;
			}
			return new TableSettings
			{
				UseCaption = chkUseCaption.Checked,
				UseHeader = chkUseHeader.Checked,
				UseNote = chkUseNote.Checked,
				AutoSizeText = chkAutosizeText.Checked,
				SortOrder = SortOrder,
				SortColumn = SortColumn,
				BorderLines = new LineStyle((float)peBorderWidth.Property.ValueHolder.NumVal, cmsBorderStyle.LinePattern, clrBorderColor.Color),
				InnerLines = new LineStyle((float)peInnerWidth.Property.ValueHolder.NumVal, cmsInnerStyle.LinePattern, clrInnerColor.Color),
				CaptionText = new TextStyle(FlexLocation.Default, GetCaptionFont(), clrCaptionColor.Color, FlexSpacing.Default),
				NoteText = new TextStyle(FlexLocation.Default, GetNoteFont(), clrNoteColor.Color, FlexSpacing.Default),
				HeaderText = new TextStyle(new FlexLocation(cmaHeaderLocation.HorizontalLocation, cmaHeaderLocation.VerticalLocation), GetHeaderFont(), clrHeaderColor.Color, new FlexSpacing((float)sudHeaderSpacing.Value)),
				InnerText = new TextStyle(new FlexLocation(cmaContentLocation.HorizontalLocation, cmaContentLocation.VerticalLocation), GetContentFont(), clrContentColor.Color, new FlexSpacing((float)sudContentSpacing.Value))
			};
		}

		/// <summary>
		/// Preview fonts use a fixed 9-point size so grid row heights do not follow the chosen
		/// size. GetHeaderFont and GetContentFont carry the real size into the settings.
		/// </summary>
		private FlexFont GetHeaderFontForPreview()
		{
			return new FlexFont(cmfHeaderFont.FontFamilyName, 9f, chkHeaderBold.Checked, chkHeaderItalic.Checked);
		}

		private FlexFont GetContentFontForPreview()
		{
			return new FlexFont(cmfContentFont.FontFamilyName, 9f, chkContentBold.Checked, chkContentItalic.Checked);
		}

		private FlexFont GetCaptionFont()
		{
			return new FlexFont(cmfCaptionFont.FontFamilyName, sudCaptionSize.FontSize, chkCaptionBold.Checked, chkCaptionItalic.Checked);
		}

		private FlexFont GetNoteFont()
		{
			return new FlexFont(cmfNoteFont.FontFamilyName, sudNoteSize.FontSize, chkNoteBold.Checked, chkNoteItalic.Checked);
		}

		private FlexFont GetHeaderFont()
		{
			return new FlexFont(cmfHeaderFont.FontFamilyName, sudHeaderSize.FontSize, chkHeaderBold.Checked, chkHeaderItalic.Checked);
		}

		private FlexFont GetContentFont()
		{
			return new FlexFont(cmfContentFont.FontFamilyName, sudContentSize.FontSize, chkContentBold.Checked, chkContentItalic.Checked);
		}

		/// <summary>
		/// Maps the nine location pairs onto C1 alignments. Any other combination, such as an
		/// invalid location, falls back to CenterCenter.
		/// </summary>
		private TextAlignEnum GetC1Alignment(TxtHLocation HLocation, TxtVLocation VLocation)
		{
			TextAlignEnum result = TextAlignEnum.CenterCenter;
			switch (HLocation)
			{
			case TxtHLocation.Left:
				switch (VLocation)
				{
				case TxtVLocation.Top:
					result = TextAlignEnum.LeftTop;
					break;
				case TxtVLocation.Center:
					result = TextAlignEnum.LeftCenter;
					break;
				case TxtVLocation.Bottom:
					result = TextAlignEnum.LeftBottom;
					break;
				}
				break;
			case TxtHLocation.Center:
				switch (VLocation)
				{
				case TxtVLocation.Top:
					result = TextAlignEnum.CenterTop;
					break;
				case TxtVLocation.Center:
					result = TextAlignEnum.CenterCenter;
					break;
				case TxtVLocation.Bottom:
					result = TextAlignEnum.CenterBottom;
					break;
				}
				break;
			case TxtHLocation.Right:
				switch (VLocation)
				{
				case TxtVLocation.Top:
					result = TextAlignEnum.RightTop;
					break;
				case TxtVLocation.Center:
					result = TextAlignEnum.RightCenter;
					break;
				case TxtVLocation.Bottom:
					result = TextAlignEnum.RightBottom;
					break;
				}
				break;
			}
			return result;
		}

		private CheckState ToCheckState(bool isChecked)
		{
			if (!isChecked)
			{
				return CheckState.Unchecked;
			}
			return CheckState.Checked;
		}

		/// <summary>
		/// Always reports the sort as handled, so the grid never runs its own sort after SortGrid.
		/// </summary>
		private bool SortTableContent(int column, SortFlags order)
		{
			SortGrid(column, order);
			AfterSort();
			return true;
		}

		/// <summary>
		/// Hook called after every sort; empty here.
		/// </summary>
		protected virtual void AfterSort()
		{
		}

		/// <summary>
		/// Only BOM tables inside a Flex2DDrawing get a preferred type order; otherwise the list is
		/// empty. Sorting covers only the content rows, e.g. with the header on top and Rows.Count
		/// 6, rows 2..5 are sorted with count 4, and the fixed and header rows stay put.
		/// </summary>
		protected virtual void SortGrid(int column, SortFlags order)
		{
			int typesColumnIndex = FindTypesColumnIndex();
			IEnumerable<string> typesOrder = ((_editedTable is OccNBOMTable && _editedTable.ParentOrganizer is Flex2DDrawing) ? (_editedTable.ParentOrganizer as Flex2DDrawing)?.GetPrefferedBOMTableSortTypesOrder() : new List<string>());
			RowComparer comparer = new RowComparer(column, typesColumnIndex, (order == SortFlags.Descending) ? System.Windows.Forms.SortOrder.Descending : System.Windows.Forms.SortOrder.Ascending, typesOrder);
			var (top, bottom) = GetContentRowsIndices();
			int count = bottom - top + 1;
			if (top >= 0 && count > 0)
			{
				flxTable.Sort(top, count, comparer);
			}
		}

		/// <summary>
		/// Searches grid row 1, which is the header row when the header is on top, for a TableCell
		/// whose value equals the localized OccType column name. It returns -1 when the name is
		/// empty or no column matches, and that index is passed to the comparer.
		/// </summary>
		private int FindTypesColumnIndex()
		{
			string typesColumnName = TableUtilities.GetBOMColumnLrsed("OccType");
			if (typesColumnName.IsNotNullOrEmpty())
			{
				int column = 0;
				int count = flxTable.Cols.Count;
				while (column < count)
				{
					if (((C1FlexGridBase)flxTable)[1, column] is TableCell tableCell && tableCell.Value == typesColumnName)
					{
						return column;
					}
					column++;
				}
				return -1;
			}
			return -1;
		}

		/// <summary>
		/// Rows.Fixed is 1. With Rows.Count 5: header on top gives rows 2..4, no header gives 1..4,
		/// and header on bottom gives 1..3, leaving the last row to the header.
		/// </summary>
		private (int top, int bottom) GetContentRowsIndices()
		{
			bool headerOnBottom = GetHeaderOnBottom(defaultValue: false);
			int top = (headerOnBottom ? flxTable.Rows.Fixed : (chkUseHeader.Checked ? (1 + flxTable.Rows.Fixed) : flxTable.Rows.Fixed));
			int bottom = (headerOnBottom ? (flxTable.Rows.Count - flxTable.Rows.Fixed - 1) : (flxTable.Rows.Count - 1));
			return (top: top, bottom: bottom);
		}

		/// <summary>
		/// Takes colors from the global DotNetBar renderer, which is cast to Office2007Renderer,
		/// and applies them to the grid's built-in styles. It also adds a style named "r--o",
		/// copied from Alternate with gray text.
		/// </summary>
		private void Load2007Style(C1FlexGrid flx)
		{
			DevComponents.AdvTree.Display.TreeColorTable advTree = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.AdvTree;
			Office2007DataGridViewColorTable dataGridView = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.DataGridView;
			CellStyle cellStyle = flxTable.Styles["EmptyArea"];
			cellStyle.BackColor = SystemColors.Window;
			cellStyle.Border.Color = advTree.GridLines;
			flx.Styles.Alternate.BackColor = SystemColors.Window;
			flx.Styles.Normal.BackColor = Color.WhiteSmoke;
			flx.Styles.Fixed.BackColor = dataGridView.ColumnHeaderNormalBackground.Start;
			flx.Styles.Fixed.ForeColor = SystemColors.WindowText;
			flx.Styles.Highlight.BackColor = dataGridView.SelectorMouseOverBackground.Start;
			flx.Styles.Highlight.ForeColor = SystemColors.HighlightText;
			flx.Styles.Highlight.Border.Color = dataGridView.SelectorBorder;
			flx.Styles.Add("r--o", flx.Styles.Alternate).ForeColor = SystemColors.GrayText;
		}

		/// <summary>
		/// Returns true only when every configuration has HeaderOnBtm, false when none has, and
		/// defaultValue when they differ. Every caller here passes false, so mixed configurations
		/// treat the header as on top.
		/// </summary>
		private bool GetHeaderOnBottom(bool defaultValue)
		{
			if (_tableCfgs.Select((TableConfiguration config) => config.TSettings.HeaderOnBtm).All((bool headerOnBtm) => headerOnBtm))
			{
				return true;
			}
			if (_tableCfgs.Select((TableConfiguration config) => config.TSettings.HeaderOnBtm).All((bool headerOnBtm) => !headerOnBtm))
			{
				return false;
			}
			return defaultValue;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: creates the controls, wires the change events to the handlers above,
		/// and sets a starting grid of 6 columns and 10 rows that SetControls later resizes.
		/// btnCancel is the form's CancelButton and carries Cancel as its DialogResult, so Escape
		/// closes the dialog as cancelled. The events are hooked before the constructor sets
		/// values, so the assignments in SetControls fire the handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertTableForm));
			this.lblInnerColor = new DevComponents.DotNetBar.LabelX();
			this.lblBorderColor = new DevComponents.DotNetBar.LabelX();
			this.lblInnerStyle = new DevComponents.DotNetBar.LabelX();
			this.lblBorderStyle = new DevComponents.DotNetBar.LabelX();
			this.lblInnerWidth = new DevComponents.DotNetBar.LabelX();
			this.clrBorderColor = new QUADATO.Harness.AppCore.PropGrid.PIColorPicker();
			this.clrInnerColor = new QUADATO.Harness.AppCore.PropGrid.PIColorPicker();
			this.lblBorderWidth = new DevComponents.DotNetBar.LabelX();
			this.cmsBorderStyle = new QUADATO.Harness.Primitives.Editors.Patterns.ComboBoxPatternLine(this.components);
			this.cmsInnerStyle = new QUADATO.Harness.Primitives.Editors.Patterns.ComboBoxPatternLine(this.components);
			this.chkHeaderBold = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.chkHeaderItalic = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.chkContentBold = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.chkContentItalic = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.cmfHeaderFont = new QUADATO.Harness.Primitives.Editors.ComboBoxFontPicker(this.components);
			this.cmfContentFont = new QUADATO.Harness.Primitives.Editors.ComboBoxFontPicker(this.components);
			this.lblHeaderFont = new DevComponents.DotNetBar.LabelX();
			this.lblHeaderSize = new DevComponents.DotNetBar.LabelX();
			this.lblContentFont = new DevComponents.DotNetBar.LabelX();
			this.lblContentSize = new DevComponents.DotNetBar.LabelX();
			this.cmaHeaderLocation = new QUADATO.Harness.Primitives.Editors.TextAlignment.ComboBoxLocationPicker(this.components);
			this.cmaContentLocation = new QUADATO.Harness.Primitives.Editors.TextAlignment.ComboBoxLocationPicker(this.components);
			this.lblHeaderLocation = new DevComponents.DotNetBar.LabelX();
			this.lblContentLocation = new DevComponents.DotNetBar.LabelX();
			this.clrHeaderColor = new QUADATO.Harness.AppCore.PropGrid.PIColorPicker();
			this.sudHeaderSpacing = new System.Windows.Forms.NumericUpDown();
			this.lblHeaderSpacing = new DevComponents.DotNetBar.LabelX();
			this.clrContentColor = new QUADATO.Harness.AppCore.PropGrid.PIColorPicker();
			this.lblHeaderColor = new DevComponents.DotNetBar.LabelX();
			this.lblContentColor = new DevComponents.DotNetBar.LabelX();
			this.lblContentSpacing = new DevComponents.DotNetBar.LabelX();
			this.sudHeaderSize = new QUADATO.Harness.Primitives.Editors.NumUpDownFontSizePicker(this.components);
			this.sudContentSize = new QUADATO.Harness.Primitives.Editors.NumUpDownFontSizePicker(this.components);
			this.sudContentSpacing = new System.Windows.Forms.NumericUpDown();
			this.flxTable = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.grbTable = new System.Windows.Forms.GroupBox();
			this.txtNote = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.lblNoteText = new DevComponents.DotNetBar.LabelX();
			this.txtCaption = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.lblCaptionText = new DevComponents.DotNetBar.LabelX();
			this.tblUse = new System.Windows.Forms.TableLayoutPanel();
			this.chkUseNote = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.chkUseCaption = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.chkUseHeader = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.chkAutosizeText = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.tblColsRows = new System.Windows.Forms.TableLayoutPanel();
			this.lblColumns = new DevComponents.DotNetBar.LabelX();
			this.lblRows = new DevComponents.DotNetBar.LabelX();
			this.nudColumns = new System.Windows.Forms.NumericUpDown();
			this.nudRows = new System.Windows.Forms.NumericUpDown();
			this.btnImport = new DevComponents.DotNetBar.ButtonX();
			this.tblStyles = new System.Windows.Forms.TableLayoutPanel();
			this.grbInnerSettings = new System.Windows.Forms.GroupBox();
			this.peInnerWidth = new QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit();
			this.grbHeaderSettings = new System.Windows.Forms.GroupBox();
			this.tblHeader = new System.Windows.Forms.TableLayoutPanel();
			this.grbContentSettings = new System.Windows.Forms.GroupBox();
			this.tblContent = new System.Windows.Forms.TableLayoutPanel();
			this.grbNoteSettings = new System.Windows.Forms.GroupBox();
			this.sudNoteSize = new QUADATO.Harness.Primitives.Editors.NumUpDownFontSizePicker(this.components);
			this.clrNoteColor = new QUADATO.Harness.AppCore.PropGrid.PIColorPicker();
			this.tblNote = new System.Windows.Forms.TableLayoutPanel();
			this.chkNoteBold = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.chkNoteItalic = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.cmfNoteFont = new QUADATO.Harness.Primitives.Editors.ComboBoxFontPicker(this.components);
			this.lblNoteColor = new DevComponents.DotNetBar.LabelX();
			this.lblNoteSize = new DevComponents.DotNetBar.LabelX();
			this.lblNoteFont = new DevComponents.DotNetBar.LabelX();
			this.grbBorderSettings = new System.Windows.Forms.GroupBox();
			this.peBorderWidth = new QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit();
			this.grbCaptionSettings = new System.Windows.Forms.GroupBox();
			this.tblCaption = new System.Windows.Forms.TableLayoutPanel();
			this.chkCaptionBold = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.chkCaptionItalic = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.lblCaptionFont = new DevComponents.DotNetBar.LabelX();
			this.lblCaptionSize = new DevComponents.DotNetBar.LabelX();
			this.lblCaptionColor = new DevComponents.DotNetBar.LabelX();
			this.cmfCaptionFont = new QUADATO.Harness.Primitives.Editors.ComboBoxFontPicker(this.components);
			this.clrCaptionColor = new QUADATO.Harness.AppCore.PropGrid.PIColorPicker();
			this.sudCaptionSize = new QUADATO.Harness.Primitives.Editors.NumUpDownFontSizePicker(this.components);
			this.helpProvider1 = new QUADATO.Harness.Core.FlexHelpProvider();
			this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
			((System.ComponentModel.ISupportInitialize)(this.sudHeaderSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sudContentSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flxTable)).BeginInit();
			this.grbTable.SuspendLayout();
			this.tblUse.SuspendLayout();
			this.tblColsRows.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudColumns)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRows)).BeginInit();
			this.tblStyles.SuspendLayout();
			this.grbInnerSettings.SuspendLayout();
			this.grbHeaderSettings.SuspendLayout();
			this.tblHeader.SuspendLayout();
			this.grbContentSettings.SuspendLayout();
			this.tblContent.SuspendLayout();
			this.grbNoteSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sudNoteSize)).BeginInit();
			this.tblNote.SuspendLayout();
			this.grbBorderSettings.SuspendLayout();
			this.grbCaptionSettings.SuspendLayout();
			this.tblCaption.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sudCaptionSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
			this.SuspendLayout();
			// 
			// lblInnerColor
			// 
			this.lblInnerColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblInnerColor.Location = new System.Drawing.Point(4, 66);
			this.langRes1.SetLRSable(this.lblInnerColor, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblInnerColor.Name = "lblInnerColor";
			this.lblInnerColor.Size = new System.Drawing.Size(64, 20);
			this.lblInnerColor.TabIndex = 4;
			this.lblInnerColor.Text = "Color:";
			this.lblInnerColor.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblBorderColor
			// 
			this.lblBorderColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblBorderColor.Location = new System.Drawing.Point(4, 68);
			this.langRes1.SetLRSable(this.lblBorderColor, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblBorderColor.Name = "lblBorderColor";
			this.lblBorderColor.Size = new System.Drawing.Size(64, 20);
			this.lblBorderColor.TabIndex = 4;
			this.lblBorderColor.Text = "Color:";
			this.lblBorderColor.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblInnerStyle
			// 
			this.lblInnerStyle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblInnerStyle.Location = new System.Drawing.Point(4, 44);
			this.langRes1.SetLRSable(this.lblInnerStyle, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblInnerStyle.Name = "lblInnerStyle";
			this.lblInnerStyle.Size = new System.Drawing.Size(64, 20);
			this.lblInnerStyle.TabIndex = 2;
			this.lblInnerStyle.Text = "Style:";
			this.lblInnerStyle.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblBorderStyle
			// 
			this.lblBorderStyle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblBorderStyle.Location = new System.Drawing.Point(4, 44);
			this.langRes1.SetLRSable(this.lblBorderStyle, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblBorderStyle.Name = "lblBorderStyle";
			this.lblBorderStyle.Size = new System.Drawing.Size(64, 20);
			this.lblBorderStyle.TabIndex = 2;
			this.lblBorderStyle.Text = "Style:";
			this.lblBorderStyle.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblInnerWidth
			// 
			this.lblInnerWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblInnerWidth.Location = new System.Drawing.Point(4, 20);
			this.langRes1.SetLRSable(this.lblInnerWidth, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblInnerWidth.Name = "lblInnerWidth";
			this.lblInnerWidth.Size = new System.Drawing.Size(64, 20);
			this.lblInnerWidth.TabIndex = 0;
			this.lblInnerWidth.Text = "Width:";
			this.lblInnerWidth.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// clrBorderColor
			// 
			this.clrBorderColor.AlphaEnabled = true;
			this.clrBorderColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.clrBorderColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.clrBorderColor.DropDownHeight = 1;
			this.clrBorderColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.clrBorderColor.DropDownWidth = 1;
			this.clrBorderColor.FormattingEnabled = true;
			this.clrBorderColor.IntegralHeight = false;
			this.clrBorderColor.IsControlInvalid = false;
			this.clrBorderColor.Items.AddRange(new object[] {
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color"});
			this.clrBorderColor.Location = new System.Drawing.Point(72, 68);
			this.langRes1.SetLRSable(this.clrBorderColor, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.clrBorderColor.Name = "clrBorderColor";
			this.clrBorderColor.ShowAlpha = true;
			this.clrBorderColor.Size = new System.Drawing.Size(85, 21);
			this.clrBorderColor.TabIndex = 5;
			// 
			// clrInnerColor
			// 
			this.clrInnerColor.AlphaEnabled = true;
			this.clrInnerColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.clrInnerColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.clrInnerColor.DropDownHeight = 1;
			this.clrInnerColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.clrInnerColor.DropDownWidth = 1;
			this.clrInnerColor.FormattingEnabled = true;
			this.clrInnerColor.IntegralHeight = false;
			this.clrInnerColor.IsControlInvalid = false;
			this.clrInnerColor.Items.AddRange(new object[] {
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color"});
			this.clrInnerColor.Location = new System.Drawing.Point(72, 68);
			this.langRes1.SetLRSable(this.clrInnerColor, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.clrInnerColor.Name = "clrInnerColor";
			this.clrInnerColor.ShowAlpha = true;
			this.clrInnerColor.Size = new System.Drawing.Size(88, 21);
			this.clrInnerColor.TabIndex = 5;
			// 
			// lblBorderWidth
			// 
			this.lblBorderWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblBorderWidth.Location = new System.Drawing.Point(4, 20);
			this.langRes1.SetLRSable(this.lblBorderWidth, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblBorderWidth.Name = "lblBorderWidth";
			this.lblBorderWidth.Size = new System.Drawing.Size(64, 20);
			this.lblBorderWidth.TabIndex = 0;
			this.lblBorderWidth.Text = "Width:";
			this.lblBorderWidth.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// cmsBorderStyle
			// 
			this.cmsBorderStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmsBorderStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmsBorderStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmsBorderStyle.FormattingEnabled = true;
			this.cmsBorderStyle.IsControlInvalid = false;
			this.cmsBorderStyle.ItemHeight = 15;
			this.cmsBorderStyle.Location = new System.Drawing.Point(72, 44);
			this.langRes1.SetLRSable(this.cmsBorderStyle, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.cmsBorderStyle.Name = "cmsBorderStyle";
			this.cmsBorderStyle.Size = new System.Drawing.Size(85, 21);
			this.cmsBorderStyle.TabIndex = 3;
			// 
			// cmsInnerStyle
			// 
			this.cmsInnerStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmsInnerStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmsInnerStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmsInnerStyle.FormattingEnabled = true;
			this.cmsInnerStyle.IsControlInvalid = false;
			this.cmsInnerStyle.ItemHeight = 15;
			this.cmsInnerStyle.Location = new System.Drawing.Point(72, 44);
			this.langRes1.SetLRSable(this.cmsInnerStyle, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.cmsInnerStyle.Name = "cmsInnerStyle";
			this.cmsInnerStyle.Size = new System.Drawing.Size(88, 21);
			this.cmsInnerStyle.TabIndex = 3;
			// 
			// chkHeaderBold
			// 
			this.chkHeaderBold.AutoSize = true;
			this.chkHeaderBold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkHeaderBold.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkHeaderBold.Location = new System.Drawing.Point(3, 3);
			this.langRes1.SetLRSable(this.chkHeaderBold, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.chkHeaderBold.Name = "chkHeaderBold";
			this.chkHeaderBold.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.chkHeaderBold.Size = new System.Drawing.Size(44, 16);
			this.chkHeaderBold.TabIndex = 0;
			this.chkHeaderBold.Text = "Bold";
			this.chkHeaderBold.CheckedChanged += new System.EventHandler(this.chkHeaderBold_CheckedChanged);
			// 
			// chkHeaderItalic
			// 
			this.chkHeaderItalic.AutoSize = true;
			this.chkHeaderItalic.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkHeaderItalic.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkHeaderItalic.Location = new System.Drawing.Point(81, 3);
			this.langRes1.SetLRSable(this.chkHeaderItalic, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.chkHeaderItalic.Name = "chkHeaderItalic";
			this.chkHeaderItalic.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.chkHeaderItalic.Size = new System.Drawing.Size(46, 16);
			this.chkHeaderItalic.TabIndex = 1;
			this.chkHeaderItalic.Text = "Italic";
			this.chkHeaderItalic.CheckedChanged += new System.EventHandler(this.chkHeaderItalic_CheckedChanged);
			// 
			// chkContentBold
			// 
			this.chkContentBold.AutoSize = true;
			this.chkContentBold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkContentBold.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkContentBold.Location = new System.Drawing.Point(3, 3);
			this.langRes1.SetLRSable(this.chkContentBold, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.chkContentBold.Name = "chkContentBold";
			this.chkContentBold.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.chkContentBold.Size = new System.Drawing.Size(44, 16);
			this.chkContentBold.TabIndex = 0;
			this.chkContentBold.Text = "Bold";
			this.chkContentBold.CheckedChanged += new System.EventHandler(this.chkContentBold_CheckedChanged);
			// 
			// chkContentItalic
			// 
			this.chkContentItalic.AutoSize = true;
			this.chkContentItalic.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkContentItalic.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkContentItalic.Location = new System.Drawing.Point(82, 3);
			this.langRes1.SetLRSable(this.chkContentItalic, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.chkContentItalic.Name = "chkContentItalic";
			this.chkContentItalic.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.chkContentItalic.Size = new System.Drawing.Size(46, 16);
			this.chkContentItalic.TabIndex = 1;
			this.chkContentItalic.Text = "Italic";
			this.chkContentItalic.CheckedChanged += new System.EventHandler(this.chkContentItalic_CheckedChanged);
			// 
			// cmfHeaderFont
			// 
			this.cmfHeaderFont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmfHeaderFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmfHeaderFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmfHeaderFont.FormattingEnabled = true;
			this.cmfHeaderFont.IsControlInvalid = false;
			this.cmfHeaderFont.ItemHeight = 15;
			this.cmfHeaderFont.Location = new System.Drawing.Point(72, 44);
			this.langRes1.SetLRSable(this.cmfHeaderFont, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.cmfHeaderFont.Name = "cmfHeaderFont";
			this.cmfHeaderFont.Size = new System.Drawing.Size(85, 21);
			this.cmfHeaderFont.TabIndex = 3;
			this.cmfHeaderFont.SelectedFontChanged += new System.EventHandler(this.cmfHeaderFont_SelectedFontChanged);
			// 
			// cmfContentFont
			// 
			this.cmfContentFont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmfContentFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmfContentFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmfContentFont.FormattingEnabled = true;
			this.cmfContentFont.IsControlInvalid = false;
			this.cmfContentFont.ItemHeight = 15;
			this.cmfContentFont.Location = new System.Drawing.Point(71, 44);
			this.langRes1.SetLRSable(this.cmfContentFont, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.cmfContentFont.Name = "cmfContentFont";
			this.cmfContentFont.Size = new System.Drawing.Size(89, 21);
			this.cmfContentFont.TabIndex = 3;
			this.cmfContentFont.SelectedFontChanged += new System.EventHandler(this.cmfContentFont_SelectedFontChanged);
			// 
			// lblHeaderFont
			// 
			this.lblHeaderFont.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblHeaderFont.Location = new System.Drawing.Point(4, 44);
			this.langRes1.SetLRSable(this.lblHeaderFont, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblHeaderFont.Name = "lblHeaderFont";
			this.lblHeaderFont.Size = new System.Drawing.Size(64, 20);
			this.lblHeaderFont.TabIndex = 2;
			this.lblHeaderFont.Text = "Font:";
			this.lblHeaderFont.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblHeaderSize
			// 
			this.lblHeaderSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblHeaderSize.Location = new System.Drawing.Point(4, 68);
			this.langRes1.SetLRSable(this.lblHeaderSize, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblHeaderSize.Name = "lblHeaderSize";
			this.lblHeaderSize.Size = new System.Drawing.Size(64, 20);
			this.lblHeaderSize.TabIndex = 4;
			this.lblHeaderSize.Text = "Size:";
			this.lblHeaderSize.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblContentFont
			// 
			this.lblContentFont.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblContentFont.Location = new System.Drawing.Point(4, 44);
			this.langRes1.SetLRSable(this.lblContentFont, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblContentFont.Name = "lblContentFont";
			this.lblContentFont.Size = new System.Drawing.Size(64, 20);
			this.lblContentFont.TabIndex = 2;
			this.lblContentFont.Text = "Font:";
			this.lblContentFont.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblContentSize
			// 
			this.lblContentSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblContentSize.Location = new System.Drawing.Point(4, 68);
			this.langRes1.SetLRSable(this.lblContentSize, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblContentSize.Name = "lblContentSize";
			this.lblContentSize.Size = new System.Drawing.Size(64, 20);
			this.lblContentSize.TabIndex = 4;
			this.lblContentSize.Text = "Size:";
			this.lblContentSize.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// cmaHeaderLocation
			// 
			this.cmaHeaderLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmaHeaderLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmaHeaderLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmaHeaderLocation.FormattingEnabled = true;
			this.cmaHeaderLocation.IsControlInvalid = false;
			this.cmaHeaderLocation.Location = new System.Drawing.Point(72, 20);
			this.langRes1.SetLRSable(this.cmaHeaderLocation, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.cmaHeaderLocation.Name = "cmaHeaderLocation";
			this.cmaHeaderLocation.ReadOnly = false;
			this.cmaHeaderLocation.Size = new System.Drawing.Size(85, 21);
			this.cmaHeaderLocation.TabIndex = 1;
			this.cmaHeaderLocation.ValueChanged += new System.EventHandler(this.cmaHeaderLocation_TextLocationChanged);
			// 
			// cmaContentLocation
			// 
			this.cmaContentLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmaContentLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmaContentLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmaContentLocation.FormattingEnabled = true;
			this.cmaContentLocation.IsControlInvalid = false;
			this.cmaContentLocation.Location = new System.Drawing.Point(71, 20);
			this.langRes1.SetLRSable(this.cmaContentLocation, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.cmaContentLocation.Name = "cmaContentLocation";
			this.cmaContentLocation.ReadOnly = false;
			this.cmaContentLocation.Size = new System.Drawing.Size(89, 21);
			this.cmaContentLocation.TabIndex = 1;
			this.cmaContentLocation.ValueChanged += new System.EventHandler(this.cmaContentLocation_TextLocationChanged);
			// 
			// lblHeaderLocation
			// 
			this.lblHeaderLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblHeaderLocation.Location = new System.Drawing.Point(4, 20);
			this.langRes1.SetLRSable(this.lblHeaderLocation, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblHeaderLocation.Name = "lblHeaderLocation";
			this.lblHeaderLocation.Size = new System.Drawing.Size(64, 20);
			this.lblHeaderLocation.TabIndex = 0;
			this.lblHeaderLocation.Text = "Location:";
			this.lblHeaderLocation.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblContentLocation
			// 
			this.lblContentLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblContentLocation.Location = new System.Drawing.Point(4, 20);
			this.langRes1.SetLRSable(this.lblContentLocation, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblContentLocation.Name = "lblContentLocation";
			this.lblContentLocation.Size = new System.Drawing.Size(64, 20);
			this.lblContentLocation.TabIndex = 0;
			this.lblContentLocation.Text = "Location:";
			this.lblContentLocation.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// clrHeaderColor
			// 
			this.clrHeaderColor.AlphaEnabled = true;
			this.clrHeaderColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.clrHeaderColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.clrHeaderColor.DropDownHeight = 1;
			this.clrHeaderColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.clrHeaderColor.DropDownWidth = 1;
			this.clrHeaderColor.FormattingEnabled = true;
			this.clrHeaderColor.IntegralHeight = false;
			this.clrHeaderColor.IsControlInvalid = false;
			this.clrHeaderColor.Items.AddRange(new object[] {
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color"});
			this.clrHeaderColor.Location = new System.Drawing.Point(72, 92);
			this.langRes1.SetLRSable(this.clrHeaderColor, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.clrHeaderColor.Name = "clrHeaderColor";
			this.clrHeaderColor.ShowAlpha = true;
			this.clrHeaderColor.Size = new System.Drawing.Size(85, 21);
			this.clrHeaderColor.TabIndex = 7;
			this.clrHeaderColor.SelectedColorChanged += new System.EventHandler(this.clrHeaderColor_SelectedColorChanged);
			// 
			// clrContentColor
			// 
			this.clrContentColor.AlphaEnabled = true;
			this.clrContentColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.clrContentColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.clrContentColor.DropDownHeight = 1;
			this.clrContentColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.clrContentColor.DropDownWidth = 1;
			this.clrContentColor.FormattingEnabled = true;
			this.clrContentColor.IntegralHeight = false;
			this.clrContentColor.IsControlInvalid = false;
			this.clrContentColor.Items.AddRange(new object[] {
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color"});
			this.clrContentColor.Location = new System.Drawing.Point(71, 92);
			this.langRes1.SetLRSable(this.clrContentColor, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.clrContentColor.Name = "clrContentColor";
			this.clrContentColor.ShowAlpha = true;
			this.clrContentColor.Size = new System.Drawing.Size(89, 21);
			this.clrContentColor.TabIndex = 7;
			this.clrContentColor.SelectedColorChanged += new System.EventHandler(this.clrContentColor_SelectedColorChanged);
			// 
			// lblHeaderColor
			// 
			this.lblHeaderColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblHeaderColor.Location = new System.Drawing.Point(4, 92);
			this.langRes1.SetLRSable(this.lblHeaderColor, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblHeaderColor.Name = "lblHeaderColor";
			this.lblHeaderColor.Size = new System.Drawing.Size(64, 20);
			this.lblHeaderColor.TabIndex = 6;
			this.lblHeaderColor.Text = "Color:";
			this.lblHeaderColor.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// sudHeaderSpacing
			// 
			this.sudHeaderSpacing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sudHeaderSpacing.Location = new System.Drawing.Point(71, 116);
			this.langRes1.SetLRSable(this.sudHeaderSpacing, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.sudHeaderSpacing.Name = "sudHeaderSpacing";
			this.sudHeaderSpacing.Size = new System.Drawing.Size(89, 21);
			this.sudHeaderSpacing.TabIndex = 5;
			this.sudHeaderSpacing.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.sudHeaderSpacing.Minimum = decimal.Zero;
            this.sudHeaderSpacing.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.sudHeaderSpacing.DecimalPlaces = 2;
            this.sudHeaderSpacing.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.sudHeaderSpacing.Value = new decimal(new int[] {
            125,
            0,
            0,
            131072});
			// 
			// lblHeaderSpacing
			// 
			this.lblHeaderSpacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblHeaderSpacing.Location = new System.Drawing.Point(4, 116);
			this.langRes1.SetLRSable(this.lblHeaderSpacing, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblHeaderSpacing.Name = "lblHeaderSpacing";
			this.lblHeaderSpacing.Size = new System.Drawing.Size(64, 20);
			this.lblHeaderSpacing.TabIndex = 6;
			this.lblHeaderSpacing.Text = "Spacing:";
			this.lblHeaderSpacing.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblContentColor
			// 
			this.lblContentColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblContentColor.Location = new System.Drawing.Point(4, 92);
			this.langRes1.SetLRSable(this.lblContentColor, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblContentColor.Name = "lblContentColor";
			this.lblContentColor.Size = new System.Drawing.Size(64, 20);
			this.lblContentColor.TabIndex = 6;
			this.lblContentColor.Text = "Color:";
			this.lblContentColor.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblContentSpacing
			// 
			this.lblContentSpacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblContentSpacing.Location = new System.Drawing.Point(4, 116);
			this.langRes1.SetLRSable(this.lblContentSpacing, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblContentSpacing.Name = "lblContentSpacing";
			this.lblContentSpacing.Size = new System.Drawing.Size(64, 20);
			this.lblContentSpacing.TabIndex = 6;
			this.lblContentSpacing.Text = "Spacing:";
			this.lblContentSpacing.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// sudHeaderSize
			// 
			this.sudHeaderSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sudHeaderSize.Location = new System.Drawing.Point(72, 68);
			this.langRes1.SetLRSable(this.sudHeaderSize, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.sudHeaderSize.Name = "sudHeaderSize";
			this.sudHeaderSize.Size = new System.Drawing.Size(85, 21);
			this.sudHeaderSize.TabIndex = 5;
			this.sudHeaderSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.sudHeaderSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.sudHeaderSize.FontSizeChanged += new System.EventHandler(this.sudHeaderSize_FontSizeChanged);
			// 
			// sudContentSize
			// 
			this.sudContentSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sudContentSize.Location = new System.Drawing.Point(71, 68);
			this.langRes1.SetLRSable(this.sudContentSize, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.sudContentSize.Name = "sudContentSize";
			this.sudContentSize.Size = new System.Drawing.Size(89, 21);
			this.sudContentSize.TabIndex = 5;
			this.sudContentSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.sudContentSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.sudContentSize.FontSizeChanged += new System.EventHandler(this.sudContentSize_FontSizeChanged);
			// 
			// sudContentSpacing
			// 
			this.sudContentSpacing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sudContentSpacing.Location = new System.Drawing.Point(71, 116);
			this.langRes1.SetLRSable(this.sudContentSpacing, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.sudContentSpacing.Name = "sudContentSpacing";
			this.sudContentSpacing.Size = new System.Drawing.Size(89, 21);
			this.sudContentSpacing.TabIndex = 5;
			this.sudContentSpacing.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.sudContentSpacing.Minimum = decimal.Zero;
            this.sudContentSpacing.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.sudContentSpacing.DecimalPlaces = 2;
            this.sudContentSpacing.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.sudContentSpacing.Value = new decimal(new int[] {
            125,
            0,
            0,
            131072});
			// 
			// flxTable
			// 
			this.flxTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.flxTable.ColumnInfo = "6,0,0,0,0,90,Columns:";
			this.flxTable.ExtendLastCol = true;
			this.flxTable.Location = new System.Drawing.Point(9, 116);
			this.langRes1.SetLRSable(this.flxTable, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.flxTable.Name = "flxTable";
			this.flxTable.Rows.Count = 10;
			this.flxTable.Rows.DefaultSize = 18;
			this.flxTable.Rows.Frozen = 1;
			this.flxTable.Size = new System.Drawing.Size(488, 116);
			this.flxTable.StyleInfo = resources.GetString("flxTable.StyleInfo");
			this.flxTable.TabIndex = 4;
			this.flxTable.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.flxTable_AfterDragColumn);
			this.flxTable.BeforeSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.flxTable_BeforeSort);
			// 
			// btnOK
			// 
			this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
			this.btnOK.Location = new System.Drawing.Point(251, 610);
			this.langRes1.SetLRSable(this.btnOK, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(120, 28);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(377, 610);
			this.langRes1.SetLRSable(this.btnCancel, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(120, 28);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// grbTable
			// 
			this.grbTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grbTable.Controls.Add(this.txtNote);
			this.grbTable.Controls.Add(this.lblNoteText);
			this.grbTable.Controls.Add(this.txtCaption);
			this.grbTable.Controls.Add(this.lblCaptionText);
			this.grbTable.Controls.Add(this.tblUse);
			this.grbTable.Controls.Add(this.tblColsRows);
			this.grbTable.Controls.Add(this.flxTable);
			this.grbTable.Controls.Add(this.btnImport);
			this.grbTable.Location = new System.Drawing.Point(8, 12);
			this.langRes1.SetLRSable(this.grbTable, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.grbTable.Name = "grbTable";
			this.grbTable.Size = new System.Drawing.Size(503, 288);
			this.grbTable.TabIndex = 0;
			this.grbTable.TabStop = false;
			this.grbTable.Text = "Table";
			// 
			// txtNote
			// 
			this.txtNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtNote.Border.Class = "TextBoxBorder";
			this.txtNote.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txtNote.ButtonCustom.Tooltip = "";
			this.txtNote.ButtonCustom2.Tooltip = "";
			this.txtNote.Location = new System.Drawing.Point(80, 236);
			this.langRes1.SetLRSable(this.txtNote, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.txtNote.Name = "txtNote";
			this.txtNote.Size = new System.Drawing.Size(416, 21);
			this.txtNote.TabIndex = 6;
			// 
			// lblNoteText
			// 
			this.lblNoteText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblNoteText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblNoteText.Location = new System.Drawing.Point(8, 236);
			this.langRes1.SetLRSable(this.lblNoteText, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblNoteText.Name = "lblNoteText";
			this.lblNoteText.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.lblNoteText.Size = new System.Drawing.Size(68, 20);
			this.lblNoteText.TabIndex = 5;
			this.lblNoteText.Text = "Note:";
			this.lblNoteText.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// txtCaption
			// 
			this.txtCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCaption.Border.Class = "TextBoxBorder";
			this.txtCaption.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txtCaption.ButtonCustom.Tooltip = "";
			this.txtCaption.ButtonCustom2.Tooltip = "";
			this.txtCaption.Location = new System.Drawing.Point(80, 88);
			this.langRes1.SetLRSable(this.txtCaption, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.txtCaption.Name = "txtCaption";
			this.txtCaption.Size = new System.Drawing.Size(416, 21);
			this.txtCaption.TabIndex = 3;
			// 
			// lblCaptionText
			// 
			this.lblCaptionText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCaptionText.Location = new System.Drawing.Point(8, 88);
			this.langRes1.SetLRSable(this.lblCaptionText, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblCaptionText.Name = "lblCaptionText";
			this.lblCaptionText.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.lblCaptionText.Size = new System.Drawing.Size(68, 20);
			this.lblCaptionText.TabIndex = 2;
			this.lblCaptionText.Text = "Title:";
			this.lblCaptionText.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// tblUse
			// 
			this.tblUse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tblUse.ColumnCount = 4;
			this.tblUse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tblUse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tblUse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tblUse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tblUse.Controls.Add(this.chkUseNote, 0, 0);
			this.tblUse.Controls.Add(this.chkUseCaption, 0, 0);
			this.tblUse.Controls.Add(this.chkUseHeader, 2, 0);
			this.tblUse.Controls.Add(this.chkAutosizeText, 3, 0);
			this.tblUse.Location = new System.Drawing.Point(8, 24);
			this.langRes1.SetLRSable(this.tblUse, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.tblUse.Name = "tblUse";
			this.tblUse.RowCount = 1;
			this.tblUse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblUse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tblUse.Size = new System.Drawing.Size(488, 24);
			this.tblUse.TabIndex = 0;
			// 
			// chkUseNote
			// 
			this.chkUseNote.AutoSize = true;
			this.chkUseNote.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkUseNote.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkUseNote.Location = new System.Drawing.Point(125, 3);
			this.langRes1.SetLRSable(this.chkUseNote, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.chkUseNote.Name = "chkUseNote";
			this.chkUseNote.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
			this.chkUseNote.Size = new System.Drawing.Size(65, 16);
			this.chkUseNote.TabIndex = 1;
			this.chkUseNote.Text = "Use note";
			this.chkUseNote.CheckedChanged += new System.EventHandler(this.chkUseNote_CheckedChanged);
			// 
			// chkUseCaption
			// 
			this.chkUseCaption.AutoSize = true;
			this.chkUseCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkUseCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkUseCaption.Location = new System.Drawing.Point(3, 3);
			this.langRes1.SetLRSable(this.chkUseCaption, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.chkUseCaption.Name = "chkUseCaption";
			this.chkUseCaption.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
			this.chkUseCaption.Size = new System.Drawing.Size(62, 16);
			this.chkUseCaption.TabIndex = 0;
			this.chkUseCaption.Text = "Use title";
			this.chkUseCaption.CheckedChanged += new System.EventHandler(this.chkUseCaption_CheckedChanged);
			// 
			// chkUseHeader
			// 
			this.chkUseHeader.AutoSize = true;
			this.chkUseHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkUseHeader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkUseHeader.Location = new System.Drawing.Point(247, 3);
			this.langRes1.SetLRSable(this.chkUseHeader, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.chkUseHeader.Name = "chkUseHeader";
			this.chkUseHeader.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
			this.chkUseHeader.Size = new System.Drawing.Size(77, 16);
			this.chkUseHeader.TabIndex = 2;
			this.chkUseHeader.Text = "Use header";
			this.chkUseHeader.CheckedChanged += new System.EventHandler(this.chkUseHeader_CheckedChanged);
			// 
			// chkAutosizeText
			// 
			this.chkAutosizeText.AutoSize = true;
			this.chkAutosizeText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkAutosizeText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkAutosizeText.Location = new System.Drawing.Point(369, 3);
			this.langRes1.SetLRSable(this.chkAutosizeText, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.chkAutosizeText.Name = "chkAutosizeText";
			this.chkAutosizeText.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
			this.chkAutosizeText.Size = new System.Drawing.Size(85, 16);
			this.chkAutosizeText.TabIndex = 3;
			this.chkAutosizeText.Text = "Autosize text";
			this.chkAutosizeText.CheckedChanged += new System.EventHandler(this.chkAutosizeText_CheckedChanged);
			// 
			// tblColsRows
			// 
			this.tblColsRows.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tblColsRows.ColumnCount = 4;
			this.tblColsRows.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tblColsRows.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tblColsRows.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tblColsRows.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tblColsRows.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblColsRows.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblColsRows.Controls.Add(this.lblColumns, 0, 0);
			this.tblColsRows.Controls.Add(this.lblRows, 2, 0);
			this.tblColsRows.Controls.Add(this.nudColumns, 1, 0);
			this.tblColsRows.Controls.Add(this.nudRows, 3, 0);
			this.tblColsRows.Location = new System.Drawing.Point(8, 52);
			this.langRes1.SetLRSable(this.tblColsRows, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.tblColsRows.Name = "tblColsRows";
			this.tblColsRows.RowCount = 1;
			this.tblColsRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblColsRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tblColsRows.Size = new System.Drawing.Size(488, 28);
			this.tblColsRows.TabIndex = 1;
			// 
			// lblColumns
			// 
			this.lblColumns.AutoSize = true;
			this.lblColumns.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblColumns.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblColumns.Location = new System.Drawing.Point(3, 3);
			this.langRes1.SetLRSable(this.lblColumns, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblColumns.Name = "lblColumns";
			this.lblColumns.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.lblColumns.Size = new System.Drawing.Size(78, 16);
			this.lblColumns.TabIndex = 0;
			this.lblColumns.Text = "Columns count:";
            this.lblColumns.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblRows
			// 
			this.lblRows.AutoSize = true;
			this.lblRows.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblRows.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRows.Location = new System.Drawing.Point(254, 3);
			this.langRes1.SetLRSable(this.lblRows, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblRows.Name = "lblRows";
			this.lblRows.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.lblRows.Size = new System.Drawing.Size(63, 16);
			this.lblRows.TabIndex = 2;
			this.lblRows.Text = "Rows count:";
            this.lblRows.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// nudColumns
			// 
			this.nudColumns.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nudColumns.Location = new System.Drawing.Point(87, 3);
			this.langRes1.SetLRSable(this.nudColumns, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.nudColumns.Name = "nudColumns";
			this.nudColumns.Size = new System.Drawing.Size(161, 21);
			this.nudColumns.TabIndex = 1;
			this.nudColumns.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudColumns.ValueChanged += new System.EventHandler(this.nudColumns_ValueChanged);
			// 
			// nudRows
			// 
			this.nudRows.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nudRows.Location = new System.Drawing.Point(323, 3);
			this.langRes1.SetLRSable(this.nudRows, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.nudRows.Name = "nudRows";
			this.nudRows.Size = new System.Drawing.Size(162, 21);
			this.nudRows.TabIndex = 3;
			this.nudRows.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudRows.ValueChanged += new System.EventHandler(this.nudRows_ValueChanged);
			// 
			// btnImport
			// 
			this.btnImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnImport.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
			this.btnImport.Location = new System.Drawing.Point(358, 260);
			this.langRes1.SetLRSable(this.btnImport, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(128, 24);
			this.btnImport.TabIndex = 7;
			this.btnImport.Text = "Import from file";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// tblStyles
			// 
			this.tblStyles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tblStyles.ColumnCount = 3;
			this.tblStyles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
			this.tblStyles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tblStyles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tblStyles.Controls.Add(this.grbInnerSettings, 2, 1);
			this.tblStyles.Controls.Add(this.grbHeaderSettings, 1, 0);
			this.tblStyles.Controls.Add(this.grbContentSettings, 2, 0);
			this.tblStyles.Controls.Add(this.grbNoteSettings, 0, 1);
			this.tblStyles.Controls.Add(this.grbBorderSettings, 1, 1);
			this.tblStyles.Controls.Add(this.grbCaptionSettings, 0, 0);
			this.tblStyles.Location = new System.Drawing.Point(6, 300);
			this.langRes1.SetLRSable(this.tblStyles, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.tblStyles.Name = "tblStyles";
			this.tblStyles.RowCount = 2;
			this.tblStyles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 172F));
			this.tblStyles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 116F));
			this.tblStyles.Size = new System.Drawing.Size(508, 300);
			this.tblStyles.TabIndex = 1;
			// 
			// grbInnerSettings
			// 
			this.grbInnerSettings.Controls.Add(this.peInnerWidth);
			this.grbInnerSettings.Controls.Add(this.clrInnerColor);
			this.grbInnerSettings.Controls.Add(this.cmsInnerStyle);
			this.grbInnerSettings.Controls.Add(this.lblInnerWidth);
			this.grbInnerSettings.Controls.Add(this.lblInnerColor);
			this.grbInnerSettings.Controls.Add(this.lblInnerStyle);
			this.grbInnerSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grbInnerSettings.Location = new System.Drawing.Point(341, 151);
			this.langRes1.SetLRSable(this.grbInnerSettings, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.grbInnerSettings.Name = "grbInnerSettings";
			this.grbInnerSettings.Size = new System.Drawing.Size(164, 122);
			this.grbInnerSettings.TabIndex = 5;
			this.grbInnerSettings.TabStop = false;
			this.grbInnerSettings.Text = "Inner settings";
			// 
			// peInnerWidth
			// 
			this.peInnerWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.peInnerWidth.BackColor = System.Drawing.SystemColors.Control;
			this.peInnerWidth.ForeColor = System.Drawing.Color.Black;
			this.peInnerWidth.IsControlInvalid = false;
			this.peInnerWidth.Location = new System.Drawing.Point(72, 20);
			this.langRes1.SetLRSable(this.peInnerWidth, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.peInnerWidth.MultiLine = false;
			this.peInnerWidth.Name = "peInnerWidth";
			this.peInnerWidth.ReadOnly = false;
			this.peInnerWidth.Size = new System.Drawing.Size(88, 21);
			this.peInnerWidth.TabIndex = 1;
			this.peInnerWidth.Tag = "@nolrs";
			// 
			// grbHeaderSettings
			// 
			this.grbHeaderSettings.Controls.Add(this.tblHeader);
			this.grbHeaderSettings.Controls.Add(this.lblHeaderFont);
			this.grbHeaderSettings.Controls.Add(this.lblHeaderSize);
			this.grbHeaderSettings.Controls.Add(this.lblHeaderLocation);
			this.grbHeaderSettings.Controls.Add(this.lblHeaderColor);
			this.grbHeaderSettings.Controls.Add(this.cmfHeaderFont);
			this.grbHeaderSettings.Controls.Add(this.cmaHeaderLocation);
			this.grbHeaderSettings.Controls.Add(this.clrHeaderColor);
			this.grbHeaderSettings.Controls.Add(this.sudHeaderSpacing);
			this.grbHeaderSettings.Controls.Add(this.lblHeaderSpacing);
			this.grbHeaderSettings.Controls.Add(this.sudHeaderSize);
			this.grbHeaderSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grbHeaderSettings.Location = new System.Drawing.Point(172, 3);
			this.langRes1.SetLRSable(this.grbHeaderSettings, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.grbHeaderSettings.Name = "grbHeaderSettings";
			this.grbHeaderSettings.Size = new System.Drawing.Size(163, 142);
			this.grbHeaderSettings.TabIndex = 1;
			this.grbHeaderSettings.TabStop = false;
			this.grbHeaderSettings.Text = "Header settings";
			// 
			// tblHeader
			// 
			this.tblHeader.ColumnCount = 2;
			this.tblHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tblHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tblHeader.Controls.Add(this.chkHeaderBold, 0, 0);
			this.tblHeader.Controls.Add(this.chkHeaderItalic, 1, 0);
			this.tblHeader.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tblHeader.Location = new System.Drawing.Point(3, 115);
			this.langRes1.SetLRSable(this.tblHeader, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.tblHeader.Name = "tblHeader";
			this.tblHeader.RowCount = 1;
			this.tblHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tblHeader.Size = new System.Drawing.Size(157, 24);
			this.tblHeader.TabIndex = 0;
			// 
			// grbContentSettings
			// 
			this.grbContentSettings.Controls.Add(this.tblContent);
			this.grbContentSettings.Controls.Add(this.lblContentLocation);
			this.grbContentSettings.Controls.Add(this.sudContentSize);
			this.grbContentSettings.Controls.Add(this.clrContentColor);
			this.grbContentSettings.Controls.Add(this.cmaContentLocation);
			this.grbContentSettings.Controls.Add(this.cmfContentFont);
			this.grbContentSettings.Controls.Add(this.lblContentColor);
			this.grbContentSettings.Controls.Add(this.lblContentFont);
			this.grbContentSettings.Controls.Add(this.lblContentSize);
			this.grbContentSettings.Controls.Add(this.lblContentSpacing);
			this.grbContentSettings.Controls.Add(this.sudContentSpacing);
			this.grbContentSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grbContentSettings.Location = new System.Drawing.Point(341, 3);
			this.langRes1.SetLRSable(this.grbContentSettings, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.grbContentSettings.Name = "grbContentSettings";
			this.grbContentSettings.Size = new System.Drawing.Size(164, 142);
			this.grbContentSettings.TabIndex = 2;
			this.grbContentSettings.TabStop = false;
			this.grbContentSettings.Text = "Content settings";
			// 
			// tblContent
			// 
			this.tblContent.ColumnCount = 2;
			this.tblContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tblContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tblContent.Controls.Add(this.chkContentBold, 0, 0);
			this.tblContent.Controls.Add(this.chkContentItalic, 1, 0);
			this.tblContent.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tblContent.Location = new System.Drawing.Point(3, 115);
			this.langRes1.SetLRSable(this.tblContent, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.tblContent.Name = "tblContent";
			this.tblContent.RowCount = 1;
			this.tblContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tblContent.Size = new System.Drawing.Size(158, 24);
			this.tblContent.TabIndex = 0;
			// 
			// grbNoteSettings
			// 
			this.grbNoteSettings.Controls.Add(this.sudNoteSize);
			this.grbNoteSettings.Controls.Add(this.clrNoteColor);
			this.grbNoteSettings.Controls.Add(this.tblNote);
			this.grbNoteSettings.Controls.Add(this.cmfNoteFont);
			this.grbNoteSettings.Controls.Add(this.lblNoteColor);
			this.grbNoteSettings.Controls.Add(this.lblNoteSize);
			this.grbNoteSettings.Controls.Add(this.lblNoteFont);
			this.grbNoteSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grbNoteSettings.Location = new System.Drawing.Point(3, 151);
			this.langRes1.SetLRSable(this.grbNoteSettings, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.grbNoteSettings.Name = "grbNoteSettings";
			this.grbNoteSettings.Size = new System.Drawing.Size(163, 122);
			this.grbNoteSettings.TabIndex = 3;
			this.grbNoteSettings.TabStop = false;
			this.grbNoteSettings.Text = "Note settings";
			// 
			// sudNoteSize
			// 
			this.sudNoteSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sudNoteSize.Location = new System.Drawing.Point(72, 44);
			this.langRes1.SetLRSable(this.sudNoteSize, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.sudNoteSize.Name = "sudNoteSize";
			this.sudNoteSize.Size = new System.Drawing.Size(87, 21);
			this.sudNoteSize.TabIndex = 3;
			this.sudNoteSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.sudNoteSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// clrNoteColor
			// 
			this.clrNoteColor.AlphaEnabled = true;
			this.clrNoteColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.clrNoteColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.clrNoteColor.DropDownHeight = 1;
			this.clrNoteColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.clrNoteColor.DropDownWidth = 1;
			this.clrNoteColor.FormattingEnabled = true;
			this.clrNoteColor.IntegralHeight = false;
			this.clrNoteColor.IsControlInvalid = false;
			this.clrNoteColor.Items.AddRange(new object[] {
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color"});
			this.clrNoteColor.Location = new System.Drawing.Point(72, 68);
			this.langRes1.SetLRSable(this.clrNoteColor, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.clrNoteColor.Name = "clrNoteColor";
			this.clrNoteColor.ShowAlpha = true;
			this.clrNoteColor.Size = new System.Drawing.Size(87, 21);
			this.clrNoteColor.TabIndex = 5;
			// 
			// tblNote
			// 
			this.tblNote.ColumnCount = 2;
			this.tblNote.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tblNote.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tblNote.Controls.Add(this.chkNoteBold, 0, 0);
			this.tblNote.Controls.Add(this.chkNoteItalic, 1, 0);
			this.tblNote.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tblNote.Location = new System.Drawing.Point(3, 95);
			this.langRes1.SetLRSable(this.tblNote, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.tblNote.Name = "tblNote";
			this.tblNote.RowCount = 1;
			this.tblNote.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblNote.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tblNote.Size = new System.Drawing.Size(157, 24);
			this.tblNote.TabIndex = 0;
			// 
			// chkNoteBold
			// 
			this.chkNoteBold.AutoSize = true;
			this.chkNoteBold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkNoteBold.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkNoteBold.Location = new System.Drawing.Point(3, 3);
			this.langRes1.SetLRSable(this.chkNoteBold, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.chkNoteBold.Name = "chkNoteBold";
			this.chkNoteBold.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.chkNoteBold.Size = new System.Drawing.Size(44, 16);
			this.chkNoteBold.TabIndex = 0;
			this.chkNoteBold.Text = "Bold";
			// 
			// chkNoteItalic
			// 
			this.chkNoteItalic.AutoSize = true;
			this.chkNoteItalic.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkNoteItalic.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkNoteItalic.Location = new System.Drawing.Point(81, 3);
			this.langRes1.SetLRSable(this.chkNoteItalic, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.chkNoteItalic.Name = "chkNoteItalic";
			this.chkNoteItalic.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.chkNoteItalic.Size = new System.Drawing.Size(46, 16);
			this.chkNoteItalic.TabIndex = 1;
			this.chkNoteItalic.Text = "Italic";
			// 
			// cmfNoteFont
			// 
			this.cmfNoteFont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmfNoteFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmfNoteFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmfNoteFont.FormattingEnabled = true;
			this.cmfNoteFont.IsControlInvalid = false;
			this.cmfNoteFont.ItemHeight = 15;
			this.cmfNoteFont.Location = new System.Drawing.Point(72, 20);
			this.langRes1.SetLRSable(this.cmfNoteFont, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.cmfNoteFont.Name = "cmfNoteFont";
			this.cmfNoteFont.Size = new System.Drawing.Size(87, 21);
			this.cmfNoteFont.TabIndex = 1;
			// 
			// lblNoteColor
			// 
			this.lblNoteColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblNoteColor.Location = new System.Drawing.Point(4, 68);
			this.langRes1.SetLRSable(this.lblNoteColor, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblNoteColor.Name = "lblNoteColor";
			this.lblNoteColor.Size = new System.Drawing.Size(64, 20);
			this.lblNoteColor.TabIndex = 4;
			this.lblNoteColor.Text = "Color:";
			this.lblNoteColor.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblNoteSize
			// 
			this.lblNoteSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblNoteSize.Location = new System.Drawing.Point(4, 44);
			this.langRes1.SetLRSable(this.lblNoteSize, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblNoteSize.Name = "lblNoteSize";
			this.lblNoteSize.Size = new System.Drawing.Size(64, 20);
			this.lblNoteSize.TabIndex = 2;
			this.lblNoteSize.Text = "Size:";
			this.lblNoteSize.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblNoteFont
			// 
			this.lblNoteFont.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblNoteFont.Location = new System.Drawing.Point(4, 20);
			this.langRes1.SetLRSable(this.lblNoteFont, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblNoteFont.Name = "lblNoteFont";
			this.lblNoteFont.Size = new System.Drawing.Size(64, 20);
			this.lblNoteFont.TabIndex = 0;
			this.lblNoteFont.Text = "Font:";
			this.lblNoteFont.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// grbBorderSettings
			// 
			this.grbBorderSettings.Controls.Add(this.peBorderWidth);
			this.grbBorderSettings.Controls.Add(this.cmsBorderStyle);
			this.grbBorderSettings.Controls.Add(this.clrBorderColor);
			this.grbBorderSettings.Controls.Add(this.lblBorderColor);
			this.grbBorderSettings.Controls.Add(this.lblBorderStyle);
			this.grbBorderSettings.Controls.Add(this.lblBorderWidth);
			this.grbBorderSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grbBorderSettings.Location = new System.Drawing.Point(172, 151);
			this.langRes1.SetLRSable(this.grbBorderSettings, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.grbBorderSettings.Name = "grbBorderSettings";
			this.grbBorderSettings.Size = new System.Drawing.Size(163, 122);
			this.grbBorderSettings.TabIndex = 4;
			this.grbBorderSettings.TabStop = false;
			this.grbBorderSettings.Text = "Border settings";
			// 
			// peBorderWidth
			// 
			this.peBorderWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.peBorderWidth.BackColor = System.Drawing.SystemColors.Control;
			this.peBorderWidth.ForeColor = System.Drawing.Color.Black;
			this.peBorderWidth.IsControlInvalid = false;
			this.peBorderWidth.Location = new System.Drawing.Point(72, 20);
			this.langRes1.SetLRSable(this.peBorderWidth, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
			this.peBorderWidth.MultiLine = false;
			this.peBorderWidth.Name = "peBorderWidth";
			this.peBorderWidth.ReadOnly = false;
			this.peBorderWidth.Size = new System.Drawing.Size(84, 21);
			this.peBorderWidth.TabIndex = 1;
			this.peBorderWidth.Tag = "@nolrs";
			// 
			// grbCaptionSettings
			// 
			this.grbCaptionSettings.Controls.Add(this.tblCaption);
			this.grbCaptionSettings.Controls.Add(this.lblCaptionFont);
			this.grbCaptionSettings.Controls.Add(this.lblCaptionSize);
			this.grbCaptionSettings.Controls.Add(this.lblCaptionColor);
			this.grbCaptionSettings.Controls.Add(this.cmfCaptionFont);
			this.grbCaptionSettings.Controls.Add(this.clrCaptionColor);
			this.grbCaptionSettings.Controls.Add(this.sudCaptionSize);
			this.grbCaptionSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grbCaptionSettings.Location = new System.Drawing.Point(3, 3);
			this.langRes1.SetLRSable(this.grbCaptionSettings, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.grbCaptionSettings.Name = "grbCaptionSettings";
			this.grbCaptionSettings.Size = new System.Drawing.Size(163, 142);
			this.grbCaptionSettings.TabIndex = 0;
			this.grbCaptionSettings.TabStop = false;
			this.grbCaptionSettings.Text = "Title settings";
			// 
			// tblCaption
			// 
			this.tblCaption.ColumnCount = 2;
			this.tblCaption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tblCaption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tblCaption.Controls.Add(this.chkCaptionBold, 0, 0);
			this.tblCaption.Controls.Add(this.chkCaptionItalic, 1, 0);
			this.tblCaption.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tblCaption.Location = new System.Drawing.Point(3, 115);
			this.langRes1.SetLRSable(this.tblCaption, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.tblCaption.Name = "tblCaption";
			this.tblCaption.RowCount = 1;
			this.tblCaption.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblCaption.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tblCaption.Size = new System.Drawing.Size(157, 24);
			this.tblCaption.TabIndex = 0;
			// 
			// chkCaptionBold
			// 
			this.chkCaptionBold.AutoSize = true;
			this.chkCaptionBold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkCaptionBold.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkCaptionBold.Location = new System.Drawing.Point(3, 3);
			this.langRes1.SetLRSable(this.chkCaptionBold, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.chkCaptionBold.Name = "chkCaptionBold";
			this.chkCaptionBold.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.chkCaptionBold.Size = new System.Drawing.Size(44, 16);
			this.chkCaptionBold.TabIndex = 0;
			this.chkCaptionBold.Text = "Bold";
			// 
			// chkCaptionItalic
			// 
			this.chkCaptionItalic.AutoSize = true;
			this.chkCaptionItalic.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkCaptionItalic.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkCaptionItalic.Location = new System.Drawing.Point(81, 3);
			this.langRes1.SetLRSable(this.chkCaptionItalic, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.chkCaptionItalic.Name = "chkCaptionItalic";
			this.chkCaptionItalic.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.chkCaptionItalic.Size = new System.Drawing.Size(46, 16);
			this.chkCaptionItalic.TabIndex = 1;
			this.chkCaptionItalic.Text = "Italic";
			// 
			// lblCaptionFont
			// 
			this.lblCaptionFont.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCaptionFont.Location = new System.Drawing.Point(4, 20);
			this.langRes1.SetLRSable(this.lblCaptionFont, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblCaptionFont.Name = "lblCaptionFont";
			this.lblCaptionFont.Size = new System.Drawing.Size(64, 20);
			this.lblCaptionFont.TabIndex = 0;
			this.lblCaptionFont.Text = "Font:";
			this.lblCaptionFont.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblCaptionSize
			// 
			this.lblCaptionSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCaptionSize.Location = new System.Drawing.Point(4, 44);
			this.langRes1.SetLRSable(this.lblCaptionSize, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblCaptionSize.Name = "lblCaptionSize";
			this.lblCaptionSize.Size = new System.Drawing.Size(64, 20);
			this.lblCaptionSize.TabIndex = 2;
			this.lblCaptionSize.Text = "Size:";
			this.lblCaptionSize.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// lblCaptionColor
			// 
			this.lblCaptionColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCaptionColor.Location = new System.Drawing.Point(4, 68);
			this.langRes1.SetLRSable(this.lblCaptionColor, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.lblCaptionColor.Name = "lblCaptionColor";
			this.lblCaptionColor.Size = new System.Drawing.Size(64, 20);
			this.lblCaptionColor.TabIndex = 4;
			this.lblCaptionColor.Text = "Color:";
			this.lblCaptionColor.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// cmfCaptionFont
			// 
			this.cmfCaptionFont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmfCaptionFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmfCaptionFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmfCaptionFont.FormattingEnabled = true;
			this.cmfCaptionFont.IsControlInvalid = false;
			this.cmfCaptionFont.ItemHeight = 15;
			this.cmfCaptionFont.Location = new System.Drawing.Point(72, 20);
			this.langRes1.SetLRSable(this.cmfCaptionFont, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.cmfCaptionFont.Name = "cmfCaptionFont";
			this.cmfCaptionFont.Size = new System.Drawing.Size(85, 21);
			this.cmfCaptionFont.TabIndex = 1;
			// 
			// clrCaptionColor
			// 
			this.clrCaptionColor.AlphaEnabled = true;
			this.clrCaptionColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.clrCaptionColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.clrCaptionColor.DropDownHeight = 1;
			this.clrCaptionColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.clrCaptionColor.DropDownWidth = 1;
			this.clrCaptionColor.FormattingEnabled = true;
			this.clrCaptionColor.IntegralHeight = false;
			this.clrCaptionColor.IsControlInvalid = false;
			this.clrCaptionColor.Items.AddRange(new object[] {
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color"});
			this.clrCaptionColor.Location = new System.Drawing.Point(72, 68);
			this.langRes1.SetLRSable(this.clrCaptionColor, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.clrCaptionColor.Name = "clrCaptionColor";
			this.clrCaptionColor.ShowAlpha = true;
			this.clrCaptionColor.Size = new System.Drawing.Size(85, 21);
			this.clrCaptionColor.TabIndex = 5;
			// 
			// sudCaptionSize
			// 
			this.sudCaptionSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sudCaptionSize.Location = new System.Drawing.Point(72, 44);
			this.langRes1.SetLRSable(this.sudCaptionSize, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.sudCaptionSize.Name = "sudCaptionSize";
			this.sudCaptionSize.Size = new System.Drawing.Size(84, 21);
			this.sudCaptionSize.TabIndex = 3;
			this.sudCaptionSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.sudCaptionSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// helpProvider1
			// 
			this.langRes1.SetLRSable(this.helpProvider1, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			// 
			// langRes1
			// 
			this.langRes1.ControlClass = "InsertTableForm";
			this.langRes1.Namespace = "Controls";
			this.langRes1.Parent = this;
			// 
			// InsertTableForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(520, 647);
			this.Controls.Add(this.tblStyles);
			this.Controls.Add(this.grbTable);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.helpProvider1.SetHelpKeyword(this, "2DEnt_Table.htm");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider1.SetHelpString(this, "2DEnt_Table.htm");
			this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.SelfAndChildren);
			this.Name = "InsertTableForm";
			this.helpProvider1.SetShowHelp(this, true);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Table settings";
			((System.ComponentModel.ISupportInitialize)(this.sudHeaderSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sudContentSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flxTable)).EndInit();
			this.grbTable.ResumeLayout(false);
			this.tblUse.ResumeLayout(false);
			this.tblUse.PerformLayout();
			this.tblColsRows.ResumeLayout(false);
			this.tblColsRows.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudColumns)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRows)).EndInit();
			this.tblStyles.ResumeLayout(false);
			this.grbInnerSettings.ResumeLayout(false);
			this.grbHeaderSettings.ResumeLayout(false);
			this.tblHeader.ResumeLayout(false);
			this.tblHeader.PerformLayout();
			this.grbContentSettings.ResumeLayout(false);
			this.tblContent.ResumeLayout(false);
			this.tblContent.PerformLayout();
			this.grbNoteSettings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sudNoteSize)).EndInit();
			this.tblNote.ResumeLayout(false);
			this.tblNote.PerformLayout();
			this.grbBorderSettings.ResumeLayout(false);
			this.grbCaptionSettings.ResumeLayout(false);
			this.tblCaption.ResumeLayout(false);
			this.tblCaption.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sudCaptionSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Both interface versions show the form modally through Form.ShowDialog, without an owner.
		/// </summary>
		DialogResult IfrmInsertTable.ShowDialog()
		{
			return ShowDialog();
		}

		DialogResult IInsertTableForm.ShowDialog()
		{
			return ShowDialog();
		}

		/// <summary>
		/// Orders grid rows by one column. In ascending order, values that start with a number come
		/// before those that do not; two numbers are compared by value and other text by
		/// string.Compare. A non-Row argument or a null cell compares as equal.
		/// </summary>
		private class NumericRowComparer : IComparer
		{
			private int _col;

			private bool _ascend;

			public NumericRowComparer(int col, bool ascend)
			{
				_col = col;
				_ascend = ascend;
			}

			public int Compare(object x, object y)
			{
				int direction = _ascend ? 1 : -1;
				if (!(x is Row rowX) || !(y is Row rowY))
				{
					return 0;
				}
				if (rowX[_col] == null || rowY[_col] == null)
				{
					return 0;
				}
				string textX = rowX[_col].ToString();
				string textY = rowY[_col].ToString();
				if (textX == textY)
				{
					return 0;
				}
				if (textX == null)
				{
					return -1 * direction;
				}
				if (textY == null)
				{
					return direction;
				}
				bool isNumberX = TryParseWithUnits(textX, out float numberX);
				bool isNumberY = TryParseWithUnits(textY, out float numberY);
				if (isNumberX && !isNumberY)
				{
					return -1 * direction;
				}
				if (!isNumberX && isNumberY)
				{
					return direction;
				}
				if (isNumberX && isNumberY)
				{
					return (numberX < numberY ? -1 : 1) * direction;
				}
				return string.Compare(textX, textY) * direction;
			}

			/// <summary>
			/// Reads only the leading run of digits and current-culture decimal and group
			/// separators, e.g. "12.5 mm" gives 12.5 where the decimal separator is ".". Text that
			/// starts with any other character fails to parse.
			/// </summary>
			private bool TryParseWithUnits(string str, out float number)
			{
				number = 0f;
				string numericPart = string.Empty;
				for (int i = 0; i < str.Length; i++)
				{
					string character = str[i].ToString();
					if (!char.IsNumber(str, i) && character != CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator && character != CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator)
					{
						break;
					}
					numericPart += character;
				}
				return numericPart != string.Empty && float.TryParse(numericPart, out number);
			}
		}

		/// <summary>
		/// Adapts grid rows to string arrays for BOMComparer, which gets the sort column, the type
		/// column index, the direction and the preferred type order.
		/// </summary>
		private class RowComparer : IComparer
		{
			private IComparer<string[]> _comparer;

			private int _colsCount;

			public int ColsCount
			{
				get
				{
					return _colsCount;
				}
				set
				{
					_colsCount = value;
				}
			}

			public RowComparer(int column, int typesColumnIndex, System.Windows.Forms.SortOrder sortOrder, IEnumerable<string> typesOrder)
			{
				_colsCount = -1;
				BOMComparer comparer = new BOMComparer();
				comparer.SortOrder = sortOrder;
				comparer.SortIndex = column;
				comparer.TypeIndex = typesColumnIndex;
				comparer.TypesOrder = typesOrder;
				_comparer = comparer;
			}

			/// <summary>
			/// ColsCount -1, the value the constructor sets, means all grid columns are used. Cells
			/// that are not TableCell, such as imported strings, become empty strings.
			/// </summary>
			private string[] ConvertGridRowToStringArray(Row row)
			{
				int count = ColsCount >= 0 ? ColsCount : row.Grid.Cols.Count;
				string[] values = new string[count];
				for (int i = 0; i < count; i++)
				{
					values[i] = row[i] is TableCell cell ? cell.Value : string.Empty;
				}
				return values;
			}

			public int Compare(object x, object y)
			{
				string[] valuesX = ConvertGridRowToStringArray(x as Row);
				string[] valuesY = ConvertGridRowToStringArray(y as Row);
				return _comparer.Compare(valuesX, valuesY);
			}
		}
	}
}
