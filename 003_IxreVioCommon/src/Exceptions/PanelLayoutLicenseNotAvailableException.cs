/*
 * License exception carrying the localised panel layout message from Strings; it adds no state of
 * its own.
 */
namespace IxreVio.Common.Exceptions
{
    using IxreVio.Resources;

    public class PanelLayoutLicenseNotAvailableException : LordemexLicenseException
    {
        public PanelLayoutLicenseNotAvailableException()
            : base(Strings.PanelLayoutLicenseNotAvailable)
        {
        }
    }
}
