/*
 * Exports a terminal strip occurrence with the standard terminal-strip function definition.
 * Artificial strips get no main-item data, and the full name falls back to the occurrence name.
 */
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.PlatformCore.ProjectProperties;
using QUADATO.Harness.PlatformCore.XmlElements;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters
{
    class TerminalStripConverter : DeviceConverterBase<OccTerminalStrip>
    {
        public TerminalStripConverter(QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occ)
            : base(occ)
        {
            // The record type starts as Undefined for every terminal strip this converter creates.
            RecordType = PlatformPartType.Undefined;
        }

        protected override void FillMainPxfItem(PxfDevice dev)
        {
            // Artificial strips skip the base filling, so their main item keeps only what other
            // steps add.
            if (!Occurrence.IsArtificial)
            {
                base.FillMainPxfItem(dev);
            }
        }

        protected override FunctionDefinition GetDefaultFunctionDefinition()
        {
            return StandardFunctionDefinitions.TerminalStrip;
        }

        protected override void FillFullName(PxfItemBase pxfItem)
        {
            // The name recorded on the original object wins, and the occurrence name is used only
            // when that object or its name is null.
            pxfItem.AddAttribute(P8PropertyIds.FullName, OriginalObject?.FullName ?? Occurrence.Name);
        }
    }
}
