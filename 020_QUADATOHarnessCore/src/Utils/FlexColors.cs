// QUADATO.Harness.Core.Utils.FlexColors, the named color palette that
// the property parser, materials and reports use. The
// names are those of FlexColor's named colors.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.Utils
{
    public static class FlexColors
    {
        private static Dictionary<string, Color> _names;

        /// <summary>The palette: each named FlexColor by its name.</summary>
        public static Dictionary<string, Color> GetNames()
        {
            if (_names == null)
            {
                _names = typeof(FlexColor).GetFields(BindingFlags.Public | BindingFlags.Static)
                                          .Where(f => f.FieldType == typeof(FlexColor) && f.Name != "Invalid" && f.Name != "Zero")
                                          .ToDictionary(f => f.Name, f => ((FlexColor)f.GetValue(null)).ToColor());
            }
            return _names;
        }

        /// <summary>The palette name of the color, else its hex text.</summary>
        public static string GetName(FlexColor color)
        {
            return color.GetName();
        }
    }
}
