namespace QUADATO.Harness.Core.SymbolDerivation
{
    /// <summary>
    /// Параметры видимости
    /// </summary>
    public enum HLRVisibility
    {
        /// <summary>
        /// Only visible
        /// </summary>
        OnlyVisible = 0,

        /// <summary>
        /// Only invisible
        /// </summary>
        OnlyInvisible = 1,

        /// <summary>
        /// Visible and invisible
        /// </summary>
        All = 2,

        /// <summary>
        /// No line
        /// </summary>
        None = 3
    }
}
