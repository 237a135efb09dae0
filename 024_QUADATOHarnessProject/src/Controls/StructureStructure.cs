namespace QUADATO.Harness.Project.Controls
{
    /// <summary>
    /// Layout of CtrlStructure's tree grid (CtrlStructure.Basic names it). Root is the project's row under the one header row, and also the base of the tree levels the
    /// grid fills: variants at Root + 1, their document groups at Root + 2, documents at Root + 3 (CtrlStructure.GridLoadingAndExport writes
    /// the same levels as 2, 3 and 4).
    /// </summary>
    internal static class StructureStructure
    {
        public const int Root = 1;
    }
}
