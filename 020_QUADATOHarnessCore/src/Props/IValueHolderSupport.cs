// New file (not in the first commit): the marker interface that ValueHolderSupportExtension extends; no
// file declared it and nothing implements it yet.
namespace QUADATO.Harness.Core.Props
{
    public interface IValueHolderSupport
    {
    }
}
