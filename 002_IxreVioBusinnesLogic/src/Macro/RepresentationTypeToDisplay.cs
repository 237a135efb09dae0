/*
 * Plain pair of a display name and an integer enum value.
 */
using Connector.Data;

namespace IxreVio.BusinnesLogic.Macro
{
    public class RepresentationTypeToDisplay
    {
        public string DisplayName;
        public int EnumValue;
    }
}
