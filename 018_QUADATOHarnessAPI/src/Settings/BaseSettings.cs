/*
 * Base for API settings wrappers that keep the document the settings belong to and announce
 * changes to it through the global event provider, with an overridable reset hook.
 */
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Base settings class for all settings based on <see cref="IFlexStudioDocument"/>.
    /// </summary>
    public abstract class BaseSettings
    {
        internal IFlexStudioDocument _organizer;
        internal BaseSettings(IFlexStudioDocument organizer)
        {
            _organizer = organizer;
        }

        internal void AfterChangeSettings()
        {
            // Raises the settings-change event with no sender and the stored document as argument,
            // so listeners learn which document's settings changed.
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Entity_Settings_Change, null, _organizer);
        }

        internal virtual void ResetInternal()
        {
            
        }
    }
}
