/*
 * Draws the pin and wire list of a master special component as an R2DSpecialComponentsTable and
 * keeps that table in step with later edits. The master comes from the parent organizer: an
 * OccNSpecialComponentBase in a nailboard or an OccCSpecialComponentBase in a cable drawing.
 * Create2DRenderable builds the renderable once, with default columns and unsorted rows. After
 * that, the column and unconnected-pin/wire setters, UpdateMe and ApplyDisplayConfiguration all
 * rebuild the content through the private GetTableContent, which filters rows, sorts them, adds
 * the header and transposes them into a column-major grid. The column set, sort settings and both
 * unconnected flags are stored on the renderable, not on this occurrence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard {

	/// <summary>
	/// The type is registered under two API names, one for nailboard and one for cable drawing
	/// documents, which match the two master types that GetMasterSpecialComponent looks for.
	/// </summary>
	[ApiClass(ApiName = "OccNbBaseComponentTable", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
	[ApiClass(ApiName = "OccCdBaseComponentTable", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
	//--------------------------------------------------------------------------
	public abstract class OccNBaseComponentTable : OccNCommonTable
	{
		//======================================================================
		/// <summary>
		/// Default code gen constructor
		/// </summary>
		public OccNBaseComponentTable()
		{
		}
		//----------------------------------------------------------------------
		/// <summary>
		/// Construct a table from a special component that is the master
		/// </summary>
		/// <param name="drawing"></param>
		/// <param name="occNSpecialComponent"></param>
		public OccNBaseComponentTable(Flex2DDrawing drawing, OccNSpecialComponentBase occNSpecialComponent) : base(drawing, occNSpecialComponent.IDW, occNSpecialComponent.Name)
		{ 
			// The library ID and version are copied from the master component, and _2DChunkID
			// takes the master's LibPrevId; the base constructor receives the master's IDW and
			// Name.
			_libID = occNSpecialComponent.LibID;
			_libVersion = occNSpecialComponent.LibVersion;
			_2DChunkID = occNSpecialComponent.LibPrevId;
		}
		/// <summary>
		/// Cable-drawing variant: the base receives the component's TableName where the nailboard
		/// variant passes Name.
		/// </summary>
		public OccNBaseComponentTable(Flex2DDrawing drawing, OccCSpecialComponentBase occCSpecialComponent)
			: base(drawing, occCSpecialComponent.IDW, occCSpecialComponent.TableName)
		{
			_libID = occCSpecialComponent.LibID;
			_libVersion = occCSpecialComponent.LibVersion;
			_2DChunkID = occCSpecialComponent.LibPrevId;
		}
		//----------------------------------------------------------------------
		#region Abstract elements/settings
		//------------------------------------------------------------------
		protected abstract TableDisplayConfigurationSettings PickDisplayConfiguration(DisplayConfiguration displayConfig);
		#endregion
		#region Editable UI properties
		//----------------------------------------------------------------------
		[Editable("pgnColumns", "pgdColumns", "pgcAdvanced", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ColumnsTableEditor")]
		[ForceRefresh]
		public SpecialComponentsTableCols SpecialComponentsTableColsUi
		{
			// Returns null when no renderable exists yet or it is not a special components table.
			get
			{
				var table = GetRenderable() as R2DSpecialComponentsTable;
				return table == null ? null : table.SpecialComponentsTableCols;
			}
			// If either the renderable or the table source is missing, nothing is refreshed, but
			// UpdateDecorations still runs.
			set
			{
				var table = GetRenderable() as R2DSpecialComponentsTable;
				var occSplice = GetSpecialComponentTableSource();
				if (table != null && occSplice != null)
				{
					var tableConfigSettings = table.TableConfigurationUI.TSettings;
					// The new sort column is worked out against the current column set, which is
					// only replaced two lines later; moving that assignment up would hand
					// GetNewSortColumn the new set as both arguments.
					tableConfigSettings.SortColumn = (value).GetNewSortColumn(tableConfigSettings.SortColumn, table.SpecialComponentsTableCols);
					// Content is built from the incoming value, not from the stored columns,
					// because the stored columns are still the old ones at this point.
					table.RefreshContent(GetTableContent(occSplice, value, tableConfigSettings.SortColumn, tableConfigSettings.SortOrder), GetTableContentData());
					table.SpecialComponentsTableCols = value;
				}

				UpdateDecorations();
			}
		}

		/// <summary>
		/// Maps the base class's TableColumns onto the special component columns, so generic table
		/// code reads and writes the same renderable state.
		/// </summary>
		public override TableColumns TableColumns
		{
			get
			{
				return SpecialComponentsTableColsUi;
			}
			set
			{
				// A TableColumns of any other type becomes null through the as cast before it
				// reaches the setter.
				SpecialComponentsTableColsUi = value as SpecialComponentsTableCols;
			}
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Show the unconnected pins
		/// </summary>
		[ApiProperty(ApiName = "UnconnectedPins", DataRequest = ApiDataReaderRequest.LibraryData,
			DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/UnconnectedPins/*",
			PropertyType = "BooleanProperty"
			)]
		[Editable("pgnUnconnectedPins", "pgdUnconnectedPins", "pgcAdvanced")]
		public bool UnconnectedPins
		{
			get
			{
				var r2DSpliceTable = GetRenderable() as R2DSpecialComponentsTable;

				// With no table renderable the flag reads as true, so content built before the
				// renderable exists includes unconnected pins.
				return (r2DSpliceTable == null ? true : r2DSpliceTable.UnconnectedPins);
			}
			set
			{
				var r2DtableRenderable = GetRenderable() as R2DSpecialComponentsTable;
				var occSplice = GetSpecialComponentTableSource();
				if (r2DtableRenderable != null && occSplice != null)
				{
					// The flag must be stored on the renderable before GetTableContent runs,
					// because the row filter reads it back through this property's getter; in the
					// other order the rows would use the old value.
					r2DtableRenderable.UnconnectedPins = value;
					var tableConfigSettings = r2DtableRenderable.TableConfigurationUI.TSettings;
					var content = GetTableContent(occSplice, SpecialComponentsTableColsUi, tableConfigSettings.SortColumn, tableConfigSettings.SortOrder);
					r2DtableRenderable.RefreshContent(content, GetTableContentData());
					// Resizes the table because switching the flag changes the number of rows.
					r2DtableRenderable.UpdateTableSize();
				}

				UpdateDecorations();
			}
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Show the unconnected wires
		/// </summary>
		[ApiProperty(ApiName = "UnconnectedWires", DataRequest = ApiDataReaderRequest.LibraryData,
			DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/UnconnectedWires/*",
			PropertyType = "BooleanProperty"
			)]
		[Editable("pgnUnconnectedWires", "pgdUnconnectedWires", "pgcAdvanced")]
		public bool UnconnectedWires
		{
			get
			{
				var r2DtableRenderable = GetRenderable() as R2DSpecialComponentsTable;

				// Defaults to true without a renderable, like UnconnectedPins.
				return (r2DtableRenderable == null ? true : r2DtableRenderable.UnconnectedWires);
			}
			set
			{
				var r2DtableRenderable = GetRenderable() as R2DSpecialComponentsTable;
				var occSplice = GetSpecialComponentTableSource();
				if (r2DtableRenderable != null && occSplice != null)
				{
					// Stored first for the same reason as in UnconnectedPins: the row filter reads
					// this flag from the renderable.
					r2DtableRenderable.UnconnectedWires = value;
					var tableConfigSettings = r2DtableRenderable.TableConfigurationUI.TSettings;
					var content = GetTableContent(occSplice, SpecialComponentsTableColsUi, tableConfigSettings.SortColumn, tableConfigSettings.SortOrder);
					r2DtableRenderable.RefreshContent(content, GetTableContentData());
					r2DtableRenderable.UpdateTableSize();
				}

				UpdateDecorations();
			}
		}

		#endregion
		//------------------------------------------------------------------
		#region Drawing 2D
		public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
		{
			// A master that does not implement ISpecialComponentTableSource becomes null, and the
			// overload then creates nothing.
			var occSplice = GetMasterSpecialComponent() as ISpecialComponentTableSource;
			Create2DRenderable(parentRndr, zorderMan, occSplice);
		}
		//-------------------------------------------------------------------
		public override void UpdateMe()
		{
			// The master must implement IDrawingSpliceOccurrence for a refresh to happen; its Name
			// becomes the caption and the stored Note is passed back unchanged.
			var occSplice = GetMasterSpecialComponent() as IDrawingSpliceOccurrence;
			var r2DtableRenderable = GetRenderable() as R2DSpecialComponentsTable;
			if (r2DtableRenderable != null && occSplice != null)
			{
				var tableCols = r2DtableRenderable.SpecialComponentsTableCols;
				var tableConfigSettings = r2DtableRenderable.TableConfigurationUI;
				// Re-checks the stored sort column against the current columns before the rows are
				// rebuilt.
				var sortColumn = tableCols.GetNewSortColumn(tableConfigSettings.TSettings.SortColumn, r2DtableRenderable.SpecialComponentsTableCols);
				r2DtableRenderable.RefreshContent(GetTableContent(occSplice as ISpecialComponentTableSource, tableCols, sortColumn, tableConfigSettings.TSettings.SortOrder), GetTableContentData(), occSplice.Name, tableConfigSettings.Note);
			}
		}

		/// <summary>
		/// Applies the parameters to the table from a given DisplayConfiguration
		/// </summary>
		/// <param name="displayConfig">A given Display configuration</param>
		protected override void ApplyDisplayConfiguration(DisplayConfiguration displayConfig)
		{
			// Base settings go first, then the table configuration chosen by the subclass, then
			// the two flags.
			base.ApplyDisplayConfiguration(displayConfig);

			var tblSettings = PickDisplayConfiguration(displayConfig);
			TableUtilities.SetTableConfiguration(this, tblSettings);

			// Each flag setter rebuilds the rows, so the content is regenerated twice here; both
			// flags come from displayConfig.SpliceTable whatever PickDisplayConfiguration returns.
			UnconnectedWires = displayConfig.SpliceTable.ShowUnconnectedWires;
			UnconnectedPins = displayConfig.SpliceTable.ShowUnconnectedPins;

			// Fits the table only after the last rebuild, so the final row set decides the size.
			FitTable();
		}
		//--------------------------------------------------------------------------
		public override OccNBasePoint GetControlPoint()
		{
			// Returns null when no parent is an OccNSpecialComponentBase.
			return Parents.FirstOrDefault(parent => parent is OccNSpecialComponentBase) as OccNBasePoint;
		}
		//-  ======  -  ======  -  ======  -  ======  -  ======  -  ======  -  
		protected override Point3 GetLeftTopPoint(Point3 center, float xSize, float ySize)
		{
			// Without a master the comparison is made against Y = 0.
			var yMasterCenter = 0f;
			var masterSplice = GetMasterSpecialComponent() as OccNSpecialComponentBase;
			// Example: center.Y = 50, master Y = 20, ySize = 30 gives a top-left Y of 80; with
			// center.Y = 10 the top-left Y stays 10. X is always center.X minus half the width.
			if (masterSplice != null) yMasterCenter = masterSplice.Center.Y;
			// Check if the Y of the center of table is greater than the Y of the center of the master splice
			if (center.Y > yMasterCenter)
			{
				//if it is greater the y will be on top the table will be under the master splice
				return new Point3(center.X - xSize / 2, center.Y + ySize, 0f);
			}
			else
			{
				//if it is lower the table will be on the top 
				return new Point3(center.X - xSize / 2, center.Y, 0f);
			}
		}
		//--------------------------------------------------------------------------
		public BaseOccurrence GetMasterSpecialComponent()
		{
			// The organizer type decides which master type is searched; only the first match is
			// used, and any other organizer gives null.
			if (ParentOrganizer is FlexNailboard)
			{
				return ParentOrganizer.GetMasterOccsIs<OccNSpecialComponentBase>(this).FirstOrDefault();
			}

			if (ParentOrganizer is FlexCableDrawing)
			{
				return ParentOrganizer.GetMasterOccsIs<OccCSpecialComponentBase>(this).FirstOrDefault();
			}

			return null;
		}
		//--------------------------------------------------------------------------
		public ISpecialComponentTableSource GetSpecialComponentTableSource()
		{
			return GetMasterSpecialComponent() as ISpecialComponentTableSource;
		}
		//--------------------------------------------------------------------------
		public void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan, ISpecialComponentTableSource occSplice)
		{
			// Without a source no renderable is created, so the getters fall back to their
			// defaults.
			if (occSplice == null)
				return;

			// The first build uses the default columns, and the shorter GetTableContent overload
			// leaves the rows unsorted.
			var cols = new SpecialComponentsTableCols(true);

			string[,] rows = GetTableContent(occSplice, cols);
			var colWidths = GetDefaultColWidths(rows, GetTableContentData());

			// The grid is [column, row], so GetLength(0) is the column count. Example: 4 columns
			// and 6 rows give a size of (4 × DEFAULT_CELL_WIDTH, −6 × DEFAULT_CELL_HEIGHT); Y is
			// negative because the table grows downward from its top-left point.
			var tableSize = new Point3(rows.GetLength(0) * DEFAULT_CELL_WIDTH, -rows.GetLength(1) * DEFAULT_CELL_HEIGHT, 0);

			// _initTransl acts as the center, and the height is passed as a positive value.
			var leftTopPoint = GetLeftTopPoint(_initTransl, tableSize.X, -tableSize.Y);
			var tableConfigurationUI = new TableSettings(_organizer.Project.Settings.DefaultTextFont2D) { UseCaption = true, UseNote = true };
			// The caption comes from the source name and the note from its supplier; a null value
			// becomes an empty string.
			string caption = occSplice.Name ?? "";
			string note = occSplice.Supplier ?? "";
			var r2DspecialComponentTable = new R2DSpecialComponentsTable(leftTopPoint, leftTopPoint + tableSize, rows, caption, note, cols, colWidths, tableConfigurationUI, true);
			// The renderable is added to the parent, registered with this occurrence and then
			// layered; GetRenderable and the setters find it only after AddRenderable.
			parentRndr.Add(r2DspecialComponentTable);

			this.AddRenderable(r2DspecialComponentTable);

			AssignLayer(zorderMan);
		}
		//--------------------------------------------------------------------------
		public override string[,] GetTableContent()
		{
			// Returns null when there is no table renderable; otherwise the stored columns and
			// sort settings are used.
			var r2DTable = GetRenderable() as R2DSpecialComponentsTable;
			if (r2DTable != null)
			{
				var sortSettings = r2DTable.TableConfigurationUI;
				return GetTableContent(GetMasterSpecialComponent() as ISpecialComponentTableSource,
					r2DTable.SpecialComponentsTableCols,
					sortSettings.TSettings.SortColumn,
					sortSettings.TSettings.SortOrder);

			}

			return null;
		}
		//--------------------------------------------------------------------------
		public string[,] GetTableContent(ISpecialComponentTableSource occSplice, SpecialComponentsTableCols cols)
		{
			// -1 with NotSorted keeps the rows in source order.
			return GetTableContent(occSplice, cols, -1, SortedOrder.NotSorted);
		}
		//--------------------------------------------------------------------------
		private string[,] GetTableContent(ISpecialComponentTableSource occSplice, SpecialComponentsTableCols cols, int sortCol, SortedOrder sortOrder)
		{
			// Rows are collected row by row as string arrays and transposed at the end.
			var rowsTemp = new List<string[]>();
			if (occSplice != null)
			{
				// The splice table is read only when there is no splice report; a report takes
				// precedence.
				if (occSplice.SpliceTable != null && occSplice.SpliceReport == null)
				{
					foreach (var split in occSplice.SpliceTable)
					{
						// Connected rows are always kept; unconnected pins and wires only when
						// their flag is set, and any other connection state is dropped.
						if (split.Connected == PinWireConnection.Connected)
						{
							rowsTemp.Add(occSplice.GetContentRow(split, cols));
						}
						else if (split.Connected == PinWireConnection.NotConnectedPin && UnconnectedPins == true)
						{
							rowsTemp.Add(occSplice.GetContentRow(split, cols));
						}
						else if (split.Connected == PinWireConnection.NotConnectedWire && UnconnectedWires == true)
						{
							rowsTemp.Add(occSplice.GetContentRow(split, cols));
						}
					}
				}
				if (occSplice.SpliceReport != null)
				{
					var reportColSvc = new ReportColumnService();
					// The column list is updated from the report before any row is built, so the
					// rows and the header use the same columns.
					reportColSvc.UpdateColumnsListFromReport(cols, occSplice.SpliceReport);
					foreach (var split in occSplice.SpliceReport)
					{
						PinWireConnection connStatus;
						// The status is derived from the report properties. Missing "OccName"
						// means an unconnected pin. "OccName" without "OccID" means an unconnected
						// wire. Both present means connected.
						if (!split.Properties.ContainsKey("OccName"))
						{
							connStatus = PinWireConnection.NotConnectedPin;
						}
						else if (!split.Properties.ContainsKey("OccID"))
						{
							connStatus = PinWireConnection.NotConnectedWire;
						}
						else
						{
							connStatus = PinWireConnection.Connected;
						}

						if (connStatus == PinWireConnection.Connected)
						{
							rowsTemp.Add(occSplice.GetContentRow(split, cols));
						}
						else if (connStatus == PinWireConnection.NotConnectedPin && UnconnectedPins == true)
						{
							rowsTemp.Add(occSplice.GetContentRow(split, cols));
						}
						else if (connStatus == PinWireConnection.NotConnectedWire && UnconnectedWires == true)
						{
							rowsTemp.Add(occSplice.GetContentRow(split, cols));
						}
					}
				}
			}

			//sort the rows by the column sort order selected by the user
			rowsTemp.Sort(new CompareRow(sortCol, sortOrder));
			// The header is added after sorting so it never takes part in the sort; it goes last
			// or first according to HeaderOnBtm, and without TableConfigurationUI no header is
			// added.
			if (TableConfigurationUI != null)
			{
				if (TableConfigurationUI.TSettings.HeaderOnBtm)
				{
					rowsTemp.Add(cols.GetHeader());
				}
				else
				{
					rowsTemp.Insert(0, cols.GetHeader());
				}
			}

			// Each row must have at least ColsCount entries. Example: 3 columns, 2 data rows and a
			// header give string[3, 3], filled as rows[col, row].
			var col = cols.ColsCount();
			// With no rows and no header the result is a grid with zero rows.
			var rows = new string[col, rowsTemp.Count];
			for (var idxRow = 0; idxRow < rowsTemp.Count; idxRow++)
			{
				for (var idxCol = 0; idxCol < col; idxCol++)
				{
					rows[idxCol, idxRow] = rowsTemp[idxRow][idxCol];
				}
			}

			return rows;
		}
		#endregion
	}
}
