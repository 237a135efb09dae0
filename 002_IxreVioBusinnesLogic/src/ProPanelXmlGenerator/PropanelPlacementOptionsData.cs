/*
 * String-valued placement options whose length values can be rescaled in place when the unit is
 * not millimetres.
 */
namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    using System;
    using Connector;

    public class PropanelPlacementOptionsData : IPropanelPlacementOptionsData
    {
        public string PlacingSetting { get; set; }
        public string RotationAngle { get; set; }
        public string Handle { get; set; }
        public string ConsiderMountingClearanceInOffset { get; set; }
        public string OffsetX { get; set; }
        public string OffsetY { get; set; }
        public string Spacing { get; set; }
        public string PlacingMode { get; set; }
        public string IncludeMountingClearance { get; set; }
        public string MountingClearanceValue { get; set; }

        public void Recalculate(MeasuringUnit measureUnit)
        {
            // For any unit other than mm, only OffsetX, OffsetY, Spacing and
            // MountingClearanceValue change; calling it twice rescales twice.
            if (measureUnit == MeasuringUnit.mm)
            {
                return;
            }

            OffsetX = ConvertToInch(OffsetX);
            OffsetY = ConvertToInch(OffsetY);
            Spacing = ConvertToInch(Spacing);
            MountingClearanceValue = ConvertToInch(MountingClearanceValue);
        }

        private string ConvertToInch(string textValue)
        {
            if (string.IsNullOrEmpty(textValue))
            {
                return textValue;
            }

            var result = textValue;
            double dblVal;
            if (double.TryParse(textValue, out dblVal))
            {
                // Multiplies by 25.4 and drops the fraction: "2" gives 50.8, truncated to 50, and
                // "F" formats it as "50.00" in a culture with two decimal digits. Parsing and
                // formatting use the current culture, and unparsable text is returned unchanged.
                dblVal = Math.Truncate(25.4 * dblVal);
                result = dblVal.ToString("F");
            }

            return result;
        }
    }
}
