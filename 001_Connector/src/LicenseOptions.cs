/*
 * Serializable, read-only pair of license flags; the factory copies both flags from any
 * ILicenseOptions into this concrete type, so they can be written with a data contract.
 */
using Connector;
using System.Runtime.Serialization;

namespace Connector
{
    [DataContract]
    public class LicenseOptions : ILicenseOptions
    {
        public LicenseOptions(bool hasSchematic, bool hasProPanel)
        {
            HasSchematic = hasSchematic;
            HasProPanel = hasProPanel;
        }

        [DataMember]
        public bool HasSchematic { get; private set; }
        [DataMember]
        public bool HasProPanel { get; private set; }
    }

    public class LicenseOptionsFactory
    {
        public static LicenseOptions Build(ILicenseOptions licenseOptions)
        {
            return new LicenseOptions(licenseOptions.HasSchematic, licenseOptions.HasProPanel);
        }
    }
}
