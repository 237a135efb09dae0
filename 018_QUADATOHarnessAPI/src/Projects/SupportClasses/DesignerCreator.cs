/*
 * Defines the shared steps for creating designer documents: argument checks, a refusal when the
 * project is open read-only, creation by a subclass, then a project structure update event.
 * Subclasses provide document-specific validation, the creation itself and the template extension
 * that CheckValidTemplatePath compares against.
 */
using System;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.API.Projects.SupportClasses
{
    using Designer = QUADATO.Harness.API.Projects.Documents.Designer; // here, not at the top: 021's namespace QUADATO.Harness.Designer would hide it
    internal abstract class DesignerCreator
    {
        protected abstract void ValidateDocumentSpecificInputs(string name, FlexVariant variant);
        protected abstract Designer CreateDesignerInternal(string name, FlexVariant variant, string templatePath = null);
        protected abstract string GetTemplateExtension();

        /// <summary>
        /// Name and subclass checks run before the read-only check, so argument errors surface
        /// first; the update event is raised only when CreateDesignerInternal returns without
        /// throwing.
        /// </summary>
        internal virtual Designer CreateDesigner(string name, FlexVariant variant, string templatePath = null)
        {
            Validations.ValidateNonNullOrEmptyArguments(() => name);
            ValidateDocumentSpecificInputs(name, variant);
            if (variant.Project.IsOpenAsReadOnly)
            {
                throw new FileOpenedAsReadOnlyException("Project is open as read-only.");
            }
            var result = CreateDesignerInternal(name, variant, templatePath);
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update);
            return result;
        }

        /// <summary>
        /// GetFullPath only rejects malformed paths, its System.ArgumentException being rewrapped
        /// as the API's ArgumentException with the original as inner exception; then come path
        /// validity, existence, and the extension compared with GetTemplateExtension.
        /// </summary>
        internal void CheckValidTemplatePath(string templatePath)
        {
            Validations.ValidateNonNullArguments(() => templatePath);
            try
            {
                System.IO.Path.GetFullPath(templatePath);
            }
            catch (System.ArgumentException e)
            {
                throw new API.Exceptions.ArgumentException(e.Message, e);
            }
            if (!FlexIOBase.IsValidPath(templatePath))
            {
                throw new API.Exceptions.ArgumentException("Template path not valid.");
            }
            if (!FlexIOBase.FileExists(templatePath))
            {
                throw new API.Exceptions.FileNotFoundException("No file was found in location: " + templatePath);
            }
            if (FlexIOBase.GetExtension(templatePath) != GetTemplateExtension())
            {
                throw new API.Exceptions.FileExtensionException("Designer template should have '" + GetTemplateExtension() + "' extension.");
            }
        }
    }
}
