/*
 * A serializable report column ("repcolumn") with a display name, an ID, formatting and a
 * user-defined flag. It acts as a list item whose ID and text are the column ID and name, and
 * whose hint is the LRS text for the ID when that text differs from the name.
 */
namespace QUADATO.Harness.ProjectCore.Report
{
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.Core.Interfaces;

    [SerializedClass("repcolumn")]
    public struct ReportColumn : IListItem
    {
        [Serialized("name")] public string ColumnName;
        [Serialized("id")] public string ColumnID;
        [Serialized("format")] public ColumnFormating ColumnFormat;

        [Serialized("uDf")] public bool UserDefined;

        public ReportColumn(string columnName, string columnID, ColumnFormating colFromat, bool userDefined)
        {
            this.ColumnName = columnName;
            this.ColumnID = columnID;
            this.ColumnFormat = colFromat;
            this.UserDefined = userDefined;
        }

        public string ID
        {
            get { return ColumnID; }
        }

        public string Text
        {
            get { return this.ColumnName; }
        }

        public string HintText
        {
            get
            {
                // The column ID is passed both as the key and as the second argument of the
                // lookup.
                var name = LRS.Instance[ColumnID, ColumnID];
                // A null hint is returned when the looked-up text equals the shown name, so a hint
                // appears only when it adds different text.
                return (name == this.ColumnName) ? null : name;
            }
        }
    }
}
