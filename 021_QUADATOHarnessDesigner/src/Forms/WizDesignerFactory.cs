/*
 * Picks the wizard form for a document type: Workspace and Workdesk each get their own wizard,
 * built with the given location and designer, and any other type returns null, so callers must
 * check the result.
 */
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Designer.Forms
{
    public class WizDesignerFactory
    {
        public static WizNewDesigner GetDesignerWizard(string location, FlexDocType type, FlexDesigner designer)
        {
            switch (type)
            {
                case FlexDocType.Workspace:
                    return new WizNewWorkspace(location, designer);
                case FlexDocType.Workdesk:
                    return new WizNewWorkdesk(location, designer);
                default:
                    return null;
            }
        }
    }
}
