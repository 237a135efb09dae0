namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform
{
    /// <summary>
    /// Valid: the wire (OccCWire) has valid connectable ends
    /// MissingConnectableEnds: the wire doesn't have valid connectable ends
    /// EndsOnSamePin: the wire ends are on the same pin
    /// OneSideOnCableShield: the wire has one side on a shield and the other side doesn't
    /// </summary>
    public enum WireEndsState
    {
        /// <summary>
        /// Valid is 0, so a default value reads as valid until a check sets another state.
        /// </summary>
        Valid,
        MissingConnectableEnds,
        EndsOnSamePin,
        OneSideOnCableShield,
        /// <summary>
        /// This state has no entry in the summary list of states.
        /// </summary>
        ParentLayerOnDifferentPin,
        // States callers name with no counterpart above.
        NotValid,
        TwoEdgesWires
    }
}
