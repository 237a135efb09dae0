/*
 * Implemented by types that can refresh their Uvp data with one parameterless call.
 */
namespace QUADATO.Harness.Core.Uvp
{
    public interface IUvpRefreshable
    {
        void RefreshUvp();
    }
}
