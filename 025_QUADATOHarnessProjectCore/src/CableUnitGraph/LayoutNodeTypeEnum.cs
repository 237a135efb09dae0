using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore.CableUnitGraph
{
    /// <summary>
    /// Specifies type of layout node.
    /// </summary>
    public enum LayoutNodeTypeEnum
    {
        /// Cable unit internal node
        ControlPoint  = 0,

        /// Cable unit endpoint
        Endpoint
    }
}
