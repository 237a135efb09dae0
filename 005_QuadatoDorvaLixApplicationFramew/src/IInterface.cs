/*
 * Gives implementers a name-only base contract, read through InterfaceName.
 */
using System.Runtime.CompilerServices;

namespace Quadato.DorvaLix.ApplicationFramework
{
  public interface IInterface
  {
    string InterfaceName { get; }
  }
}
