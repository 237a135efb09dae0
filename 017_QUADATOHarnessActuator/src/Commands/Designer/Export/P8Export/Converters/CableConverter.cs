/*
 * Converts a cable occurrence into a PXF device by running the base device fill, then adding the
 * cable's Length_VH as a length-with-unit attribute, with the standard cable function definition
 * as the default.
 */
using QUADATO.Harness.PlatformCore.ProjectProperties;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.PlatformCore.XmlElements;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters
{
    class CableConverter : DeviceConverterBase<OccCable>
    {
        public CableConverter(BaseOccurrence occ) : base(occ)
        {
        }

        protected override void FillMainPxfItem(PxfDevice dev)
        {
            // The base fill runs first, so the length attribute is added after the common device
            // data.
            base.FillMainPxfItem(dev);

            Property prop = new Property(PropDefArray.Instance[(FLEX_PROPERTY)7], Occurrence.Length_VH);
            // SetUpStrVal is called before ValueString is read for the attribute.
            prop.SetUpStrVal();
            dev.AddAttribute(P8PropertyIds.CableLengthWithUnit, prop.ValueString(), false);

        }

        protected override FunctionDefinition GetDefaultFunctionDefinition()
        {
            return StandardFunctionDefinitions.Cable;
        }


    }
}
