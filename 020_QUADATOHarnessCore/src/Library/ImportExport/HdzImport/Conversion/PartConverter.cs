/*
 * Turns a parsed HdzPart into a GenericPart. After the validity check and the category, a
 * PIN_COUNT property is derived from the counted pin structures. Each file property is then looked
 * up by name in the mapping dictionary and converted by PropertyConverter. The result goes to the
 * definition's mapping, or to a fresh PropertyMapping when the name is unknown.
 */
using System.Linq;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library.ImportExport.HdzImport.Mapping.Impl;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport.Conversion
{
    public class PartConverter
    {
        private readonly HdzPropertiesMappingDictionary _propertyMapping = new HdzPropertiesMappingDictionary();

        public GenericPart GetPart(HdzPart hdzPart)
        {
            if (hdzPart == null || !hdzPart.IsValid())
            {
                return null;
            }

            var part = new GenericPart(hdzPart.Guid, hdzPart.Version);
            part.Category = new Category("", hdzPart.CategoryType);
            // The computed count is mapped before the file's properties, so a PIN_COUNT entry in
            // the file is mapped as well, later.
            var pinCount = GetPinCount(hdzPart);
            
            if (pinCount > 0)
            {
                Property prop = new Property(FLEX_PROPERTY.PIN_COUNT, pinCount.ToString(), pinCount);
                IHdzMapping numberMapping = new PropertyMapping();
                numberMapping?.Map(prop, part);
            }

            hdzPart.Properties.ForEach(hdzProp =>
            {
                var conversionDefinition = _propertyMapping[hdzProp.Name];
                Property harnessProperty = PropertyConverter.Convert(hdzProp, conversionDefinition);

                if (harnessProperty == null)
                {
                    // Returning from the lambda skips only this property, and the loop goes on
                    // with the next one.
                    return;
                }

                IHdzMapping propertyMapping = conversionDefinition?.Mapping ?? new PropertyMapping();

                propertyMapping?.Map(harnessProperty, part);
            });
            return part;
        }

        /// <summary>
        /// Counts the S_PIN children of every S_PINS group. Groups of 3 and 2 pins give 5, and a
        /// part without S_PINS gives 0, so no PIN_COUNT is added.
        /// </summary>
        private int GetPinCount(HdzPart hdzPart)
        {
            //Find all S_PINS structual prop
            //get the sub structural props
            var pinCount =  hdzPart.StructuralProperties
                .Where(prop => prop.Name == "S_PINS")
                .SelectMany(prop => prop.StructuralProperties.Where(pin => pin.Name == "S_PIN"))
                .Count();

            return pinCount;
        }
    }
}
