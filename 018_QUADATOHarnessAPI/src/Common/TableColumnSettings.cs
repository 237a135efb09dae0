using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using HPromise = QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// Represents a single column in wire table.
    /// </summary>
    public class TableColumnSettings
    {
        /// <summary>
        /// Internal/System name of the column.
        /// </summary>
        public string ColumnName { get; set; }
        /// <summary>
        /// Visibility of the property.
        /// </summary>
        public bool Visible { get; set; }
        /// <summary>
        /// Sort order of the column.
        /// </summary>
        public ApiSortOrder SortOrder { get; set; }
        /// <summary>
        /// External/System name of the column.
        /// </summary>
        public string UiName
        {
            get
            {
                // Computed anew on each read from ColumnName, so it always follows the current
                // ColumnName and cannot be set directly.
                var item = new TableColumnSetting(ColumnName, false);
                return item.ToString();
            }
        }


        /// <summary>
        /// SortOrder defaults to ApiSortOrder.None when the caller omits it.
        /// </summary>
        public TableColumnSettings(string colName, bool visible, ApiSortOrder sortOrder = ApiSortOrder.None)
        {
            ColumnName = colName;
            Visible = visible;
            SortOrder = sortOrder;
        }
    }
}
