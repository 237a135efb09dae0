/*
 * Supplies the cable-specific parts of the shared DrawingCreator flow: the project call that
 * builds the 2D drawing, how the display configuration and chosen cable units go into the inputs,
 * and the extensions and error texts used during validation. Selected units are checked for
 * validity before any use flag changes, so a failed check leaves the inputs untouched.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.ProjectCore;
using System.Linq;

namespace QUADATO.Harness.API.Projects.SupportClasses
{
    internal class CableDrawingCreator : DrawingCreator
    {
        protected override RevisionableDocument GetApiDrawing(string drawingId)
        {
            return new CableDrawing(drawingId);
        }

        protected override Flex2DDrawing Get2DDrawing(Flex2DDrawingInputs inputs, FlexVariant variant, FlexProject project)
        {
            return project.CreateCableDrawing(inputs, variant);
        }

        protected override void SetDisplayConfiguration(EntityInfo displayConfiguration, Flex2DDrawingInputs inputs, FlexProject project)
        {
            // With no display configuration, the override flag is switched off and no
            // configuration is stored; the base validation allows this only when a non-empty
            // template path is given.
            if (displayConfiguration == null)
            {
                inputs.OverrideDisplayConfiguration = false;
                return;
            }
            // The id is parsed as a GUIDVer and looked up in the project's cable display
            // configuration set; the as cast stores null if the entry found is not a cable drawing
            // configuration, and the override flag is set either way.
            inputs.CableDrawingDisplayConfiguration = project.CableDrawingDisplayConfigurationSet.GetDisplayConfiguration(Core.Common.GUIDVer.Parse(displayConfiguration.Id)) as ProjectCore.DisplayConfigurations.CableDrawing.CableDrawingDisplayConfiguration;
            inputs.OverrideDisplayConfiguration = true;
        }

        protected override void SetSelectedSources(Flex2DDrawingInputs inputs, System.Collections.Generic.HashSet<string> sourceIds)
        {
            CheckCableUnitsValidity(inputs, sourceIds);
            // Rebuilds the dictionary with the same keys, marking a unit as used exactly when its
            // key is a selected source id; unselected units stay in it, flagged unused.
            inputs.CableUnits = inputs.CableUnits.ToDictionary(n => n.Key, m =>
            {
                var cableUnit = m.Value;
                cableUnit.Use = sourceIds.Contains(m.Key);
                return cableUnit;
            });
        }

        protected override string GetWrongExtensionErrorMessage()
        {
            return $"Cable drawing template should have '{GetTemplateExtension()}' extension.";
        }

        protected override string GetTemplateExtension()
        {
            return "hxct";
        }

        protected override string GetDrawingExtension()
        {
            return "hxc";
        }

        protected override string GetDrawingNameExistsErrorMessage()
        {
            return "Cable drawing with this name already exists.";
        }

        private void CheckCableUnitsValidity(Flex2DDrawingInputs inputs, System.Collections.Generic.HashSet<string> sourceIds)
        {
            // Only selected units are checked, so an invalid unit that was not chosen does not
            // block creation; the message names the first invalid one found.
            var invalidCableUnits = inputs.CableUnits.Where
                    (c => sourceIds.Contains(c.Key) && !c.Value.IsValid);
            if (invalidCableUnits.Any())
            {
                throw new Exceptions.ArgumentException($"Cable unit '{invalidCableUnits.First().Value.DrawingSourceName}' is not valid. " +
                                                       $"Cannot create cable drawing from invalid cable unit!");
            }
        }
    }
}
