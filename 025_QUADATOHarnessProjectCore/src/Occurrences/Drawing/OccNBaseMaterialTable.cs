using System;
using System.Linq;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.AppCore.Interfaces;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.Occurrences.Drawing
{
	[ApiIgnorePropertiesAttribute(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration" })]
	public abstract class OccNBaseMaterialTable : OccNTable, ITranslateableTableOccurrence, IDrawingTableOccurrence, IDecorableOccurrence, IStyleableOccurrence, IGraphicalOccurrence, IOccurrence, IRelationTarget, ICloneable, ISelectableHl<BaseOccurrence>, ISelectable<BaseOccurrence>, ITreeEntityDescriptor<BaseOccurrence>, ITreeEntity<BaseOccurrence>, IIDentifiable, IParentOf<BaseOccurrence>, IChildOf<BaseOccurrence>, INameable, IManagedByObjectLoader, IOccRapidPrototypeable, IPlatformIdentifiable, IIndentifiableByHarnessProDGuid, IDecorable
	{
		#region Properties

		/// <inheritdoc />
		[UvpProperty("Nailboard", "pgnFlex2DDrawing", "pgdFlex2DDrawing", "PropGrid")]
		public override Flex2DDrawing Drawing
		{
			get
			{
				return base.Drawing;
			}
		}


		private bool IsTypesColumnVisible
		{
			get
			{
				if (TableColumns == null)
				{
					return false;
				}
				// Only a column named "OccType" counts; a null column list or a hidden types
				// column both give false.
				TableColumnSetting typesCol = TableColumns.FirstOrDefault((TableColumnSetting column) => column.Name == "OccType");
				return typesCol != null && typesCol.Visible;
			}
		}


		/// <summary>
		/// Returns index of Types column in visible columns, if this column is hidden returns -1
		/// </summary>
		protected int TypesColumnVisibleIndex
		{
			get
			{
				if (IsTypesColumnVisible)
				{
					// The index is taken among visible columns only, because content rows hold one
					// entry per visible column.
					return TableColumns.Where((TableColumnSetting column) => column.Visible).ToList().FindIndex((TableColumnSetting col) => col.Name == "OccType");
				}
				return -1;
			}
		}
		#endregion


		#region Constructors

		/// <summary>
		/// General constructor.
		/// </summary>
		public OccNBaseMaterialTable(): base()
		{
			// Both constructors set the same flags, so a table made with or without a drawing is
			// independent and shown in the tree.
			this._independent = true;
			this._treeNodeVisible = true;
		}

		/// <summary>
		///  Constructor attaching the Occurance to a drawing.
		/// (Do not call this constructor, use OccFormB.CreateInDrawing2D function instead.)
		/// </summary>
		/// <param name="drawing2D">Drawing.</param>
		public OccNBaseMaterialTable(Flex2DDrawing drawing2D): base(drawing2D)
		{
			this._independent = true;
			this._treeNodeVisible = true;
		}
		#endregion


		#region Public methods

		/// <inheritdoc />
		public override void UpdateMe()
		{
			// Assigning the columns to themselves runs the setter, which recomputes the sort
			// column, refreshes the renderable content and updates decorations.
			TableColumns = TableColumns;
		}

		/// <inheritdoc />
		protected override void ApplyDisplayConfiguration(DisplayConfiguration displayConfiguration)
		{
			// The base configuration is applied first; the table settings and the fit come after
			// it so they are not overwritten.
			base.ApplyDisplayConfiguration(displayConfiguration);
			TableDisplayConfigurationSettings tableConfig = GetProperDisplayConfiguration(displayConfiguration);
			TableUtilities.SetTableConfiguration(this, tableConfig);
			// The table is fitted last so its size follows the columns and content the
			// configuration just set.
			FitTable();
		}

		/// <summary>
		/// Returns value for a row and column based on column name. 
		/// </summary>
		/// <param name="columnName">Name of column.</param>
		/// <param name="bomrow">Row build by <see cref="FlexNailboard.Obsolete_BOMTable"/>.</param>
		/// <returns></returns>
		protected virtual string GetValueForColumn(string columnName, FlexNailboard.Obsolete_BOMRow bomrow)
		{
			// Column names with no case here give an empty cell rather than an error, so the row
			// keeps one entry per visible column.
			string result = string.Empty;
			switch (columnName)
			{
			case "BomNo":
				result = bomrow.BOMNumber;
				break;
			case "OccType":
				// The translated occurrence key is used when one exists; otherwise the raw part
				// type is shown.
				result = bomrow.OccKey != null ? Singleton<UserTranslation>.Instance["Studio", bomrow.OccKey] : bomrow.PartType;
				break;
			case "LibName":
				result = bomrow.LibName;
				break;
			case "Count":
				result = bomrow.CountStr;
				break;
			case "Length":
				result = bomrow.LengthStr;
				break;
			case "CostItem":
				result = bomrow.CostItemStr;
				break;
			case "CostUnit":
				result = bomrow.CostUnitStr;
				break;
			case "WeightItem":
				result = bomrow.WeightItemStr;
				break;
			case "WeightUnit":
				result = bomrow.WeightUnitStr;
				break;
			case "SupplierNr":
				result = bomrow.SupplierNumber;
				break;
			case "SupplierCompany":
				result = bomrow.SupplierCompany;
				break;
			case "ERPNr":
				result = bomrow.ERPNumber;
				break;
			}
			return result;
		}

		#endregion
		#region Protected & Private members

		/// <summary>
		/// Returns the display configuration settings that apply to this table.
		/// </summary>
		/// <param name="displayConfiguration">Display configuration.</param>
		/// <returns>Table display configuration settings.</returns>
		protected abstract TableDisplayConfigurationSettings GetProperDisplayConfiguration(DisplayConfiguration displayConfiguration);

		/// <summary>
		/// Builds table content for the given columns and sorting.
		/// </summary>
		/// <param name="cols">Columns</param>
		/// <param name="sortCol">Index of sort column.</param>
		/// <param name="sortOrder">Sort order.</param>
		/// <returns>Table content.</returns>
		protected abstract string[,] GetTableContent(TableColumns cols, int sortCol, SortedOrder sortOrder);

		/// <summary>
		/// Build row of content based on <see cref="ReportEntryLight"/>.
		/// </summary>
		/// <param name="entry">Report entry for displaying.</param>
		/// <param name="cols">Columns</param>
		/// <returns>Content row.</returns>
		protected string[] GetContentRow(ReportEntryLight entry, TableColumns cols)
		{
			var i = 0;
			// The array is sized by ColsCount and filled only for visible columns, so both counts
			// must agree or the write below overflows.
			var res = new string[cols.ColsCount()];
			foreach (var col in cols)
			{
				if (col.Visible)
				{
					var cont = string.Empty;
					// Built-in properties are looked up before user-defined ones, so a user
					// property with the same name as a built-in one is never shown.
					if (entry.Properties.ContainsKey(col.Name))
					{
						cont = FormatPropertyForUI(entry.Properties[col.Name]);
						// For the types column the formatted value is replaced by the translated
						// original occurrence.
						if (col.Name == "OccType")
							cont = Singleton<UserTranslation>.Instance["Studio", entry.OrigOcc];
					}
					else if (entry.UserDefinedProperties.ContainsKey(col.Name))
						cont = FormatPropertyForUI(entry.UserDefinedProperties[col.Name]);
					// A visible column with no matching property still takes a slot, as an empty
					// string, so cells stay aligned with headers.
					res[i++] = cont;
				}
			}

			return res;
		}

		/// <summary>
		/// Build row of content based on <see cref="FlexNailboard.Obsolete_BOMRow"/>.
		/// </summary>
		/// <param name="bomrow">Row for displaying.</param>
		/// <param name="cols">Columns</param>
		/// <returns>Content row.</returns>
		protected string[] GetContentRow(FlexNailboard.Obsolete_BOMRow bomrow, TableColumns cols)
		{
			var i = 0;
			var res = new string[cols.ColsCount()];
			foreach (var col in cols)
			{
				if (col.Visible)
				{
					// Hidden columns are skipped, so the index of a cell is its position among
					// visible columns.
					res[i++] = GetValueForColumn(col.Name, bomrow);
				}
			}

			return res;
		}

		#endregion
	}
}
