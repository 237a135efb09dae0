/*
 * Defines the distance-reference placement option, a choice of two localized display texts. Each
 * text maps to an enum member, and the enum's numbering also gives the member's position in the
 * Options list.
 */
using System;
using System.Collections.Generic;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class DistanceReferenceOption : PlacementOptionBase
    {
        public enum DistanceReferenceType
        {
            IntermediateSpaceDistance = 0,
            Center = 1
        }

        private readonly Dictionary<string, DistanceReferenceType> mapTypeToValue;

        public DistanceReferenceOption(int column) : base(Strings.DistanceReference, column)
        {
            mapTypeToValue = new Dictionary<string, DistanceReferenceType> { { Strings.IntermediateSpaceDistance, DistanceReferenceType.IntermediateSpaceDistance }, { Strings.Center, DistanceReferenceType.Center}};
            Options = new List<string>(mapTypeToValue.Keys);
            // The enum value serves as the list index, so the Options order must match the enum
            // numbering. Center, numbered 1, picks the second entry.
            Default = Options[(int)DistanceReferenceType.Center];
        }

        public override string GetValue(string displayText)
        {
            Enum.TryParse(displayText, out DistanceReferenceType value);
            return value.ToString();
        }

        public DistanceReferenceType GetOptionAsType(string displayText)
        {
            return mapTypeToValue[displayText];
        }
    }
}
