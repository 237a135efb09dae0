/*
 * Integer result codes: zero means success, the others mark failed shared-memory writes or reads.
 */
namespace Quadato.IdentityClient.Core.Common
{
    public class AuthErrors
    {
        public const int AuthSuccess = 0;

        public const int JALTEVIA_AUTH_SEND_DATA_TO_SHAREDMEMORY_FAILED = 0x10;
        public const int JALTEVIA_AUTH_READ_DATA_FROM_SHAREDMEMORY_FAILED = 0x11;
    }
}
