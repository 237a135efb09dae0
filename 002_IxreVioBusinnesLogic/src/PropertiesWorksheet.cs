/*
 * Shows the project's user-defined properties on a worksheet and reads them back. A merged header
 * sits on row 2 across B:D, and from row 3 each property has its name in B, "Id_Index" in C and
 * its value in D. DisplayProperties clears the sheet and writes all rows in one block from a 2D
 * array. GetProjectProperties scans down from row 3 until the C cell is empty. _currentRow serves
 * both methods, as a zero-based array row while displaying and as a sheet row while reading, and
 * each method resets it before use.
 */
using Connector;
using IxreVio.Common;
using IxreVio.Excel;
using IxreVio.Excel.Enumerations;
using IxreVio.Excel.Interface;
using log4net;
using System.Collections.Generic;
using System.Reflection;

namespace IxreVio.BusinnesLogic
{
    public class PropertiesWorksheet : IPropertiesWorksheet
    {
        /// <summary>
        /// Set from the constructor; nothing in this class reads it.
        /// </summary>
        public bool Existed { get; set; }

        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const int FirstDataRow = 3;
        /// <summary>
        /// Evaluates to "B2:D2". It is built from the constants, so the header always spans the
        /// name to value columns.
        /// </summary>
        private static readonly string HeaderRange = $"{PropertyNameColumn}2:{PropertyValueColumn}2";

        private const string PropertyNameColumn = "B";
        private const string PropertyIdAndIndexColumn = "C";
        private const string PropertyValueColumn = "D";

        private readonly IWorksheet _worksheet;

        /// <summary>
        /// Shared cursor whose meaning depends on the method using it; see WriteProjectProperty and
        /// GetProjectProperties.
        /// </summary>
        private int _currentRow;

        public PropertiesWorksheet(IWorksheet worksheet, bool existed)
        {
            Existed = existed;

            _worksheet = worksheet;
            _currentRow = FirstDataRow;
        }

        /// <summary>
        /// Displays the given user properties.
        /// </summary>
        /// <param name="properties">Contains the current project user defined properties.</param>
        public void DisplayProperties(List<ProjectProperty> properties)
        {
            if (properties == null)
            {
                return;
            }

            // Removes every value and format left from a previous display before greying the whole
            // sheet.
            _worksheet.Cells.Clear();
            _worksheet.Cells.Interior.ColorIndex = ExcelColorIndex.Grey;

            var headerRange = _worksheet.Range[HeaderRange];
            headerRange.MergeCells = true;
            headerRange.VerticalAlignment = VerticalAlign.SXlCenter;
            headerRange.Value = Localizer.ProjectPropertiesWorksheetName;
            SetHeaderCellStyle(headerRange);

            // For example, 5 properties fill rows 3 to 7. With an empty list, lastRow is 2 and the
            // write and styling below are skipped.
            var lastRow = properties.Count + FirstDataRow - 1;
            var dataRange = new object[properties.Count, 3];

            // Reset to 0 because WriteProjectProperty uses it as the array row index, not as a
            // sheet row.
            _currentRow = 0;
            foreach (var projectProperty in properties)
            {
                WriteProjectProperty(projectProperty, ref dataRange);
            }

            // Skipped when the list is empty, because the range would run from row 3 up to row 2
            // and the array would have no rows.
            if (properties.Count > 0)
            {
                var firstCell = _worksheet.Cells[FirstDataRow, PropertyNameColumn];
                var lastCell = _worksheet.Cells[lastRow, PropertyValueColumn];
                var dataWriteRange = _worksheet.Range[firstCell, lastCell];
                // Text format is set before the write so IDs and values are stored as text and not
                // converted to numbers.
                dataWriteRange.NumberFormat = "@";
                dataWriteRange.Value = dataRange;

                SetStyleToInputCells(lastRow);
            }

            _worksheet.Columns[PropertyNameColumn].AutoFit();
            _worksheet.Columns[PropertyIdAndIndexColumn].AutoFit();
            _worksheet.Columns[PropertyValueColumn].AutoFit();
        }

        /// <summary>
        /// Sets the properties header cell style.
        /// </summary>
        /// <param name="headerRange">The properties header range.</param>
        private static void SetHeaderCellStyle(IExcelRange headerRange)
        {
            headerRange.Interior.ColorIndex = ExcelColorIndex.DeadGreen;
            headerRange.Font.Bold = true;
            headerRange.HorizontalAlignment = HorizontalAlignments.SXlCenter;
            headerRange.Borders[BorderIndexes.ColoredEdgeBottom].ColorIndex = ExcelColorIndex.Black;
            headerRange.Borders[BorderIndexes.ColoredEdgeBottom].LineStyle = LineStyle.Solid;
            headerRange.Borders[BorderIndexes.ColoredEdgeBottom].Weight = BorderWeight.Medium;
            headerRange.Borders[BorderIndexes.ColoredEdgeRight].ColorIndex = ExcelColorIndex.Black;
            headerRange.Borders[BorderIndexes.ColoredEdgeRight].LineStyle = LineStyle.Solid;
            headerRange.Borders[BorderIndexes.ColoredEdgeRight].Weight = BorderWeight.Medium;
            headerRange.Borders[BorderIndexes.ColoredEdgeLeft].ColorIndex = ExcelColorIndex.White;
            headerRange.Borders[BorderIndexes.ColoredEdgeLeft].LineStyle = LineStyle.Solid;
            headerRange.Borders[BorderIndexes.ColoredEdgeLeft].Weight = BorderWeight.Medium;
            headerRange.Borders[BorderIndexes.ColoredEdgeTop].ColorIndex = ExcelColorIndex.White;
            headerRange.Borders[BorderIndexes.ColoredEdgeTop].LineStyle = LineStyle.Solid;
            headerRange.Borders[BorderIndexes.ColoredEdgeTop].Weight = BorderWeight.Medium;
        }

        /// <summary>
        /// Writes the given project property to the worksheet.
        /// </summary>
        /// <param name="projectProperty">The <see cref="projectProperty" />.</param>
        /// <param name="dataRange">The data range.</param>
        private void WriteProjectProperty(ProjectProperty projectProperty, ref object[,] dataRange)
        {
            dataRange[_currentRow, 0] = projectProperty.Name;
            // Id and index are joined with an underscore. For example, Id 10100 and Index 1 give
            // "10100_1", which GetProjectProperties reads back as one id string.
            dataRange[_currentRow, 1] = $"{projectProperty.Id}_{projectProperty.Index}";
            dataRange[_currentRow, 2] = projectProperty.Value;

            _currentRow++;
        }

        /// <summary>
        /// Sets the style to input cells.
        /// </summary>
        /// <param name="lastRow"> The last row where to set the style. </param>
        private void SetStyleToInputCells(int lastRow)
        {
            var firstCell = _worksheet.Cells[FirstDataRow, PropertyIdAndIndexColumn];
            var lastCell = _worksheet.Cells[lastRow, PropertyIdAndIndexColumn];
            SetInputCellStyle(_worksheet.Range[firstCell, lastCell]);

            firstCell = _worksheet.Cells[FirstDataRow, PropertyValueColumn];
            lastCell = _worksheet.Cells[lastRow, PropertyValueColumn];
            SetInputCellStyle(_worksheet.Range[firstCell, lastCell]);
        }

        /// <summary>
        /// Sets the input cell style.
        /// </summary>
        /// <param name="range">The <see cref="range" />.</param>
        private static void SetInputCellStyle(IExcelRange range)
        {
            if (range == null)
            {
                return;
            }
            range.Interior.ColorIndex = ExcelColorIndex.White;
            range.Font.Bold = false;
            range.HorizontalAlignment = HorizontalAlignments.SXlGeneral;
            range.Borders[BorderIndexes.ColoredEdgeBottom].ColorIndex = ExcelColorIndex.None;
            range.Borders[BorderIndexes.ColoredEdgeBottom].LineStyle = LineStyle.Solid;
            range.Borders[BorderIndexes.ColoredEdgeBottom].Weight = BorderWeight.Medium;
            range.Borders[BorderIndexes.ColoredEdgeRight].ColorIndex = ExcelColorIndex.None;
            range.Borders[BorderIndexes.ColoredEdgeRight].LineStyle = LineStyle.Solid;
            range.Borders[BorderIndexes.ColoredEdgeRight].Weight = BorderWeight.Medium;
            range.Borders[BorderIndexes.ColoredEdgeLeft].ColorIndex = ExcelColorIndex.None;
            range.Borders[BorderIndexes.ColoredEdgeLeft].LineStyle = LineStyle.Solid;
            range.Borders[BorderIndexes.ColoredEdgeLeft].Weight = BorderWeight.Medium;
            range.Borders[BorderIndexes.ColoredEdgeTop].ColorIndex = ExcelColorIndex.None;
            range.Borders[BorderIndexes.ColoredEdgeTop].LineStyle = LineStyle.Solid;
            range.Borders[BorderIndexes.ColoredEdgeTop].Weight = BorderWeight.Medium;
        }

        /// <summary>
        /// Gets the localized name of the worksheet.
        /// </summary>
        /// <returns> "Project Properties". </returns>
        public static string GetLocalizedWorksheetName()
        {
            return Localizer.ProjectPropertiesWorksheetName;
        }

        /// <summary>
        /// Activates this instance.
        /// </summary>
        public void Activate()
        {
            _worksheet.Activate();
        }

        /// <summary>
        /// Gets all contained project properties.
        /// </summary>
        /// <returns> Collection of the contained project properties. </returns>
        public List<ProjectProperty> GetProjectProperties()
        {
            // Reading stops at the first empty id cell, so a gap ends the list. When the
            // constructor throws ArgumentException, the error is logged and a null entry is still
            // added, so the list can contain nulls at the position of bad rows.
            var properties = new List<ProjectProperty>();
            _currentRow = FirstDataRow;
            string id = TypicalBlock.GetValue(_worksheet.Cells[_currentRow, PropertyIdAndIndexColumn]);
            while (!string.IsNullOrEmpty(id))
            {
                string name = TypicalBlock.GetValue(_worksheet.Cells[_currentRow, PropertyNameColumn]);
                string value = TypicalBlock.GetValue(_worksheet.Cells[_currentRow, PropertyValueColumn]);
                ProjectProperty property = null;
                try
                {
                    property = new ProjectProperty(name, id, value);
                }
                catch (System.ArgumentException ex)
                {
                    _log.Info(MethodBase.GetCurrentMethod().Name, ex);
                }

                properties.Add(property);

                _currentRow++;
                id = TypicalBlock.GetValue(_worksheet.Cells[_currentRow, PropertyIdAndIndexColumn]);
            }


            return properties;
        }
    }
}
