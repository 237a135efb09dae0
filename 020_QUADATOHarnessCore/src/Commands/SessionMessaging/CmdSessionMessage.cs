/*
 * A message posted to CmdSession, with sender, subject and a payload of any type, all as public
 * fields. General also serves as "any subject" when CmdSession.GetMessages filters.
 */
namespace QUADATO.Harness.Core.Commands.SessionMessaging
{
    public class CmdSessionMessage
    {
        #region Properties

        public enum SubjectType
        {
            General = 0,
            Reconnect,
            RemovedSP
        }


        public string Sender;
        public SubjectType Subject;
        public object Message;

        #endregion

        #region Constructors

        public CmdSessionMessage(string sender, SubjectType subject, object message)
        {
            this.Sender = sender;
            this.Subject = subject;
            this.Message = message;
        }

        #endregion

        public override string ToString()
        {
            return string.Format(@"FROM: {0}, SUBJECT: {1}, {2}", Sender, Subject, Message);
        }
    }
}
