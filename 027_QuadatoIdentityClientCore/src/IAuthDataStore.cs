/*
 * Contract for loading and saving AuthenticationData per client id; Load fills the caller's
 * variable by reference.
 */
namespace Quadato.IdentityClient.Core
{
    public interface IAuthDataStore
    {
        void Load(string clientId, ref AuthenticationData data);

        void Store(string clientId, AuthenticationData data);
    }
}
