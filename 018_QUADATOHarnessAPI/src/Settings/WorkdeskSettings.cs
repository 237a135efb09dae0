/*
 * Adds workdesk-specific settings to the designer settings. A typed reference to the core workdesk
 * settings backs a lazily created active-dimension section. That section hands out a dimension
 * visibility wrapper which writes its whole state back to the core settings whenever it raises
 * PropertyChanged, then calls AfterChangeSettings.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Settings
{
    public class WDActiveDimension
    {
        private readonly WorkdeskSettings _mainClass;
        internal WDActiveDimension(WorkdeskSettings mainClass)
        {
            _mainClass = mainClass;
        }
        /// <summary>
        /// Each read builds a new wrapper from the core ShowDimensions and subscribes it. Changing
        /// two properties on the returned object triggers two write-backs.
        /// </summary>
        public QUADATO.Harness.API.Settings.Common.ApiDimVisibility ShowDimensions
        {
            get
            {
                var dim = new QUADATO.Harness.API.Settings.Common.ApiDimVisibility(_mainClass.HpdSettings.ShowDimensions);
                dim.PropertyChanged += (sender, arg) =>
                {
                    // A sender of another type becomes null here, and ToHpd then fails inside the
                    // setter's try, so the caller gets the resolved exception.
                    ShowDimensions = sender as QUADATO.Harness.API.Settings.Common.ApiDimVisibility;
                };
                return dim;
            }
            // Reachable only from the PropertyChanged handler, so callers change visibility by
            // editing the returned wrapper.
            private set
            {
                try
                {
                    _mainClass.HpdSettings.ShowDimensions = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
    }

    public class WorkdeskSettings : DesignerSettings
    {
        private WDActiveDimension _ActiveDimension;
        /// <summary>
        /// Holds the same object that the constructor passes to the DesignerSettings base, typed as
        /// the core workdesk settings.
        /// </summary>
        readonly Core.Settings.WorkdeskSettings _hpdSettings;

        public WDActiveDimension ActiveDimension
        {
            get
            {
                if (_ActiveDimension == null)
                {
                    _ActiveDimension = new WDActiveDimension(this);
                }
                return _ActiveDimension;
            }
        }

        /// <summary>
        /// Hides the base HpdSettings; code typed as WorkdeskSettings gets the workdesk-typed
        /// reference, such as WDActiveDimension reading ShowDimensions.
        /// </summary>
        internal Core.Settings.WorkdeskSettings HpdSettings => _hpdSettings;

        internal WorkdeskSettings(Core.Settings.WorkdeskSettings settings, FlexBaseOrganizer organizer) : base(settings, organizer)
        {
            _hpdSettings = settings;
        }
    }
}
