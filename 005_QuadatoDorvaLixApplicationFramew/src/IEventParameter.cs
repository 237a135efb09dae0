/*
 * Exposes an unsafe pointer to the native AfEventParameter behind an event parameter.
 */
using Quadato.DorvaLix.Base;
using System.Runtime.CompilerServices;

namespace Quadato.DorvaLix.ApplicationFramework
{
  public interface IEventParameter
  {
    unsafe AfEventParameter* GetInternalParameter();
  }
}
