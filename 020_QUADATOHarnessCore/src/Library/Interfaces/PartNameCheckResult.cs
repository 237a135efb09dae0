// The answer of ILibraryProvider.CanUsePartName, which
// PartNameHelperMethods compares with Valid.
namespace QUADATO.Harness.Core.Library.Interfaces
{
    public enum PartNameCheckResult
    {
        Valid,
        Invalid
    }
}
