using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.DataStructures;

namespace QUADATO.Harness.Core.Interfaces
{
    #region Interfaces - moved from Quadato.Harness.dll

    /// <summary>
    /// Tree view item. Used in BaseWork or Utils.cs file.
    /// Since it is inside <see cref="FlexTreeView"/> it provides methods
    /// in order to set and get the data.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IDataTreeNode<T>
    {
        /// <summary>
        /// The payload object attached to the tree node.
        /// </summary>
        T Data { get; set; }
    }

    #endregion
}
