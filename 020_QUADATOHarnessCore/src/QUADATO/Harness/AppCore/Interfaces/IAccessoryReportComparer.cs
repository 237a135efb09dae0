/*
 * Declares sorting of accessory report rows (string arrays) by a chosen column and order, with an
 * optional quantity column.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.Interfaces
{
    public interface IAccessoryReportComparer
    {
        List<string[]> SortAccessoryReport(List<string[]> items, SortOrder order, string sortColumnName, int sortColumnIndex, int partOfColumnIndex, int nameColumnIndex,
            int quantityColumnIndex = -1);
    }
}
