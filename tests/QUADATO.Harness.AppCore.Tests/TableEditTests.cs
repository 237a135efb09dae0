using System.Collections.Generic;
using QUADATO.Harness.AppCore.ActuatorControls._2D;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using Xunit;

namespace QUADATO.Harness.AppCore.Tests
{
    /// <summary>
    /// The table edit dialog (as the table property editor opens it for one table) hands back each content
    /// row's data object with the edited content, so the table keeps them when it is saved.
    /// </summary>
    public class TableEditTests
    {
        [Fact]
        public void EveryContentRowKeepsItsDataObject()
        {
            string[,] content = { { "X1", "X2", "X3" }, { "4", "2", "8" } }; // [column, row]
            object[,] rowData = { { "occ 1" }, { "occ 2" }, { "occ 3" } }; // [row, 0]
            var cfg = new TableConfiguration(content, rowData, "Connectors", "", new TableSettings(), false, false, false, false);

            using (var dialog = new InsertTableForm(new List<TableConfiguration> { cfg }))
            {
                object[,] data = dialog.ContentData;

                Assert.Equal(3, data.GetLength(0));
                Assert.Equal("occ 1", data[0, 0]);
                Assert.Equal("occ 3", data[2, 0]);
            }
        }
    }
}
