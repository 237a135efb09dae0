/*
 * Checks that writing a project with no properties to the properties sheet still leaves the
 * sheet's title in cell B2 and the colour DeadGreen in D2.
 */
using IxreVio.BusinnesLogic.ManageProjectProperties;
using IxreVio.Excel;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class ProjectPropertiesSheetTests
    {
        [Fact]
        public void AProjectWithoutPropertiesKeepsTheSheetTitle()
        {
            using (var link = new PlatformLink())
            {
                // The project file is created with no property lines.
                var project = link.File("P1.elk");
                var workbook = new ExcelApplication().Add();
                var properties = new ProjectProperties(project, link.Service);

                properties.ReadAndWriteToPropertiesWorksheet(new PropertiesWorksheet(workbook.ActiveSheet, false));

                Assert.Equal(PropertiesWorksheet.GetLocalizedWorksheetName(), workbook.ActiveSheet.Cells[2, 2].Value);
                Assert.Equal(ExcelColorIndex.DeadGreen, workbook.ActiveSheet.Cells[2, 4].Interior.ColorIndex);
            }
        }
    }
}
