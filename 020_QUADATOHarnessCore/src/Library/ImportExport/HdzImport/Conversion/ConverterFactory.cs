using QUADATO.Harness.Common;

namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport.Conversion
{
    public static class ConverterFactory
    {
        /// <summary>
        /// Currently there are only three property types in the HDZ file.
        ///
        /// - And those are STRING, BOOL and FLOAT
        /// - Only FLOAT type value can have a unit.
        /// </summary>
        public static ValueHolderConverter GetValueHolderConverter(UNIT_CLASS unitClass)
        {
            // Any unit class not listed returns null, and PropertyConverter then drops that
            // property.
            switch (unitClass)
            {
                case UNIT_CLASS.NONE:
                // No-unit and string values are copied as text only.
                case UNIT_CLASS.STRING:
                    return new ValueHolderConverter(Converters.CloudPropertyToVhString);
                // The file's "Bool" class (see HdzPartParser.ParseUnitClass) is read as a boolean.
                case UNIT_CLASS.BOOL:
                    return new ValueHolderConverter(Converters.CloudPropertyToVhBool);
                // Only pressure and voltage keep a number and a unit; other unit classes are not
                // converted.
                case UNIT_CLASS.PRESSURE:
                case UNIT_CLASS.VOLTAGE:
                    return new ValueHolderConverter(Converters.CloudPropertyToVhWithUnit);
                default:
                    return null;
            }
        }
    }
}
