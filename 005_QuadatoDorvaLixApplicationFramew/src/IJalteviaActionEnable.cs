/*
 * Reports whether a named action is enabled in a given calling context, marshalled as a one-byte
 * bool.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.ApplicationFramework
{
  public interface IJalteviaActionEnable
  {
    [return: MarshalAs(UnmanagedType.U1)]
    bool Enabled(string strActionName, ActionCallingContext actionContext);
  }
}
