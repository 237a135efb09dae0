/*
 * Offers a yes/no placement option whose localized display texts map to an enum, with the No text
 * as default.
 */
using System;
using System.Collections.Generic;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class ConsiderMountingClearanceInOffsetOption : PlacementOptionBase
    {
        public enum ConsiderMountingClearanceInOffsetType
        {
            Yes,
            No
        }

        private readonly Dictionary<string, ConsiderMountingClearanceInOffsetType> mapTypeToValue;

        public ConsiderMountingClearanceInOffsetOption(int column) : base(Strings.ConsiderMountingClearanceInOffset, column)
        {
            mapTypeToValue = new Dictionary<string, ConsiderMountingClearanceInOffsetType>
            {
                {Strings.Yes, ConsiderMountingClearanceInOffsetType.Yes},
                {Strings.No, ConsiderMountingClearanceInOffsetType.No},
            };

            Options = new List<string>(mapTypeToValue.Keys);
            // Options follows the dictionary's key order, so index 1 is the No text as inserted.
            Default = Options[1];
        }

        public override string GetValue(string displayText)
        {
            // Parses against the enum member names, not the display texts; when parsing fails the
            // out value stays at the default member Yes, so unknown text returns "Yes".
            Enum.TryParse(displayText, out ConsiderMountingClearanceInOffsetType intVal);
            return intVal.ToString();
        }

        public ConsiderMountingClearanceInOffsetType GetOptionAsType(string displayText)
        {
            // Expects one of the display texts; any other key throws KeyNotFoundException.
            return mapTypeToValue[displayText];
        }
    }
}
