/*
 * Builds the accessory list table of a drawing. Rows come from the nailboard's accessory report,
 * from its older BOM table when no report exists, or from the drawing's own report when there is
 * no nailboard. GetTableContent forces the part-of, name and quantity columns visible so every row
 * carries them, then sorts the rows through a comparer taken from the IoC container. It keeps the
 * sorted values of those three columns, drops the ones the user had hidden and adds the header.
 * The column property setter and RebindContent push that content into the renderable, and the base
 * class supplies the row builders and the BOM cell values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common;
using QUADATO.Harness.AppCore.Interfaces;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;

namespace QUADATO.Harness.ProjectCore.Occurrences.Drawing
{
	[Serializable]
	[SerializedClassAttribute("o2_slatbl")]
	[ApiClassAttribute(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbAccessoryListTable")]
	[ApiClassAttribute(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdAccessoryListTable")]
	[UvpClassAttribute("OccNAccessoryListTable", "OCC_TYPE.nACCESSORYLIST_TABLE", "OCC_TYPE.nACCESSORYLIST_TABLE", "Studio", QUADATO.Harness.Common.Uvp.UVPEnvironment.Studio | QUADATO.Harness.Common.Uvp.UVPEnvironment.Plugin)]
	public class OccNAccessoryListTable : OccNBaseMaterialTable, IDrawingTableReadFromEditingForm
	{
		#region Fields

		/// <summary>
		/// Cache for Part of property value.
		/// </summary>
		[SerializedAttribute("prtofvals")]
		protected StringList _partOfColumnValues;
		/// <summary>
		/// Cache for Name property value.
		/// </summary>
		[SerializedAttribute("namevals")]
		protected StringList _nameColumnValues;
		/// <summary>
		/// Cache for Quantity property value.
		/// </summary>
		[SerializedAttribute("quantityvals")]
		protected StringList _quantityColumnValues;

		#endregion
		#region Properties

		/// <summary>
		/// <para>
		/// Table's column colors and Header row position.
		/// </para>
		/// </summary>
		[ForceRefreshAttribute]
		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ColumnsTableEditor", Name = "pgnColumns", Description = "pgdColumns", Category = "pgcAdvanced")]
		public AccessoryListTableCols AccessoryListTableCols
		{
			get
			{
				R2DAccessoryListTable renderable_ = GetRenderable() as R2DAccessoryListTable;
				return renderable_?.AccessoryListTableCols;
			}
			set
			{

				// Without an accessory-list renderable, only the decorations are updated and the
				// new columns are not kept anywhere here.
				if (GetRenderable() is R2DAccessoryListTable renderable)
				{
					TableSettings table = renderable.TableConfigurationUI.TSettings;
					// The new sort column is worked out before the columns are replaced, because
					// GetNewSortColumn is also given the old columns, which the next line
					// overwrites.
					table.SortColumn = value.GetNewSortColumn(table.SortColumn, renderable.AccessoryListTableCols);
					renderable.AccessoryListTableCols = value;

					// Content is rebuilt with the adjusted sort column and the new columns, so the
					// renderable shows the new layout at once.
					renderable.RefreshContent(GetTableContent(value, table.SortColumn, table.SortOrder),
						GetTableContentData());
				}

				UpdateDecorations();
			}
		}

		/// <inheritdoc />
		public override TableColumns TableColumns
		{
			get
			{
				return this.AccessoryListTableCols;
			}
			set
			{
				// A TableColumns of any other type becomes null through the as cast before it
				// reaches the setter above.
				this.AccessoryListTableCols = value as AccessoryListTableCols;
			}
		}
		/// <summary>
		/// Part of column values in reporting component table.
		/// </summary>
		public StringList PartOfColumnValues
		{
			get => this._partOfColumnValues;
			set
			{
				// The items are copied into a new list, so later changes to the caller's list do
				// not reach this cache; a null value fails on Count.
				_partOfColumnValues = new StringList(value.Count);
				_partOfColumnValues.AddRange(value);
			}
		}

		/// <summary>
		/// Occ name column values.
		/// </summary>
		public StringList NameColumnValues
		{
			get => this._nameColumnValues;
			set
			{
				_nameColumnValues = new StringList(value.Count);
				_nameColumnValues.AddRange(value);
			}
		}
		/// <summary>
		/// Count column values.
		/// </summary>
		public StringList QuantityColumnValues
		{
			get => this._quantityColumnValues;
			set
			{
				_quantityColumnValues = new StringList(value.Count);
				_quantityColumnValues.AddRange(value);
			}
		}

		#endregion
		#region Constructors

		/// <summary>
		/// General constructor.
		/// </summary>
		public OccNAccessoryListTable() : base()
		{
		}

		/// <summary>
		///  Constructor attaching the Occurance to a drawing.
		/// (Do not call this constructor, use OccFormB.CreateInDrawing2D function instead.)
		/// </summary>
		/// <param name="drawing2D">Drawing.</param>
		public OccNAccessoryListTable(Flex2DDrawing drawing2D) : base(drawing2D)
		{
			this._type = OCC_TYPE.nACCESSORYLIST_TABLE;
		}
		#endregion

		#region Public methods

		/// <inheritdoc />
		public override void RebindContent()
		{
			R2DTable renderable = this.GetRenderable() as R2DTable;
			if (renderable != null)
			{
				// The caption is looked up in the user translation under the Nailboard section on
				// every rebind.
				renderable.RefreshContent(this.GetTableContent(), this.GetTableContentData(), Singleton<UserTranslation>.Instance["Nailboard", "AccessoryListCaption"]);
			}
		}


		/// <inheritdoc />
		protected override string[,] GetTableContent(TableColumns cols, int sortCol, SortedOrder sortOrder)
		{
			// Any column set that is not an accessory list gives null before any visibility flag
			// is touched.
			AccessoryListTableCols tableCols = cols as AccessoryListTableCols;
			if (tableCols == null)
			{
				return null;
			}

			// The user's visibility of the three key columns is saved here; the finally block
			// restores it whatever happens below.
			bool partOfColumnVisible = tableCols.PartOfColumnVisible;
			bool nameColumnVisible = tableCols.NameColumnVisible;
			bool quantityColumnVisible = tableCols.QuantityColumnVisible;

			try
			{
				// Counted before the three columns are forced visible, so it reflects the caller's
				// layout and sizes the final array.
				var visibleColumnsCount = cols.ColsCount();
				var tableContent = new List<string[]>();
				List<string> visibleColumnNames = null;

				// we need to add visible name, quantity columns
				tableCols.NameColumnVisible = true;
				tableCols.PartOfColumnVisible = true;
				tableCols.QuantityColumnVisible = true;
				// Indices are taken after forcing, so PartOf, OccName and Count each get a
				// position among visible columns if present; the tuple order is PartOf, OccName,
				// Count.
				var nameAndPartOfColumnsIndices = GetNameAndPartOfColumnsVisibleIndices(tableCols);

				// With a nailboard, the old BOM table is used only when there is no accessory
				// report, so the two sources never both fill rows.
				if (Nailboard != null)
				{
					// using old (serialized soon removed) BOM table
					if (this.Nailboard.AccessoryReport == null && this.Nailboard.Obsolete_BOMTable != null)
					{
						foreach (var bomrow in this.Nailboard.Obsolete_BOMTable)
						{
							tableContent.Add(this.GetContentRow(bomrow, cols));
						}
					}

					// report 
					if (this.Nailboard.AccessoryReport != null)
					{
						foreach (var entry in this.Nailboard.AccessoryReport)
						{
							tableContent.Add(this.GetContentRow(entry, cols));
						}
					}
				}
				else
				{
					// this drawing is an editing form
					foreach (ReportEntryLight entry in this.Drawing.AccessoryReport)
					{
						tableContent.Add(this.GetContentRow(entry, cols));
					}
				}


				// Names are read in the user's layout, where the sort index is defined; the index
				// is then mapped to the layout the rows were built with.
				var userVisibleCols = cols.Where(col => col.Visible &&
					(col.Name != "PartOf" || partOfColumnVisible) &&
					(col.Name != "OccName" || nameColumnVisible) &&
					(col.Name != "Count" || quantityColumnVisible)).ToList();
				// These columns include the forced ones and match the layout each built row was
				// filled with.
				var contentVisibleCols = cols.Where(col => col.Visible).ToList();
				visibleColumnNames = userVisibleCols.Select(col => col.Name).ToList();

				// An index outside the user's visible columns, such as -1, gives an empty sort
				// column name and is left unmapped below.
				string sortColumnName = visibleColumnNames != null && sortCol >= 0 &&
				                        sortCol < visibleColumnNames.Count
					? visibleColumnNames[sortCol]
					: string.Empty;

				// Example: columns BomNo, PartOf hidden by the user, OccName, Count; user index 1
				// names OccName, and since rows hold BomNo, PartOf, OccName, Count the index
				// becomes 2.
				if (sortCol >= 0 && sortCol < userVisibleCols.Count)
					sortCol = contentVisibleCols.IndexOf(userVisibleCols[sortCol]);

				// These pre-sort extracts go through the private ExtractColumn, which can yield
				// null; the setters further down replace them with the sorted values.
				this._partOfColumnValues = ExtractColumn(tableContent, nameAndPartOfColumnsIndices.Item1);
				this._nameColumnValues = ExtractColumn(tableContent, nameAndPartOfColumnsIndices.Item2);
				this._quantityColumnValues = ExtractColumn(tableContent, nameAndPartOfColumnsIndices.Item3);

				// The comparer is resolved from the IoC container on each call and gets the sort
				// column both by name and by mapped index, plus the indices of the three key
				// columns.
				var componentTableSorter = SimpleIoCContainer.GetInstance<IAccessoryReportComparer>(null);
				tableContent = componentTableSorter.SortAccessoryReport(tableContent,
					sortOrder.ToSortOrder(), sortColumnName, sortCol, nameAndPartOfColumnsIndices.Item1,
					nameAndPartOfColumnsIndices.Item2, nameAndPartOfColumnsIndices.Item3);



				// Values are read again after sorting so the stored lists follow the displayed row
				// order; the property setters copy them.
				var nameList = tableContent.ExtractColumn(nameAndPartOfColumnsIndices.Item2);
				var partOfList = tableContent.ExtractColumn(nameAndPartOfColumnsIndices.Item1);
				var quantityList = tableContent.ExtractColumn(nameAndPartOfColumnsIndices.Item3);

				// store names and part of columns
				this.NameColumnValues = nameList;
				this.PartOfColumnValues = partOfList;
				this.QuantityColumnValues = quantityList;

				// remove columns if they were not visible

				if (!quantityColumnVisible)
				{
					// Hidden columns are removed by their index in the forced layout, and each
					// flag goes back to false right away so the header built below matches the
					// trimmed rows.
					tableContent = tableContent.RemoveColumn(nameAndPartOfColumnsIndices.Item3);
					tableCols.QuantityColumnVisible = quantityColumnVisible;
				}

				if (!partOfColumnVisible)
				{
					tableContent = tableContent.RemoveColumn(nameAndPartOfColumnsIndices.Item1);
					tableCols.PartOfColumnVisible = partOfColumnVisible;
				}

				if (!nameColumnVisible)
				{
					tableContent = tableContent.RemoveColumn(nameAndPartOfColumnsIndices.Item2);
					tableCols.NameColumnVisible = nameColumnVisible;
				}

				if (this.TableConfigurationUI != null)
				{
					// The header is added after sorting so it never takes part in the row order;
					// it goes last when HeaderOnBtm is set, otherwise first.
					if (this.TableConfigurationUI.TSettings.HeaderOnBtm)
						tableContent.Add(cols.GetHeader());
					else
						tableContent.Insert(0, cols.GetHeader());
				}

				// The array is indexed column first, row second: content[i, j] is column i of row
				// j, with the header counted as a row.
				string[,] content = new string[visibleColumnsCount, tableContent.Count];

				for (int j = 0; j < tableContent.Count; j++)
				{
					for (int i = 0; i < visibleColumnsCount; i++)
					{
						content[i, j] = tableContent[j][i];
					}
				}

				return content;
			}
			finally
			{
				// Restoring here puts the shared column object back into the caller's state even
				// if building or sorting throws.
				tableCols.PartOfColumnVisible = partOfColumnVisible;
				tableCols.NameColumnVisible = nameColumnVisible;
				tableCols.QuantityColumnVisible = quantityColumnVisible;
			}
		}

		/// <inheritdoc />
		public override string[,] GetTableContent()
		{
			R2DAccessoryListTable renderable = this.GetRenderable() as R2DAccessoryListTable;
			if (renderable != null)
			{
				TableConfiguration tableCfg = renderable.TableConfigurationUI;
				return GetTableContent(renderable.AccessoryListTableCols, tableCfg.TSettings.SortColumn, tableCfg.TSettings.SortOrder);
			}
			else
			{
				// Without a renderable, a fresh default column set with the drawing's custom
				// properties is used, with index 0 and NotSorted order.
				AccessoryListTableCols cols = new AccessoryListTableCols(true);
				cols.UpdateCustomPropsList(this.Drawing);
				return this.GetTableContent(cols, 0, SortedOrder.NotSorted);
			}
		}

		/// <inheritdoc />
		protected override string GetValueForColumn(string columnName, FlexNailboard.Obsolete_BOMRow bomrow)
		{
			string result;
			// Only PartOf is handled here; other names fall to the base switch, which returns an
			// empty string for names it does not know.
			if (columnName == "PartOf")
			{
				result = bomrow.PartOf;
			}
			else
			{
				result = base.GetValueForColumn(columnName, bomrow);
			}
			return result;
		}
		/// <inheritdoc />
		protected override TableDisplayConfigurationSettings GetProperDisplayConfiguration(
			DisplayConfiguration displayConfiguration)
		{
			// Picks the accessories section for the base ApplyDisplayConfiguration, which applies
			// it to the table and fits it.
			return displayConfiguration.AccessoriesTable;
		}

		/// <inheritdoc />
		public void ReadDataFromEditingForm(IInsertTableForm editingForm)
		{
			// Only an accessory table form supplies values: the name and part-of lists are copied,
			// quantity values stay as they were, and any other form changes nothing.
			if (editingForm is IInsertAccessoryTableForm accessoryForm)
			{
				this.NameColumnValues = accessoryForm.NameColumnValues;
				this.PartOfColumnValues = accessoryForm.PartOfColumnValues;
			}
		}
		#endregion

		#region Protected & Private members

		/// <summary>
		/// Gets the columns of the numbered table. Avoids hidden columns.
		/// </summary>
		/// <param name="accessoryListColumns">The accessory list columns.</param>
		/// <returns>Tuple[PartOf, OccName, Count]</returns>
		private (int, int, int) GetNameAndPartOfColumnsVisibleIndices(AccessoryListTableCols accessoryListColumns)
		{
			// idx counts only visible columns, so each stored index is a position among visible
			// columns, not in the full list.
			int idx = 0;
			var colIndices = (-1, -1, -1);
			for (int i = 0; i < accessoryListColumns.Count; i++)
			{
				if (accessoryListColumns[i].Visible && accessoryListColumns[i].Name == "PartOf")
					colIndices.Item1 = idx;

				if (accessoryListColumns[i].Visible && accessoryListColumns[i].Name == "OccName")
					colIndices.Item2 = idx;

				if (accessoryListColumns[i].Visible && accessoryListColumns[i].Name == "Count")
					colIndices.Item3 = idx;

				// Stops as soon as all three are found; a column that is absent or hidden stays
				// -1.
				if (colIndices.Item1 >= 0 && colIndices.Item2 >= 0 && colIndices.Item3 >= 0)
					return colIndices;

				if (accessoryListColumns[i].Visible)
					++idx;
			}
			return colIndices;
		}


		private StringList ExtractColumn(List<string[]> tableContent, int columnIndex)
		{
			// An empty table passes the All check and yields an empty list; a negative index or a
			// row too short for it is reported through RedPillMod.Fail and gives null.
			if (columnIndex >= 0 && tableContent.All(row => row.Length > columnIndex))
				return tableContent.Select(row => row[columnIndex]).ToStringList();
			else
			{
				if (columnIndex < 0)
					RedPillMod.Fail("jane.doe", $"Invalid index of PartOf column ({columnIndex}).", false);
				else
					RedPillMod.Fail("jane.doe", "Can not extract PartOf column from accessory table content, some row does not have enough items (index is greater than the row).", false);
			}

			return null;
		}

		#endregion
	}
}
