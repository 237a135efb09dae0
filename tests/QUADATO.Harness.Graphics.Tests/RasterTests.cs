using QUADATO.Harness.Graphics.Renderables.Nailboard;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class RasterTests
    {
        [Fact]
        public void RasterCellsAreNamedByTheLabelType()
        {
            // A raster of 4 columns x 3 rows; cell (1, 2) is the second column of the third row.
            Assert.Equal("C2", new LabelDescriptor(LabelDescriptor.LABEL_TYPE.LT_GRID).GetDescription(4, 3, 1, 2));
            Assert.Equal("b3", new LabelDescriptor(LabelDescriptor.LABEL_TYPE.LT_CHESSBOARD).GetDescription(4, 3, 1, 2));
            Assert.Equal("10", new LabelDescriptor(LabelDescriptor.LABEL_TYPE.LT_NUM).GetDescription(4, 3, 1, 2));
            Assert.Equal("J", new LabelDescriptor(LabelDescriptor.LABEL_TYPE.LT_LETTERS).GetDescription(4, 3, 1, 2));
            // Reversed: counted from the opposite corner, so (1, 2) is (2, 0) there.
            Assert.Equal("A3", new LabelDescriptor(LabelDescriptor.LABEL_TYPE.LT_GRIDINV).GetDescription(4, 3, 1, 2));
            // Past Z the letters go on as AA.
            Assert.Equal("AB", new LabelDescriptor(LabelDescriptor.LABEL_TYPE.LT_LETTERS).GetDescription(7, 4, 6, 3));
        }
    }
}
