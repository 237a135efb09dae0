namespace QUADATO.Harness.ProjectCore.Organization.Support
{
    /// <summary>
    /// Contains cable and structure occurrences structured for get possibility iterate over it
    /// I. subordered
    /// </summary>
    public class SortedOccsCable : SortedOccsCableSubpartBase
    {

    }
}
