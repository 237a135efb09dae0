/*
 * Declares a COM-visible action contract. OnRegister fills in the action's name and ordinal by
 * reference, Execute runs it with a calling context, and its properties are filled likewise.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.ApplicationFramework
{
  [Guid("83FAA39E-2215-3984-982F-29FFB4B3F5F2")]
  public interface IJalteviaAction
  {
    [return: MarshalAs(UnmanagedType.U1)]
    bool OnRegister(ref string Name, ref int Ordinal);

    [return: MarshalAs(UnmanagedType.U1)]
    bool Execute(ActionCallingContext oActionCallingContext);

    void GetActionProperties(ref ActionProperties actionProperties);
  }
}
