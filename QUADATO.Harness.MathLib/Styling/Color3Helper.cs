/*
 * Converts Color3 values to and from the persistence text "r;g;b", with each component written and
 * parsed as an invariant-culture float so the text round-trips.
 */
using System;
using System.Globalization;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Persistence.Serialization.Parsers;

namespace QUADATO.Harness.MathLib.Styling
{
    /// <summary>
    /// Persistence parser of <see cref="Color3"/> (registered by the program at start): the text is "r;g;b" with
    /// invariant float components.
    /// </summary>
    public class Color3Helper : IObjectParser
    {
        public string GetParsableText(object instance)
        {
            // A non-Color3 instance throws InvalidCastException here.
            var c = (Color3) instance;
            return string.Format(CultureInfo.InvariantCulture, "{0};{1};{2}", c.R, c.G, c.B);
        }

        public object ParseObject(string data)
        {
            // Null data becomes "", which splits into one part and so throws FormatException
            // rather than NullReferenceException.
            var parts = (data ?? "").Split(';');
            if (parts.Length != 3)
                throw new FormatException("Not an RGB color: " + data);
            // For example, "1;0.5;0" gives Color3(1, 0.5, 0). A malformed component makes
            // float.Parse throw.
            return new Color3(float.Parse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture),
                              float.Parse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture),
                              float.Parse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture));
        }
    }
}
