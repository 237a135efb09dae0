/*
 * Maps service messages to notification types through an IErrorCodeClassifier and remembers the
 * last message examined in Message.
 */
using System.Collections.Generic;

namespace Connector
{
    public class QuadatoServiceMessageDecoder : IQuadatoServiceMessageDecoder
    {
        private readonly IErrorCodeClassifier _codeClassifier;

        public QuadatoServiceMessageDecoder(IErrorCodeClassifier codeClassifier)
        {
            _codeClassifier = codeClassifier;
        }

        public IQuadatoServiceMessage Message { get; private set; }

        public NotificationMessageType GetMessageType(IQuadatoServiceMessage message)
        {
            // A null message gives Undefined and leaves Message unchanged.
            NotificationMessageType messageType = NotificationMessageType.Undefined;

            if (message != null)
            {
                Message = message;
                // The message check runs before the error test. With ErrorCodeClassifier, a code
                // that is not a message, not an error and not debug must be in the warning set,
                // which the final branch covers.
                if (_codeClassifier.IsMessage(message.Code))
                {
                    messageType = NotificationMessageType.Message;
                }
                else if (_codeClassifier.IsError(message.Code))
                {
                    messageType = NotificationMessageType.Error;
                }
                else if (_codeClassifier.IsDebug(message.Code))
                {
                    messageType = NotificationMessageType.Debug;
                }
                else
                {
                    messageType = NotificationMessageType.Warning;
                }
            }

            return messageType;
        }

        public NotificationMessageType GetMessageType(IList<IQuadatoServiceMessage> messages)
        {
            // Resets Message, then scans until the first Error: [warning, error, message] gives
            // Error with Message on the error, [message, warning] gives Warning, and an empty list
            // gives Undefined.
            Message = null;
            NotificationMessageType messageType = NotificationMessageType.Undefined;
            foreach (IQuadatoServiceMessage message in messages)
            {
                messageType = GetMessageType(message);
                if (messageType == NotificationMessageType.Error)
                {
                    break;
                }
            }

            return messageType;
        }
    }
}
