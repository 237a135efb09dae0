/*
 * Declares local counterparts of the two event callbacks, taking an event parameter and, in one of
 * them, the event name.
 */
using Quadato.DorvaLix.Base;
using System.Runtime.CompilerServices;

namespace Quadato.DorvaLix.ApplicationFramework
{
  public interface IQuadatoEventsWrapper
  {
    void QuadatoEventLocally(IEventParameter pEventParameter);

    void QuadatoNameEventLocally(IEventParameter pEventParameter, string strNameOfEvent);
  }
}
