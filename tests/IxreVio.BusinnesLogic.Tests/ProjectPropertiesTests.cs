/*
 * Checks the round trip between a project file and the properties sheet:
 * ReadAndWriteToPropertiesWorksheet fills the sheet from the file, Write puts edited values back
 * into the file, and a missing project throws ApplicationException naming the file.
 */
using System.IO;
using System.Linq;
using IxreVio.BusinnesLogic.ManageProjectProperties;
using IxreVio.Excel;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class ProjectPropertiesTests
    {
        [Fact]
        public void CopiesProjectPropertiesToTheSheetAndChangedValuesBack()
        {
            using (var link = new PlatformLink())
            {
                // Each project line is split at ';'. The asserts show the third field landing in
                // column 2, the second in column 3 and the fourth, the value, in column 4 of row
                // 3.
                var project = link.File("P1.elk", "P;10011_1;Customer;ACME", "U;20500_1;Plant;Hall 3");
                var workbook = new ExcelApplication().Add();
                var sheet = new PropertiesWorksheet(workbook.ActiveSheet, false);
                var properties = new ProjectProperties(project, link.Service);

                properties.ReadAndWriteToPropertiesWorksheet(sheet);
                Assert.Equal("Customer", workbook.ActiveSheet.Cells[3, 2].Value);
                Assert.Equal("10011_1", workbook.ActiveSheet.Cells[3, 3].Value);

                workbook.ActiveSheet.Cells[3, 4].Value = "Globex";
                properties.Write(sheet);

                Assert.Contains("P;10011_1;Customer;Globex", File.ReadAllLines(project));
            }
        }

        [Fact]
        public void AMissingProjectIsReported()
        {
            using (var link = new PlatformLink())
            {
                var workbook = new ExcelApplication().Add();
                var properties = new ProjectProperties(Path.Combine(link.Folder, "none.elk"), link.Service);

                // No file was created under the name none.elk, so the read is expected to fail
                // with a message that names it.
                var error = Assert.Throws<System.ApplicationException>(() => properties.ReadAndWriteToPropertiesWorksheet(new PropertiesWorksheet(workbook.ActiveSheet, false)));
                Assert.Contains("none.elk", error.Message);
            }
        }
    }
}
