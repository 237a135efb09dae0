using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore.Organization.Support
{
    /// <summary>
    /// Flat Cable sorted occs
    /// </summary>
    public class SortedOccsFlatCable: SortedOccsCable
    {
        
    }
}
