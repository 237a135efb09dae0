/// <summary>
/// An internal class that declares no members of its own.
/// </summary>
internal class ManagedWrapper
{
}
