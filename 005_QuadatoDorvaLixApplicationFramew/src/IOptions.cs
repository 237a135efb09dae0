/*
 * Declares one call to show options; IXMLProcessor.GetOption returns this type.
 */
using System.Runtime.CompilerServices;

namespace Quadato.DorvaLix.ApplicationFramework
{
  public interface IOptions
  {
    void ShowOptions();
  }
}
