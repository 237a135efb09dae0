/*
 * Builds an exception from a list of service messages. The first message's first sub-message is
 * put into the exception's text, and all messages are joined for callers who want the full detail.
 * Both strings are computed once, in the constructor.
 */
namespace Connector
{
    using IxreVio.Resources;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class QuadatoGeneratorException : Exception
    {
        private string _firstSubMessage;
        private string _allMessages;
        private readonly IList<IQuadatoServiceMessage> _messages;
        private readonly string _message;

        public QuadatoGeneratorException(IList<IQuadatoServiceMessage> messages) : this(Strings.ProblemOccurendInQuadatoGenerator, messages)
        {
        }

        public QuadatoGeneratorException(string message, IList<IQuadatoServiceMessage> messages) : base(message)
        {
            this._messages = messages;
            this._firstSubMessage = string.Empty;

            // With an empty list, the first sub-message stays empty, so the format placeholder
            // receives an empty string.
            if (this._messages.Count > 0)
            {
                this._firstSubMessage = this._messages[0].GetFirstSubMessage();
            }

            var stringMessages = this._messages.Select(serviceMessage => serviceMessage.ConcatAllMessages());
            // Each service message's concatenated text becomes one line, and an empty list yields
            // an empty string.
            this._allMessages = string.Join(Environment.NewLine, stringMessages);

            // Here base.Message is the constructor's text, used as a format pattern: "Failed: {0}"
            // with sub-message "bad input" becomes "Failed: bad input".
            this._message = string.Format(base.Message, this._firstSubMessage);
        }

        public override string Message => this._message;

        public IList<IQuadatoServiceMessage> Messages => this._messages;

        public string GetFirstSubMessage()
        {
            return this._firstSubMessage;
        }

        public string GetAllMessages()
        {
            return this._allMessages;
        }
    }
}
