using System.Drawing;
using System.Linq;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Designer.Controls;
using Xunit;

namespace QUADATO.Harness.Designer.Tests
{
    /// <summary>
    /// The bookmark list sorts its type column by the category written into the Tag of each row's icon.
    /// </summary>
    public class ImageTagComparerTests
    {
        [Fact]
        public void RowsSortByTheTagOfTheirTypeIcon()
        {
            using (var grid = new C1FlexGrid())
            {
                grid.Cols.Count = 2;
                grid.Rows.Count = 4;
                string[] categories = { "Wire", "Connector", null };
                for (int i = 0; i < categories.Length; i++)
                {
                    grid[i + 1, 1] = "row" + i;
                    if (categories[i] != null)
                        grid.SetCellImage(i + 1, 0, new Bitmap(4, 4) { Tag = categories[i] });
                }

                grid.Sort(1, 3, new ImageTagComparer(true, 0));
                Assert.Equal(new[] { "row2", "row1", "row0" }, Enumerable.Range(1, 3).Select(r => (string)grid[r, 1]));

                grid.Sort(1, 3, new ImageTagComparer(false, 0));
                Assert.Equal(new[] { "row0", "row1", "row2" }, Enumerable.Range(1, 3).Select(r => (string)grid[r, 1]));
            }
        }
    }
}
