using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;
namespace QUADATO.Harness.ProjectCore {

    /// <summary>
    /// Methods common for occurrence that can carry other pins as their subparts
    /// </summary> 
    public interface IPinCarrier : IDesignerOccurrence {
        /// <summary>
        /// Occurrence parent which is parent of pins
        /// </summary> 
        BaseOccurrence ParentOfPins { get; }
        /// <summary>
        /// Get all pins attached to this componenet
        /// </summary> 
        List<IOccPin> GetPins();
    }
}
