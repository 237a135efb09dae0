namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// A group master whose members are not its children in the tree but are found through its
    /// relations (harness, assembly, cable, pin): it gives its graphical sub-ordered objects and all
    /// its occurrences like any group master.
    /// </summary>
    public interface IVirtualOccGroupMaster : IOccGroupMaster
    {
    }
}
