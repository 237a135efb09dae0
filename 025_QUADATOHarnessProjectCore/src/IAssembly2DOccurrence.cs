namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// 2D occurrence representing an assembly.
    /// </summary>
    public interface IAssembly2DOccurrence : IOccurrence
    {
        /// <summary>
        /// Gets or sets whether the assembly is broken up in the BOM.
        /// </summary>
        bool IsBreakUpINBOM { get; set; }
    }
}
