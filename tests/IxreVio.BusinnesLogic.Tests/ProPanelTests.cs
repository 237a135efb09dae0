/*
 * Builds Pro Panel XML from a typical sheet through ProPanelTypicalBlockReader and
 * ProPanelXmlDocumentFactory. The first test types a row by hand, with the rail column found
 * through the marker comment on its header cell, and checks that the layout space, macro path,
 * rail name and length reach the XML. The second test inserts a macro through InsertMacroService
 * and checks that a rotation picked in the sheet and the placement option given to the reader
 * appear in the XML.
 */
using System.IO;
using IxreVio.BusinnesLogic.Commons;
using IxreVio.BusinnesLogic.ProPanel;
using IxreVio.BusinnesLogic.ProPanelXmlGenerator;
using IxreVio.Common.Settings;
using IxreVio.Excel;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class ProPanelTests
    {
        [Fact]
        public void AProPanelSheetBecomesProPanelXml()
        {
            // A fresh folder per run keeps the macro and the generated document apart from other
            // runs; the finally block deletes it with everything inside.
            var folder = Path.Combine(Path.GetTempPath(), "propanel-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var macro = Path.Combine(folder, "Drive.ema");
                // The macro file is created empty; the row refers to it by its full path, and that
                // path is what the XML is expected to contain.
                File.WriteAllText(macro, "");
                var workbook = new ExcelApplication().Add();
                var sheet = workbook.ActiveSheet;
                // Columns 1..15 are the fixed Pro Panel columns, the rail pair (marked in its
                // header comment) and a variable follow.
                Typicals.Row(sheet, 1, "TYPICAL Pro_Panel", "Space", "Desc", "RT", "Variant", "6", "7", "8", "9", "10", "11", "12", "13", "14", "!", "Rail", "Rail name", "Length");
                sheet.Cells[1, 16].AddComment(ProPanelTypicalMarking.MountingRailMarker);
                Typicals.Row(sheet, 2, macro, "Panel1", "Main panel", "<11>", "A", null, null, null, null, null, null, null, null, null, null, "", "DIN rail 1", "500");
                sheet.Cells[2, 17].AddComment("Rail 1");
                var reader = new ProPanelTypicalBlockReader(sheet, new MacroFilePathExpander(folder, new FileSystemService()), PlacementOptions.AlwaysUseMacroDefaultValues, new ProPanelFilteringSchemesService(folder));

                // Row 2 is the only data row, so exactly one macro entry is expected back.
                var macros = reader.GetData(false);
                var xml = ProPanelXmlDocumentFactory.Build(Path.Combine(folder, "P1.elk"), macros, "en").GetAsText();

                var data = Assert.Single(macros);
                Assert.Equal("Panel1", data.LayoutSpaceName);
                Assert.Contains(macro, xml);
                Assert.Contains("DIN rail 1", xml);
                Assert.Contains("500", xml);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void PlacementOptionsTypedInAnInsertedRowReachTheProPanelXml()
        {
            using (var link = new PlatformLink())
            {
                var path = MacroTests.WriteMacro(link.Folder, "Drive.ema");
                var display = DisplayMacroDataFactory.Build(path, DisplayMacrodDataProviderFactory.Build(link.Service, path));
                display.SelectFirstRtAndFirstVaraint();
                var workbook = new ExcelApplication().Add();
                var sheet = workbook.ActiveSheet;
                Typicals.Row(sheet, 1, "TYPICAL Pro_Panel", "Space", "Desc", "RT", "Variant", "6", "7", "8", "9", "10", "11", "12", "13", "14", "!", "Rail", "Rail name");
                sheet.Cells[1, 16].AddComment(ProPanelTypicalMarking.MountingRailMarker);
                var service = new InsertMacroService();
                service.InsertMacroFileInformation(sheet.Cells[2, 1], path);
                service.InsertMacro(sheet.Cells[2, 1], sheet, display, new Typicals.Settings { MacroDirectory = link.Folder }, new UserDecider());
                // The user picks a rotation of 90 degrees from the cell's list.
                sheet.Cells[2, 6].Value = "90\u00B0";
                // With PlacementOptions.On the reader is expected to write placingSetting="On" and
                // take the angle from column 6: the cell text 90° arrives as the plain number 90
                // in rotationAngle.
                var reader = new ProPanelTypicalBlockReader(sheet, new MacroFilePathExpander(link.Folder, new FileSystemService()), PlacementOptions.On, new ProPanelFilteringSchemesService(link.Folder));

                var xml = ProPanelXmlDocumentFactory.Build(Path.Combine(link.Folder, "P1.elk"), reader.GetData(false), "en").GetAsText();

                Assert.Contains("placingSetting=\"On\"", xml);
                Assert.Contains("<rotationAngle>90</rotationAngle>", xml);
            }
        }
    }
}
