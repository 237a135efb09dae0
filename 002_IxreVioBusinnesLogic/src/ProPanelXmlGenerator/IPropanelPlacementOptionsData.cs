/*
 * Holds ProPanel placement options such as rotation angle, handle, offsets, spacing and mounting
 * clearance, every one stored as a string. Recalculate receives a Connector MeasuringUnit.
 */
using Connector;

namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public interface IPropanelPlacementOptionsData
    {
        string PlacingSetting { get; set; }
        string RotationAngle { get; set; }
        string Handle { get; set; }
        string ConsiderMountingClearanceInOffset { get; set; }
        string OffsetX { get; set; }
        string OffsetY { get; set; }
        string Spacing { get; set; }
        string PlacingMode { get; set; }
        string IncludeMountingClearance { get; set; }
        string MountingClearanceValue { get; set; }

        void Recalculate(MeasuringUnit measureUnit);
    }
}
