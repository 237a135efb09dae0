/*
 * Tests part selection and part data synchronization against a parts file read by the hosted
 * platform service. Each test writes a two-part catalogue and a motor sheet whose header cells
 * carry property ids as comments. It then saves the workbook into the link's folder, runs one
 * action through the service and checks the part block.
 */
using System.IO;
using System.Windows.Forms;
using Connector;
using IxreVio.BusinnesLogic.PartSelecion;
using IxreVio.BusinnesLogic.PartsDataSynchronize;
using IxreVio.Excel;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class PartTests
    {
        /// <summary>
        /// The motor sheet with a part block: L "PartNo" (property 20100, the part number) and
        /// M "Description" (property 20101); the parts database knows P-100 and P-200.
        /// </summary>
        private static ExcelWorkbook PartWorkbook(PlatformLink link, string partNumber)
        {
            // Each line is number;variant;property=value with an empty variant, so P-100 and P-200
            // carry only a description under property 20101.
            link.File("parts.txt", "P-100;;20101=Motor 4 kW", "P-200;;20101=Motor 7 kW");
            var workbook = Typicals.MotorWorkbook();
            var sheet = workbook.ActiveSheet;
            Typicals.Row(sheet, 1, null, null, null, null, null, null, null, null, null, null, null, "PartNo", "Description");
            // These cell comments hold the property ids that tie columns 12 and 13 to the
            // catalogue's part number and description.
            sheet.Cells[1, 12].AddComment("20100");
            sheet.Cells[1, 13].AddComment("20101");
            sheet.Cells[2, 12].Value = partNumber;
            workbook.SaveAs(Path.Combine(link.Folder, "typicals.xlsx"));
            return workbook;
        }

        [Fact]
        public void APickedPartIsWrittenIntoThePartBlock()
        {
            using (var link = new PlatformLink())
            {
                // Starting from an empty part number, the service's dialog finds no match and
                // returns the catalogue's first part. P-100 and its description Motor 4 kW are
                // therefore expected in columns 12 and 13.
                var workbook = PartWorkbook(link, "");
                ((ExcelRange)workbook.ActiveSheet.Cells[2, 12]).Select();

                new PartSelectionAction(link.Service, workbook.Application, new Typicals.Settings(), new UserDecider()).Run();

                Assert.Equal("P-100", workbook.ActiveSheet.Cells[2, 12].Value);
                Assert.Equal("Motor 4 kW", workbook.ActiveSheet.Cells[2, 13].Value);
            }
        }

        [Fact]
        public void AnEmptyPartNumberLeavesThePartBlockAsItIs()
        {
            using (var link = new PlatformLink())
            {
                var workbook = PartWorkbook(link, "P-200");
                ((ExcelRange)workbook.ActiveSheet.Cells[2, 12]).Select();

                // An empty PartInfo with DialogResult.No must leave both the number P-200 and the
                // description M1 untouched.
                new PartSelectionAction(link.Service, workbook.Application, new Typicals.Settings(), new UserDecider()).Run(new PartInfo("", ""), DialogResult.No);

                Assert.Equal("P-200", workbook.ActiveSheet.Cells[2, 12].Value);
                Assert.Equal("M1", workbook.ActiveSheet.Cells[2, 13].Value);
            }
        }

        [Fact]
        public void PartDataOfTheSheetIsRefreshedAndLogged()
        {
            using (var link = new PlatformLink())
            {
                var workbook = PartWorkbook(link, "P-200");
                var decider = new UserDecider();

                // Synchronizing the whole typical looks up P-200 and overwrites its description
                // with Motor 7 kW. It tells the user nothing and writes Typical.log beside the
                // saved workbook.
                new PartSynchronizationAction(link.Service, workbook, workbook.ActiveSheet, new Typicals.Settings(), decider).Run(LoadingMode.WholeTypical);

                Assert.Empty(decider.Told);
                Assert.Equal("Motor 7 kW", workbook.ActiveSheet.Cells[2, 13].Value);
                Assert.True(File.Exists(Path.Combine(link.Folder, "Typical.log")));
            }
        }
    }
}
