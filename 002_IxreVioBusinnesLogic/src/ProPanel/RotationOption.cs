/*
 * Offers eight rotation angles in 45-degree steps, each shown with a degree sign, defaulting to 0.
 */
using System.Collections.Generic;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class RotationOption : PlacementOptionBase
    {
        private const string degUnit = "\u00B0";

        public RotationOption(int column) : base(Strings.RotationAngle, column)
        {
            Options = new List<string>
            {
                "0" + degUnit,
                "45" + degUnit,
                "90" + degUnit,
                "135" + degUnit,
                "180" + degUnit,
                "-45" + degUnit,
                "-90" + degUnit,
                "-135" + degUnit,
            };
            Default = Options[0];
        }

        public override string GetValue(string displayText)
        {
            // The input is an index into Options, not a label: "2" picks "90°", trimmed to "90";
            // non-numeric input parses as 0, and an index outside 0 to 7 throws.
            int.TryParse(displayText, out var index);
            return Options[index].TrimEnd(degUnit.ToCharArray());
        }
    }
}
