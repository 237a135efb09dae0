/*
 * Tests the comparison result view by filling a CompareResult with rows, giving it to a
 * CompareResultControl shown in a form, and reading cells and icons back from its fgResultGrid.
 * The first test checks cell texts and that the icon cells are filled. The second swaps the
 * control's icons for ones told apart by colour, so the icon picked for a changed P8 id can be
 * identified.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Tools.DocComparer;
using Xunit;

namespace QUADATO.Harness.AppCore.Tests
{
    /// <summary>
    /// The nailboard comparison's result view: one grid row per result row, with the occurrence's and the
    /// change's icons; a changed user-defined property is named in the Change column by its own name, any other
    /// change by its localized change type.
    /// </summary>
    public class CompareResultTests
    {
        [Fact]
        public void ResultRowsAreListedWithTheUserPropertyNamedInTheChangeColumn()
        {
            var result = new CompareResult(new ComparerSettings { TargetDocumentName = "NB old" });
            result.Add(new CompareResultRow("1", "X1", OCC_TYPE.nCONNECTOR, ChangeCategoryEnum.PresenceChanged, ChangeTypeEnum.Added, "", "", "H1.X1"));
            // This constructor takes the user property's name "Colour code" in place of a
            // ChangeTypeEnum, followed by its old and new values.
            result.Add(new CompareResultRow("2", "W1", OCC_TYPE.nWIRE, ChangeCategoryEnum.CustomPropertiesChanged, "Colour code", "RD", "BU", "H1.W1"));

            using (var form = new Form())
            using (var view = new CompareResultControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(view);
                form.Show();
                view.SetCompareResult(result);
                Application.DoEvents();

                var grid = (FlexFlexGrid)view.Controls.Find("fgResultGrid", true).Single();
                // Two results give three rows: row 0 holds no result, so the results sit at rows 1
                // and 2 in the order they were added.
                Assert.Equal(3, grid.Rows.Count);
                // The asserts below use column 0 for the occurrence icon, 1 for its name, 2 for
                // the change icon, 3 for the change, and 4 and 5 for the row's two values.
                Assert.Equal("X1", grid[1, 1]);
                Assert.NotNull(grid[1, 0]); // the connector's icon
                Assert.NotNull(grid[1, 2]); // the "added" icon
                // A change that is not a user property shows the ChangeTypeEnum text localized
                // from the "Controls" section.
                Assert.Equal(Singleton<LRS>.Instance.GetEnum("Controls", typeof(ChangeTypeEnum), ChangeTypeEnum.Added), grid[1, 3]);
                Assert.Equal("Colour code", grid[2, 3]);
                Assert.Equal("RD", grid[2, 4]);
                Assert.Equal("BU", grid[2, 5]);
            }
        }

        [Fact]
        public void AChangedP8IdShowsTheP8IdIcon()
        {
            var result = new CompareResult(new ComparerSettings { TargetDocumentName = "NB old" });
            result.Add(new CompareResultRow("1", "X1", OCC_TYPE.nCONNECTOR, ChangeCategoryEnum.P8IdChanged, ChangeTypeEnum.P8Change, "A", "B", "H1.X1"));

            using (var form = new Form())
            using (var view = new CompareResultControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(view);
                form.Show();
                // The placeholder icons are blank; each gets a colour of its own, under its key.
                var icons = (ImageList)typeof(CompareResultControl).GetField("imlOccs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                var keys = icons.Images.Keys.Cast<string>().ToList();
                icons.Images.Clear();
                for (int i = 0; i < keys.Count; i++)
                {
                    var icon = new Bitmap(16, 16);
                    // Key index i gets red i * 7, so index 5 gets red 35; the colours stay
                    // distinct only while i * 7 is at most 255.
                    icon.SetPixel(0, 0, Color.FromArgb(255, i * 7, 0, 0));
                    icons.Images.Add(keys[i], icon);
                }
                // The result is set after the swap, so the grid takes its icons from the
                // recoloured list.
                view.SetCompareResult(result);

                var grid = (FlexFlexGrid)view.Controls.Find("fgResultGrid", true).Single();
                // Red is read from pixel (0, 0) of the row's change icon and must equal the P8 id
                // key's index times 7.
                Assert.Equal(keys.IndexOf("16_Change_P8_ID.ico") * 7, new Bitmap((Image)grid[1, 2]).GetPixel(0, 0).R);
            }
        }
    }
}
