/*
 * Declares a COM-visible contract that tests and runs text expressions, optionally with an
 * ActionCallingContext. Each result is marshalled as a one-byte bool.
 */
using Quadato.DorvaLix.Base;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.ApplicationFramework
{
  [Guid("68175996-AC53-3881-81F4-3C1A25B897C9")]
  public interface ICommandLineInterpreter
  {
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsExecutable(string strExpression);

    [return: MarshalAs(UnmanagedType.U1)]
    bool Execute(string strExpression);

    [return: MarshalAs(UnmanagedType.U1)]
    bool Execute(string strExpression, ActionCallingContext oContext);
  }
}
