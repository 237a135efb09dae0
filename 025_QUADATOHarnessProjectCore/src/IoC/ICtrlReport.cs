namespace QUADATO.Harness.ProjectCore.IoC
{
    using QUADATO.Harness.Primitives.Grids.FlexGrid;

    /// <summary>
    /// Controller Report component
    /// </summary>
    public interface ICtrlReport
    {
        /// <summary>
        /// Report model
        /// </summary>
        FlexReport FlexReport { set; }

        /// <summary>
        /// Report grid
        /// </summary>
        FlexFlexGrid Grid { get; }

        /// <summary>
        /// Creates report
        /// </summary>
        void CreateReportInGrid();
    }
}
