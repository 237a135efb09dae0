/*
 * Sets the inherited _allowedEnv list to Glob, Lib3D and Lib2D.
 */
using System.Collections.Generic;

namespace QUADATO.Harness.AppCore.Settings
{
  public class ctrlShortCutsLibrary : ctrlShortCutsBase
  {
    public ctrlShortCutsLibrary()
    {
      _allowedEnv = new List<string> { "Glob", "Lib3D", "Lib2D" };
    }
  }
}
