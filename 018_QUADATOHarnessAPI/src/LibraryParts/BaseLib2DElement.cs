/*
 * Wraps a library part for 2D elements, built either from a GenericPart or from a LibEntityHD
 * through the base class. Both constructors then reset eight properties to new default instances.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// This class contains base 2D element library part attributes.
    /// </summary>
    public class BaseLib2DElement : BaseLibraryPart, ILib2DElement
    {
        internal BaseLib2DElement(GenericPart part)
            : base(part)
        {
            ResetUnusedProperties();
        }

        internal BaseLib2DElement(LibEntityHD libEntity)
            : base(libEntity)
        {
            ResetUnusedProperties();
        }

        /// <summary>
        /// This runs after the base constructor, so it overwrites any values the base filled in for
        /// these properties.
        /// </summary>
        void ResetUnusedProperties()
        {
            InBom = new BooleanProperty();
            Manufacturer = new TextProperty();
            Supplier = new TextProperty();
            ErpNumber = new TextProperty();
            LeadTime = new TimeProperty();
            TemperatureRange = new TemperatureProperty();
            ProductColor = new TextProperty();
            QuantityPerPack = new DecimalProperty();
        }
    }
}
