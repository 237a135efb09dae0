using System;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.ApplicationFramework
{
  /// <summary>
  /// Runs the host's actions by name. An expression is the action's name, optionally followed by parameters
  /// written "/name:value" (quoted where a value holds blanks), e.g. "ExportAction /P:\"C:\\a b\" /X:1".
  /// </summary>
  public class CommandLineInterpreter : ICommandLineInterpreter
  {
    public CommandLineInterpreter()
    {
    }

    /// <summary>
    /// Whether the host holds an action of the expression's name.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsExecutable(string strExpression)
    {
      return Module1.IsActionRegistered(Module1.GetCommandLineActionName(strExpression));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool Execute(string strExpression)
    {
      using (ActionCallingContext oContext = new ActionCallingContext())
      {
        return this.Execute(strExpression, oContext);
      }
    }

    /// <summary>
    /// Runs the action with the context's parameters, to which those of the expression are added; what the
    /// action hands back stays in the context. False when no such action is registered or it fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool Execute(string strExpression, ActionCallingContext oContext)
    {
      return Module1.ExecuteCommandLine(strExpression, oContext.GetInternalContext());
    }
  }
}
