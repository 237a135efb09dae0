using System;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.Exceptions
{
    /// <summary>
    /// Derives straight from Exception, so ArgumentException or LordemexException handlers do not catch
    /// it.
    /// </summary>
    public class MacroImportLicenseException : Exception
    {
        public MacroImportLicenseException(string message) : base(message)
        {
        }
    }
}
