/*
 * Runs the shared flow for deriving a 2D drawing from harness or cable unit sources: validate
 * arguments, refuse when a designer holding a selected source is read-only on disk, fill a
 * Flex2DDrawingInputs, let a subclass build the drawing in the project, and wrap the new drawing's
 * id as an API document. Subclasses define the drawing kind through the abstract members;
 * electrical configuration is an optional hook that does nothing unless overridden.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.API.Projects.SupportClasses
{
    internal abstract class DrawingCreator
    {
        protected abstract RevisionableDocument GetApiDrawing(string drawingId);
        protected abstract Flex2DDrawing Get2DDrawing(Flex2DDrawingInputs inputs, FlexVariant variant, FlexProject project);
        protected abstract void SetDisplayConfiguration(EntityInfo displayConfiguration, Flex2DDrawingInputs inputs, FlexProject project);
        protected abstract void SetSelectedSources(Flex2DDrawingInputs inputs, HashSet<string> sourceIds);
        protected abstract string GetWrongExtensionErrorMessage();
        protected abstract string GetDrawingNameExistsErrorMessage();
        protected abstract string GetTemplateExtension();
        protected abstract string GetDrawingExtension();
        
        internal RevisionableDocument CreateDrawing(FlexVariant variant, string name, IEnumerable<DerivationSource> sources, EntityInfo displayConfiguration = null,
            ElectricalConfigurationInfo electricalConfiguration = null, string templatePath = null)
        {
            ValidateArguments(variant, name, sources, templatePath, displayConfiguration);
            
            // Null and empty paths both count as absent, so an empty string never reaches
            // TemplatePath.
            bool IsTemplatePathValid() => templatePath.IsNotNullOrEmpty();

            FlexProject project = variant.Project;
            var sourceIds = GetSourcesIds(sources);
            // A designer is affected when any of its harness ids is among the source ids; one such
            // designer being read-only on the file system stops derivation before inputs are
            // built.
            if (project.GetDesigners()
                .Where(d => d.HarnessesIDs.Select(h => h.Key).Intersect(sourceIds).Any())
                .Any(doc => doc.IsFilesystemReadOnly))
            {
                throw new FileLockedException("Some source designer is readonly. Drawing derivation is not possible.");
            }

            Flex2DDrawingInputs inputs = new Flex2DDrawingInputs(name, project, variant);
            // Subclasses receive the de-duplicated id set rather than the DerivationSource
            // objects; two sources sharing an id select a single unit.
            SetSelectedSources(inputs, sourceIds);
            if (IsTemplatePathValid())
            {
                inputs.TemplatePath = templatePath;
            }
            SetDisplayConfiguration(displayConfiguration, inputs, project);
            SetElectricalConfiguration(electricalConfiguration, inputs);
            var drawing = Get2DDrawing(inputs, variant, project);
            // A null result from the project call becomes OperationFailedException instead of
            // being returned.
            if (drawing != null)
            {
                return GetApiDrawing(drawing.ID);
            }
            throw new OperationFailedException();
        }

        protected virtual void SetElectricalConfiguration(ElectricalConfigurationInfo electricalConfiguration, Flex2DDrawingInputs inputs)
        {
        }

        private void ValidateArguments(FlexVariant variant, string name, IEnumerable<DerivationSource> sources, string templatePath, EntityInfo displayConfiguration)
        {
            Validations.ValidateNonNullOrEmptyArguments(() => name);
            Validations.ValidateNonNullArgumentsWithCollections(() => sources);

            // The file system used for the name check comes from the parent folder of
            // FlexProject.CurrentProject, not from the variant's project.
            FILE_SYSTEM fileSystem= FlexIOBase.GetFileSystem(FlexIOBase.GetParentPath(FlexProject.CurrentProject.Path));
            if (!FlexIOBase.IsValidFileName(name, fileSystem))
            {
                throw new InvalidFileNameException("Parameter name contains an invalid character. File name: '" + name + "'.");
            }
            // A display configuration may be omitted only when a non-empty template path is given.
            if (displayConfiguration == null && templatePath.IsNullOrEmpty())
            {
                throw new Exceptions.ArgumentException("Display configuration cannot be null.");
            }
            if (templatePath.IsNotNullOrEmpty())
            {
                if (!FlexIOBase.IsValidPath(templatePath))
                {
                    throw new Exceptions.ArgumentException("Template path not valid.");
                }
                if (!FlexIOBase.FileExists(templatePath))
                {
                    throw new FileNotFoundException("No file was found in location: " + templatePath);
                }
                if (FlexIOBase.GetExtension(templatePath) != GetTemplateExtension())
                {
                    throw new FileExtensionException(GetWrongExtensionErrorMessage());
                }
            }

            // Counts distinct document types among the sources' designers; an empty source list
            // gives 0 and passes, while mixing two types gives 2 and is rejected.
            var typesOfDocuments = sources.Select(s => variant.Project.GetDocumentByID(s.DocumentId).Type).Distinct().Count();
            if (typesOfDocuments > 1)
            {
                throw new Exceptions.ArgumentException("Only sources from one type of designer are allowed (all from Workspaces or all from Workdesks).");
            }
            // For example, name Main with extension hxc looks for Main.hxc in the project
            // location; an existing file of that name stops creation.
            if (FlexIOBase.FileExists(FlexIOBase.BuildPath(variant.Project.Location, name + "." + GetDrawingExtension())))
            {
                throw new Exceptions.ArgumentException(GetDrawingNameExistsErrorMessage());
            }
        }

        private HashSet<string> GetSourcesIds(IEnumerable<DerivationSource> sources)
        {
            return new HashSet<string>(sources.Select(n => n.Id));
        }
    }
}
