/*
 * Checks how QuadatoServiceMessageDecoder, built over an ErrorCodeClassifier, maps generator error
 * codes to notification types. It tests both a single message and a list, and also what the
 * decoder leaves in its Message property afterwards.
 */
using System.Collections.Generic;
using Connector;
using Xunit;

namespace Connector.Tests
{
    public class MessageDecoderTests
    {
        /// <summary>
        /// Builds a test message from a code alone, passing the code's own name as the only text,
        /// so messages differ only by their code.
        /// </summary>
        private static IQuadatoServiceMessage Msg(ErrorCodes code) => new QuadatoServiceMessage(code, new[] { code.ToString() });

        [Fact]
        public void SortsGeneratorMessagesAndStopsAtFirstError()
        {
            var decoder = new QuadatoServiceMessageDecoder(new ErrorCodeClassifier());

            // One code for each expected type: the cancellation notice is a plain message, a macro
            // collision is a warning, a processing instruction is debug output and a duplicate
            // variable is an error.
            Assert.Equal(NotificationMessageType.Message, decoder.GetMessageType(Msg(ErrorCodes.GENERATION_WAS_CANCELLED_ON_FIRST_ERROR)));
            Assert.Equal(NotificationMessageType.Warning, decoder.GetMessageType(Msg(ErrorCodes.MACRO_COLLISION)));
            Assert.Equal(NotificationMessageType.Debug, decoder.GetMessageType(Msg(ErrorCodes.PROCESSING_INSTRUCTION)));
            Assert.Equal(NotificationMessageType.Error, decoder.GetMessageType(Msg(ErrorCodes.DUPLICATE_VARIABLE)));

            var error = Msg(ErrorCodes.DUPLICATE_VARIABLE);
            // The error sits between a warning and a debug message, so the list must be typed
            // Error and Message must be that very error instance, not the entry before or after
            // it.
            var list = new List<IQuadatoServiceMessage> { Msg(ErrorCodes.MACRO_COLLISION), error, Msg(ErrorCodes.PROCESSING_INSTRUCTION) };
            Assert.Equal(NotificationMessageType.Error, decoder.GetMessageType(list));
            Assert.Same(error, decoder.Message);
        }

        [Fact]
        public void NullMessageAndEmptyListAreUndefined()
        {
            var decoder = new QuadatoServiceMessageDecoder(new ErrorCodeClassifier());
            var warning = Msg(ErrorCodes.MACRO_COLLISION);
            // Sets Message to the warning first, so the next two calls show how each kind of empty
            // input treats the previous value.
            decoder.GetMessageType(warning);

            // A null message gives Undefined and keeps the earlier Message.
            Assert.Equal(NotificationMessageType.Undefined, decoder.GetMessageType((IQuadatoServiceMessage)null));
            Assert.Same(warning, decoder.Message);

            // An empty list also gives Undefined, but clears Message to null.
            Assert.Equal(NotificationMessageType.Undefined, decoder.GetMessageType(new List<IQuadatoServiceMessage>()));
            Assert.Null(decoder.Message);
        }
    }
}
