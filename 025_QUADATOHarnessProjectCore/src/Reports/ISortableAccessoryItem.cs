using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;

namespace QUADATO.Harness.ProjectCore.Reports
{
    // This interface has virtually a copy in the BaseReportBOM assembly (QUADATO.Harness.StdProviders.ReportBOM) as NamableEntity, we don't have the direct reference.
    public interface ISortableAccessoryItem
    {
        /// <summary>
        /// Columns are looked up by name or by index. GetByColumnName says which lookup applies.
        /// </summary>
        UNIT_CLASS GetUnitClass(string columnName);

        string GetStringValueByColumnName(string columnName);

        double GetFloatingPointValueByColumnName(string columnName);
        bool GetByColumnName { get; }

        /// <summary>
        /// MasterID and ID can differ.
        /// </summary>
        string MasterID { get; }

        string ID { get; }

        string GetStringValueByColumnIndex(int columnIndex);
        double GetFloatingPointValueByColumnIndex(int columnIndex);

        /// <summary>
        /// Marks the "others" row.
        /// </summary>
        bool IsRowOthers { get; }
    }
}
