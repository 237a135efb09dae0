/*
 * Converts a core UV processor into the matching API processor by testing its runtime type against
 * eight processor types and copying that processor's settings (prefix and suffix, value lists,
 * colors, defaults) into the constructor of the new API object.
 */
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.ProjectCore.UvProcessors;

namespace QUADATO.Harness.API.Internal.Factories
{
    internal static class ApiProcessorFactory
    {
        internal static ApiUvProcessor GetUvProcessor(UvProcessor processor)
        {
            // Each case passes only the settings its processor exposes; the bool-to-bool processor
            // has none, so its API counterpart is built without arguments.
            switch (processor)
            {
                case UvStringToStringProcessor stringToStringProcessor:
                    return new ApiUvStringToStringProcessor(stringToStringProcessor.Prefix, stringToStringProcessor.Suffix);
                case UvStringToBoolProcessor stringToBoolProcessor:
                    return new ApiUvStringToBoolProcessor(stringToBoolProcessor.Values, stringToBoolProcessor.DefaultValue);
                case UvStringToColorProcessor stringToColorProcessor:
                    return new ApiUvStringToColorProcessor(stringToColorProcessor.Strings, stringToColorProcessor.Colors, stringToColorProcessor.DefaultColor);
                case UvBoolToStringProcessor boolToStringProcessor:
                    return new ApiUvBoolToStringProcessor(boolToStringProcessor.FalseString, boolToStringProcessor.TrueString);
                case UvBoolToBoolProcessor boolToBoolProcessor:
                    return new ApiUvBoolToBoolProcessor();
                case UvBoolToColorProcessor boolToColorProcessor:
                    return new ApiUvBoolToColorProcessor(boolToColorProcessor.FalseColor, boolToColorProcessor.TrueColor);
                case UvColorToStringProcessor colorToStringProcessor:
                    return new ApiUvColorToStringProcessor(colorToStringProcessor.Colors, colorToStringProcessor.Strings, colorToStringProcessor.DefaultValue);
                case UvColorToBoolProcessor colorToBoolProcessor:
                    return new ApiUvColorToBoolProcessor(colorToBoolProcessor.Colors, colorToBoolProcessor.DefaultValue);
            }
            // Any type that matches none of the eight cases ends here. A null argument matches no
            // pattern either, so GetType throws NullReferenceException before this message is
            // built.
            throw new System.Exception("Not supported processor type '" + processor.GetType().ToString() + "'.");
        }
    }
}
