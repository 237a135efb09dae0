/*
 * Maps the nailboard background color between the API ColorProperty type and the core FlexColor
 * stored in CoreStudioSettings.Instance. A read wraps the core color in a new ColorProperty. A
 * write converts the property's System.Drawing.Color value to a FlexColor, stores it and then
 * calls AfterChangeSettings on the owning settings object.
 */
using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib.Styling;
using CoreStudioSettings = QUADATO.Harness.Core.Settings.StudioSettings;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Main class for work with 2D nailboard settings.<br/>
    /// Used as singleton from <see cref="StudioSettings"/> mainClass.
    /// </summary>
    public class SNailboard
    {
        private readonly StudioSettings _mainClass;

        internal SNailboard(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }
        /// <summary>
        /// <see cref="StudioSettings.BackgroundNBColor1"/>
        /// </summary>
        public ColorProperty BackgroundNBColor
        {
            // Reads and writes the core BackgroundNBColor1 setting under a name without the
            // trailing 1.
            get { return new ColorProperty(CoreStudioSettings.Instance.BackgroundNBColor1); }
            set
            {
                try
                {
                    CoreStudioSettings.Instance.BackgroundNBColor1 = new FlexColor((System.Drawing.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
    }
}
