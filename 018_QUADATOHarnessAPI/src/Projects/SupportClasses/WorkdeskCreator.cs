/*
 * Supplies the workdesk-specific hooks to DesignerCreator: a project call that creates the
 * workdesk and wraps it as an API Workdesk, a license and duplicate-name check, and the template
 * extension.
 */
namespace QUADATO.Harness.API.Projects.SupportClasses
{
    using QUADATO.Harness.API.Exceptions;
    using QUADATO.Harness.API.Internal;
    using QUADATO.Harness.API.Projects.Documents;
    using QUADATO.Harness.Core.Lampy;
    using QUADATO.Harness.ProjectCore;

    //------------------------------------------------------------------------------

    /// <summary>
    /// Workdesk creator.
    /// </summary>
    internal class WorkdeskCreator
        : DesignerCreator
    {
        /// <inheritdoc/>
        protected override Designer CreateDesignerInternal(string name, FlexVariant variant, string templatePath = null)
        {
            // The `as` cast yields null if the factory wraps the created document as some other
            // type.
            return ApiObjectFactory.GetApiDocument(variant.Project.CreateWorkdesk(name, variant, templatePath)) as Workdesk;
        }

        /// <inheritdoc />
        protected override void ValidateDocumentSpecificInputs(string name, FlexVariant variant)
        {
            // The license is checked before the name, so an unlicensed caller gets the licensing
            // error even when the name is also taken.
            if (!Lamparna.Instance.IsWorkdeskAvailable())
            {
                throw new LicensingErrorException("Workdesk is not available with the current license.", null);
            }

            if (variant.Project.WorkdeskExists(name))
            {
                throw new DuplicateNameException("Workdesk with name '" + name + "' already exists.", null);
            }
        }

        /// <inheritdoc/>
        protected override string GetTemplateExtension()
        {
            return "hxwdt";
        }
    }
}
