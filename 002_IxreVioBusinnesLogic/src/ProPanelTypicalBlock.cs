/*
 * Builds one macro's row on a ProPanel typical worksheet: dropdowns for representation type and
 * variant, placement option cells, paired rail columns, mounting point columns and finally the
 * variable columns. AddMacroRowWithColoring runs the steps in a fixed order inside a disposable UI
 * scope. Rails and points are gathered from every variant of the macro's representation type and
 * deduplicated by name, so the row gets columns for all variants. The cells of rails and points
 * that the current variant lacks are then shaded disabled green. Existing columns are reused where
 * the sheet already has a matching marker or header name; otherwise new ones come from
 * FindEmptyColumnInHeader. The shading step runs after the inserts because it reads back the
 * rail-name comments they write.
 */
using Connector.Data;
using IxreVio.BusinnesLogic.Commons;
using IxreVio.BusinnesLogic.ProPanel;
using IxreVio.Excel;
using IxreVio.Excel.Enumerations;
using IxreVio.Excel.Interface;
using IxreVio.Resources;
using log4net;
using log4net.Repository.Hierarchy;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace IxreVio.BusinnesLogic
{
    /// <summary>
    /// Typical block for ProPanel macros; the column layout comes from Consts and the header and
    /// row cells are written directly through the inherited Worksheet.
    /// </summary>
    public class ProPanelTypicalBlock : TypicalBlock
    {
        /// <summary>
        /// 1-based worksheet column indexes. The nine placement options fill columns 6 to 14, which
        /// is why user data starts at 15.
        /// </summary>
        public class Consts
        {
            public const int LayoutNameColumn = 2;

            public const int LayoutDescriptionColumn = 3;

            public const int RepresentationTypeColumn = 4;

            public const int VariantColumn = 5;

            public const int FirstPlacementOptionColumn = 6;

            public const int FirstUserDataColumn = 15;
        }

        /// <summary>
        /// Marks header cells as placeable function or placeable part. It is bound to the same
        /// worksheet in the constructor.
        /// </summary>
        readonly ProPanelTypicalMarking _typicalMarking;

        readonly ILog _logger = LogManager.GetLogger(typeof(ProPanelTypicalBlock));

        public ProPanelTypicalBlock(TypicalWorksheet typicalWorksheet, int row) : base(typicalWorksheet, row)
        {
            _typicalMarking = new ProPanelTypicalMarking(typicalWorksheet.Worksheet);
        }

        /// <summary>
        /// The using block disposes the disabler even if a step throws. The current variant is
        /// looked up before the mounting points are inserted, but it is only used by the shading
        /// step after them.
        /// </summary>
        public override void AddMacroRowWithColoring(int macroRow, DisplayMacroData displayMacroData)
        {
            using (new ExcelUserInterfaceDisabler(Worksheet.Application))
            {
                TypicalWorksheet.SetMacroCellStyle(Worksheet.Cells[macroRow, 1], displayMacroData);

                FillSpecialColumns(macroRow, displayMacroData);

                // All variants, not just the current one, so a row always has columns for every
                // rail and point the representation type can use.
                var proPanel3DData = CollectProPanelDataFromAllVariants(displayMacroData);
                InsertPlacementOptions(macroRow);
                InsertMountingRailsAsBlocks(proPanel3DData.MountingRails, macroRow);
                var currentMacroVariant = GetCurrentMacroVariant(displayMacroData);
                InsertMountingPoints(proPanel3DData.MountingPoints, macroRow);
                ColorRailsAndMountingPointsColumnForCurrentVariant(currentMacroVariant, macroRow);

                InsertVariablesEx(displayMacroData, macroRow);
            }
        }

        /// <summary>
        /// Looks up the representation type by its enum name in the provider's name list and uses
        /// that index into RepresentationTypes. This assumes both lists share one order. The
        /// variant is the one whose GetAsInt equals VariantAsEnum.
        /// </summary>
        MacroVariant GetCurrentMacroVariant(DisplayMacroData displayMacroData)
        {
            IMacroDataProvider macroDataProvider = displayMacroData.MacroDataProvider;

            string soughtTypeName = displayMacroData.RepresentationTypeAsEnum.ToString();
            var representationTypesNames = macroDataProvider.GetRepresentationTypeNames();

            int representationTypeIndex = representationTypesNames.IndexOf(soughtTypeName);
            return macroDataProvider.RepresentationTypes[representationTypeIndex].Variants.Find(x => x.GetAsInt() == displayMacroData.VariantAsEnum);
        }

        /// <summary>
        /// Merges rails and points over all variants and keeps the first object seen for each name.
        /// For example, variant 0 has rails A and B and variant 1 has B and C; the result is A, B,
        /// C, with B taken from variant 0. The name comparison is ordinal and case-sensitive.
        /// </summary>
        public static ProPanel3DData CollectProPanelDataFromAllVariants(DisplayMacroData displayMacroData)
        {
            IMacroDataProvider macroDataProvider = displayMacroData.MacroDataProvider;
            ProPanel3DData collectedProPanel3DData = new ProPanel3DData();
            string soughtTypeName = displayMacroData.RepresentationTypeAsEnum.ToString();
            var representationTypes = macroDataProvider.GetRepresentationTypeNames();

            int representationTypeIndex = representationTypes.IndexOf(soughtTypeName);
            var currentRepresentationType = macroDataProvider.RepresentationTypes[representationTypeIndex];

            foreach (var macroVariant in currentRepresentationType.Variants)
            {
                // Indexes Variants by each variant's GetAsInt value, so it relies on that value
                // equalling the variant's position in the list.
                var proPanel3DData = currentRepresentationType.Variants[macroVariant.GetAsInt()].GetProPanelData();

                foreach (var mountingRail3D in proPanel3DData.MountingRails)
                {
                    bool shouldAdd = true;
                    foreach (var collectedMountingRail3D in collectedProPanel3DData.MountingRails)
                    {
                        if (collectedMountingRail3D.Name.Equals(mountingRail3D.Name))
                        {
                            shouldAdd = false;
                            break;
                        }
                    }
                    if (shouldAdd)
                        collectedProPanel3DData.MountingRails.Add(mountingRail3D);
                }

                foreach (var mountingPoint3D in proPanel3DData.MountingPoints)
                {
                    bool shouldAdd = true;
                    foreach (var collectedMountingPoint3D in collectedProPanel3DData.MountingPoints)
                    {
                        if (collectedMountingPoint3D.Name.Equals(mountingPoint3D.Name))
                        {
                            shouldAdd = false;
                            break;
                        }
                    }

                    if (shouldAdd)
                        collectedProPanel3DData.MountingPoints.Add(mountingPoint3D);
                }

            }

            return collectedProPanel3DData;
        }

        /// <summary>
        /// Shades only cells whose rail or point is absent from the given variant. Cells that match
        /// are left as the insert steps formatted them.
        /// </summary>
        private void ColorRailsAndMountingPointsColumnForCurrentVariant(MacroVariant macroVariant, int macroRow)
        {
            var proPanelCellsCollector = new ProPanelCellsCollector(Worksheet);

            var allMountingRailColumns = proPanelCellsCollector.FindColumnsWithMountingRailMarkers();
            var macroMountingRails = macroVariant.GetMountigRails();

            foreach (var mountingRail in allMountingRailColumns)
            {
                // A rail takes two columns. The marker is on the placeable-function column, and
                // the next column holds the rail name as a cell comment. Matching reads that
                // comment, so a cell without a comment counts as an unused rail.
                var currentCell = Worksheet.Cells[macroRow, mountingRail + 1];
                var railNameComment = currentCell.Comment?.Text;
                var macroMountingRail = railNameComment == null ? null : macroMountingRails.Find(x => x.Name == railNameComment);
                if (macroMountingRail == null)
                {
                    currentCell.Interior.ColorIndex = ExcelColorIndex.DisabledGreen;
                    Worksheet.Cells[macroRow, mountingRail].Interior.ColorIndex = ExcelColorIndex.DisabledGreen;
                }
            }

            var allMountingPointColumns = proPanelCellsCollector.FindColumnsWithMountingPointMarkers();
            var macroMountingPoints = macroVariant.GetMountigPoints();

            foreach (var mountingPoint in allMountingPointColumns)
            {
                var currentCell = Worksheet.Cells[macroRow, mountingPoint];
                // Point names are read from row 1 of each marked column and compared by substring.
                // Any variant point whose name occurs anywhere in that header text counts as
                // present.
                var moutingPointName = Worksheet.Cells[1, mountingPoint];
                var macroMountingPoint = macroMountingPoints.Find(x => moutingPointName.Text.Contains(x.Name));
                if (macroMountingPoint == null)
                {
                    currentCell.Interior.ColorIndex = ExcelColorIndex.DisabledGreen;
                }
            }
        }

        /// <summary>
        /// The n-th rail (1-based) reuses the n-th marked rail column and the column after it.
        /// Matching is by position, not by name. Extra rails take a fresh pair at the first empty
        /// header column. For example, with markers at 20 and 22 and three rails, the rails use
        /// 20/21, 22/23 and then the empty column c and c+1. The validity check runs once, on the
        /// first empty column only.
        /// </summary>
        private void InsertMountingRailsAsBlocks(List<MountingRail3D> mountingRails, int macroRow)
        {
            int column = FindEmptyColumnInHeader();
            if (!ColumnIsValid(column))
            {
                _logger.Info("Mounting rail column is invalid");
                return;
            }

            var proPanelCellsCollector = new ProPanelCellsCollector(Worksheet);
            var allMountingRailColumns = proPanelCellsCollector.FindColumnsWithMountingRailMarkers();

            int index = 1;
            foreach (var mountingRail3D in mountingRails)
            {
                // The post-increment makes the placeable-function column c and the rail-name
                // column c+1 when no existing pair is reused.
                int placeableFunctionColumn = column++;
                var nextMountingRailColumn = column;

                var usedStringFormat = string.Format(Strings.PlaceableFunctions, index);

                if (allMountingRailColumns.Count >= index)
                {
                    var mountingRailColumn = allMountingRailColumns[index - 1];
                    placeableFunctionColumn = mountingRailColumn;
                    nextMountingRailColumn = mountingRailColumn + 1;
                }

                InsertPlaceableFunctions(usedStringFormat, placeableFunctionColumn, macroRow);
                InsertRailName(mountingRail3D.Name, index, nextMountingRailColumn, macroRow);

                // The border range spans from the header row down to the macro row across both
                // columns of the pair. A bottom edge and an inner vertical line frame the two
                // columns as one block.
                var border = Worksheet.Cells[HeaderRow, placeableFunctionColumn];
                var endRange = Worksheet.Cells[macroRow, nextMountingRailColumn];
                var range = Worksheet.Range[border, endRange];

                range.Borders[BorderIndexes.ColoredEdgeBottom].LineStyle = LineStyle.Solid;
                range.Borders[BorderIndexes.ColoredEdgeBottom].ColorIndex = -4105;
                range.Borders[BorderIndexes.ColoredEdgeBottom].Weight = BorderWeight.xlThin;

                range.Borders[BorderIndexes.ColoredInnerEdgeVerctical].LineStyle = LineStyle.Solid;
                range.Borders[BorderIndexes.ColoredInnerEdgeVerctical].ColorIndex = -4105;
                range.Borders[BorderIndexes.ColoredInnerEdgeVerctical].Weight = BorderWeight.xlThin;

                // The next empty column is queried again because the header cells just written are
                // no longer empty.
                column = FindEmptyColumnInHeader();
                index++;
            }
        }

        /// <summary>
        /// The header gets the placeable-function marker. The row cell is coloured but left blank,
        /// and any existing text in it is kept.
        /// </summary>
        private void InsertPlaceableFunctions(string headerNameFormat, int column, int macroRow)
        {
            FormatHeaderCellAsText(HeaderRow, column, headerNameFormat, ExcelColorIndex.LightGreen, ExcelColorIndex.DeadGreen);
            _typicalMarking.MarkCellAsPlaceableFunction(HeaderRow, column);
            FormatCellAsText(macroRow, column, string.Empty, ExcelColorIndex.LightGreen);
        }

        /// <summary>
        /// The row cell only receives the name if it is empty, but the comment is always replaced
        /// with the current name. The shading step matches rails by this comment, not by the
        /// visible text.
        /// </summary>
        private void InsertRailName(string railName, int railsCounter, int column, int macroRow)
        {
            var railNameHeader = String.Format(Strings.RailNameVisible, railsCounter);
            FormatHeaderCellAsText(HeaderRow, column, railNameHeader, ExcelColorIndex.LightGreen);
            FormatCellAsText(macroRow, column, railName, ExcelColorIndex.LightGreen);
            WriteTextAsComment(macroRow, column, railName);
        }

        /// <summary>
        /// Each point reuses the marked column whose parsed header name equals the point's name;
        /// otherwise it takes the next empty header column. The header text is rewritten either
        /// way, so the coordinates in it stay current. The decimal separator is logged because the
        /// "F" coordinates in the header follow the current culture.
        /// </summary>
        private void InsertMountingPoints(List<MountingPoint3D> mountingPoint3Ds, int macroRow)
        {
            _logger.Info($"Mounting point header culture separator: '{NumberFormatInfo.CurrentInfo.NumberDecimalSeparator}'");
            int column;
            var proPanelCellsCollector = new ProPanelCellsCollector(Worksheet);
            var mountingPointColumns = proPanelCellsCollector.FindColumnsWithMountingPointMarkers();

            column = FindEmptyColumnInHeader();
            if (!ColumnIsValid(column))
            {
                _logger.Info("Mounting point column is invalid");
                return;
            }

            foreach (var mountingPoint3D in mountingPoint3Ds)
            {
                string headerName = CreateMountingPointHeaderName(mountingPoint3D);

                if (mountingPointColumns.Count > 0)
                {
                    int existingMountingPointColumn = FindIfMountingPointAlreadyExist(mountingPoint3D, mountingPointColumns);
                    if (existingMountingPointColumn != 0)
                    {
                        column = existingMountingPointColumn;
                    }
                }

                FormatHeaderCellAsText(HeaderRow, column, headerName, ExcelColorIndex.Rosa);
                _typicalMarking.MarkCellAsPlaceablePart(HeaderRow, column);
                FormatCellAsText(macroRow, column, string.Empty, ExcelColorIndex.Rosa);

                column = FindEmptyColumnInHeader();
            }
        }

        /// <summary>
        /// Returns 0 when no header matches. Column indexes are 1-based, so 0 cannot be a real
        /// column. Parse exceptions from a malformed header propagate to the caller.
        /// </summary>
        private int FindIfMountingPointAlreadyExist(MountingPoint3D mountingPoint3D, List<int> mountingPointColumns)
        {
            int result = 0;

            foreach (var column in mountingPointColumns)
            {
                var colName = GetValue(Worksheet.Cells, HeaderRow, column);
                var existingMountingPointName = ParseMountingPointNameFromHeaderText(colName);
                if (mountingPoint3D.Name == existingMountingPointName)
                {
                    result = column;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// For a point MP1 at (12.5, 0, 3), the text is "[MP1 x=12.50/y=0.00/z=3.00] " followed by
        /// the localized suffix, with the current culture's separator and decimal digits.
        /// ParseMountingPointNameFromHeaderText depends on this "[name x=" prefix.
        /// </summary>
        private string CreateMountingPointHeaderName(MountingPoint3D mountingPoint3D)
        {
            var headerNameBuilder = new StringBuilder();
            headerNameBuilder.Append("[");
            headerNameBuilder.Append(mountingPoint3D.Name);
            headerNameBuilder.Append(" x=");
            headerNameBuilder.Append(mountingPoint3D.X.ToString("F"));
            headerNameBuilder.Append("/y=");
            headerNameBuilder.Append(mountingPoint3D.Y.ToString("F"));
            headerNameBuilder.Append("/z=");
            headerNameBuilder.Append(mountingPoint3D.Z.ToString("F"));
            headerNameBuilder.Append("] ");
            headerNameBuilder.Append(Strings.MountingPointPlaceablePartName);

            return headerNameBuilder.ToString();
        }


        /// <summary>
        /// Takes the text between the first character and the first " x=". For "[MP1 x=1.00/...",
        /// IndexOf gives 4 and Substring(1, 3) gives "MP1". If " x=" is missing, IndexOf is -1 and
        /// Substring throws, which is rethrown as MountingPointNameParsedException. Null, empty or
        /// "[ x=..." headers give an empty name and MountingPointNameException.
        /// </summary>
        public static string ParseMountingPointNameFromHeaderText(string headerText)
        {
            var name = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(headerText))
                {
                    var xCoordinateStringBegin = headerText.IndexOf(" x=");
                    name = headerText.Substring(1, xCoordinateStringBegin - 1);
                }
            }
            catch (Exception)
            {
                throw new MountingPointNameParsedException(string.Format(Strings.MountingPointNameParseFailed, headerText));
            }

            if (string.IsNullOrEmpty(name))
            {
                throw new MountingPointNameException(string.Format(Strings.MountingPointNameIsEmpty, headerText));
            }
            return name;
        }

        /// <summary>
        /// Validation is added to the columns that InsertVariables reports, and then the row is
        /// styled so the user-selected variables can be told apart.
        /// </summary>
        void InsertVariablesEx(DisplayMacroData displayMacroData, int macroRow)
        {
            List<TypicalVariable> insertedColumns = InsertVariables(displayMacroData.VariablesEx);

            AddValidationForVariables(displayMacroData, macroRow, insertedColumns);

            List<string> userVariables = displayMacroData.GetSelectedVariableNames();
            TypicalWorksheet.SetRowCellStyle(macroRow, HeaderRow, insertedColumns, userVariables);
        }

        private void InsertPlacementOptions(int macroRow)
        {
            var placementOptionsDefinitions = LoadPlacementOptionsDefinitions();

            foreach (var placementOption in placementOptionsDefinitions)
            {
                InsertOption(placementOption, macroRow);
            }
        }

        /// <summary>
        /// The cell is always coloured, but a non-empty cell is left untouched so user edits
        /// survive a re-insert. An option with a choice list gets text format, a dropdown and the
        /// default passed through TextReplacer. An option without a list receives the raw default.
        /// </summary>
        private void InsertOption(IPlacementOption placementOption, int macroRow)
        {
            var placementCell = Worksheet.Cells[macroRow, placementOption.Column];
            placementCell.Interior.ColorIndex = ExcelColorIndex.LightOrange;

            if (!string.IsNullOrEmpty(placementCell.Text))
            {
                return;
            }

            if (placementOption.Options.Count > 0)
            {
                placementCell.NumberFormat = "@";
                CellWithValidation cellWithValidation = new CellWithValidation(placementCell, placementOption.Options);
                cellWithValidation.AddDataValidationList();
                cellWithValidation.SetValue(TextReplacer.ReplaceCommaWithSingleLowerQuoteChar(placementOption.Default, true));
            }
            else
            {
                placementCell.Value = placementOption.Default;
            }
        }

        /// <summary>
        /// The column numbers 6 to 14 must stay in line with Consts.FirstPlacementOptionColumn and
        /// FirstUserDataColumn. A new list is built on each call.
        /// </summary>
        public static List<IPlacementOption> LoadPlacementOptionsDefinitions()
        {
            return new List<IPlacementOption>
            {
                PlacementOptionsFactory.Build(PlacementOptionsFactory.PlacementOptionsEnum.RotationAngle, 6),
                PlacementOptionsFactory.Build(PlacementOptionsFactory.PlacementOptionsEnum.Handle, 7),
                PlacementOptionsFactory.Build(PlacementOptionsFactory.PlacementOptionsEnum.ConsiderMountingClearanceInOffset, 8),
                PlacementOptionsFactory.Build(PlacementOptionsFactory.PlacementOptionsEnum.OffsetX, 9),
                PlacementOptionsFactory.Build(PlacementOptionsFactory.PlacementOptionsEnum.OffsetY, 10),
                PlacementOptionsFactory.Build(PlacementOptionsFactory.PlacementOptionsEnum.Spacing, 11),
                PlacementOptionsFactory.Build(PlacementOptionsFactory.PlacementOptionsEnum.PlacingMode, 12),
                PlacementOptionsFactory.Build(PlacementOptionsFactory.PlacementOptionsEnum.IncludeMountingClearance, 13),
                PlacementOptionsFactory.Build(PlacementOptionsFactory.PlacementOptionsEnum.MountingClearanceValue, 14),
            };
        }

        protected override int GetFirstUserDataColumnConst()
        {
            return Consts.FirstUserDataColumn;
        }

        /// <summary>
        /// Unlike the constant above, this comes from the worksheet's typical settings.
        /// </summary>
        protected override string GetFirstUserDataColumnAsString()
        {
            return TypicalWorksheet.TypicalSettings.FirstUserProPanelDataColumn;
        }

        protected override int GetFirstUserDataRow()
        {
            return TypicalWorksheet.TypicalSettings.FirstUserProPanelDataRow;
        }

        /// <summary>
        /// The representation type dropdown offers only the macro's own type. The variant dropdown
        /// lists all short variant names for that type, and ForceSetValue sets the current
        /// selection.
        /// </summary>
        protected override void FillSpecialColumns(int row, DisplayMacroData displayMacroData)
        {
            var rtCell = Worksheet.Cells[row, Consts.RepresentationTypeColumn];
            var representationTypes = new List<string>() { displayMacroData.RepresentationType };
            var selectedRepresentationType = displayMacroData.RepresentationType;
            AddValidationToCell(rtCell, representationTypes, selectedRepresentationType);

            var variantCell = Worksheet.Cells[row, Consts.VariantColumn];
            var variants = displayMacroData.GetVariantsAsShortNames(displayMacroData.RepresentationType);
            var selectedVariant = displayMacroData.GetSelectedVariant();
            AddValidationToCell(variantCell, variants, selectedVariant);
        }

        private void AddValidationToCell(IExcelRange cell, List<string> validationListItems, string selectedValue)
        {
            var data = new CellWithValidation(cell, validationListItems);
            data.AddDataValidationList();
            data.ForceSetValue(selectedValue);
        }

        private void FormatHeaderCellAsText(int row, int column, string text, int interiorColor)
        {
            FormatHeaderCellAsText(row, column, text, interiorColor, ExcelColorIndex.Black);

        }

        /// <summary>
        /// Header cells are always overwritten with text rotated 90 degrees, bold and centred.
        /// </summary>
        private void FormatHeaderCellAsText(int row, int column, string text, int interiorColor, int fontColor)
        {
            var cell = Worksheet.Cells[row, column];
            cell.NumberFormat = "@";
            cell.Orientation = 90;
            cell.HorizontalAlignment = HorizontalAlignments.SXlCenter;
            cell.Interior.ColorIndex = interiorColor;
            cell.Font.Bold = true;
            cell.Font.ColorIndex = fontColor;
            cell.Value = text;
        }

        /// <summary>
        /// Text is written only when it is non-empty and the cell is still empty. Repeated runs
        /// therefore restyle the cell but never replace an existing value.
        /// </summary>
        private void FormatCellAsText(int row, int column, string text, int interiorColor)
        {
            var cell = Worksheet.Cells[row, column];
            cell.NumberFormat = "@";
            cell.HorizontalAlignment = HorizontalAlignments.SXlCenter;
            cell.Interior.ColorIndex = interiorColor;
            if (!string.IsNullOrEmpty(text) && string.IsNullOrEmpty(cell.Text))
            {
                cell.Value = text;
            }
        }

        /// <summary>
        /// Clearing first makes repeated runs replace the comment rather than add one to a cell
        /// that already has a comment.
        /// </summary>
        private void WriteTextAsComment(int row, int column, string text)
        {
            var cell = Worksheet.Cells[row, column];
            if (cell != null)
            {
                cell.ClearComments();
                cell.AddComment(text);
            }
        }


        public override int GetRtColumn()
        {
            return Consts.RepresentationTypeColumn;
        }

        public override int GetVariantColumn()
        {
            return Consts.VariantColumn;
        }
    }
}
