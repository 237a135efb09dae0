using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace QUADATO.Harness.Core.Uvp
{
    /// <summary>
    /// Contains methods to manage UvProcessors.
    /// </summary>
    public static class UvProcessorUtilities
    {
        internal const string FLEXCOLOR_TEXTURE = "Texture";
        internal const string FLEXCOLOR_TEXTURE_SEPARATOR = ":";
        internal const string FLEXCOLOR_INVALID = "Invalid";

        internal const string FLEXCOLOR_COMPONENT_SEPARATOR = ",";

        private static readonly string[] FlexColorComponentSeparator = new string[] { FLEXCOLOR_COMPONENT_SEPARATOR };

        internal const string FLEXCOLOR_COMPONENTS_SEPARATOR = ";";

        internal const string FLEXCOLOR_START = "[";
        internal const string FLEXCOLOR_END = "]";

        /// <summary>
        /// Matches one "[Name=Value]" block. The value is either a quoted text followed directly by
        /// ']' or any text up to the next ']'. For example, "[Width=3][Colors="Red","Blue"]" gives
        /// two matches, and each is passed to ParseParameter.
        /// </summary>
        internal static Regex ParameterParserRegex = new Regex(@"\[[^\]]*\s*\=\s*((""[^""]*"")|([^\]]*))\]", RegexOptions.Compiled);

        /// <summary>
        /// Matches from the first bracketed Name=Value block up to a second one, provided the text
        /// between them holds no ':'. The whole span, including that text, is the match value.
        /// </summary>
        internal static Regex ParameterStringParserRegex = new Regex(@"\[[^\]]*\s*\=\s*((""[^""]*"")|([^\]]*))\][^\:]*\[[^\]]*\s*\=\s*((""[^""]*"")|([^\]]*))\]", RegexOptions.Compiled);

        internal static Regex EqualSignRegex = new Regex("=", RegexOptions.Compiled);

        internal static Regex CommaAndSpacesAroundRegex = new Regex(@"\s*,\s*", RegexOptions.Compiled);
        /// <summary>
        /// Cache of component-split regexes keyed by separator, seeded with the comma regex.
        /// GetColorPropertiesSplitRegex adds an entry the first time a new separator is used.
        /// </summary>
        internal static Dictionary<string, Regex> CommaAndStringAroundRegexes = new Dictionary<string, Regex>()
        {
            {",", CommaAndSpacesAroundRegex}
        };

        internal static Regex QuotesSpacesCommaSpacesQuotesRegex = new Regex(@"""\s*,\s*""", RegexOptions.Compiled);

        /// <summary>
        /// Succeeds when some run of non-whitespace characters is followed, after optional spaces,
        /// by '='. It only confirms that an '=' exists after a name; the split itself is done
        /// elsewhere.
        /// </summary>
        internal static Regex ParameterNameRegex = new Regex(@"\S+\s*=", RegexOptions.Compiled);

        internal static Regex SpacesEqualSignSpacesRegex = new Regex(@"\s*=\s*", RegexOptions.Compiled);

        /// <summary>
        /// Takes the first run of characters that are not '|'. For "Gradient | [A=1]" the match is
        /// "Gradient ", which ParseUvProcessorName then trims.
        /// </summary>
        internal static Regex ProcessorNameRegex = new Regex(@"[^|]+", RegexOptions.Compiled);
        /// <summary>
        /// Digits followed by any mix of spaces, '*' and digits. Used to pull the numeric part out
        /// of a colour component.
        /// </summary>
        internal static Regex NumberRegex = new Regex(@"\d+[ *\d*]*", RegexOptions.Compiled);

        private static MatchEvaluator ReturnsCommaEvaluator = match => { return ","; };
        private static MatchEvaluator ReturnsEmptyStringEvaluator = match => { return ""; };

        private static char[] ParameterSeparator = new char[] { ',' };

        private static string[] ArrayStringEmpty = new string[] { };

        private static PropertyInfo[] ArrayPropertyInfoEmpty = new PropertyInfo[] { };

        private static Type TypeofUvProcessorSerializationAttribute = typeof(UvProcessorSerializationAttribute);
        private static Type TypeofString = typeof(string);
        private static Type TypeofColor = typeof(Color);
        private static Type TypeofBool = typeof(bool);
        private static Type TypeofFlexColor = typeof(FlexColor);

        /// <summary>
        /// Receives an enum type and a string representing the value for that enum and returns the enum of the given 
        /// type, holding the parsed value.
        /// </summary>
        /// <param name="EnumType">Type of the enum to parse.</param>
        /// <param name="Value">String with the enum value.</param>
        /// <returns></returns>
        public static object ParseEnum(Type EnumType, string Value)
        {
            // A non-enum type gives null, which SetProperty treats as a failed conversion.
            if (!EnumType.IsEnum)
            {
                return null;
            }

            // Enum.GetNames and Enum.GetValues return their entries in the same order, so the
            // index of the matching name selects the matching value. Names are compared exactly,
            // with case.
            string[] EnumValues = Enum.GetNames(EnumType);
            int Idx = -1;
            for (int i = 0, n = EnumValues.Length; i < n; i++)
            {
                if (EnumValues[i] == Value)
                {
                    Idx = i;
                    break;
                }
            }

            if (Idx >= 0)
            {
                return Enum.GetValues(EnumType).GetValue(Idx);
            }

            // An unknown name also gives null, never a default enum value.
            return null;
        }

        /// <summary>
        /// Returns the Name of the specified UvProcessor type.
        /// </summary>
        /// <param name="UvProcessor">The UvProcessor type.</param>
        /// <returns>The Name of the specified UvProcessor type.</returns>
        public static string GetUvProcessorName(Type UvProcessor)
        {
            if (UvProcessor == null)
            {
                return null;
            }

            // The attribute lookup does not inherit, so only a processor that carries the
            // attribute itself has a name.
            if (ReflectionUtilities.TypeGetCustomAttribute(UvProcessor, SharedObjects.UvpUvProcessorAttributeType, false) is UvpUvProcessorAttribute processorAtt)
            {
                return processorAtt.Name;
            }

            return null;
        }

        /// <summary>
        /// This method receives a UvProcessor type and a Property name. If there is a property on the type 
        /// with that name and if the Property has the specified Custom Attribute, returns true. False otherwise.
        /// </summary>
        /// <param name="Type">UvProcessor type in which to check for the Property and Attribute.</param>
        /// <param name="PropertyName">Name of the Property that will be checked.</param>
        /// <returns>
        /// True if:
        /// - Not null(s);
        /// And:
        /// - There is a property on the type with the given name;
        /// - The property is not readonly and can be written;
        /// - And:
        ///     - The property has the UvpSerializationAttribute attribute;
        ///         - True.
        ///     - The property has not the UvpSerializationAttribute attribute;
        ///         - False.
        /// 
        /// False, otherwise.
        /// </returns>
        public static bool IsSerializationProperty(Type Type, string PropertyName)
        {
            if (Type != null && !string.IsNullOrEmpty(PropertyName))
            {
                PropertyInfo processorProp = Type.GetProperty(PropertyName);
                return processorProp != null && IsSerializationProperty(Type, processorProp);
            }
            return false;
        }

        /// <summary>
        /// This method receives a UvProcessor type and a Property. If the type has the given property and said property has the specified Custom Attribute, returns true. False otherwise.
        /// </summary>
        /// <param name="Type">UvProcessor type in which to check for the Property and Attribute.</param>
        /// <param name="Property">Property that will be checked.</param>
        /// <returns>
        /// True if:
        /// - Not null(s);
        /// And:
        /// - The property is not readonly and can be written;
        /// - And:
        ///     - The property has the UvpSerializationAttribute attribute;
        ///         - True.
        ///     - The property has not the UvpSerializationAttribute attribute;
        ///         - False.
        ///        
        /// False, otherwise.
        /// </returns>
        public static bool IsSerializationProperty(Type Type, PropertyInfo Property)
        {
            // Both checks use the public-only accessor lookup, so a property with a non-public
            // getter or setter is never a serialization property, even with the attribute.
            if (Type != null && Property != null && Property.GetSetMethod() != null 
                && Property.GetGetMethod() != null 
                && ReflectionUtilities.PropertyGetCustomAttribute(Property, TypeofUvProcessorSerializationAttribute) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method receives a UvProcessor type and a Property name. If the UvProcessor has a property with the given name, the property is reste and the property has the
        /// specified Custom Attribute, returns the property. Otherwise, returns null.
        /// If the argument is null, returns null.
        /// </summary> 
        /// <param name="Type">UvProcessor type in which to check for the Property and Attribute.</param>
        /// <param name="PropertyName">Name of the Property that will be checked.</param>
        public static PropertyInfo GetSerializationProperty(Type Type, string PropertyName)
        {
            if (Type == null || string.IsNullOrEmpty(PropertyName))
            {
                return null;
            }

            PropertyInfo Result = Type.GetProperty(PropertyName);
            if (Result != null)
            {
                return IsSerializationProperty(Type, Result) ? Result : null;
            }

            return null;
        }

        /// <summary>
        /// Returns a PropertyInfo[] with all the properties of the given UvProcessor type that have the UvpSerializationAttribute attribute.
        /// If it fails to do so or if the argument is null, returns null.
        /// </summary>
        /// <param name="UvProcessorType">The UvProcessor type that contains the properties.</param>
        /// <returns>
        /// Returns a PropertyInfo[] with all the properties of the given UvProcessor type that have the UvpSerializationAttribute attribute.
        /// If the argument is null or if fails to do so, returns null.
        /// </returns>
        public static PropertyInfo[] GetSerializationProperties(Type UvProcessorType)
        {
            if (UvProcessorType == null)
            {
                return null;
            }

            List<PropertyInfo> SerializationProperties = new List<PropertyInfo>();
            PropertyInfo[] Properties;

            // Any exception during reflection yields null, not a partial list.
            try
            {
                Properties = UvProcessorType.GetProperties();

                // Properties are kept in the order GetProperties returns them.
                for (int i = 0; i < Properties.Length; i++)
                {

                    PropertyInfo Property = Properties[i];
                    if (IsSerializationProperty(UvProcessorType, Property))
                    {
                        SerializationProperties.Add(Property);
                    }
                }

                Properties = SerializationProperties.ToArray();
            }
            catch (Exception)
            {
                Properties = null;
            }

            return Properties;
        }

        /// <summary>
        /// This method returns a list of Name and Value pairs of the parameters inside the given serialization string. For the method to be able
        /// to parse it, the string has to be in the format: [ParameterName=Value][ParameterName=Value]...
        /// 
        /// If the string is empty, an empty list is returned.
        /// If a parameter cannot be parsed, returns an empty list.
        /// </summary>
        /// <param name="Parameters">The string with the parameters.</param>
        /// <returns>A list with the UvProcessorParameters that were parsed from the given string.</returns>
        public static List<UvProcessorParameter> ParseParameters(IUvProcessor uvProcessor, string Parameters)
        {
            // With no bracketed match, the loop is skipped and an empty list is returned.
            MatchCollection matches = ParameterParserRegex.Matches(Parameters);
            List<UvProcessorParameter> parameters = new List<UvProcessorParameter>();

            if (matches.Count > 0)
            {
                foreach (Match m in matches)
                {
                    UvProcessorParameter param = ParseParameter(m.Value, uvProcessor);
                    if (param != null)
                    {
                        parameters.Add(param);
                    }
                    else
                    {
                        // One unparsable parameter discards all of them, so callers get either
                        // every parameter or none.
                        return new List<UvProcessorParameter>();
                    }
                }
            }

            return parameters;
        }

        /// <summary>
        /// Parses a serialization string and returns, from that string, a string that represents parameters of UvProcessors.
        /// </summary>
        /// <param name="SerializationString"></param>
        /// <returns>
        /// Returns a string that represents a UvProcessor parameter, if it is found inside the serialization string.
        /// Returns null otherwise.
        /// </returns>
        public static string ParseParameterString(string SerializationString)
        {
            if (string.IsNullOrEmpty(SerializationString))
            {
                return null;
            }

            Match match = ParameterStringParserRegex.Match(SerializationString);

            // Match never returns null; only Success matters.
            if (match != null && match.Success)
            {
                return match.Value;
            }

            return null;
        }

        /// <summary>
        /// This method converts the parsed value of the given parameter to the type of the given property and sets it on the object.
        /// </summary>
        /// <param name="Object">The object whose property is set.</param>
        /// <param name="Property">The property to set.</param>
        /// <param name="Value">The parameter holding the value.</param>
        /// <returns>
        /// True if the value could be converted and the property was set.
        /// Returns false otherwise.
        /// </returns>
        public static bool SetProperty(object Object, PropertyInfo Property, UvProcessorParameter Value)
        {
            try
            {
                if (Object == null || Property == null || Value == null)
                {
                    return false;
                }

                // Array properties are filled element by element. Scalars are converted by
                // property type, and the first matching branch wins.
                if (!Property.PropertyType.IsArray)
                {
                    object NewPropertyValue = null;

                    // An enum is converted only when the parsed value is a single string; a
                    // string[] value for an enum property falls through to failure.
                    if (Property.PropertyType.IsEnum && (Value.ParsedValue is string))
                    {
                        NewPropertyValue = ParseEnum(Property.PropertyType, Value.ParsedValue as string);
                    }
                    else if (ReflectionUtilities.IsNumeric(Property.PropertyType))
                    {
                        // A string[] value becomes null here, and ConvertStringToNumber then
                        // returns null.
                        NewPropertyValue = ConvertStringToNumber(Value.ParsedValue as string, Property.PropertyType);
                    }
                    else if (Property.PropertyType == TypeofString)
                    {
                        NewPropertyValue = Value.ParsedValue as string;
                    }

                    else if (Property.PropertyType == TypeofFlexColor)
                    {
                        NewPropertyValue = ConvertStringToFlexColor(Value.ParsedValue as string, FLEXCOLOR_COMPONENT_SEPARATOR);
                    }

                    else if (Property.PropertyType == TypeofColor)
                    {
                        //It is a color and it is not an array
                        if (!Value.ValueIsArray)
                        {
                            // A Color property accepts either a known name or comma-separated
                            // components such as "10,20,30".
                            NewPropertyValue = ConvertStringToColor(Value.ParsedValue as string, FLEXCOLOR_COMPONENT_SEPARATOR);
                        }
                        else
                        {
                            // When the parameter was split into an array, its parts are used
                            // directly as the R, G, B and optional A components.
                            NewPropertyValue = ConvertStringArrayToColor(Value.ParsedValue as string[]);
                        }
                    }
                    else if (Property.PropertyType == TypeofBool)
                    {
                        NewPropertyValue = ConvertStringToBool(Value.ParsedValue as string);
                    }

                    // Null from a converter, or a type with no branch, leaves the property
                    // unchanged and returns false.
                    if (NewPropertyValue != null)
                    {
                        MethodInfo PropertySetMethod = Property.GetSetMethod();
                        if (PropertySetMethod != null)
                        {
                            // The nullable results of the converters are boxed as the plain value,
                            // so Invoke receives a Color, bool or number, not a Nullable.
                            PropertySetMethod.Invoke(Object, new object[] { NewPropertyValue });
                            return true;
                        }

                        return false;
                    }

                    return false;
                }
                else
                {
                    // A single string is wrapped as a one-element array, so "3" sets an int[]
                    // property to { 3 }.
                    string[] ValuesArray = Value.ParsedValue is string[] ? Value.ParsedValue as string[] : new string[] { Value.ParsedValue as string };
                    object NewPropertyValue = null;

                    if (ReflectionUtilities.IsNumeric(Property.PropertyType.GetElementType()))
                    {
                        NewPropertyValue = ConvertArrayToNumber(ValuesArray, Property.PropertyType.GetElementType());
                    }
                    else if (Property.PropertyType.GetElementType() == TypeofString)
                    {
                        NewPropertyValue = ValuesArray;
                    }
                    else if (Property.PropertyType.GetElementType() == TypeofColor)
                    {
                        NewPropertyValue = ConvertStringArrayToColorArray(ValuesArray);
                    }
                    else if (Property.PropertyType.GetElementType() == TypeofFlexColor)
                    {
                        NewPropertyValue = ConvertStringsToFlexColors(ValuesArray);
                    }
                    else if (Property.PropertyType.GetElementType() == TypeofBool)
                    {
                        NewPropertyValue = ConvertStringArrayToBoolArray(ValuesArray);
                    }
                    else 
                    {
                        // Element types other than number, string, Color, FlexColor or bool are
                        // refused.
                        return false;
                    }

                    if (NewPropertyValue != null)
                    {
                        MethodInfo PropertySetMethod = Property.GetSetMethod();
                        if (PropertySetMethod != null)
                        {
                            PropertySetMethod.Invoke(Object, new object[] { NewPropertyValue });
                            return true;
                        }
                        return false;
                    }

                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// This method sets the property 'Colors' of the Processor with the parsed string of the Colors Parameter.
        /// </summary>
        /// <param name="Processor">The UvProcessor to set the colors to.</param>
        /// <param name="ColorsParameter">The colors parameter to be parsed.</param>
        /// <returns>
        /// True if:
        /// - Not null;
        /// - If Colors Parameter is array with at least one value;
        /// - Colors Parameter ParsedValue is string[]
        /// And:
        /// - Parses the values to an array of colors;
        ///     - Sets the property Colors with the parsed colors;
        ///         - True.
        ///     - Does not set the property Colors with the parsed colors;
        ///         - False.
        ///     - Does not parse the values to an array of colors.
        ///         - False.
        /// 
        /// False, otherwise.
        /// </returns>
        public static bool SetColorsProperty(UvProcessor Processor, UvProcessorParameter ColorsParameter)
        {
            if (Processor == null || ColorsParameter == null)
            {
                return false;
            }

            // Only a value already split into an array is accepted; a single colour string returns
            // false.
            if (ColorsParameter.ValueIsArray && ColorsParameter.ParsedValue is string[])
            {
                string[] ColorStringArray = ColorsParameter.ParsedValue as string[];

                if (ColorStringArray != null && ColorStringArray.Length > 0)
                {
                    Color[] Colors = ConvertStringsToColors(ColorStringArray);

                    // The property named "Colors" is set with a Color[]. An input whose entries
                    // are all empty gives an empty array, and that returns false.
                    return Colors != null && Colors.Length > 0 && ReflectionUtilities.SetProperty(Processor, "Colors", Colors);
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// This method sets the property 'Colors' of the Processor with the parsed string of the Colors Parameter.
        /// </summary>
        /// <param name="Processor">The UvProcessor to set the colors to.</param>
        /// <param name="ColorsParameter">The colors parameter to be parsed.</param>
        /// <returns>
        /// True if:
        /// - Not null;
        /// - If Colors Parameter is array with at least one value;
        /// - Colors Parameter ParsedValue is string[]
        /// And:
        /// - Parses the values to an array of colors;
        ///     - Sets the property Colors with the parsed colors;
        ///         - True.
        ///     - Does not set the property Colors with the parsed colors;
        ///         - False.
        ///     - Does not parse the values to an array of colors.
        ///         - False.
        /// 
        /// False, otherwise.
        /// </returns>
        public static bool SetFlexColorsProperty(UvProcessor Processor, UvProcessorParameter ColorsParameter)
        {
            if (Processor == null || ColorsParameter == null)
            {
                return false;
            }

            if (ColorsParameter.ValueIsArray && ColorsParameter.ParsedValue is string[])
            {
                string[] ColorStringArray = ColorsParameter.ParsedValue as string[];

                if (ColorStringArray != null && ColorStringArray.Length > 0)
                {
                    // The parameter is converted to Color[], not FlexColor[], before the "Colors"
                    // property is set.
                    Color[] Colors = ConvertStringsToColors(ColorStringArray);

                    return Colors != null && Colors.Length > 0 && ReflectionUtilities.SetProperty(Processor, "Colors", Colors);
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Receives a PropertyInfo object and returns its value as a string.
        /// If either argument is null, returns null.
        /// </summary>
        /// <param name="Object">The object to get the value from.</param>
        /// <param name="Property">The property to get the value from.</param>
        public static string GetProperty(object Object, PropertyInfo Property)
        {
            if (Object == null || Property == null || Property.GetGetMethod() == null)
            {
                return null;
            }

            // The getter is invoked with an empty argument array, so indexed properties are not
            // supported.
            object PropertyValue = Property.GetGetMethod().Invoke(Object, SharedObjects.EmptyArrayObject);

            if (PropertyValue != null)
            {
                if (!Property.PropertyType.IsArray)
                {
                    // Colours are written in the same form that ConvertStringToColor reads back.
                    if (Property.PropertyType == SharedObjects.ColorType)
                    {
                        return ConvertColorToString((Color)PropertyValue, true, FLEXCOLOR_COMPONENT_SEPARATOR);
                    }

                    if (Property.PropertyType == TypeofFlexColor)
                    {
                        return ConvertFlexColorToString((FlexColor)PropertyValue, true, FLEXCOLOR_COMPONENT_SEPARATOR);
                    }

                    // Other scalars use ToString() with the current culture, unlike float array
                    // elements, which use en-US below.
                    return PropertyValue.ToString();
                }

                // PropertyInfo is an array
                StringBuilder ValueString = new StringBuilder();
                Type EnumeratedType = ReflectionUtilities.GetEnumeratedType(Property.PropertyType);

                if (EnumeratedType == null)
                {
                    return null;
                }

                bool IsFloat = ReflectionUtilities.IsFloat(EnumeratedType);
                bool IsColor = EnumeratedType == SharedObjects.ColorType;
                bool IsFlexColor = EnumeratedType == TypeofFlexColor;
                // Each element is written as "value", with a trailing comma. For example, int[] {
                // 1, 2 } gives "1","2" once the last comma is removed below. An empty array gives
                // "".
                foreach (object Value in PropertyValue as System.Collections.IEnumerable)
                {
                    if (IsFloat)
                    {
                        // The en-US format keeps '.' as the decimal mark, so the output does not
                        // depend on the machine culture and reads back with the en-US parsing
                        // below.
                        ValueString.AppendFormat("\"{0}\",", Convert.ToString(Value, SharedObjects.EnUsCulture.NumberFormat));
                    }
                    else if (IsColor)
                    {
                        // Array elements are written without inner quotes because the loop already
                        // puts quotes around each one.
                        ValueString.AppendFormat("\"{0}\",", ConvertColorToString((Color)Value, false, FLEXCOLOR_COMPONENT_SEPARATOR));
                    }
                    else if (IsFlexColor)
                    {
                        ValueString.AppendFormat("\"{0}\",", ConvertFlexColorToString((FlexColor)Value, false, FLEXCOLOR_COMPONENT_SEPARATOR));
                    }
                    else
                    {
                        ValueString.AppendFormat("\"{0}\",", Value.ToString());
                    }
                }

                // Drops the comma after the last element.
                if (ValueString.Length > 0)
                {
                    ValueString.Remove(ValueString.Length - 1, 1);
                }

                return ValueString.ToString();
            }

            return null;
        }

        /// <summary>
        /// Converts the given strings to an array of the given TargetType (a number type, bool or Color).
        /// </summary>
        /// <param name="Values">Strings of values to convert.</param>
        /// <param name="TargetType">The type to convert to.</param>
        public static object ConvertArray(string[] Values, Type TargetType)
        {
            if (ReflectionUtilities.IsNumeric(TargetType))
            {
                return ConvertArrayToNumber(Values, TargetType);
            }
            if (TargetType == typeof(bool))
            {
                return ConvertStringArrayToBoolArray(Values);
            }

            if (TargetType == typeof(Color))
            {
                return ConvertStringArrayToColorArray(Values);
            }

            // Types other than numbers, bool and Color give null, including string and FlexColor.
            return null;
        }

        /// <summary>
        /// Converts the given string[] to a bool[].
        /// </summary>
        /// <param name="Values">The string[] to be parsed.</param>
        public static object ConvertStringArrayToBoolArray(string[] Values)
        {
            if (Values == null)
            {
                return null;
            }

            bool[] Numbers = new bool[Values.Length];

            for (int I = 0, N = Values.Length; I < N; I++)
            {
                try
                {
                    bool? Number = ConvertStringToBool(Values[I]);

                    if (Number != null)
                    {
                        Numbers[I] = Number.Value;
                    }
                    else
                    {
                        // One bad element fails the whole array; no partial array is returned.
                        return null;
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }

            return Numbers;
        }

        /// <summary>
        /// Converts the given string[] to a Color[].
        /// </summary>
        /// <param name="Values">The string[] to be parsed.</param>
        public static object ConvertStringArrayToColorArray(string[] Values)
        {
            if (Values == null)
            {
                return null;
            }

            Color[] Numbers = new Color[Values.Length];

            for (int I = 0, N = Values.Length; I < N; I++)
            {
                try
                {
                    Color? Number = ConvertStringToColor(Values[I], FLEXCOLOR_COMPONENT_SEPARATOR);

                    if (Number != null)
                    {
                        Numbers[I] = Number.Value;
                    }
                    else
                    {
                        // One bad element fails the whole array, with the same rule as for bool.
                        return null;
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }

            return Numbers;
        }

        /// <summary>
        /// Receives a string with a Boolean and returns its Boolean representation.
        /// </summary>
        /// <param name="Value">The Boolean Value.</param>
        /// <returns>The respective Boolean value.</returns>
        public static bool? ConvertStringToBool(string Value)
        {
            try
            {
                // Convert.ToBoolean accepts "True" or "false" in any case, with surrounding
                // whitespace. A null string gives false, not null. Any other text throws, which
                // becomes null here.
                return Convert.ToBoolean(Value);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Receives a string with a Color and returns its Color representation. 
        /// It can receive either the name of the color or it's R-G-B components.
        /// </summary>
        /// <param name="Value">The string with the Color name or it's R-G-B components.</param>
        /// <returns>Returns the Color if either the Color name can be parsed to a Color known name
        /// or the string contains at least 3 parsable numbers.
        /// Returns null if the string does not conform with the above rules.</returns>
        public static Color? ConvertStringToColor(string Value, string Separator)
        {
            if (string.IsNullOrEmpty(Value))
            {
                return null;
            }

            // The presence of the separator decides between a name and components. For example,
            // "Red" is looked up as a name and "255,0,0" as components.
            if (!Value.Contains(Separator)) // if the separator is not contained, it's a known color.
            {
                return ConvertKnownColorStringToColor(Value);
            }

            return ConvertRgbStringToColor(Value, Separator);
        }

        /// <summary>
        /// Receives a string with a FlexColor and returns its FlexColor representation. 
        /// It can receive either the name of the color or it's R-G-B components.
        /// </summary>
        /// <param name="Value">The string with the Color name or it's R-G-B components.</param>
        /// <returns>Returns the FlexColor if either the Color name can be parsed to a Color known name
        /// or the string contains at least 3 parsable numbers.
        /// Returns null if the string does not conform with the above rules.</returns>
        public static FlexColor? ConvertStringToFlexColor(string Value, string Separator)
        {
            if (string.IsNullOrEmpty(Value))
            {
                return null;
            }

            Color? Result = ConvertStringToColor(Value, Separator);

            if (Result.HasValue)
            {
                // The FlexColor wraps the parsed Color. A string that gives no Color gives no
                // FlexColor.
                return new FlexColor(Result.Value);
            }

            return null;
        }

        /// <summary>
        /// Returns the Color for the given Known Color string.
        /// </summary>
        /// <param name="KnownColor">The known color, in string format.</param>
        /// <returns>
        /// If successful in parsing the string to an known Color, returns the parsed Color.
        /// Returns null, otherwise.
        /// </returns>
        /// <example>
        /// For the example "Red" this method returns a Color.Red.
        /// </example>
        public static Color? ConvertKnownColorStringToColor(string KnownColor)
        {
            if (string.IsNullOrEmpty(KnownColor))
            {
                return null;
            }

            string RefinedColor = RefineColorString(KnownColor);

            KnownColor Color;

            // The exact text is tried first, case-sensitive, which also accepts numeric text that
            // maps to the KnownColor with that underlying value. The refined name is then tried,
            // ignoring case.
            if (Enum.TryParse<KnownColor>(KnownColor, out Color) || Enum.TryParse<KnownColor>(RefinedColor, true, out Color))
            {
                return System.Drawing.Color.FromKnownColor(Color);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the Color for the given RGB[A] string.
        /// </summary>
        /// <param name="RgbString">The RGBA string. Ex.: R;G;B[;A]</param>
        /// <param name="Separator">The string to be used as the ARGB separator. The values are separated using this string.</param>
        /// <returns>
        /// If successful in parsing the string to an known Color, returns the parsed Color.
        /// Returns null, otherwise.
        /// </returns>
        public static Color? ConvertRgbStringToColor(string RgbString, string Separator)
        {
            if (string.IsNullOrEmpty(RgbString))
            {
                return null;
            }

            string[] RgbComponents = GetColorPropertiesSplitRegex(Separator).Split(RgbString);

            // Fewer than three parts gives null. For example, "1,2" is rejected.
            if (RgbComponents != null && RgbComponents.Length >= 3)
            {
                return ConvertStringArrayToColor(RgbComponents);
            }

            return null;
        }

        /// <summary>
        /// Returns a string holding the ARGB components, separated by strings, of the given Color. 
        /// If the color is a known color, its name is returned instead.
        /// </summary>
        /// <param name="Color">Color in which the values are going to be extracted.</param>
        /// <param name="AddQuotes">Whether to assume a string with quotes around or not.</param>
        /// <param name="Separator">The string to be used as the ARGB separator.</param>
        /// <returns>Returns the string formed by the ARGB plus the given separator like this: R + Separator + G + Separator + B + Separator + A.</returns>
        public static string ConvertColorToString(Color Color, bool AddQuotes, string Separator)
        {
            if (Color.IsKnownColor)
            {
                // A known colour is written by name and ignores AddQuotes. Any other colour is
                // written as R,G,B,A. For example, FromArgb(128,10,20,30) gives "10,20,30,128".
                return Color.ToKnownColor().ToString();
            }

            return AddQuotes ?
                string.Format("\"{0}{1}{2}{3}{4}{5}{6}\"", Color.R, Separator, Color.G, Separator, Color.B, Separator, Color.A)
                : string.Format("{0}{1}{2}{3}{4}{5}{6}", Color.R, Separator, Color.G, Separator, Color.B, Separator, Color.A);
        }

        /// <summary>
        /// Returns a string holding the ARGB components, separated by strings, of the given Color.
        /// If the color is a known color, its name is returned instead.
        /// </summary>
        /// <param name="Color">Color in which the values are going to be extracted.</param>
        /// <param name="AddQuotes">Whether to assume a string with quotes around or not.</param>
        /// <param name="Separator">The string to be used as the ARGB separator.</param>
        /// <returns>Returns the string formed by the ARGB plus the given separator like this: R + Separator + G + Separator + B + Separator + A.</returns>
        public static string ConvertFlexColorToString(FlexColor Color, bool AddQuotes, string Separator)
        {
            // A FlexColor is written through its Color conversion, so both types share one text
            // form.
            return ConvertColorToString((System.Drawing.Color)Color, AddQuotes, Separator);
        }

        #region Number Conversions

        /// <summary>
        /// Converts a string array of values to an array of the given NumberType type.
        /// </summary>
        /// <param name="Values">An array of string. The expected string corresponds to the value of a number. If it is not convertible to a number, this method returns null.</param>
        /// <param name="TargetType">The type of the numbers to which the string will be converted. This method supports converting Byte, Decimal, Double, Int16, Int32, Int64, SByte, Single, UInt16, UInt32 and UInt64.</param>
        public static object ConvertArrayToNumber(string[] Values, System.Type TargetType)
        {
            if (Values == null)
            {
                return null;
            }

            // An empty input array gives an empty typed array, not null.
            int n = Values.Length;

            // Only Double and Single parse with en-US. The other types use the current culture of
            // Convert.
            if (Type.GetTypeCode(TargetType) == TypeCode.Byte)
            {
                byte[] Numbers = new byte[n];
                for (int I = 0; I < n; I++)
                {
                    try
                    {
                        Numbers[I] = System.Convert.ToByte(Values[I]);
                    }
                    catch (Exception)
                    {
                        // One element that fails to convert, or that is out of range for the type,
                        // makes the whole result null.
                        return null;
                    }
                }
                return Numbers; // An array of some type of Number with the converted values.
            }
            else if (Type.GetTypeCode(TargetType) == TypeCode.Decimal)
            {
                decimal[] Numbers = new decimal[n];
                for (int I = 0; I < n; I++)
                {
                    try
                    {
                        Numbers[I] = System.Convert.ToDecimal(Values[I]);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
                return Numbers; // An array of some type of Number with the converted values.
            }
            else if (Type.GetTypeCode(TargetType) == TypeCode.Double)
            {
                double[] Numbers = new double[n];
                for (int I = 0; I < n; I++)
                {
                    try
                    {
                        Numbers[I] = System.Convert.ToDouble(Values[I], SharedObjects.EnUsCulture.NumberFormat);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
                return Numbers; // An array of some type of Number with the converted values.
            }
            else if (Type.GetTypeCode(TargetType) == TypeCode.Int16)
            {
                Int16[] Numbers = new Int16[n];
                for (int I = 0; I < n; I++)
                {
                    try
                    {
                        Numbers[I] = System.Convert.ToInt16(Values[I]);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
                return Numbers; // An array of some type of Number with the converted values.
            }
            else if (Type.GetTypeCode(TargetType) == TypeCode.Int32)
            {
                Int32[] Numbers = new Int32[n];
                for (int I = 0; I < n; I++)
                {
                    try
                    {
                        Numbers[I] = Convert.ToInt32(Values[I]);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
                return Numbers; // An array of some type of Number with the converted values.
            }
            else if (Type.GetTypeCode(TargetType) == TypeCode.Int64)
            {
                Int64[] Numbers = new Int64[n];
                for (int I = 0; I < n; I++)
                {
                    try
                    {
                        Numbers[I] = System.Convert.ToInt64(Values[I]);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
                return Numbers; // An array of some type of Number with the converted values.
            }
            else if (Type.GetTypeCode(TargetType) == TypeCode.SByte)
            {
                SByte[] Numbers = new SByte[n];
                for (int I = 0; I < n; I++)
                {
                    try
                    {
                        Numbers[I] = System.Convert.ToSByte(Values[I]);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
                return Numbers; // An array of some type of Number with the converted values.
            }
            else if (Type.GetTypeCode(TargetType) == TypeCode.Single)
            {
                Single[] Numbers = new Single[n];
                for (int I = 0; I < n; I++)
                {
                    try
                    {
                        Numbers[I] = System.Convert.ToSingle(Values[I], SharedObjects.EnUsCulture.NumberFormat);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
                return Numbers; // An array of some type of Number with the converted values.
            }
            else if (Type.GetTypeCode(TargetType) == TypeCode.UInt16)
            {
                UInt16[] Numbers = new UInt16[n];
                for (int I = 0; I < n; I++)
                {
                    try
                    {
                        Numbers[I] = System.Convert.ToUInt16(Values[I]);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
                return Numbers; // An array of some type of Number with the converted values.
            }
            else if (Type.GetTypeCode(TargetType) == TypeCode.UInt32)
            {
                UInt32[] Numbers = new UInt32[n];
                for (int I = 0; I < n; I++)
                {
                    try
                    {
                        Numbers[I] = System.Convert.ToUInt32(Values[I]);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
                return Numbers; // An array of some type of Number with the converted values.
            }
            else if (Type.GetTypeCode(TargetType) == TypeCode.UInt64)
            {
                UInt64[] Numbers = new UInt64[n];
                for (int I = 0; I < n; I++)
                {
                    try
                    {
                        Numbers[I] = System.Convert.ToUInt64(Values[I]);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
                return Numbers; // An array of some type of Number with the converted values.
            }
            // Non-numeric target types give null.
            return null;
        }

        /// <summary>
        /// Converts a string of with a set of values that describe a color to an actual System.Drawing.Color type.
        /// </summary>
        /// <param name="Numbers">A string array of at least three values (R, G, B and optionally A). All the values must be between 0 and 255.</param>
        /// <returns>The equivalent Color converted from the string.</returns>
        public static Color? ConvertStringArrayToColor(string[] Numbers)
        {
            if (Numbers != null && Numbers.Length >= 3)
            {
                int R, G, B, A;
                try
                {
                    // Each element is cut down in place to its first run of digits, with spaces
                    // removed, so the caller's array is overwritten. For example, " 12 34" becomes
                    // "1234" and "R=10" becomes "10". An element with no digit becomes "", and
                    // int.Parse then throws, which the catch below turns into null.
                    for (int i = 0; i < Numbers.Length; i++)
                    {
                        Match NumberRegexMatch = NumberRegex.Match(Numbers[i]);
                        Numbers[i] = NumberRegexMatch.Value.Replace(" ", string.Empty);

                    }

                    R = int.Parse(Numbers[0]);
                    G = int.Parse(Numbers[1]);
                    B = int.Parse(Numbers[2]);
                    // Alpha defaults to 255 when only three components are given. A fifth or later
                    // component is ignored.
                    A = 255;

                    if (Numbers.Length > 3)
                    {
                        // This alpha is not range-checked here. A value outside 0..255 makes
                        // FromArgb throw, and the catch returns null.
                        A = int.Parse(Numbers[3]);
                    }

                    // Only R, G and B are range-checked before building the colour. For example,
                    // "10,20,300" returns null.
                    if (
                       (R >= 0 && R <= 255)
                       && (G >= 0 && G <= 255)
                       && (B >= 0 && B <= 255)

                   )
                    {
                        return System.Drawing.Color.FromArgb(A, R, G, B);
                    }

                    return null;
                }
                catch (Exception) // Any parse error will result in a 'FormatException'
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Converts a string with colors to an array of Color type.
        /// </summary>
        /// <param name="Colors">The strings with the comma separated colors.</param>
        /// <returns>
        /// Returns a Color array with the colors parsed from the strings.
        /// Returns null if not able to parse all the colors.
        /// </returns>
        public static Color[] ConvertStringsToColors(string[] Colors)
        {

            if (Colors == null)
            {
                return null;
            }

            List<Color> ResultList = new List<Color>();

            // Null or empty entries are skipped, so the result can be shorter than the input.
            // All-empty input gives an empty array.
            foreach (string ColorStr in Colors)
            {
                if (!string.IsNullOrEmpty(ColorStr))
                {
                    string[] ColorComponents = CommaAndSpacesAroundRegex.Split(ColorStr);

                    // Three or more comma parts are read as components, and a single part is read
                    // as a colour name. Exactly two parts give null.
                    if (ColorComponents.Length >= 3)
                    {
                        Color? CurrentColor = ConvertStringArrayToColor(ColorComponents);

                        if (CurrentColor != null)
                        {
                            ResultList.Add(CurrentColor.Value);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else if (ColorComponents.Length == 1)
                    {
                        // The name is normalised first. For example, "  red! " becomes "Red",
                        // which matches the KnownColor name.
                        ColorComponents[0] = RefineColorString(ColorComponents[0]);
                        Color? CurrentColor = ConvertStringToColor(ColorComponents[0], FLEXCOLOR_COMPONENT_SEPARATOR);
                        if (CurrentColor != null)
                        {
                            ResultList.Add(CurrentColor.Value);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            return ResultList.ToArray();
        }

        /// <summary>
        /// Converts a string with flexcolors to an array of FlexColor type.
        /// </summary>
        /// <param name="Colors">The strings with the comma separated flexcolors.</param>
        /// <returns>
        /// Returns a FlexColor array with the colors parsed from the strings.
        /// Returns null if not able to parse all the flexcolors.
        /// </returns>
        public static FlexColor[] ConvertStringsToFlexColors(string[] Colors)
        {

            if (Colors == null)
            {
                return null;
            }

            List<FlexColor> ResultList = new List<FlexColor>();

            foreach (string FlexColorStr in Colors)
            {
                if (!string.IsNullOrEmpty(FlexColorStr))
                {
                    // Entries are split and checked the same way as in ConvertStringsToColors,
                    // then wrapped in FlexColor.
                    string[] ColorComponents = CommaAndSpacesAroundRegex.Split(FlexColorStr);

                    if (ColorComponents.Length >= 3)
                    {
                        Color? CurrentColor = ConvertStringArrayToColor(ColorComponents);

                        if (CurrentColor != null)
                        {
                            FlexColor FlexColor = new FlexColor(CurrentColor.Value);
                            ResultList.Add(FlexColor);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else if (ColorComponents.Length == 1) 
                    {
                        ColorComponents[0] = RefineColorString(ColorComponents[0]);
                        Color? CurrentColor = ConvertStringToColor(ColorComponents[0], FLEXCOLOR_COMPONENT_SEPARATOR);

                        if (CurrentColor != null)
                        {
                            FlexColor FlexColor = new FlexColor(CurrentColor.Value);
                            ResultList.Add(FlexColor);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else 
                    {
                        return null;
                    }
                }
            }

            return ResultList.ToArray();
        }

        /// <summary>
        /// Receives a string with a number (doesn't matter the format of the number) and converts it into the specified type.
        /// </summary>
        /// <param name="Value">The string holding the number.</param>
        /// <param name="TargetType">The type of the number to which the string will be converted. This method supports converting Byte, Decimal, Double, Int16, Int32, Int64, SByte, Single, UInt16, UInt32 and UInt64.</param>
        public static object ConvertStringToNumber(string Value, Type TargetType)
        {
            if (string.IsNullOrEmpty(Value))
            {
                return null;
            }

            try
            {
                switch (Type.GetTypeCode(TargetType))
                {
                    case TypeCode.Int32:
                        return System.Convert.ToInt32(Value);
                    case TypeCode.Double:
                        // en-US makes "1.5" mean one and a half on any machine. The integer types
                        // use the current culture.
                        return System.Convert.ToDouble(Value, SharedObjects.EnUsCulture);
                    case TypeCode.Byte:
                        return Convert.ToByte(Value);
                    case TypeCode.Int16:
                        return System.Convert.ToInt16(Value);
                    case TypeCode.Int64:
                        return System.Convert.ToInt64(Value);
                    case TypeCode.SByte:
                        return System.Convert.ToSByte(Value);
                    case TypeCode.Single:
                        return System.Convert.ToSingle(Value, SharedObjects.EnUsCulture);
                    case TypeCode.UInt16:
                        return System.Convert.ToUInt16(Value);
                    case TypeCode.UInt32:
                        return System.Convert.ToUInt32(Value);
                    case TypeCode.UInt64:
                        return System.Convert.ToUInt64(Value);
                    case TypeCode.Decimal:
                        return System.Convert.ToDecimal(Value);
                    // Non-numeric type codes give null rather than throwing.
                    default:
                        return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion Number Conversions

        /// <summary>
        /// Parses a UvpProcessorParameter from the given string and returns it. The given string must be in the format "[ParameterName=Value]".
        /// If it cannot be parsed, returns null.
        /// </summary>
        /// <param name="Parameter"></param>
        public static UvProcessorParameter ParseParameter(string Parameter, IUvProcessor uvProcessor)
        {
            // Both outer brackets go first, so the name starts at the first character.
            Parameter = TrimParameter(Parameter);
            string[] NameValue = ParameterParseNameValue(Parameter);

            // The name and value are not trimmed. "Name = v" gives "Name " and " v".
            if (NameValue.Length == 2)
            {
                UvProcessorParameter newParam;
                try
                {
                    newParam = new UvProcessorParameter(NameValue[0], NameValue[1], uvProcessor);
                    return newParam;
                }
                catch (ArgumentException)
                {
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// This method returns an array with the Name and Value of a serialization property.
        /// The correct format for the string is 'ParameterName=Value'.
        /// </summary>
        /// <example>
        /// If there'd be a string called "ExampleName=ExampleValue", this method would
        /// return an string[] with "ExampleName" as the first element
        /// and "ExampleValue" as the second element.
        /// </example>
        /// <param name="Parameter">The UvProc parameter that will be parsed.</param>
        /// <returns>
        /// An array with the Name followed by the Value of a param (Name=Value style) in that order.
        /// If the given string doesn't match the expected format, an empty array is returned. 
        /// </returns>
        public static string[] ParameterParseNameValue(string Parameter)
        {
            Match NameValueMath = ParameterNameRegex.Match(Parameter);
            if (NameValueMath.Success)
            {
                // The limit of 2 keeps any later '=' in the value. For example, "Text=a=b" gives
                // "Text" and "a=b".
                return Parameter.Split(new char[] { '=' }, 2);
            }
            return ArrayStringEmpty;
        }

        /// <summary>
        /// This method removes the square brackets that surrounds different UvProcessor parameters.
        /// </summary>
        /// <param name="Parameter">UvProcessor parameter.</param>
        /// <returns>String with the square brackets removed.</returns>
        public static string TrimParameter(string Parameter)
        {
            StringBuilder ParameterTrimmed = new StringBuilder(Parameter.Trim());
            ParameterTrimmed = Trim(ParameterTrimmed);

            // At most one bracket is removed on each side.
            if (ParameterTrimmed[0] == '[')
            {
                ParameterTrimmed.Remove(0, 1);
            }

            if (ParameterTrimmed[ParameterTrimmed.Length - 1] == ']')
            {
                ParameterTrimmed.Remove(ParameterTrimmed.Length - 1, 1);
            }

            return ParameterTrimmed.ToString();
        }

        /// <summary>
        /// This method checks whether the given string starts and ends with quotes. If it does,
        /// replace all ", "s with ,'s, if not, replace all commas with the spaces around them with ','s and returns. Useful
        /// when parsing strings of values of Processor Parameters.
        /// </summary>
        /// <param name="ParameterValue">
        /// The string that is going to be checked for quotes and
        /// whose string.Split will be done based on the ','s.
        /// </param>
        /// <returns>Returns this same string with the separators replaced by a ','.</returns>
        public static string RefineSeparators(string ParameterValue)
        {
            #region Validations

            if (string.IsNullOrEmpty(ParameterValue))
            {
                return ParameterValue;
            }

            #endregion Validations

            // Values of two characters or fewer are returned unchanged.
            if (ParameterValue.Length > 2)
            {
                if (ParameterValue.StartsWith("\"") && ParameterValue.EndsWith("\""))
                {
                    // Quoted items are joined by a bare comma, dropping their inner quotes. For
                    // example, "a" , "b" (quotes included) becomes "a,b" with only the outer
                    // quotes kept.
                    return QuotesSpacesCommaSpacesQuotesRegex.Replace(ParameterValue, ReturnsCommaEvaluator);
                }

                // Spaces around every comma are removed. For example, "1 , 2" becomes "1,2".
                return CommaAndSpacesAroundRegex.Replace(ParameterValue, ReturnsCommaEvaluator);
            }

            return ParameterValue;
        }

        /// <summary>
        /// Receives a string that represents a color and removes the whitespace and the non-letter characters
        /// at its beginning and at its end. Also makes the first letter uppercase and all the others lowercase.
        /// </summary>
        /// <param name="ColorString"></param>
        public static string RefineColorString(string ColorString)
        {
            if (string.IsNullOrEmpty(ColorString))
            {
                return string.Empty;
            }

            StringBuilder ColorStringBuilder = new StringBuilder(ColorString);

            // Leading non-letters are removed next, then trailing ones; letters and spaces inside
            // the name are kept. For example, "  'dark blue'; " becomes "Dark blue".
            Trim(ColorStringBuilder);

            int I = 0;
            for (; I < ColorStringBuilder.Length; I++)
            {
                if (char.IsLetter(ColorStringBuilder[I]))
                {
                    break;
                }
            }

            ColorStringBuilder.Remove(0, I);

            if (ColorStringBuilder.Length > 0)
            {
                I = ColorStringBuilder.Length - 1;
                for (; I >= 0; I--)
                {
                    if (char.IsLetter(ColorStringBuilder[I]))
                    {
                        break;
                    }
                }
            }

            if (I < ColorStringBuilder.Length - 1)
            {
                ColorStringBuilder.Remove(I + 1, ColorStringBuilder.Length - I - 1);
            }

            // Title case matches the KnownColor names used with the case-sensitive parse.
            if (ColorStringBuilder.Length > 0)
            {
                ColorStringBuilder[0] = Char.ToUpper(ColorStringBuilder[0]);

                I = 1;
                for (; I < ColorStringBuilder.Length; I++)
                {
                    ColorStringBuilder[I] = Char.ToLower(ColorStringBuilder[I]);
                }
            }

            return ColorStringBuilder.ToString();
        }

        private static string RemoveQuotes(string text)
        {
            // Removes one pair of outer quotes, only when both ends have one.
            return (text.StartsWith("\"") && text.EndsWith("\"")) ? text.Substring(1, text.Length - 2) : text;
        }

        /// <summary>
        /// Receives a string with a value of a serialization property of a UvProcessor and parses it considering the type of the property, which is given.
        /// If the property is an array, then it parses the string to an array either discovering the separator or not, depending if the string value is surrounded by quotes. 
        /// </summary>
        /// <param name="ParameterValue">The value of the property being parsed.</param>
        /// <param name="serializationProperty">The serialization property that will receive the given ParameterValue.</param>
        /// <returns>
        /// The values parsed as either an array of strings or a single string.
        /// </returns>
        public static object ParseParameterValue(string ParameterValue, PropertyInfo serializationProperty)
        {
            // String and bool values are never split. Only their outer quotes are removed.
            if (serializationProperty.PropertyType == typeof(string))
            {
                return RemoveQuotes(ParameterValue);
            }

            if (serializationProperty.PropertyType == typeof(bool))
            {
                return RemoveQuotes(ParameterValue);
            }

            // Discover if there's quotes in the string or not.
            Regex SplitSeparatorRegex = ParameterValueStartsWithQuotes(ParameterValue) ? QuotesSpacesCommaSpacesQuotesRegex : CommaAndSpacesAroundRegex;

            string[] ParsedValues = SplitSeparatorRegex.Split(ParameterValue);

            // A single item is returned as a string, not as a string[]. A quoted single item loses
            // both of its quotes.
            if (ParsedValues.Length == 1)
            {
                if (SplitSeparatorRegex == QuotesSpacesCommaSpacesQuotesRegex && ParsedValues[0].StartsWith("\""))
                {
                    ParsedValues[0] = RemoveLastCharacter(ParsedValues[0].Substring(1));
                }

                return ParsedValues[0];
            }

            // After a quoted split, only the first item still has its opening quote and only the
            // last its closing one. For example, "1,2","3,4" gives 1,2 and 3,4 as two items.
            if (SplitSeparatorRegex == QuotesSpacesCommaSpacesQuotesRegex)
            {
                if (ParsedValues[0].StartsWith("\""))
                {
                    ParsedValues[0] = ParsedValues[0] = ParsedValues[0].Substring(1);
                }

                if (ParsedValues[ParsedValues.Length - 1].EndsWith("\""))
                {
                    ParsedValues[ParsedValues.Length - 1] = RemoveLastCharacter(ParsedValues[ParsedValues.Length - 1]);
                }
            }
            else
            {
                // Unquoted items lose the whitespace around them, including at the outer ends.
                for (int I = 0, N = ParsedValues.Length; I < N; I++)
                {
                    ParsedValues[I] = ParsedValues[I].Trim();
                }
            }

            return ParsedValues;
        }

        /// <summary>
        /// Receives the UvProcessor serialization string and returns the UvProcessor name of this string (the text before the first '|').
        /// Receiving null returns null.
        /// </summary>
        /// <param name="SerializationString">Serialization string.</param>
        public static string ParseUvProcessorName(string SerializationString)
        {
            if (string.IsNullOrEmpty(SerializationString))
            {
                return null;
            }

            Match match = ProcessorNameRegex.Match(SerializationString);

            if (match != null && match.Success)
            {
                return match.Value.Trim();
            }

            return null;
        }

        /// <summary>
        /// Checks if the given parameter value is surrounded by quotes.
        /// </summary>
        /// <param name="ParamValue">The param value to be parsed</param>
        /// <returns>True if the values are surrounded by quotes, false otherwise.</returns>
        private static bool ParameterValueStartsWithQuotes(string ParamValue)
        {
            if (string.IsNullOrEmpty(ParamValue))
            {
                return false;
            }

            if (!ParamValue.StartsWith("\"") || !ParamValue.EndsWith("\""))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets all the valid processors in the current Application Domain.
        /// </summary>
        /// <returns>A List of Type with all the processors available for use.</returns>
        public static List<Type> GetUvProcessors()
        {
            List<Type> processorList = new List<Type>();
            foreach (System.Reflection.Assembly Assembly in AppDomain.CurrentDomain.GetAssemblies()) // For each Loaded Assembly in this Domain
            {
                // Assembly.GetTypes throws ReflectionTypeLoadException when some types cannot
                // load. It is not caught here, so one such assembly stops the whole search.
                foreach (Type T in Assembly.GetTypes()) // For each Type contained in this Assembly
                {
                    if (ReflectionUtilities.TypeGetCustomAttribute(T, SharedObjects.UvpUvProcessorAttributeType, false) != null
                        && T.GetInterface("IUvProcessor") != null
                        )
                    {
                        processorList.Add(T);
                    }
                }
            }
            return processorList;
        }

        /// <summary>
        /// Gets all the UvProcessorInfos with the Valid UvProcessors and their attributes.
        /// </summary>
        /// <returns></returns>
        public static List<UvProcessorInfo> GetUvProcessorsInfos()
        {
            List<Type> all = UvProcessorUtilities.GetUvProcessors();
            List<UvProcessorInfo> infos = new List<UvProcessorInfo>();

            foreach (Type t in all)
            {
                // One info is built per found type, in the same order as GetUvProcessors.
                UvProcessorInfo info = new UvProcessorInfo(t);
                infos.Add(info);
            }

            return infos;
        }

        /// <summary>
        /// Returns the Input Type of the given UvProcessor type.
        /// </summary>
        /// <param name="UvProcessorType">The UvProcessor type to get the Input Type from.</param>
        /// <returns>
        /// Returns the Input Type of the given UvProcessor type.
        /// If the UvProcessorType cannot be parsed or is null, returns null.
        /// </returns>
        public static Type GetUvProcessorInputType(Type UvProcessorType)
        {
            if (UvProcessorType == null)
            {
                return null;
            }

            if (ReflectionUtilities.TypeGetCustomAttribute(UvProcessorType, SharedObjects.UvpUvProcessorAttributeType, false) is UvpUvProcessorAttribute UvProcessorAttribute)
            {
                // SourceType is read from the processor attribute; a type without the attribute
                // gives null.
                return UvProcessorAttribute.SourceType;
            }

            return null;
        }

        /// <summary>
        /// Returns the Output Type of the given UvProcessor type.
        /// </summary>
        /// <param name="UvProcessorType">The UvProcessor type to get the Output Type from.</param>
        /// <returns>
        /// Returns the Output Type of the given UvProcessor type.
        /// If the UvProcessorType cannot be parsed or is null, returns null.
        /// </returns>
        public static Type GetUvProcessorOutputType(Type UvProcessorType)
        {
            if (UvProcessorType == null)
            {
                return null;
            }

            if (ReflectionUtilities.TypeGetCustomAttribute(UvProcessorType, SharedObjects.UvpUvProcessorAttributeType, false) is UvpUvProcessorAttribute UvProcessorAttribute)
            {
                return UvProcessorAttribute.ReturnType;
            }

            return null;
        }

        /// <summary>
        /// Trims the StringBuilder passed as a parameter removing all the leading and trailing white spaces and returns it.
        /// </summary>
        /// <param name="StringBuilder">The StringBuilder to be trimmed.</param>
        public static StringBuilder Trim(this StringBuilder StringBuilder)
        {
            int I = 0;
            // The builder must hold at least one non-whitespace character for these scans to stop
            // inside its bounds.
            for (; char.IsWhiteSpace(StringBuilder[I]); I++) { }
            StringBuilder.Remove(0, I);

            I = StringBuilder.Length - 1;
            for (; char.IsWhiteSpace(StringBuilder[I]); I--) { }
            if (I < StringBuilder.Length - 1)
            {
                StringBuilder.Remove(I + 1, StringBuilder.Length - I - 1);
            }

            return StringBuilder;
        }

        private static Regex GetColorPropertiesSplitRegex(string Separator)
        {
            // Reuses the cached regex so that each separator compiles only once.
            if (CommaAndStringAroundRegexes.ContainsKey(Separator))
            {
                return CommaAndStringAroundRegexes[Separator];
            }

            // The separator is inserted into the pattern as regex syntax, not as literal text. ","
            // and ";" carry no special meaning, so they split as written.
            Regex result = new Regex($@"\s*{Separator}\s*", RegexOptions.Compiled);
            CommaAndStringAroundRegexes.Add(Separator, result);
            return result;
        }

        private static string RemoveLastCharacter(this string String)
        {
            // Null and "" are returned unchanged.
            return !string.IsNullOrEmpty(String) ? String.Substring(0, String.Length - 1) : String;
        }
    }
}
