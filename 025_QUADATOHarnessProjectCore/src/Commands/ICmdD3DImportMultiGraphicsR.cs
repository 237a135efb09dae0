namespace QUADATO.Harness.ProjectCore.Commands
{
    using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
    using QUADATO.Harness.Core.Exchange;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using System.Collections.Generic;

    /// <summary>
    /// Interface for D3DMultiWiresAndCables utility
    /// </summary>
    public interface ICmdD3DImportMultiGraphicsR : IRecordableCommand
    {
        /// <summary>
        /// Result holder
        /// </summary>
        ExchangeResult OperationResult { get; }

        /// <summary>
        /// Collection of created cable occurrences
        /// </summary>
        IEnumerable<BaseOccurrence> CreatedOccurrences { get; }

        /// <summary>
        /// Specifies whether occurrences must not be rendered
        /// </summary>
        bool NonTrackingImport { get; set; }

        /// <summary>
        /// Specifies whether import should render occurrences after import.
        /// </summary>
        bool AllowRender { get; set; }

        /// <summary>
        /// Specifies whether the progress bar should be visualized.
        /// </summary>
        bool ShowProgressBar { get; set; }
    }
}
