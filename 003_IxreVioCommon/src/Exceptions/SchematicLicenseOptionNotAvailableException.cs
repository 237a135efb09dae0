/*
 * License exception carrying the localised schematic license message from Strings; it adds no
 * state of its own.
 */
namespace IxreVio.Common.Exceptions
{
    using IxreVio.Resources;

    public class SchematicLicenseOptionNotAvailableException : LordemexLicenseException
    {
        public SchematicLicenseOptionNotAvailableException()
            : base(Strings.SchematicLicenseNotAvailable)
        {
        }
    }
}
