/*
 * Supplies the nailboard-specific hooks to the drawing creation inherited from DrawingCreator.
 * These are the API document wrapper, the project call that builds the 2D drawing, and how the
 * electrical configuration, display configuration and chosen harnesses are written into the
 * Flex2DDrawingInputs passed in. It also supplies the template and drawing extensions and the
 * error texts. Each override either returns a value or changes the inputs object it is handed, and
 * the class keeps no state of its own.
 */
namespace QUADATO.Harness.API.Projects.SupportClasses
{
    using QUADATO.Harness.API.Projects.Documents;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    //------------------------------------------------------------------------------
    /// <summary>
    /// Creation Manager class for nailboard.
    /// </summary>
    internal class NailboardCreator
        : DrawingCreator
    {
        /// <inheritdoc/>
        protected override RevisionableDocument GetApiDrawing(string drawingId)
        {
            return new Nailboard(drawingId);
        }

        /// <inheritdoc/>
        protected override Flex2DDrawing Get2DDrawing(Flex2DDrawingInputs inputs, FlexVariant variant, FlexProject project)
        {
            return project.CreateNailboard(inputs, variant);
        }

        /// <inheritdoc/>
        protected override void SetElectricalConfiguration(ElectricalConfigurationInfo electricalConfiguration, Flex2DDrawingInputs inputs)
        {
            // A null configuration sets SelectedElConfig to null through the null-conditional
            // instead of throwing.
            inputs.SelectedElConfig = electricalConfiguration?.Id;
        }

        /// <inheritdoc/>
        protected override void SetDisplayConfiguration(EntityInfo displayConfiguration, Flex2DDrawingInputs inputs, FlexProject project)
        {
            // Without a display configuration only the override flag is cleared, and
            // NailboardDisplayConfiguration keeps whatever value it already had.
            if (displayConfiguration == null)
            {
                inputs.OverrideDisplayConfiguration = false;
                return;
            }

            // The Id string is parsed as a GUIDVer, and the `as` cast gives null when the object
            // found is not a NailboardDisplayConfiguration.
            inputs.NailboardDisplayConfiguration = project.NailboardDisplayConfigurationSet
                .GetDisplayConfiguration(GUIDVer.Parse(displayConfiguration.Id)) as NailboardDisplayConfiguration;

            inputs.OverrideDisplayConfiguration = true;
        }

        /// <inheritdoc/>
        protected override void SetSelectedSources(Flex2DDrawingInputs inputs, HashSet<string> sourceIds)
        {
            // Rebuilds the dictionary with the same keys, and each harness gets Use true only when
            // its key is in sourceIds. An empty set therefore leaves every harness unused, and the
            // new dictionary holds the values carrying the updated flag.
            inputs.Harnesses = inputs.Harnesses.ToDictionary(n => n.Key, m =>
            {
                WHarness harness = m.Value;
                harness.Use = sourceIds.Contains(m.Key);

                return harness;
            });
        }

        /// <inheritdoc/>
        protected override string GetWrongExtensionErrorMessage()
        {
            // Built from GetTemplateExtension so the text matches the checked extension, giving
            // "Nailboard template should have 'hxnt' extension."
            return "Nailboard template should have '" + this.GetTemplateExtension() + "' extension.";
        }

        /// <inheritdoc/>
        protected override string GetTemplateExtension()
        {
            return "hxnt";
        }

        /// <inheritdoc/>
        protected override string GetDrawingExtension()
        {
            // The extension for the created drawing differs from the template's "hxnt".
            return "hxn";
        }

        /// <inheritdoc/>
        protected override string GetDrawingNameExistsErrorMessage()
        {
            return "Nailboard with this name already exists.";
        }
    }
}
