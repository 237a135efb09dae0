/*
 * Builds a Property from an HdzProperty. Known names take their PropDef from PropDefArray, and
 * unknown ones get a STRING-typed PropDef named after the file property and carrying the file's
 * unit class. That PropDef's unit class picks the ValueHolder converter.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Library.ImportExport.HdzImport.Mapping;

namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport.Conversion
{
    public static class PropertyConverter
    {
        public static Property Convert(HdzProperty hdzProperty, ConversionDefinition conversionDefinition)
        {
            if (hdzProperty == null)
            {
                return null;
            }
            var propDef = CreateDefinition(hdzProperty, conversionDefinition);
            var valueHolder = CreateValueHolder(propDef, hdzProperty);

            return valueHolder == null ? null : new Property(propDef, valueHolder);
        }

        private static PropDef CreateDefinition(HdzProperty hdzProperty, ConversionDefinition conversionDef)
        {
            return conversionDef != null
                ? PropDefArray.Instance[conversionDef.HarnessProperty]
                : new PropDef(hdzProperty.UnitClass, hdzProperty.Name, PROP_TYPE.STRING);
        }

        private static ValueHolder CreateValueHolder(PropDef propDef, HdzProperty hdzProperty)
        {
            var converter = ConverterFactory.GetValueHolderConverter(propDef.Unit_Class);
            ValueHolder res = null;

            // A unit class with no converter, that is anything other than NONE, STRING, BOOL,
            // PRESSURE or VOLTAGE, yields null here, and Convert then returns null so the caller
            // drops the property.
            if (converter == null)
            {
                return res;
            }
            converter.Invoke(hdzProperty, out res);

            return res;
        }
    }
}
