/*
 * Builds the text grid that a bill-of-materials table shows on a nailboard or cable drawing, and
 * keeps that grid in step with the table's column set. Rows come from the nailboard's BOM report,
 * from its older BOM table when no report exists, or from the drawing's BOM report when there is
 * no nailboard. The rows are then sorted with the drawing's preferred type order and get a header
 * row. Changing the columns remaps the sort column, pushes new content into the R2DBOMTable
 * renderable and then refreshes decorations.
 */
using QUADATO.Harness.Common.StringComparer;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
  /// <summary>
  ///   Occurence BOM table on nailboard.
  /// </summary>
  [System.Serializable]
  [SerializedClass("o2_bomtbl")]
  [UvpClass("OccNBOMTable", "OCC_TYPE.nBOM_TABLE", "OCC_TYPE.nBOM_TABLE", "Studio",
    UVPEnvironment.Nailboard)]
  [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard,
            ApiName = "OccNbBOMTable")]
  [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing,
            ApiName = "OccCdBOMTable")]
  public class OccNBOMTable : OccNBaseMaterialTable
  {
    public OccNBOMTable()
    {
    }

    public OccNBOMTable(Flex2DDrawing drawing2D)
      : base(drawing2D)
    {
      _type = OCC_TYPE.nBOM_TABLE;
    }

    [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ColumnsTableEditor", Name = "pgnColumns", Description = "pgdColumns",
              Category = "pgcAdvanced")]
    [ForceRefresh]
    public BOMTableCols BOMTableCols
    {
      get => (GetRenderable() as R2DBOMTable)?.BOMTableCols;
      set
      {
        if (GetRenderable() is R2DBOMTable bomTable)
        {
          TableSettings tSettings = bomTable.TableConfigurationUI.TSettings;
          // The sort column is remapped while the renderable still holds the old column set, so
          // this must run before the assignment below replaces it.
          tSettings.SortColumn = value.GetNewSortColumn(tSettings.SortColumn, bomTable.BOMTableCols);
          bomTable.BOMTableCols = value;
          bomTable.RefreshContent(GetTableContent(value, tSettings.SortColumn, tSettings.SortOrder),
                                  GetTableContentData());
        }

        // Decorations are refreshed even when the renderable is not a BOM table and no content was
        // rebuilt.
        UpdateDecorations();
      }
    }

    public override TableColumns TableColumns
    {
      // Exposes the BOM-specific columns through the base table API; a value that is not a
      // BOMTableCols reaches the setter as null.
      get => BOMTableCols;
      set => BOMTableCols = value as BOMTableCols;
    }

    public override void RebindContent()
    {
      // Matches any R2DTable, not only R2DBOMTable, and passes the translated BOM caption along
      // with the rebuilt content.
      if (GetRenderable() is R2DTable table)
        table.RefreshContent(GetTableContent(),
          GetTableContentData(), Singleton<UserTranslation>.Instance["Nailboard",
            "BOMListCaption"]);
    }

    protected override TableDisplayConfigurationSettings GetProperDisplayConfiguration(
      DisplayConfiguration displayConfiguration)
    {
      return displayConfiguration.BOMTable;
    }

    protected override string[,] GetTableContent(TableColumns cols, int sortCol,
      SortedOrder sortOrder)
    {
      // Any column set other than BOM columns yields null instead of a grid.
      if (!(cols is BOMTableCols))
      {
        return null;
      }

      int nOfCols = cols.ColsCount();
      List<string[]> stringsTable = new List<string[]>();
      if (Nailboard != null)
      {
        // The obsolete table is read only when no BOM report exists, so the two sources are never
        // mixed.
        if (Nailboard.BOMReport == null && Nailboard.Obsolete_BOMTable != null)
        {
          foreach (var item in Nailboard.Obsolete_BOMTable)
          {
            stringsTable.Add(GetContentRow(item, cols));
          }
        }

        if (Nailboard.BOMReport != null)
        {
          foreach (var reportEntry in Nailboard.BOMReport)
          {
            stringsTable.Add(GetContentRow(reportEntry, cols));
          }

          stringsTable.Sort(new CompareRow(sortCol, sortOrder));
        }
      }
      else
      {
        foreach (var reportEntry in Drawing.BOMReport)
        {
          stringsTable.Add(GetContentRow(reportEntry, cols));
        }
      }

      // Every order other than Ascending is mapped to the WinForms Descending value.
      BOMComparer sortComparer = new BOMComparer
      {
        TypeIndex = TypesColumnVisibleIndex,
        SortOrder = sortOrder == SortedOrder.Ascending ? System.Windows.Forms.SortOrder.Ascending : System.Windows.Forms.SortOrder.Descending,
        SortIndex = sortCol
      };
      // The preferred order of types comes only from a Flex2DDrawing parent; any other parent
      // gives an empty list.
      var typesOrder = ParentOrganizer is Flex2DDrawing ? (ParentOrganizer as Flex2DDrawing).GetPrefferedBOMTableSortTypesOrder() : new List<string>();
      sortComparer.TypesOrder = typesOrder;
      // This second sort covers rows from every source, including the obsolete table and the
      // drawing report, which the CompareRow sort above does not touch.
      stringsTable.Sort(sortComparer);

      // The header is added after sorting so it stays first or last; without a table configuration
      // the grid has no header row.
      if (TableConfigurationUI != null)
      {
        if (TableConfigurationUI.TSettings.HeaderOnBtm)
        {
          stringsTable.Add(cols.GetHeader());
        }
        else
        {
          stringsTable.Insert(0, cols.GetHeader());
        }
      }

      // The grid is indexed [column, row]. With 3 columns, 2 data rows and a top header, the
      // result is string[3,3], and returnTable[1,0] holds the header's second cell.
      string[,] returnTable = new string[nOfCols, stringsTable.Count];
      for (int countRows = 0; countRows < stringsTable.Count; countRows++)
      {
        for (int countCols = 0; countCols < nOfCols; countCols++)
        {
          returnTable[countCols, countRows] = stringsTable[countRows][countCols];
        }
      }

      return returnTable;
    }

    public override string[,] GetTableContent()
    {
      // Uses the live table's columns and its stored sort settings when a BOM renderable exists.
      if (GetRenderable() is R2DBOMTable table)
      {
        var tConfig = table.TableConfigurationUI;
        return GetTableContent(table.BOMTableCols, tConfig.TSettings.SortColumn, tConfig.TSettings.SortOrder);
      }

      new BOMTableCols(true).UpdateCustomPropsList(Drawing);
      // When no BOM renderable exists, this falls back to a default BOM column set, sorted
      // ascending on the first column.
      return GetTableContent(new BOMTableCols(true), 0, SortedOrder.Ascending);
    }
  }
}
