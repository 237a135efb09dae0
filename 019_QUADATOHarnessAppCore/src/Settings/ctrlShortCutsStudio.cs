/*
 * Sets the inherited _allowedEnv list to Glob, Wsp, Nail and Rep.
 */
using System.Collections.Generic;

namespace QUADATO.Harness.AppCore.Settings
{
  public class ctrlShortCutsStudio : ctrlShortCutsBase
  {
    public ctrlShortCutsStudio()
    {
      _allowedEnv = new List<string> { "Glob", "Wsp", "Nail", "Rep" };
    }
  }
}
