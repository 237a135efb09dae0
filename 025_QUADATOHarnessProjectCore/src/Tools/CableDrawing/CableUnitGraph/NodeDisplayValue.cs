namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph
{
    /// <summary>
    /// return what is the value of the node that should be shown by default in order.
    /// </summary>
    public enum NodeDisplayValue
    {
        /// <summary>
        /// Name is 0, the default value, so it is shown unless Number is chosen.
        /// </summary>
        Name,
        Number
    }
}
