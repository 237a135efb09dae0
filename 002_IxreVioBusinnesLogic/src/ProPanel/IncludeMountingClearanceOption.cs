/*
 * Defines the yes/no choice of whether mounting clearances of parts are included. It pairs
 * localized Yes/No texts with an enum whose numbering gives their position in Options, and the
 * default is Yes.
 */
using System;
using System.Collections.Generic;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class IncludeMountingClearanceOption : PlacementOptionBase
    {
        public enum IncludeMountingClearanceType
        {
            Yes = 0,
            No = 1
        }

        private readonly Dictionary<string, IncludeMountingClearanceType> mapTypeToValue;
        public IncludeMountingClearanceOption(int column) : base(Strings.IncludeMountingClearancesOfParts, column)
        {
            mapTypeToValue = new Dictionary<string, IncludeMountingClearanceType> { { Strings.Yes, IncludeMountingClearanceType.Yes }, { Strings.No, IncludeMountingClearanceType.No } };
            Options = new List<string>(mapTypeToValue.Keys);
            Default = Options[(int)IncludeMountingClearanceType.Yes];
        }

        public override string GetValue(string displayText)
        {
            // Numeric text such as "1" yields "No". Text that does not parse leaves the zero
            // member, so the result is "Yes".
            Enum.TryParse(displayText, out IncludeMountingClearanceType value);
            return value.ToString();
        }

        public IncludeMountingClearanceType GetOptionAsType(string displayText)
        {
            return mapTypeToValue[displayText];
        }
    }
}
