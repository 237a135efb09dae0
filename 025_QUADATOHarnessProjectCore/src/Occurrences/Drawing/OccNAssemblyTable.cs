/*
 * Builds the text grid for an assembly table on a nailboard or cable drawing and pushes it to the
 * table renderable. Rows come from one of three sources: the nailboard's assembly report, the
 * nailboard's older BOM rows when it has no report, or the drawing's report. They are built with
 * the PartOf and OccName columns forced visible, then sorted through the accessory report
 * comparer. Afterwards those two columns are removed again if the user hid them. The PartOf and
 * OccName values of the sorted rows are kept in the two string lists, and the column visibility
 * flags are restored in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Extensions;
using Core = QUADATO.Harness.Core;
using Graphics = QUADATO.Harness.Graphics;
using Primitives = QUADATO.Harness.Primitives;

namespace QUADATO.Harness.ProjectCore.Occurrences.Drawing
{
    [Common.Persistence.SerializedClass("o2_asstbl")]
    [Common.Uvp.UvpClass("OccNAssemblyTable", "OCC_TYPE.nASSEMBLY_TABLE", "OCC_TYPE.nASSEMBLY_TABLE", "Studio", Common.Uvp.UVPEnvironment.Studio | Common.Uvp.UVPEnvironment.Explorer)]
    [CodeGenAttributes.ApiClass(ApiName = "OccNbAssemblyTable", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [CodeGenAttributes.ApiClass(ApiName = "OccCdAssemblyTable", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Device)]
    [Serializable]
    public class OccNAssemblyTable : OccNBaseMaterialTable
    {
        /// <summary>
        /// Holds the PartOf value of each built row; GetTableContent first fills it in unsorted
        /// order and then replaces it with the sorted values.
        /// </summary>
        [Common.Persistence.Serialized("prtofvals")]
        protected Core.Common.StringList _partOfColumnValues;

        [Common.Persistence.Serialized("namevals")]
        protected Core.Common.StringList _nameColumnValues;

        public OccNAssemblyTable()
        {
        }

        public OccNAssemblyTable(Flex2DDrawing drawing2D)
            : base(drawing2D)
        {
            _type = OCC_TYPE.nASSEMBLY_TABLE;
        }

        public Core.Common.StringList PartOfColumnValues
        {
            get { return _partOfColumnValues; }
            set
            {
                // Copies the incoming items into a fresh list, so later changes to the caller's
                // list do not reach the stored values.
                _partOfColumnValues = new Core.Common.StringList(value.Count);
                _partOfColumnValues.AddRange(value);
            }
        }

        public Core.Common.StringList NameColumnValues
        {
            get { return _nameColumnValues; }
            set
            {
                // Copies into a fresh list, as in PartOfColumnValues.
                _nameColumnValues = new Core.Common.StringList(value.Count);
                _nameColumnValues.AddRange(value);
            }
        }

        [Core.Attributes.Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ColumnsTableEditor", Category = "pgcAdvanced", Name = "pgnColumns", Description = "pgdColumns")]
        [Core.Attributes.ForceRefresh]
        public Graphics.Renderables.Nailboard.AssemblyTableCols AssemblyTableCols
        {
            get
            {
                // Yields null when there is no renderable or it is not an assembly table.
                Graphics.Renderables.Nailboard.R2DAssemblyTable rndr = GetRenderable() as Graphics.Renderables.Nailboard.R2DAssemblyTable;
                return rndr?.AssemblyTableCols;
            }
            set
            {
                Graphics.Renderables.Nailboard.R2DAssemblyTable rndr = GetRenderable() as Graphics.Renderables.Nailboard.R2DAssemblyTable;
                if (rndr != null)
                {
                    Graphics.Renderables.Lib2D.TableSettings tSet = rndr.TableConfigurationUI.TSettings;
                    // The sort column is recomputed from the old and new column sets before the
                    // columns are swapped, because the stored index refers to the old layout.
                    tSet.SortColumn = value.GetNewSortColumn(tSet.SortColumn, rndr.AssemblyTableCols);
                    rndr.AssemblyTableCols = value;
                    // Rebuilds the rows with the new columns and the adjusted sort, so the
                    // displayed rows match the new columns.
                    rndr.RefreshContent(GetTableContent(value, tSet.SortColumn, tSet.SortOrder), GetTableContentData());
                }
                // Runs even when no assembly table renderable exists.
                UpdateDecorations();
            }
        }

        public override Graphics.Renderables.Lib2D.TableColumns TableColumns
        {
            get
            {
                return AssemblyTableCols;
            }
            set
            {
                // A column set of any other type becomes null through the as cast.
                AssemblyTableCols = value as Graphics.Renderables.Nailboard.AssemblyTableCols;
            }
        }

        public override void RebindContent()
        {
            // Any R2DTable renderable is refreshed with the rows from GetTableContent() and the
            // translated assembly table caption; without a renderable nothing happens.
            Graphics.Renderables.Lib2D.R2DTable rndr = GetRenderable() as Graphics.Renderables.Lib2D.R2DTable;
            if (rndr != null)
            {
                rndr.RefreshContent(GetTableContent(), GetTableContentData(), Common.Singleton<Core.Lrs.UserTranslation>.Instance["Nailboard", "AssemblyTableCaption"]);
            }
        }

        protected override string[,] GetTableContent(Graphics.Renderables.Lib2D.TableColumns cols, int sortCol, Graphics.Renderables.Lib2D.SortedOrder sortOrder)
        {
            // Column sets of any other type produce no content.
            if (!(cols is Graphics.Renderables.Nailboard.AssemblyTableCols assemblyColumns))
            {
                return null;
            }

            // The user's visibility for the two special columns is saved here, because the body
            // forces both on while the rows are built.
            bool partOfColumnVisible = assemblyColumns.PartOfColumnVisible;
            bool nameColumnVisible = assemblyColumns.NameColumnVisible;
            try
            {
                // Read while the user's own visibility flags are still in place; the final fill
                // copies this many entries from each row.
                int colsCnt = assemblyColumns.ColsCount();

                List<string[]> tableContent = new List<string[]>();
                List<string> colNames = null;
                // Both columns are forced on so every row carries PartOf and OccName values, which
                // the sorter and the two value lists need even when the user hides them.
                assemblyColumns.NameColumnVisible = true;
                assemblyColumns.PartOfColumnVisible = true;
                (int partOfVisibleColumnIndex, int nameVisibleColumnIndex) = GetNameAndPartOfColumnsVisibleIndices(assemblyColumns);

                // Check configuration
                if (Nailboard != null)
                {
                    // The obsolete BOM rows are used only when the nailboard has no assembly
                    // report.
                    if (Nailboard.AssemblyReport == null && Nailboard.Obsolete_BOMTable != null)
                    {
                        foreach (FlexNailboard.Obsolete_BOMRow r in Nailboard.Obsolete_BOMTable)
                        {
                            tableContent.Add(GetContentRow(r, assemblyColumns));
                        }
                    }

                    if (Nailboard.AssemblyReport != null)
                    {
                        foreach (Report.ReportEntryLight r in Nailboard.AssemblyReport)
                        {
                            tableContent.Add(GetContentRow(r, assemblyColumns));
                        }
                    }
                }
                else
                {
                    // Without a nailboard the rows come from the drawing's assembly report.
                    foreach (Report.ReportEntryLight r in Drawing.AssemblyReport)
                    {
                        tableContent.Add(GetContentRow(r, assemblyColumns));
                    }
                }

                // Names are read in the user's layout, where the sort index is defined; the index
                // is then mapped to the layout the rows were built with.
                var userVisibleCols = assemblyColumns.Where(col => col.Visible &&
                    (col.Name != "PartOf" || partOfColumnVisible) &&
                    (col.Name != "OccName" || nameColumnVisible)).ToList();
                var contentVisibleCols = assemblyColumns.Where(col => col.Visible).ToList();
                colNames = userVisibleCols.Select(col => col.Name).ToList();
                string sortColName = colNames != null && sortCol >= 0 && sortCol < colNames.Count ? colNames[sortCol] : string.Empty;
                // Example: with columns A, PartOf and B, and PartOf hidden by the user, sortCol 1
                // names B in the user layout and maps to index 2 in contentVisibleCols. An out of
                // range sortCol is left unchanged and gives an empty sortColName.
                if (sortCol >= 0 && sortCol < userVisibleCols.Count)
                    sortCol = contentVisibleCols.IndexOf(userVisibleCols[sortCol]);
                // ExtractColumn yields null if an index is negative or a row is too short.
                _partOfColumnValues = ExtractColumn(tableContent, partOfVisibleColumnIndex);
                _nameColumnValues = ExtractColumn(tableContent, nameVisibleColumnIndex);

                // Sorting is delegated to the IAccessoryReportComparer resolved from the
                // container. It receives both the sort column's name and its mapped index, along
                // with the PartOf and OccName positions.
                tableContent = Common.IoC.SimpleIoCContainer.GetInstance<AppCore.Interfaces.IAccessoryReportComparer>(null).SortAccessoryReport(tableContent, sortOrder.ToSortOrder(), sortColName, sortCol, partOfVisibleColumnIndex, nameVisibleColumnIndex, -1);
                Core.Common.StringList tmpNames = Core.Utils.TwoDimensionalStructuresUtils.ExtractColumn(tableContent, nameVisibleColumnIndex);
                Core.Common.StringList tmpPartOf = Core.Utils.TwoDimensionalStructuresUtils.ExtractColumn(tableContent, partOfVisibleColumnIndex);
                // Setting through the properties stores copies of the sorted columns, so the lists
                // line up with the sorted rows.
                NameColumnValues = tmpNames;
                PartOfColumnValues = tmpPartOf;

                int nameColumnIndexToRemove = nameVisibleColumnIndex;
                // Hidden special columns are dropped only after sorting and value extraction,
                // which both need them.
                if (!partOfColumnVisible)
                {
                    tableContent = Core.Utils.TwoDimensionalStructuresUtils.RemoveColumn(tableContent, partOfVisibleColumnIndex);
                    assemblyColumns.PartOfColumnVisible = partOfColumnVisible;
                    // Removing PartOf shifts every later column left, so the OccName index drops
                    // by one when PartOf stood before it; PartOf at 1 and OccName at 3 leave
                    // OccName at 2.
                    if (partOfVisibleColumnIndex >= 0 && partOfVisibleColumnIndex < nameVisibleColumnIndex)
                    {
                        nameColumnIndexToRemove--;
                    }
                }

                if (!nameColumnVisible)
                {
                    tableContent = Core.Utils.TwoDimensionalStructuresUtils.RemoveColumn(tableContent, nameColumnIndexToRemove);
                    assemblyColumns.NameColumnVisible = nameColumnVisible;
                }

                // Header
                if (TableConfigurationUI != null)
                {
                    // The header goes after the last row when HeaderOnBtm is set, otherwise before
                    // the first; with no table configuration no header row is added.
                    if (TableConfigurationUI.TSettings.HeaderOnBtm)
                    {
                        tableContent.Add(assemblyColumns.GetHeader());
                    }
                    else
                    {
                        tableContent.Insert(0, cols.GetHeader());
                    }
                }

                // Fill result table 
                string[,] rowsCols = new string[colsCnt, tableContent.Count];
                // The grid is indexed [column, row], so rows are transposed into it; each row
                // needs at least colsCnt entries.
                for (int row = 0; row < tableContent.Count; row++)
                {
                    for (int c = 0; c < colsCnt; c++)
                        rowsCols[c, row] = tableContent[row][c];
                }

                return rowsCols;
            }
            finally
            {
                // Restored even when building throws, so the forced visibility does not stay on
                // the column set.
                assemblyColumns.PartOfColumnVisible = partOfColumnVisible;
                assemblyColumns.NameColumnVisible = nameColumnVisible;
            }
        }

        public override string[,] GetTableContent()
        {
            Graphics.Renderables.Lib2D.TableConfiguration tabConfigUI;
            // With an assembly table renderable, its own columns and sort settings are used.
            if (GetRenderable() is Graphics.Renderables.Nailboard.R2DAssemblyTable rndr)
            {
                tabConfigUI = rndr.TableConfigurationUI;
                return GetTableContent(rndr.AssemblyTableCols, tabConfigUI.TSettings.SortColumn, tabConfigUI.TSettings.SortOrder);
            }
            // Without one, a fresh column set with custom properties from the drawing is used, and
            // rows are sorted by the first column in ascending order.
            Graphics.Renderables.Nailboard.AssemblyTableCols cols = new Graphics.Renderables.Nailboard.AssemblyTableCols(true);
            cols.UpdateCustomPropsList(Drawing);
            return GetTableContent(cols, 0, Graphics.Renderables.Lib2D.SortedOrder.Ascending);
        }

        protected override DisplayConfigurations.Nailboard.SettingItems.TableDisplayConfigurationSettings GetProperDisplayConfiguration(DisplayConfiguration displayConfiguration)
        {
            return displayConfiguration.AssemblyTable;
        }


        /// <summary>
        /// Returns the positions of PartOf and OccName counted among visible columns only, or -1
        /// for one that is absent or hidden. For example, A visible, B hidden, PartOf visible and
        /// OccName visible give (1, 2).
        /// </summary>
        private (int PartOfVisibleColumnIndex, int NameVisibleColumnIndex) GetNameAndPartOfColumnsVisibleIndices(Graphics.Renderables.Nailboard.AssemblyTableCols assemblyColumns)
        {
            int visibleColumnsCounter = 0;
            (int PartOfVisibleColumnIndex, int NameVisibleColumnIndex) indices = (-1, -1);

            for (int i = 0; i < assemblyColumns.Count; i++)
            {
                // we count only visible and we need to know both "PartOf" and "OccName" indices
                if (assemblyColumns[i].Visible && assemblyColumns[i].Name == "PartOf")
                {
                    indices.PartOfVisibleColumnIndex = visibleColumnsCounter;
                }
                if (assemblyColumns[i].Visible && assemblyColumns[i].Name == "OccName")
                {
                    indices.NameVisibleColumnIndex = visibleColumnsCounter;
                }

                // Returns as soon as both are found, before the counter moves past the current
                // column.
                if (indices.PartOfVisibleColumnIndex >= 0 && indices.NameVisibleColumnIndex >= 0)
                    return indices;

                // visible index is increased only when we find another visible column
                if (assemblyColumns[i].Visible)
                {
                    visibleColumnsCounter++;
                }
            }
            return indices;
        }

        /// <summary>
        /// Returns the value at columnIndex from every row, in row order; an empty table gives an
        /// empty list.
        /// </summary>
        private Core.Common.StringList ExtractColumn(List<string[]> tableContent, int columnIndex)
        {
            if (columnIndex >= 0 && tableContent.All(row => row.Length > columnIndex))
                return tableContent.Select(row => row[columnIndex]).ToStringList();

            // After the failure is reported, null is returned.
            if (columnIndex < 0)
            {
                Common.RedPillMod.Fail("john.doe", $"Invalid index of {"PartOf"} column ({columnIndex}).", false);
            }
            else
            {
                Common.RedPillMod.Fail("john.doe", "Can not extract PartOf column from accessory table content, some row does not have enough items (index is greater than the row).", false);
            }
            return null;
        }
    }
}
