/*
 * Fixes the generic converter base to a Function definition and a PxfDevice output item, so a
 * device converter only chooses its designer occurrence class T.
 */
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectProperties;
using QUADATO.Harness.PlatformCore.XmlElements;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters
{
    abstract class DeviceConverterBase<T> : ConverterBase<Function, T, PxfDevice> where T : class, IDesignerOccurrence
    {
        protected DeviceConverterBase(BaseOccurrence occurrence) : base(occurrence)
        {
        }
    }
}
