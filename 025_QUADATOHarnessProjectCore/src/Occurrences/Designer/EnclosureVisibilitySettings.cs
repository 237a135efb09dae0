/*
 * Carries the six per-category visibility values of an enclosure as one object, so a property
 * editor can read and write them together. A new instance starts with every category Visible.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    public class EnclosureVisibilitySettings
    {
        public BaseOccurrence.VisibilityType VisibleEnclosure { get; set; }
        public BaseOccurrence.VisibilityType VisibleMountingPanel { get; set; }
        public BaseOccurrence.VisibilityType VisibleMountingRails { get; set; }
        public BaseOccurrence.VisibilityType VisibleWireDucts { get; set; }
        public BaseOccurrence.VisibilityType VisibleWires { get; set; }
        public BaseOccurrence.VisibilityType VisibleBusbar { get; set; }

        public EnclosureVisibilitySettings()
        {
            VisibleEnclosure = VisibleMountingPanel = VisibleMountingRails = VisibleWireDucts = VisibleWires = VisibleBusbar = BaseOccurrence.VisibilityType.Visible;
        }
    }
}
