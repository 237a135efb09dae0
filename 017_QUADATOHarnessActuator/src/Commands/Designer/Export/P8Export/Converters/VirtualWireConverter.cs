/*
 * Exports a virtual wire as a cable wire: the base converter's wire data is followed by harness,
 * length, end and color attributes.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.PlatformCore.ProjectProperties;
using QUADATO.Harness.PlatformCore.XmlElements;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters
{
    class VirtualWireConverter : WireBaseConverter<OccVirtualWire>
    {
        public VirtualWireConverter(QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence) : base(occurrence)
        {
        }

        /// <summary>
        /// Setting this to true makes the base converter return no main article and take the color
        /// number from the occurrence name.
        /// </summary>
        protected override bool IsCableWire => true;

        protected override void FillMainPxfItem(PxfConnection pxfItem)
        {
            base.FillMainPxfItem(pxfItem);
            FillBundleGroupProperty(pxfItem);
            FillLengthProperties(pxfItem);
            FillSourceAndTargetProperties(pxfItem);

            pxfItem.AddAttribute(P8PropertyIds.ConnectionColorNumber, GetConnectionColorNumber());
            // The association flag is always written from IsCableWire, which is true here.
            pxfItem.AddAttribute(P8PropertyIds.ConnectionAssociation, IsCableWire.ToNumericString());
        }
    }
}
