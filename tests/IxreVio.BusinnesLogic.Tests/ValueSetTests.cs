using System.Collections.Generic;
using System.Linq;
using IxreVio.BusinnesLogic.PlaceholderRecordCache;
using IxreVio.Excel;
using IxreVio.Excel.Enumerations;
using Xunit;

namespace IxreVio.BusinnesLogic.Tests
{
    public class ValueSetTests
    {
        [Fact]
        public void ValueSetListsAreKeptAsNamedRangesOnTheHiddenRecordsSheet()
        {
            // TypicalWorkbook refuses workbook files: its helper sheet names are longer than a
            // sheet name may be, so the records sheet is handed to the cache directly.
            var workbook = Typicals.MotorWorkbook();
            var sheet = workbook.Worksheets.Add();
            sheet.Name = TypicalWorkbook.RecordsWorkheetName;
            sheet.Visible = SheetVisibility.SheetVeryHidden;
            var cache = new RecordsCache(new RecordsWorksheet(null, sheet));

            var name = cache.AddRecord("Motor|2|1|K1", new List<string> { "K1", "K2" });

            Assert.Equal(name, cache.FindRecord("Motor|2|1|K1"));
            Assert.Equal(name, cache.AddRecord("Motor|2|1|K1", new List<string> { "other" }));
            Assert.Null(cache.FindRecord("Motor|2|1|K9"));
            Assert.Equal(new object[] { "K1", "K2" }, workbook.GetNamedRange(name).Cells.Select(c => c.Value));
        }

        [Fact]
        public void AWorkbookWithoutTheTypicalMarksIsRefused()
        {
            Assert.Throws<System.ArgumentException>(() => new TypicalWorkbook(Typicals.MotorWorkbook(), new Typicals.Settings()));
        }
    }
}
