/*
 * Declares three event handler delegate shapes: two return nothing and one returns a long.
 */
namespace Quadato.DorvaLix.ApplicationFramework
{
  public delegate void EventHandlerFunction(IEventParameter pIEventParameter);

  public delegate void EventHandlerNameFunction(IEventParameter pIEventParameter, string strNameOfEvent);

  public delegate long EventHandlerNameFunctionResult(IEventParameter pIEventParameter, string strNameOfEvent);
}
