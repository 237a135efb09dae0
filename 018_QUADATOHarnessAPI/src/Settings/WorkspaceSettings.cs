/*
 * Keeps a core workspace-typed reference to the same settings object the designer base receives,
 * and adds nothing else.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Settings
{
    public class WorkspaceSettings : DesignerSettings
    {

        readonly Core.Settings.WorkspaceSettings _hpdSettings;

        /// <summary>
        /// Hides the base HpdSettings for code typed as WorkspaceSettings; designer sections still
        /// use the base property.
        /// </summary>
        internal Core.Settings.WorkspaceSettings HpdSettings => _hpdSettings;

        internal WorkspaceSettings(Core.Settings.WorkspaceSettings settings, FlexBaseOrganizer organizer) : base(settings, organizer)
        {
            _hpdSettings = settings;
        }
    }
}
