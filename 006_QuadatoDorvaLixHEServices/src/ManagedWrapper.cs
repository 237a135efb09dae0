/*
 * Declares an empty internal class with only a parameterless constructor, with
 * missing-documentation warnings switched off.
 */
#pragma warning disable 1591

internal class ManagedWrapper
{
  public ManagedWrapper()
  {
  }
}
#pragma warning restore 1591
