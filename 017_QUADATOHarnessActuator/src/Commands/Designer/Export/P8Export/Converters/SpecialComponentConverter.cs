/*
 * Exports splices, lights, fuses, resistors and capacitors through one generic pin-carrier
 * converter. Its constructor picks the function definition category from the type argument T. The
 * main pin is set first; then a chain of typeof checks assigns a category and returns. Any other T
 * reaches a failure report and leaves the category unset. The device item gets no attributes of
 * its own. A request for the default function definition is reported as a failure, because
 * function definitions are expected on the component pins.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.PlatformCore.ProjectProperties;
using QUADATO.Harness.PlatformCore.XmlElements;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters
{
    class SpecialComponentConverter<T> : PinCarrierConverter<T> where T : OccSpecialComponentBase
    {
        public SpecialComponentConverter(BaseOccurrence occurrence) : base(occurrence)
        {
            // This runs before the category is assigned, so if DetermineMainPin reads
            // FunctionDefinitionCategory it still sees the value left by the base constructor.
            MainPin = DetermineMainPin();

            if (typeof(T) == typeof(OccSplice))
            {
                FunctionDefinitionCategory = FuncDefCategory.Splice;
                return;
            }

            if (typeof(T)== typeof(OccLight))
            {
                FunctionDefinitionCategory = FuncDefCategory.Light;
                return;
            }

            if (typeof(T) == typeof(OccFuse))
            {
                // Fuses are exported under the UndifPowerProtection category.
                FunctionDefinitionCategory = FuncDefCategory.UndifPowerProtection;
                return;
            }
            if (typeof(T) == typeof(OccResistor))
            {
                FunctionDefinitionCategory = FuncDefCategory.Resistor;
                return;
            }
            if (typeof(T) == typeof(OccCapacitor))
            {
                FunctionDefinitionCategory = FuncDefCategory.Capacitor;
                return;
            }
            // This is reached only when T matches none of the five checks above.
            RedPillMod.Fail("dev.user", "Ouha, what kind of harness version you have? " +
                                            "\nBecause my version of harness does not know this special component you are trying to export..." +
                                            "\nPlease contact your favourite Import-Export expert for Harness.)");

        }

        protected override void FillMainPxfItem(PxfDevice device)
        {
            // Because this override is empty and does not call the base, nothing is written onto
            // the device item at this step.
            return;
        }

        protected override FunctionDefinition GetDefaultFunctionDefinition()
        {
            RedPillMod.Fail("dev.user", "Contact your Import-Export expert, this ship is leaking and sinking. " +
                                            "Default function definition is needed for Special component, but XYZ thinks" +
                                            "it shouldnt be needed, as it should be on special components pins. ");
            // The null is returned after the failure report, so callers must handle a missing
            // default definition.
            return null;
        }

    }
}
