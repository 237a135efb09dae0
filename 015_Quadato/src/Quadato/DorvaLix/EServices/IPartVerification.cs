// A check of parts-database items that reports one message.
using Quadato.DorvaLix.MasterData;

namespace Quadato.DorvaLix.EServices
{
    public interface IPartVerification : IVerificationBase, IMessage
    {
        void Execute(MDPartsDatabaseItem oMDPartItem);
    }
}
