// A check of interruption points.
namespace Quadato.DorvaLix.EServices
{
    public interface IInterruptionPointVerification : IVerification
    {
    }
}
