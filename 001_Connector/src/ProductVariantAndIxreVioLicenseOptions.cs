/*
 * Merges two license sources into one object: the first argument supplies HasSchematic and
 * HasProPanel, and the second supplies the product-variant counterparts. The values are copied at
 * construction, so later changes in either source are not seen.
 */
using Connector;

namespace Connector
{
    public class ProductVariantAndIxreVioLicenseOptions : IProductVariantAndIxreVioLicenseOptions, ILicenseOptions
    {
        public ProductVariantAndIxreVioLicenseOptions(ILicenseOptions ixreVioLicenseOption, ILicenseOptions lordemexProductVariantLicenseOption)
        {
            HasSchematic = ixreVioLicenseOption.HasSchematic;
            HasProPanel = ixreVioLicenseOption.HasProPanel;
            HasProductVariantSchematic = lordemexProductVariantLicenseOption.HasSchematic;
            HasProductVariantProPanel = lordemexProductVariantLicenseOption.HasProPanel;
        }

        public bool HasSchematic { get; private set; }


        public bool HasProPanel { get; private set; }

        public bool HasProductVariantSchematic { get; private set; }


        public bool HasProductVariantProPanel { get; private set; }

    }
}
