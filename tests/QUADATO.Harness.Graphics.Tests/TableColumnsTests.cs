using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class TableColumnsTests
    {
        [Fact]
        public void ColumnSetWithOnlyOptionalArgumentsClonesToItsOwnType()
        {
            var cols = new BOMTableCols { new TableColumnSetting("Name", true), new TableColumnSetting("Qty", false) };

            var copy = cols.Clone();

            Assert.IsType<BOMTableCols>(copy);
            Assert.Equal(new[] { "Name", "Qty" }, copy.ConvertAll(c => c.Name));
            Assert.NotSame(cols[0], copy[0]);
        }
    }
}
