/*
 * Abstract message that subclasses complete with registration data returned through ref
 * parameters, the message text and a help action; the base adds only a settable state.
 */
namespace Quadato.DorvaLix.EServices
{
    public abstract class Message : IMessage
    {
        public abstract void OnRegister(ref string strCreator, ref IMessage.Region eRegion, ref int iMessageId,
            ref IMessage.Classification eClassification, ref int iOrdinal);

        public abstract string GetMessageText();

        public abstract void DoHelp();

        /// <summary>
        /// Set explicitly because the enum's zero value is ModuleSpecific, so a plain default would
        /// not be None.
        /// </summary>
        private MessageStateType m_nMessageState = MessageStateType.None;

        public Message()
        {
        }

        public MessageStateType MessageState
        {
            get { return m_nMessageState; }
            set { m_nMessageState = value; }
        }

        public enum MessageStateType
        {
            ModuleSpecific,
            None
        }
    }
}
