/*
 * Defines the handle placement option: a graphical-macro handle plus a 3×3 grid from lower-left to
 * upper-right, each shown by localized text. The Options list, the text-to-enum map and the enum
 * numbering share one order, so a position's list index equals its enum value.
 */
using System;
using System.Collections.Generic;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class HandleOption : PlacementOptionBase
    {
        public enum HandleType
        {
            GraphicalMacro = 0,
            LowerLeft = 1,
            LowerCenter = 2,
            LowerRight = 3,
            CenterLeft = 4,
            Center = 5,
            CenterRight = 6,
            UpperLeft = 7,
            UpperCenter = 8,
            UpperRight = 9
        }

        private readonly Dictionary<string, HandleType> _mapTypeToValue;
        public HandleOption(int column) : base(Strings.Handle, column)
        {
            Options = new List<string>
            {
                Strings.GraphicalMacro,
                Strings.LowerLeft,
                Strings.LowerCenter,
                Strings.LowerRight,
                Strings.CenterLeft,
                Strings.Center,
                Strings.CenterRight,
                Strings.UpperLeft,
                Strings.UpperCenter,
                Strings.UpperRight
            };
            _mapTypeToValue = new Dictionary<string, HandleType> { { Strings.GraphicalMacro, HandleType.GraphicalMacro }, { Strings.LowerLeft, HandleType.LowerLeft }, { Strings.LowerCenter, HandleType.LowerCenter },
                { Strings.LowerRight, HandleType.LowerRight },{ Strings.CenterLeft, HandleType.CenterLeft },{ Strings.Center, HandleType.Center },
                { Strings.CenterRight,HandleType.CenterRight },{ Strings.UpperLeft, HandleType.UpperLeft },{ Strings.UpperCenter, HandleType.UpperCenter },
                { Strings.UpperRight, HandleType.UpperRight }};
            // Index 5 is Center, so the default is the Center display text.
            Default = Options[(int)HandleType.Center];
        }

        public override string GetValue(string displayText)
        {
            // Enum.TryParse accepts member names or numeric text. "5" gives Center and
            // "UpperRight" gives UpperRight. Text that does not parse leaves value at 0, so the
            // result is "GraphicalMacro".
            Enum.TryParse(displayText, out HandleType value);

            return value.ToString();
        }

        public HandleType GetOptionAsType(string displayText)
        {
            // Throws KeyNotFoundException for text that is not one of the ten display strings.
            return _mapTypeToValue[displayText];
        }
    }
}
