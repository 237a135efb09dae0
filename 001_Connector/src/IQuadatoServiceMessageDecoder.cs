/*
 * Maps one service message, or a list of them, to a NotificationMessageType; Message exposes a
 * single current message.
 */
namespace Connector
{
  using System.Collections.Generic;

  public interface IQuadatoServiceMessageDecoder
  {
    IQuadatoServiceMessage Message { get; }

    NotificationMessageType GetMessageType(IList<IQuadatoServiceMessage> messages);
    NotificationMessageType GetMessageType(IQuadatoServiceMessage message);
  }
}
