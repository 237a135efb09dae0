/*
 * Declares an IDispatch event sink whose two callbacks match EventHandlerFunction and
 * EventHandlerNameFunction. The second callback also receives the event name.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.ApplicationFramework
{
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface IQuadatoEvents
  {
    void QuadatoEvent(IEventParameter pIEventParameter);

    void QuadatoNameEvent(IEventParameter pIEventParameter, string strNameOfEvent);
  }
}
