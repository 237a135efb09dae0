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
        Sine
    }
}
