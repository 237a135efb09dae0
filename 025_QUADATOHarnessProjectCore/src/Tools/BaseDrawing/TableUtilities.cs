/*
 * Adjusts drawing tables from display settings and sorts table data. SetTableConfiguration copies
 * flags and cloned line and text styles into a clone of the table's UI configuration. It then
 * replaces the columns with a configured clone and applies sorting. Sorting picks the first column
 * setting that requests an order, finds its position among visible columns, and passes it to the
 * 2D renderable. SortRowsAndContentData reorders string rows and their parallel content rows
 * together.
 */
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using System.Linq;
using static QUADATO.Harness.Graphics.Renderables.Lib2D.TableConfiguration;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Tools.BaseDrawing
{
    /// <summary>
    /// Provides Table-related utility functionalities such as filling a table via CableWithConnections list, or updating a table content line color
    /// </summary>
    public static class TableUtilities
    {
        public static void SetSorting(this IDrawingTableOccurrence table, TableDisplayConfigurationSettings tableSettings)
        {
            var colName = table.GetSortColumnName(tableSettings);

            if (colName.IsNullOrEmpty())
                return;

            // The index counts only visible columns. For example, a sort column that is third
            // overall but follows one hidden column gets index 1. If the column is not found, the
            // index is -1 and nothing is set.
            var sortColIdx = table.TableColumns.Where((col) => col.Visible).ToList().FindIndex((col) => col.Name == colName);

            if (sortColIdx >= 0)
                table.SetSorting(sortColIdx, tableSettings.TableColumnSettings.SortOrder);
        }

        public static void SetTableConfiguration(this IDrawingTableOccurrence table, TableDisplayConfigurationSettings tableSettings)
        {
            var tableConfig = table.TableConfigurationUI.Clone();
            tableConfig.TSettings.AutoSizeText = tableSettings.Autosize;
            tableConfig.TSettings.UseHeader = tableSettings.UseHeader;
            tableConfig.TSettings.UseNote = tableSettings.UseNote;
            tableConfig.TSettings.UseCaption = tableSettings.UseTitle;
            tableConfig.TSettings.HeaderOnBtm = tableSettings.HeaderOnBottom;
            tableConfig.TSettings.AutoFit = tableSettings.AutoFit;

            tableConfig.TSettings.BorderLines = tableSettings.BorderLine.Clone();
            tableConfig.TSettings.InnerLines = tableSettings.GridLine.Clone();

            tableConfig.TSettings.CaptionText = tableSettings.TitleText.Clone();
            tableConfig.TSettings.HeaderText = tableSettings.HeaderText.Clone();
            tableConfig.TSettings.NoteText = tableSettings.NoteText.Clone();
            tableConfig.TSettings.InnerText = tableSettings.ContentText.Clone();

            table.TableConfigurationUI = tableConfig;

            // The columns are assigned before SetSorting because SetSorting reads
            // table.TableColumns to find the visible sort column.
            var tc = table.TableColumns.Clone();
            tc.InitiateFromTableColumnSettings(tableSettings.TableColumnSettings);
            table.TableColumns = tc;

            table.SetSorting(tableSettings);

            table.TableColumns = tc;
        }


        public static void SetSorting(this IDrawingTableOccurrence table, int sortColIdx, SortedOrder sortOrder)
        {
            var staticTable = table.GetRenderable() as R2DTable;
            var tContent = table.TableConfigurationUI.TContent;

            // Sorting is applied only when the table's renderable is an R2DTable; otherwise the
            // call does nothing.
            staticTable?.SetSorting(sortColIdx, sortOrder);
        }

        public static string GetBOMColumnLrsed(string columnName)
        {
            var cols = new BOMTableCols(true);
            var header = cols.GetHeader(false);
            // The index is found by column Name, and the returned entry is taken from the header
            // list at that same position. An unknown name returns an empty string.
            var colIndx = cols.FindIndex((bomCol) => bomCol.Name == columnName);

            if (colIndx < 0)
                return string.Empty;

            return header[colIndx];
        }

        public static Tuple<List<string[]>, object[,]> SortRowsAndContentData(List<string[]> rows, object[,] contentData, int sortCol, SortedOrder sortOrder)
        {
            // The row list and the first dimension of the content array must match. If they don't,
            // or there are no rows, both inputs are returned unsorted.
            if (rows.Count != contentData.GetLength(0) || rows.Count == 0)
                return new Tuple<List<string[]>, object[,]>(rows, contentData);

            var newRows = new List<string[]>();
            var oldRowElmCount = rows[0].Length;

            for (int index = 0, rawsCount = rows.Count; index < rawsCount; index++)
            {
                // Each row copy gets one extra cell holding its original index, so the content
                // rows can follow the sorted order.
                var rowDataIndex = index; // store old index (a new element will be added to keep track of the index)
                var newRow = new string[oldRowElmCount + 1];

                for (int i = 0; i < oldRowElmCount; i++)
                    newRow[i] = rows[index][i];

                // A null first content cell is replaced with a placeholder Pattern, and this
                // change is written into the caller's array.
                if (contentData[index, 0] == null)
                    contentData[index, 0] = new Pattern("tempName");

                newRow[oldRowElmCount] = rowDataIndex.ToString();// keep old index
                newRows.Add(newRow);
            }

            // sort rows and move old idxes also 
            newRows.Sort(new CompareRow(sortCol, sortOrder));

            // For example, rows [b],[a] become [b,0],[a,1]. Sorting ascending on column 0 gives
            // [a,1],[b,0]. The index cell is then dropped, and content row 1 becomes new row 0.
            var colsindx = oldRowElmCount;

            var sortedRows = new List<string[]>();
            var data = new object[contentData.GetLength(0), contentData.GetLength(1)];

            for (int i = 0, rawsCount = rows.Count; i < rawsCount; i++)
            {
                var newRow = new string[colsindx];
                for (int k = 0; k < colsindx; k++)
                    newRow[k] = newRows[i][k];

                sortedRows.Add(newRow);

                // The index stored in the extra cell selects which original content row is copied
                // into position i.
                var oldIndex = int.Parse(newRows[i][colsindx]);
                for (int k = 0, colCount = contentData.GetLength(1); k < colCount; k++)
                    data[i, k] = contentData[oldIndex, k];
            }

            return new Tuple<List<string[]>, object[,]>(sortedRows, data);
        }

        private static string GetSortColumnName(this IDrawingTableOccurrence table, TableDisplayConfigurationSettings tableSettings)
        {
            // The first column setting whose Value2 is not SORT_NONE decides the sort column. If
            // every column is SORT_NONE, an empty name is returned and SetSorting does nothing.
            var tableCol = tableSettings.TableColumnSettings.FirstOrDefault((collSetts) => collSetts.Value2 != (StringBoolStringTriple.SORT_NONE));

            if (tableCol != null)
                return tableCol.Text;

            return string.Empty;
        }
    }
}
