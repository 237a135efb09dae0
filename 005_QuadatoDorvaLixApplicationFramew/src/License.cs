using System;
using System.Collections.Generic;

namespace Quadato.DorvaLix.ApplicationFramework
{
  /// <summary>
  /// The product licence of the running host.
  /// </summary>
  public class License
  {
    public License()
    {
    }

    /// <summary>
    /// Fills the dictionary with every licence module and whether the host's licence grants it.
    /// </summary>
    public void GetLicenseModules(ref Dictionary<LicenseOptions, bool> licenseModules)
    {
      licenseModules.Clear();
      foreach (LicenseOptions option in Enum.GetValues(typeof(LicenseOptions)))
      {
        licenseModules[option] = Module1.IsLicenseModuleGranted((int)option);
      }
    }
  }
}
