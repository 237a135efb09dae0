/// <summary>
/// Empty internal class whose only member is a parameterless constructor that does nothing.
/// </summary>
internal class ManagedWrapper
{
    public ManagedWrapper()
    {
    }
}
