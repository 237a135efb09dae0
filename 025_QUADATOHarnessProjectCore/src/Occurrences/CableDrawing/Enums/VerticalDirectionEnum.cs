namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums
{
    /// <summary>
    /// The values are signed, so a direction can be multiplied into an offset: Up gives +1, Down
    /// gives -1 and Unset gives 0.
    /// </summary>
    public enum VerticalDirectionEnum
    {

        /// <summary>
        /// direction is not set - neither up, not down.
        /// </summary>
        Unset = 0,

        /// <summary>
        /// direction is up 
        /// </summary>
        Up = +1,

        /// <summary>
        /// direction is down
        /// </summary>
        Down = -1
    }
}
