/*
 * Supplies the three HdzProperty-to-ValueHolder converters that ConverterFactory selects. Each
 * returns false only for null input, and even then hands back an empty ValueHolder, so the out
 * value is never null.
 */
using System;

namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport.Conversion
{
    public static class Converters
    {
        public static bool CloudPropertyToVhString(HdzProperty input, out Props.ValueHolder valueHolder)
        {
            valueHolder = new Props.ValueHolder();
            if (input == null)
            {
                return false;
            }

            valueHolder.StrVal = input.StrVal;

            return true;
        }
        public static bool CloudPropertyToVhBool(HdzProperty input, out Props.ValueHolder valueHolder)
        {
            if (input == null)
            {
                valueHolder = new Props.ValueHolder();
                return false;
            }

            // Convert.ToBoolean parses "True" or "false" without regard to case. Text it rejects
            // falls back to a digit check, so "1" gives true while "0" or "yes" gives false.
            try
            {
                valueHolder = new Props.ValueHolder(Convert.ToBoolean(input.StrVal));
            }
            catch (FormatException)
            {
                valueHolder = new Props.ValueHolder(input.StrVal == "1");
            }

            return true;
        }

        public static bool CloudPropertyToVhWithUnit(HdzProperty input, out Props.ValueHolder valueHolder)
        {
            valueHolder = new Props.ValueHolder();
            if (input == null)
            {
                return false;
            }

            valueHolder.NumVal = input.NumVal;
            valueHolder.StrVal = input.StrVal;
            // The unit enum is stored as its integer value, next to both the numeric and the text
            // form of the value.
            valueHolder.UNIT = (int)input.Unit;
            return true;
        }
    }
}
