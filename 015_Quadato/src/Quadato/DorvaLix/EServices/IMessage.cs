// A message that an add-in registers with the host (its creator, group, number and kind).
namespace Quadato.DorvaLix.EServices
{
    public interface IMessage
    {
        void OnRegister(ref string strCreator, ref IMessage.Region eRegion, ref int iMessageId, ref IMessage.Classification eClassification, ref int iOrdinal);

        string GetMessageText();

        void DoHelp();

        /// <summary>The group of messages a message belongs to (the core holds it as a number).</summary>
        public enum Region
        {
            Undefined = 0,

            /// <summary>Messages of checks and add-ins outside the platform.</summary>
            External = 1
        }

        /// <summary>The kind of a message; a number the core holds and this enum does not name is Unknown.</summary>
        public enum Classification
        {
            Unknown = 0,
            Error = 1
        }

        /// <summary>How a message came into the project (the core holds it as a number).</summary>
        public enum ProjectMessageCreationType
        {
            Unknown = 0,
            Verification = 1,
            External = 3
        }
    }
}
