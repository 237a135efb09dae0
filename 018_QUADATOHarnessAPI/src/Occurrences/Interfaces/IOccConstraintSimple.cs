namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Occurrence of a constraint
    /// </summary>
    public interface IOccConstraintSimple : IOccConstraint
    {
        /// <summary>
        /// Toggles the slave state between active an inactive
        /// </summary>
        void Toggle();
    }
}
