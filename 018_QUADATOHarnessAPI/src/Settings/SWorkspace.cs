/*
 * Exposes workspace display settings held in CoreStudioSettings.Instance: whether the navigation
 * cube is shown, and two background colors. The flag is returned straight from the core bool
 * through a conversion to BooleanProperty and written back by casting the property's Value. The
 * colors are wrapped in new ColorProperty objects on read and turned into FlexColor values on
 * write. After each successful store, the setters call AfterChangeSettings on the owning settings
 * object.
 */
using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.MathLib.Styling;
using CoreStudioSettings = QUADATO.Harness.Core.Settings.StudioSettings;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Main class for work with Workspace (WSP) settings.<br/>
    /// Used as singleton from <see cref="StudioSettings"/> mainClass.
    /// </summary>
    public class SWorkspace
    {
        private readonly StudioSettings _mainClass;

        internal SWorkspace(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }
        /// <summary>
        /// <see cref="StudioSettings.NavigationCubeVisible"/>
        /// </summary>
        public BooleanProperty NavigationCubeVisible
        {
            // No constructor is called, so the core bool reaches the caller through an implicit
            // conversion to BooleanProperty.
            get { return CoreStudioSettings.Instance.NavigationCubeVisible; }
            set
            {
                try
                {
                    // If the cast throws, the core flag stays unchanged and AfterChangeSettings is
                    // skipped; the exception leaves through ExceptionResolver.
                    CoreStudioSettings.Instance.NavigationCubeVisible = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// <see cref="StudioSettings.BackgroundWSPColor1"/>
        /// </summary>
        public ColorProperty BackgroundWSPColor1
        {
            get { return new ColorProperty(CoreStudioSettings.Instance.BackgroundWSPColor1); }
            set
            {
                try
                {
                    CoreStudioSettings.Instance.BackgroundWSPColor1 = new FlexColor((System.Drawing.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// <see cref="StudioSettings.BackgroundWSPColor2"/>
        /// </summary>
        public ColorProperty BackgroundWSPColor2
        {
            get { return new ColorProperty(CoreStudioSettings.Instance.BackgroundWSPColor2); }
            set
            {
                try
                {
                    // Same conversion as the first color, stored in the core BackgroundWSPColor2
                    // setting.
                    CoreStudioSettings.Instance.BackgroundWSPColor2 = new FlexColor((System.Drawing.Color)value.Value);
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
