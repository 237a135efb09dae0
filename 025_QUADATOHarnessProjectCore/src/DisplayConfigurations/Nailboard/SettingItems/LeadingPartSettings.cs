/*
 * Declares a serializable decorable settings item that adds no fields of its own. It only reports
 * IUVPNBLeadingPart as its decoration context type and leaves all other behaviour to
 * DecorableSettingsItem.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using System;
using System.Windows.Forms;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
    /// <summary>
    /// Setting for leading part
    /// </summary>
    [SerializedClass("LeadingPartSettings")]
    [ApiClass(ApiName = "LeadingPartSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
    public class LeadingPartSettings : DecorableSettingsItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public LeadingPartSettings()
        {
        }

        /// <summary>
        /// Overrides the base context type with IUVPNBLeadingPart. This is the class's only member
        /// besides the empty constructor.
        /// </summary>
        public override Type DecorationContextType { get { return typeof(IUVPNBLeadingPart); } }
    }
}
