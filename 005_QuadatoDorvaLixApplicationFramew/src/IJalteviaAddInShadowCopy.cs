/*
 * Hands an add-in the original assembly path through OnBeforeInit.
 */
using System.Runtime.CompilerServices;

namespace Quadato.DorvaLix.ApplicationFramework
{
  public interface IJalteviaAddInShadowCopy
  {
    void OnBeforeInit(string strOriginalAssemblyPath);
  }
}
