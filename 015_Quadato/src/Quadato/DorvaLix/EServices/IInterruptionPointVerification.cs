// Declared by no file: a check of interruption points.
namespace Quadato.DorvaLix.EServices
{
    public interface IInterruptionPointVerification : IVerification
    {
    }
}
