/*
 * Creates workspaces in two ways: through the DesignerCreator hooks for a plain workspace, or from
 * an opened workdesk. The workdesk path runs the same license and name check as the hooks, adds
 * read-only and open-state checks, and then raises the project structure update event.
 */
namespace QUADATO.Harness.API.Projects.SupportClasses
{
    using QUADATO.Harness.API.Common;
    using QUADATO.Harness.API.Exceptions;
    using QUADATO.Harness.API.Internal;
    using QUADATO.Harness.API.Projects.Documents;
    using QUADATO.Harness.Core.Events;
    using QUADATO.Harness.Core.Lampy;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.ProjectCore;

    /// <summary>
    /// Workspace creator.
    /// </summary>
    internal class WorkspaceCreator :
        DesignerCreator
    {
        /// <summary>
        /// Create a new workspace from a workdesk.
        /// </summary>
        /// <param name="workdesk">The workdesk.</param>
        /// <param name="name">The name.</param>
        /// <param name="variant">The variant.</param>
        /// <param name="templatePath">The template path.</param>
        internal Workspace CreateWorkspaceFromWorkdesk(Workdesk workdesk, string name, FlexVariant variant, string templatePath = null)
        {
            // A null workdesk or a null or empty name is rejected before any project state is
            // read.
            Validations.ValidateNonNullArguments(() => new object[] { workdesk });
            Validations.ValidateNonNullOrEmptyArguments(() => new string[] { name });

            // Runs the same license and duplicate-name checks as the inherited path, so those
            // exceptions come before the read-only and closed-workdesk ones.
            this.ValidateDocumentSpecificInputs(name, variant);

            if (variant.Project.IsOpenAsReadOnly)
            {
                throw new FileOpenedAsReadOnlyException("Project is open as read-only.", null);
            }

            if (!workdesk.IsOpened)
            {
                throw new FileClosedException("Workdesk is closed.", null);
            }

            // The workdesk is found again in the project by its ID. If that gives nothing or
            // something other than a FlexWorkdesk, null is returned without an exception and no
            // event is raised.
            if (!(variant.Project.GetDocumentByID(workdesk.ID) is FlexWorkdesk fdWorkdesk))
            {
                return null;
            }

            Workspace wkspace = ApiObjectFactory.GetApiDocument(variant.Project.CreateWorkspace(
                fdWorkdesk,
                name,
                variant,
                templatePath)) as Workspace;

            // Raised only after the creation call returns, with a null payload, so listeners learn
            // the project structure changed.
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update, null);

            return wkspace;
        }

        /// <inheritdoc/>
        protected override Designer CreateDesignerInternal(string name, FlexVariant variant, string templatePath = null)
        {
            // Plain creation passes no source workdesk, unlike CreateWorkspaceFromWorkdesk.
            return ApiObjectFactory.GetApiDocument(variant.Project.CreateWorkspace(name, variant, templatePath)) as Workspace;
        }

        /// <inheritdoc />
        protected override void ValidateDocumentSpecificInputs(string name, FlexVariant variant)
        {
            // The license is checked first, so an unlicensed caller sees the licensing error
            // rather than a duplicate-name error.
            if (!Lamparna.Instance.IsWorkspaceAvailable())
            {
                throw new LicensingErrorException("Workspace is not available with the current license.", null);
            }

            if (variant.Project.WorkspaceExists(name))
            {
                throw new DuplicateNameException("Workspace with name '" + name + "' already exists.", null);
            }
        }

        /// <inheritdoc/>
        protected override string GetTemplateExtension()
        {
            return "hxwst";
        }
    }
}
