/*
 * Orders two properties for sorting and returns -1, 0 or 1. Doubles with a unit compare
 * numerically and DateTime values compare by ticks. Everything else compares as invariant-culture
 * text, including when the two data types differ.
 */
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport;
using QUADATO.Harness.Common;
using System;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport
{
    public static class PropertyComparer
    {
        public static int Compare(Core.Props.Property prop1, Core.Props.Property prop2)
        {
            if (prop1.PropDef.DataType != prop2.PropDef.DataType)
            {
                return CompareText(prop1, prop2);
            }

            var dataType = (prop1.PropDef.DataType);
            // Doubles whose unit class is NUMBER fall through to text, so if their ValueString
            // gives "10" and "9", "10" sorts first.
            if (dataType == typeof(double) && prop1.PropDef.Unit_Class != UNIT_CLASS.NUMBER)
            {
                return CompareDouble(prop1, prop2);
            }

            if (dataType == typeof(DateTime))
            {
                return CompareDate(prop1, prop2);
            }

            return CompareText(prop1, prop2);
        }

        private static int CompareText(Core.Props.Property prop1, Core.Props.Property prop2)
        {
            return string.Compare(prop1.ValueString(), prop2.ValueString(), StringComparison.InvariantCulture);
        }

        private static int CompareDouble(Core.Props.Property prop1, Core.Props.Property prop2)
        {
            return DoubleToInt(prop1.ValueHolder.NumVal - prop2.ValueHolder.NumVal);
        }

        private static int CompareDate(Core.Props.Property prop1, Core.Props.Property prop2)
        {
            return DoubleToInt(prop1.ValueHolder.DateTime.Ticks - prop2.ValueHolder.DateTime.Ticks);
        }

        /// <summary>
        /// Reduces a difference to its sign, e.g. 2.5 - 3.0 = -0.5 gives -1. Tick differences
        /// arrive here converted to double.
        /// </summary>
        private static int DoubleToInt(double value)
        {
            if (value < 0)
            {
                return -1;
            }
            if (value > 0)
            {
                return 1;
            }
            return 0;
        }
    }
}
