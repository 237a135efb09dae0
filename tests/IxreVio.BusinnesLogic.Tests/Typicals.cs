using IxreVio.Common;
using IxreVio.Excel;
using IxreVio.Excel.Enumerations;
using IxreVio.Excel.Interface;

namespace IxreVio.BusinnesLogic.Tests
{
    /// <summary>
    /// Typical sheets as the add-in lays them out: the block identifier in A1, the page structure in
    /// B..I, representation type and variant in J and K, variables from L on; data from row 2.
    /// </summary>
    public static class Typicals
    {
        public static readonly string[] Header = { "TYPICAL LORDEMEX", "=", "==", "+", "++", "-", "&", "#", "Page", "RT", "Variant", "Voltage", "Name" };

        public class Settings : ITypicalSettings
        {
            public string TypicalWorksheetIdentifier => "TYPICAL";
            public string ProPanelWorksheetIdentifier => "TYPICAL";
            public int FirstUserDataRow => 2;
            public string FirstUserDataColumn => "J";
            public int FirstUserProPanelDataRow => 2;
            public string FirstUserProPanelDataColumn => "J";
            public string MacroDirectory { get; set; }
        }

        public static void Row(IWorksheet sheet, int row, params string[] values)
        {
            for (var column = 0; column < values.Length; column++)
            {
                if (values[column] != null)
                {
                    sheet.Cells[row, column + 1].Value = values[column];
                }
            }
        }

        /// <summary>A workbook with one typical sheet "Motors" holding two motor rows.</summary>
        public static ExcelWorkbook MotorWorkbook()
        {
            var workbook = new ExcelApplication().Add();
            var sheet = workbook.ActiveSheet;
            sheet.Name = "Motors";
            Row(sheet, 1, Header);
            Row(sheet, 2, "Motor", "FA1", null, null, null, null, null, null, "1", "Multi-line <2>", "B", "400V", "M1");
            Row(sheet, 3, "Motor", null, null, null, null, null, null, null, null, null, null, null, "M2");
            return workbook;
        }

        /// <summary>
        /// A typical workbook as its template carries it: the typical property and the very hidden
        /// rules and parameters sheets.
        /// </summary>
        public static ExcelWorkbook MarkedMotorWorkbook()
        {
            var workbook = MotorWorkbook();
            workbook.CustomDocumentProperties.Add("IXREVIO_TYPICAL", false, OfficeDocumentProperties.String, "1");
            foreach (var name in new[] { "wksHidden_RALROVO_Rules_Calc", "wksHidden_RALROVO_Typ_Params" })
            {
                var hidden = workbook.Worksheets.Add();
                hidden.Name = name;
                hidden.Visible = SheetVisibility.SheetVeryHidden;
            }
            return workbook;
        }
    }
}
