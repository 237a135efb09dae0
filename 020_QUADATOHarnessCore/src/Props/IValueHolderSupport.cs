// The marker interface that ValueHolderSupportExtension extends;
// nothing implements it yet.
namespace QUADATO.Harness.Core.Props
{
    public interface IValueHolderSupport
    {
    }
}
