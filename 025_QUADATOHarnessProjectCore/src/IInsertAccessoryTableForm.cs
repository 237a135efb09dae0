using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.ProjectCore {
    /// <summary>
    /// Table insertion dialog that also exposes the contents of the name and part-of columns.
    /// </summary>
    public interface IInsertAccessoryTableForm : IInsertTableForm {
        /// <summary>
        /// Content of name column
        /// </summary>
        StringList NameColumnValues { get; }
        /// <summary>
        /// Part of column content
        /// </summary>
        StringList PartOfColumnValues { get; }
    }
}
