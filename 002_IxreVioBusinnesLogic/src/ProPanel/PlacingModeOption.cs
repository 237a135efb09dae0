/*
 * Offers the four placing orders, left or right first and then top or bottom, as localized display
 * texts mapped to enum members, defaulting to the first text.
 */
using System;
using System.Collections.Generic;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class PlacingModeOption : PlacementOptionBase
    {
        public enum PlacingModeType
        {
            FromLeftToRightFromTopToBottom,
            FromLeftToRightFromBottomToTop,
            FromRightToLeftFromTopToBottom,
            FromRightToLeftFromBottomToTop
        }

        private readonly Dictionary<string, PlacingModeType> mapTypeToValue;

        public PlacingModeOption(int column) : base(Strings.PlacingMode, column)
        {
            mapTypeToValue = new Dictionary<string, PlacingModeType>
            {
                {Strings.FromLeftToRightFromTopToBottom, PlacingModeType.FromLeftToRightFromTopToBottom},
                {Strings.FromLeftToRightFromBottomToTop, PlacingModeType.FromLeftToRightFromBottomToTop},
                {Strings.FromRightToLeftFromTopToBottom, PlacingModeType.FromRightToLeftFromTopToBottom},
                {Strings.FromRightToLeftFromBottomToTop, PlacingModeType.FromRightToLeftFromBottomToTop},
            };

            Options = new List<string>(mapTypeToValue.Keys);
            // Index 0 is the first key inserted, left to right from top to bottom.
            Default = Options[0];
        }

        public override string GetValue(string displayText)
        {
            // Matches the text against enum member names, not display texts; a failed parse leaves
            // the out value at the first member, so unrecognized text yields
            // "FromLeftToRightFromTopToBottom".
            Enum.TryParse(displayText, out PlacingModeType intVal);
            return intVal.ToString();
        }

        public PlacingModeType GetOptionAsType(string displayText)
        {
            // Translates a display text back to its enum member; a text not in the map throws
            // KeyNotFoundException.
            return mapTypeToValue[displayText];
        }
    }
}
