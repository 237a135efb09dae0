/*
 * Serializable service message that holds an error code and its own copy of the given texts, with
 * two ways to render them as text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Connector
{
    [DataContract]
    public class QuadatoServiceMessage : IQuadatoServiceMessage
    {
        [DataMember]
        public ErrorCodes Code { get; private set; }

        [DataMember]
        public List<string> OriginalMessages { get; private set; }

        public QuadatoServiceMessage(ErrorCodes code, IEnumerable<string> messages)
        {
            Code = code;
            OriginalMessages = new List<string>();
            // A null sequence leaves the list empty, so this constructor never leaves
            // OriginalMessages null.
            if (messages != null)
                OriginalMessages.AddRange(messages);
        }

        public string GetFirstSubMessage()
        {
            string mainMessage = Code.ToString();
            // Falls back to the enum name of Code when there is no first text or it is null or
            // empty; later texts are not consulted.
            if (OriginalMessages.Count < 1)
                return mainMessage;

            string specificMessage = OriginalMessages[0];

            if (string.IsNullOrEmpty(specificMessage))
                return mainMessage;

            return specificMessage;
        }

        public string ConcatAllMessages()
        {
            List<string> allMessages = new List<string>();
            allMessages.Add(Code.ToString());
            // The code name comes first, then each text on its own line after a tab.
            foreach (string message in OriginalMessages)
                allMessages.Add("\t" + message);

            return string.Join(Environment.NewLine, allMessages);
        }
    }
}
