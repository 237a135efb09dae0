/*
 * Event data carrying license options. The reference passed to the constructor is kept in a
 * readonly field and returned unchanged by LicenseOptions.
 */
namespace IxreVio.Common.QuadatoService
{
    using System;
    using Connector;

    public class LicenseOptionsArg : EventArgs
    {
        private readonly IProductVariantAndIxreVioLicenseOptions _licenseOptions;

        public LicenseOptionsArg(IProductVariantAndIxreVioLicenseOptions licenseOptions)
        {
            _licenseOptions = licenseOptions;
        }

        public IProductVariantAndIxreVioLicenseOptions LicenseOptions
        {
            get { return _licenseOptions; }
        }        
    }
}
