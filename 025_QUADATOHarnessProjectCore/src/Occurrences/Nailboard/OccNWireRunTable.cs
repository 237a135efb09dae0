/*
 * Builds the wire run list table for a nailboard or cable drawing as a 2D string array indexed
 * [column, row]. Rows come from the drawing's wire run report and, on a nailboard with no current
 * report, from obsolete wire run rows. Rows are sorted by the table's sort column, and a header
 * row is then put at the top or bottom. The column set lives on the R2DWireRunTable renderable, so
 * column edits, UpdateMe and the rebind methods all read it there and refresh the renderable.
 * Without that renderable, default columns with no sorting are used. A raster position cell joins
 * the raster labels of a wire's two ends.
 */
using QUADATO.Harness.PlatformCore.Extensions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.StdProviders;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.PlatformCore;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using static QUADATO.Harness.ProjectCore.Extensions;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	[Serializable]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdWireRunTable")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbWireRunTable")]
	[SerializedClass("o2_wruntbl")]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames=new string[]{"AvoidApplyDisplayConfiguration"})]
	[UvpClass("OccNWireRunTable", "OCC_TYPE.nWIRE_RUN_TABLE", "OCC_TYPE.nWIRE_RUN_TABLE", "Studio", UVPEnvironment.Nailboard | UVPEnvironment.Designer)]
	public class OccNWireRunTable : OccNTable, ITranslateableTableOccurrence
	{
		#region Public Properties

		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ColumnsTableEditor", Name = "pgnColumns", Description = "pgdColumns", Category = "pgcAdvanced")]
        [ForceRefresh]
		public WireRunTableCols WireRunTableColsUI
		{
			// Null when the renderable is missing or is not an R2DWireRunTable.
			get { return ((GetRenderable() as R2DWireRunTable)?.WireRunTableCols); }
			set
			{
				R2DWireRunTable table = GetRenderable() as R2DWireRunTable;
				if (table != null)
				{
					var settings = table.TableConfigurationUI.TSettings;
					// The sort column is remapped while table.WireRunTableCols still holds the old
					// set, so the old index can be translated into the new columns.
					settings.SortColumn = value.GetNewSortColumn(settings.SortColumn, table.WireRunTableCols);
					// Content is rebuilt with the new columns before they are stored on the table.
					table.RefreshContent(GetTableContent(value, settings.SortColumn, settings.SortOrder), GetTableContentData());
					table.WireRunTableCols = value;
				}
				// Runs even when no table renderable exists.
				UpdateDecorations();
			}
		}

		public override TableColumns TableColumns
		{
			get { return WireRunTableColsUI; }
			// A value that is not a WireRunTableCols becomes null through the cast.
			set { WireRunTableColsUI = value as WireRunTableCols; }
		}
		
		public OccNWireRunTable RasterUpdater
		{
			// Always returns this occurrence; assigned values are ignored.
			get { return this; }
			set { }
		}

		#endregion

		//=========================================================================================

		#region SelfPersistor
				
		public OccNWireRunTable()
		{
			_independent = true;
			_treeNodeVisible = true;
		}
		
    public OccNWireRunTable(Flex2DDrawing drawing)
      : base(drawing)
    {
			_independent = true;
			_treeNodeVisible = true;
			_type = OCC_TYPE.nWIRE_RUN_TABLE;
		}

		public override void UpdateMe()
		{
			// Self-assignment runs the setter, rebuilding content with the current columns and
			// sort.
			WireRunTableColsUI = WireRunTableColsUI;
		}

		#endregion

		//=========================================================================================
		public override void RebindContent()
		{
			// Builds a fresh header; RebindContentPreserveHeader below instead reuses the existing
			// header through TableRebinderHelper.
			string[,] content = GetTableContent();
			RebindContent(content);
		}

		public void RebindContentPreserveHeader()
		{
			string[,] preservedContent = TableRebinderHelper.RebindTableContentReuseHeader(this);
			RebindContent(preservedContent);
		}

		protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
		{
			base.ApplyDisplayConfiguration(style);

			// The wire table settings from the style are applied after the base style, then the
			// table is fitted to them.
			this.SetTableConfiguration(style.WireTable);
			FitTable();
		}

		private void RebindContent(string[,] newContent)
		{
			R2DTable table = GetRenderable() as R2DTable;
			if (table != null)
			{
				// Refreshes with the localized caption and then recomputes colors against the
				// drawing background, which SetTableContent does not do.
				table.RefreshContent(newContent, GetTableContentData(), Singleton<UserTranslation>.Instance["Nailboard", "WireRunListCaption"]);
				UpdateColors(Drawing.BackgroundColor);
			}
		}

		public void SetTableContent(string[,] content)
		{
			R2DWireRunTable table = GetRenderable() as R2DWireRunTable;
			if (table != null)
				table.RefreshContent(content, GetTableContentData());
		}

		//=========================================================================================
		public override string[,] GetTableContent()
		{
			R2DWireRunTable table = GetRenderable() as R2DWireRunTable;
			if (table != null)
			{
				var settings = table.TableConfigurationUI;
				return GetTableContent(table.WireRunTableCols, settings.TSettings.SortColumn, settings.TSettings.SortOrder);				
			}
			else
			{
				// Default columns pick up the drawing's custom properties; sort column -1 with
				// order 0 is passed as the unsorted case.
				WireRunTableCols columns = new WireRunTableCols(true);
				columns.UpdateCustomPropsList(Drawing);
				return GetTableContent(columns, -1, 0);
			}
		}

		private string[,] GetTableContent(WireRunTableCols cols, int sortCol, SortedOrder sortOrder)
		{
			// Sets the width of each output row and of the copy loop below.
			int visibleColumnsCount = cols.ColsCount();

			Dictionary<string, IDrawingWireOccurrence> dictOccWires = new Dictionary<string, IDrawingWireOccurrence>();
			foreach (IDrawingWireOccurrence pathOcc in Drawing.GetOrganizerOccurrencesIs<IDrawingWireOccurrence, IDrawingWireOccurrence>())
			{
				// Only the first occurrence with a given IDW is kept; later duplicates are
				// ignored.
				if (!dictOccWires.ContainsKey(pathOcc.IDW))
					dictOccWires.Add(pathOcc.IDW, pathOcc);
			}
			List<string[]> rowsList = new List<string[]>();
			// Only the first raster is used; when there is none, raster position cells are empty.
			OccNRaster occRaster = Drawing.GetOrganizerOccurrences<OccNRaster, OccNRaster>().FirstOrDefault();
			if (Nailboard != null)
			{
                // Add obsolete WireRunRows
				if (Nailboard.WireRunReport == null || Nailboard.WireRunReport.Count == 0)
				{
					// Obsolete rows are used only when the nailboard's current report is null or
					// empty; a row whose WIDW has no wire gets a null wire.
					if (Nailboard.Obsolete_WireRunTable != null)
					{
						foreach (FlexNailboard.Obsolete_WireRunRow entry in Nailboard.Obsolete_WireRunTable)
						{
							rowsList.Add(GetContentRow(dictOccWires.ContainsKey(entry.WIDW) ? dictOccWires[entry.WIDW] : null, entry, cols, occRaster));
						}
					}
				}
			}
			// Current report rows are added whenever the drawing's report exists, after any
			// obsolete rows.
			if (Drawing.WireRunReport != null)
			{
                // Add WireRunRows
				foreach (ReportEntryLight entry in Drawing.WireRunReport)
				{
					rowsList.Add(GetContentRow(entry, cols, occRaster));
				}
			}
			// Sorting runs before the header is added, so the header keeps its top or bottom
			// place.
			rowsList.Sort(new Tools.CompareRow(sortCol, sortOrder));
			// Without a table configuration no header row is added.
			if (TableConfigurationUI != null)
			{
				if (TableConfigurationUI.TSettings.HeaderOnBtm)
					rowsList.Add(cols.GetHeader());
				else
					rowsList.Insert(0, cols.GetHeader());
			}
			// Transposes rows into [column, row]; for example 3 columns and 5 entries plus a
			// header give string[3, 6], with the header at r = 0 unless HeaderOnBtm is set.
			string[,] content = new string[visibleColumnsCount, rowsList.Count];
			for (int r = 0; r < rowsList.Count; r++)
			{
				for (int c = 0; c < visibleColumnsCount; c++)
					content[c, r] = rowsList[r][c];
			}
			return content;
		}

		private string[] GetContentRow(ReportEntryLight entry, WireRunTableCols cols, OccNRaster occRaster)
		{
			int visibleColumnsCount = 0;
			// A cell comes from the report properties first, then from user-defined properties,
			// then from the special RasterPosition column; any other name leaves an empty cell.
			string[] rowValues = new string[cols.ColsCount()];
			foreach (TableColumnSetting setting in cols)
			{
				if (setting.Visible)
				{
					string rowValue = string.Empty;
					if (entry.Properties.ContainsKey(setting.Name))
					{
						rowValue = GetCellContent(entry, setting.Name);
					}
					else if (entry.UserDefinedProperties.ContainsKey(setting.Name))
					{
						rowValue = FormatPropertyForUI(entry.UserDefinedProperties[setting.Name]);
					}
					else if (setting.Name == "RasterPosition")
					{
						if (CableDrawing != null)
						{
							// A cable drawing is checked before a nailboard; a lookup that is not
							// of the cast type gives null and so an empty position.
							rowValue = GetRasterPosition(CableDrawing.GetOccurrenceByIDW(entry.OrigID) as IDrawingWireOccurrence, occRaster);
						}
						else if (Nailboard != null)
						{
							rowValue = GetRasterPosition(Nailboard.GetOccurrenceByIDW(entry.OrigID) as OccNWireBase, occRaster);
						}
					}

					// Newlines are removed so each cell stays on one line.
					rowValue = Core.Utils.Utils.RemoveNewLineFromString(rowValue);
					// Visible columns are packed from index 0, and hidden columns take no slot.
					rowValues[visibleColumnsCount++] = rowValue;
				}
			}
			return rowValues;
		}

		#region AltMethod for old methods
		[Obsolete("For compatibility issues with < 2.5")]
		private string[] GetContentRow(IDrawingWireOccurrence occWire, FlexNailboard.Obsolete_WireRunRow wireRow, WireRunTableCols cols, OccNRaster occRaster)
		{
			int visibleColumnsCount = 0;
			string[] rowValues = new string[cols.ColsCount()];
			foreach (TableColumnSetting setting in cols)
			{
				// Uses the same left-packing of visible columns as the current row builder.
				if (setting.Visible)
					rowValues[visibleColumnsCount++] = GetValueForColumn(setting.Name, wireRow, occRaster, occWire);
			}
			return rowValues;
		}

		[Obsolete("For compatibility issues with < 2.5")]
		private string GetValueForColumn(string columnName, FlexNailboard.Obsolete_WireRunRow wireRow, OccNRaster occRaster, IDrawingWireOccurrence occWire)
		{
			string rowValue = string.Empty;
			// Maps column names to fixed row fields; the raster column is named RasterPos here,
			// not RasterPosition, and unknown names stay empty.
			switch (columnName)
			{
				case "HarnessName":			rowValue = wireRow.HarnessName;					break;
				case "WireName":			rowValue = wireRow.WireName;					break;
				case "Length":				rowValue = wireRow.LengthStr;					break;
				case "LibName":				rowValue = wireRow.WireLibName;					break;
				case "LibVariant":			rowValue = wireRow.WireLibVariant;				break;
				case "ColorCode":			rowValue = wireRow.WireColorCode;				break;
				case "OutsideDiameter":		rowValue = wireRow.OutsideDiamStr;				break;
				case "CoreDiameter":		rowValue = wireRow.CoreSizeStr;					break;
				case "Material":			rowValue = wireRow.WireMaterial;				break;
				case "Imprint":				rowValue = wireRow.WireImprint;					break;
				case "Supplier":			rowValue = wireRow.WireSupplier;				break;
				case "ParentCable":			rowValue = wireRow.CableName;					break;
				case "ConnectorFrom":		rowValue = wireRow.ConnNameFrom;				break;
				case "PinFrom":				rowValue = wireRow.PinNameFrom;					break;
				case "TerminatorFrom":		rowValue = wireRow.TermNameFrom;				break;
				case "SealFrom":			rowValue = wireRow.SealNameFrom;				break;
				case "ApplicatorFrom":		rowValue = wireRow.ApplicatorNameFrom;			break;
				case "TerminatorVariantFrom":	rowValue = wireRow.TermVariantFrom;			break;
				case "SealVariantFrom":		rowValue = wireRow.SealVariantFrom;				break;
				case "ApplicatorVariantFrom":
											rowValue = wireRow.ApplicatorVariantFrom;		break;
				case "ApplicatorIDFrom":	rowValue = wireRow.ApplicatorIDFrom;			break;
				case "ApplicatorCrimpForceFrom":
											rowValue = wireRow.ApplicatorCrimpForceFrom;	break;
				case "ApplicatorToolOptionsFrom":
											rowValue = wireRow.ApplicatorToolsOptionsFrom;	break;
				case "StripLengthFrom":		rowValue = wireRow.StripLengthFromStr;			break;
				case "ConnectorTo":			rowValue = wireRow.ConnNameTo;					break;
				case "PinTo":				rowValue = wireRow.PinNameTo;					break;
				case "TerminatorTo":		rowValue = wireRow.TermNameTo;					break;
				case "SealTo":				rowValue = wireRow.SealNameTo;					break;
				case "ApplicatorTo":		rowValue = wireRow.ApplicatorNameTo;			break;
				case "TerminatorVariantTo":	rowValue = wireRow.TermVariantTo;				break;
				case "SealVariantTo":		rowValue = wireRow.SealVariantTo;				break;
				case "ApplicatorVariantTo":
											rowValue = wireRow.ApplicatorVariantTo;			break;
				case "ApplicatorIDTo":		rowValue = wireRow.ApplicatorIDTo;				break;
				case "ApplicatorCrimpForceTo":
											rowValue = wireRow.ApplicatorCrimpForceTo;		break;
				case "ApplicatorToolOptionsTo":
											rowValue = wireRow.ApplicatorToolsOptionsTo;	break;
				case "StripLengthTo":		rowValue = wireRow.StripLengthToStr;			break;
				case "RasterPos":			rowValue = GetRasterPosition(occWire, occRaster);break;
				case "ERPNr": rowValue = wireRow.ErpNumber; break;
			}
			rowValue = Core.Utils.Utils.RemoveNewLineFromString(rowValue);
			return rowValue;
		}
#endregion
		private string GetRasterPosition(IDrawingWireOccurrence occWire, OccNRaster occRaster)
		{
			// An empty string is returned when either the wire or the raster is missing.
			if (occWire == null)
				return "";
			if (occRaster == null)
				return "";
			string rasterPositionLabel;
			Point3 pos1, pos2;
			occWire.GetEndPositions(out pos1, out pos2);
			rasterPositionLabel = occRaster.GetLabel(pos1);
			// Yields "first - second", for example "B3 - D5"; if the first end has no label, the
			// result is empty and the second end is not looked up.
			if (rasterPositionLabel != "")
				rasterPositionLabel += " - " + occRaster.GetLabel(pos2);
			return rasterPositionLabel;
		}
	}
}
