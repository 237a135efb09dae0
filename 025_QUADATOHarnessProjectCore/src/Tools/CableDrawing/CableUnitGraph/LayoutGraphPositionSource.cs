namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph
{
    /// <summary>
    /// an enum that defines where is the position of the cable unit coming from.
    /// </summary>
    public enum LayoutGraphPositionSource
    {
        /// <summary>
        /// not a trusted source, was not set
        /// </summary>
        None,

        /// <summary>
        /// taken from node cabel number, which holds OccCPoi ids.
        /// </summary>
        ID,

        /// <summary>
        ///  taken from node name, which can hold OccCPoi names.
        /// </summary>
        Name
    }
}
