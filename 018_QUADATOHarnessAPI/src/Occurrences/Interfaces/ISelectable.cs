namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Occurrence that has an Is Selectable property
    /// </summary>
    public interface ISelectable : IOccurrence
    {
        /// <summary>
        /// Is occurrence selectable
        /// </summary>
        ApiProperties.BooleanProperty Selectable { get; set; }
    }
}
