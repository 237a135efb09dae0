/*
 * Checks that inserting macros into a Pro Panel typical sheet adds one column pair per mounting
 * rail, and that a later row whose macro has fewer rails gets its unused pair coloured
 * DisabledGreen. Each macro is first written as a serialized file holding one representation type
 * with one variant and the given rails. It is then inserted row by row through InsertMacroService,
 * so the second, smaller macro meets the columns the first one created.
 */
using System.IO;
using Connector.Data;
using IxreVio.BusinnesLogic.Commons;
using IxreVio.Excel;
using IxreVio.Excel.Interface;
using QuadatoService;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class ProPanelRailsTests
    {
        /// <summary>
        /// Returns the full path of the written file; each rail name becomes one MountingRail3D of
        /// the single variant, in the order given.
        /// </summary>
        private static string WriteRailMacro(string folder, string name, params string[] rails)
        {
            var macro = new WindowMacroData();
            var multiLine = new MacroRepresentationType(2);
            var variant = new MacroVariant(0);
            foreach (var rail in rails)
            {
                variant.AddMountingRail(new MountingRail3D(rail, ""));
            }
            multiLine.Variants.Add(variant);
            macro.RepresentationTypes.Add(multiLine);
            var path = Path.Combine(folder, name);
            using (var stream = File.Create(path))
            {
                QuadatoServiceStandIn.MacroSerializer.WriteObject(stream, macro);
            }
            return path;
        }

        private static void InsertMacro(PlatformLink link, IWorksheet sheet, int row, string path)
        {
            // The display data is read back from the file just written, and its first
            // representation type and variant are selected before insertion.
            var display = DisplayMacroDataFactory.Build(path, DisplayMacrodDataProviderFactory.Build(link.Service, path));
            display.SelectFirstRtAndFirstVaraint();
            var service = new InsertMacroService();
            // The macro's file information goes into column 1 of the row before the macro itself
            // is inserted at that cell.
            service.InsertMacroFileInformation(sheet.Cells[row, 1], path);
            service.InsertMacro(sheet.Cells[row, 1], sheet, display, new Typicals.Settings { MacroDirectory = link.Folder }, new UserDecider());
        }

        [Fact]
        public void AMacroWithFewerRailsThanTheSheetGreysTheUnusedRailPair()
        {
            using (var link = new PlatformLink())
            {
                var workbook = new ExcelApplication().Add();
                var sheet = workbook.ActiveSheet;
                Typicals.Row(sheet, 1, "TYPICAL Pro_Panel", "Space", "Desc", "RT", "Variant", "6", "7", "8", "9", "10", "11", "12", "13", "14", "!");
                InsertMacro(link, sheet, 2, WriteRailMacro(link.Folder, "Drive.ema", "DIN rail 1", "DIN rail 2"));
                InsertMacro(link, sheet, 3, WriteRailMacro(link.Folder, "Lamp.ema", "DIN rail 1"));

                // Columns 16/17 and 18/19 are the two rail pairs that row 2 created; row 3 uses the
                // first pair only.
                Assert.Equal("DIN rail 2", sheet.Cells[2, 19].Value);
                Assert.Equal("DIN rail 1", sheet.Cells[3, 17].Value);
                Assert.NotEqual(ExcelColorIndex.DisabledGreen, sheet.Cells[3, 17].Interior.ColorIndex);
                Assert.Equal(ExcelColorIndex.DisabledGreen, sheet.Cells[3, 18].Interior.ColorIndex);
                Assert.Equal(ExcelColorIndex.DisabledGreen, sheet.Cells[3, 19].Interior.ColorIndex);
            }
        }
    }
}
