namespace QUADATO.Harness.Core.Appearance
{
    /// <summary>
    /// None is 0 and the default; the values follow declaration order.
    /// </summary>
    public enum OutlineType
    {
        None,
        Arc,
        Triangle,
        Box,
        Circle,
        Line,
        SawLeft,
        SawRight,
        Sine,
        // Added for 019's PatternViewModel (the default pattern's outline): a rhombus, a meaning none of the
        // members above has; appended so the stored values of the others stay.
        Diamond
    }
}
