// New file (not in the first commit): the answer of ILibraryProvider.CanUsePartName, which
// PartNameHelperMethods compares with Valid; no file declared it.
namespace QUADATO.Harness.Core.Library.Interfaces
{
    public enum PartNameCheckResult
    {
        Valid,
        Invalid
    }
}
