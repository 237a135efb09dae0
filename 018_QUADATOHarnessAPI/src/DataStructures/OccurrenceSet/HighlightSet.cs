using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.DataStructures.OccurrenceSet
{
    /// <summary>
    /// Represents a highlighting for the occurrences.
    /// </summary>
    public class HighlightSet : OccurrenceSet
    {
        internal HighlightSet(GraphicDocument document)
            : base(document)
        {
        }

        /// <summary>
        /// Gets highlighted occurrences.
        /// </summary>
        /// <returns>List of highlighted occurrences.</returns>
        protected override BaseSelectionSet<BaseOccurrence> GetSelectionSet(FlexBaseOrganizer organizer)
        {
            // Uses the organizer's highlight set, so this occurrence set follows what is
            // highlighted in the graphic document rather than what is selected.
            return organizer.HighlightSet;
        }
    }
}
