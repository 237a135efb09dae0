namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums
{
    /// <summary>
    /// Unset is 0, so a new or default value means no direction has been chosen.
    /// </summary>
    public enum DirectionEnum
    {

        /// <summary>
        /// direction is not set - neither left, not right.
        /// </summary>
        Unset,

        /// <summary>
        /// direction is right (from startpin to endpin for control path)
        /// </summary>
        Right,

        /// <summary>
        /// direction is left (from startpin to endpin for control path)
        /// </summary>
        Left
    }
}
