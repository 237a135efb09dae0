// A check of potential definitions.
namespace Quadato.DorvaLix.EServices
{
    public interface IPotentialVerification : IVerification
    {
    }
}
