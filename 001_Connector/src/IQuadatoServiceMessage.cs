/*
 * One error code with its raw texts, which can be read as the first text or all joined.
 */
namespace Connector
{
  using System.Collections.Generic;

  public interface IQuadatoServiceMessage
  {
    ErrorCodes Code { get; }
    List<string> OriginalMessages { get; }

    string GetFirstSubMessage();
    string ConcatAllMessages();
  }
}
