/*
 * Maps the two 2D workplane background colors between the API ColorProperty type and the core
 * FlexColor values in CoreStudioSettings.Instance. Reads wrap each stored color in a new
 * ColorProperty. Writes take the property's System.Drawing.Color value, build a FlexColor, store
 * it in the matching core setting and then call AfterChangeSettings on the owning settings object.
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
    /// Main class for work with 2D workplane settings.<br/>
    /// Used as singleton from <see cref="StudioSettings"/> mainClass.
    /// </summary>
    public class SWorkdesk
    {
        private readonly StudioSettings _mainClass;

        internal SWorkdesk(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }
        /// <summary>
        /// <see cref="StudioSettings.BackgroundDSKColor1"/>
        /// </summary>
        public ColorProperty BackgroundDSKColor1
        {
            get { return new ColorProperty(CoreStudioSettings.Instance.BackgroundDSKColor1); }
            set
            {
                try
                {
                    // The conversion and the store both sit inside the try. If either throws, the
                    // exception is passed through ExceptionResolver and the owner is not notified.
                    CoreStudioSettings.Instance.BackgroundDSKColor1 = new FlexColor((System.Drawing.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// <see cref="StudioSettings.BackgroundDSKColor2"/>
        /// </summary>
        public ColorProperty BackgroundDSKColor2
        {
            get { return new ColorProperty(CoreStudioSettings.Instance.BackgroundDSKColor2); }
            set
            {
                try
                {
                    // Same steps as the first color, but writing the core BackgroundDSKColor2
                    // setting.
                    CoreStudioSettings.Instance.BackgroundDSKColor2 = new FlexColor((System.Drawing.Color)value.Value);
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
