using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Interfaces;
using Xunit;

namespace QUADATO.Harness.Studio.Tests
{
    /// <summary>
    /// The accessory table of a nailboard is sorted through the comparer StudioApp registers for
    /// IAccessoryReportComparer: parts sort by the column, each accessory stays beneath the part it belongs to.
    /// </summary>
    public class AccessoryReportComparerTests
    {
        // Columns: part number, quantity, part-of, name.
        private static List<string[]> Rows() => new List<string[]>
        {
            new[] { "P10", "1", "", "X10" },
            new[] { "SEAL", "4", "X2", "S1" },
            new[] { "P2", "2", "", "X2" },
            new[] { "TERM", "8", "X10", "T1" },
            new[] { "PLUG", "1", "S1", "G1" },
        };

        [Fact]
        public void PartsSortByTheColumnAndAccessoriesFollowTheirPart()
        {
            IAccessoryReportComparer comparer = new AccessoryReportComparer();

            var ascending = comparer.SortAccessoryReport(Rows(), SortOrder.Ascending, "PartNumber", 0, 2, 3, 1);
            Assert.Equal(new[] { "X2", "S1", "G1", "X10", "T1" }, ascending.Select(r => r[3]));

            var descending = comparer.SortAccessoryReport(Rows(), SortOrder.Descending, "PartNumber", 0, 2, 3, 1);
            Assert.Equal(new[] { "X10", "T1", "X2", "S1", "G1" }, descending.Select(r => r[3]));
        }
    }
}
