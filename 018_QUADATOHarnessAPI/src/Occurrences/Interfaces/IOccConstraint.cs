namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of a constraint
    /// </summary>
    /// <remarks>
    /// The constraint can be assigned to a 3DModelPart / 3DConnectionSetPart (which is allowed to be moved) and ensures its position that it will change together with another 3DModelPart / 3DConnectionSetPart (which only is allowed to be moved).
    /// </remarks>
    public interface IOccConstraint : I3DOccurrence
    {
        /// <summary>
        /// Gets the master object of the constraint. The master occurrence is immutable for the user and defined by the system.
        /// </summary>
        BaseOccurrence Master { get; }
        /// <summary>
        /// Gets the slave object of the constraint
        /// </summary>
        BaseOccurrence Slave { get; }
        /// <summary>
        /// Gets or sets the distance between the master object and slave object
        /// </summary>
        LengthProperty Offset { get; set; }
    }
}
