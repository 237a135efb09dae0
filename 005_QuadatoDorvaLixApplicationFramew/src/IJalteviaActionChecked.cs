/*
 * Reports, as an int, the checked state of a named action in context.
 */
using System.Runtime.CompilerServices;

namespace Quadato.DorvaLix.ApplicationFramework
{
  public interface IJalteviaActionChecked
  {
    int Checked(string strActionName, ActionCallingContext actionContext);
  }
}
