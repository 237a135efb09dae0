// QUADATO.Harness.Core.Uvp.UvpUtilities, which Uvp, UvProcessor and the
// UV processors of 019/025 call.
using System;
using System.Collections.Generic;
using System.Text;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Uvp
{
    public static class UvpUtilities
    {
        /// <summary>
        /// Splits a UVP serialization string "Collector:Processor1:Processor2" into its chunks at the
        /// Uvp.Delimiter; a delimiter inside quotes or brackets (processor parameters) does not split.
        /// Null when the string is empty or a chunk is empty.
        /// </summary>
        public static string[] ParseUvpSerializationString(string serializationString)
        {
            if (string.IsNullOrEmpty(serializationString))
                return null;
            var chunks = new List<string>();
            var current = new StringBuilder();
            char delimiter = Uvp.Delimiter[0];
            int depth = 0;
            bool quoted = false;
            foreach (char c in serializationString)
            {
                if (c == '"')
                    quoted = !quoted;
                else if (!quoted && c == '[')
                    depth++;
                else if (!quoted && c == ']' && depth > 0)
                    depth--;
                if (c == delimiter && depth == 0 && !quoted)
                {
                    chunks.Add(current.ToString());
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            chunks.Add(current.ToString());
            return chunks.Exists(string.IsNullOrWhiteSpace) ? null : chunks.ToArray();
        }

        /// <summary>True when both types are numeric, so a value of one converts to the other.</summary>
        public static bool IsNumberConvertible(Type typeToProcess, Type processingType)
        {
            return typeToProcess != null && processingType != null &&
                   ReflectionUtilities.IsNumeric(typeToProcess) && ReflectionUtilities.IsNumeric(processingType);
        }

        /// <summary>
        /// The type a ValueHolder of the unit class yields (bool, FlexColor, DateTime, string or double, as
        /// PropDef.DataType gives it); expectedType when the unit class is not set.
        /// </summary>
        public static Type GetReturnTypeForValueHolder(Type expectedType, UNIT_CLASS unitClass)
        {
            if (unitClass == UNIT_CLASS.NONE && expectedType != null)
                return expectedType;
            return new PropDef(unitClass, string.Empty, PROP_TYPE.CUSTOM).DataType;
        }

        /// <summary>
        /// Whether output of type outputType (with unitClass when it is a ValueHolder) can feed an input of
        /// type inputType: same type or descendant, numbers into numbers, or a ValueHolder whose unit class
        /// yields the input type.
        /// </summary>
        public static bool AreTypesCompatible(Type outputType, Type inputType, UNIT_CLASS unitClass)
        {
            if (outputType == null || inputType == null)
                return false;
            if (ReflectionUtilities.IsTypeOrDescendant(outputType, inputType) || IsNumberConvertible(outputType, inputType))
                return true;
            if (outputType == typeof(ValueHolder))
            {
                var valueType = GetReturnTypeForValueHolder(null, unitClass);
                return ReflectionUtilities.IsTypeOrDescendant(valueType, inputType) || IsNumberConvertible(valueType, inputType);
            }
            return false;
        }

        /// <summary>
        /// The text of a value of the unit class as the property editors show it, with its unit (e.g.
        /// "12.5 mm"); ParseValueHolder reads it back. Empty when there is no valid value.
        /// </summary>
        public static string GetStringForValueHolder(this UNIT_CLASS unitClass, ValueHolder valueHolder)
        {
            if (valueHolder == null || !valueHolder.IsValid)
                return string.Empty;
            if (unitClass == UNIT_CLASS.STRING || unitClass == UNIT_CLASS.NONE)
                return valueHolder.StrVal ?? string.Empty;
            var property = new Property(new PropDef(unitClass, string.Empty, PROP_TYPE.CUSTOM), valueHolder.Clone());
            property.SetUpStrVal();
            return property.GetDisplayValue();
        }

        /// <summary>
        /// The value a text gives in the unit class: a number with one of the class's units, or a bare
        /// number in the class's default unit (as the property editors parse it); blank text gives an empty
        /// value. ValueHolder.Invalid when the text does not parse.
        /// </summary>
        public static ValueHolder ParseValueHolder(UNIT_CLASS unitClass, string text)
        {
            if (unitClass == UNIT_CLASS.STRING || unitClass == UNIT_CLASS.NONE)
                return new ValueHolder(text ?? string.Empty);
            var property = new Property(new PropDef(unitClass, string.Empty, PROP_TYPE.CUSTOM), true);
            return property.Parse(text) ? property.ValueHolder : ValueHolder.Invalid;
        }

        public static ValueHolder CloneValueHolder(ValueHolder valueHolder)
        {
            return valueHolder?.Clone();
        }
    }
}
