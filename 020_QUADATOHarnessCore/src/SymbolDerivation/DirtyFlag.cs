namespace QUADATO.Harness.Core.SymbolDerivation
{
    /// <summary>
    /// Степени "грязности" вывода
    /// </summary>
    public enum DirtyFlag
    {
        /// <summary>
        /// Numbering starts at 1, so default(DirtyFlag), which is 0, matches no named member.
        /// </summary>
        None = 1,

        Soft = 2,

        Hard = 3
    }
}
