/*
 * Exposes the core 3D graphics settings as an API object whose edits flow back into the core. Each
 * read builds a new ApiGraphicsSettings3D and subscribes its PropertyChanged event to the private
 * setter. That setter stores the ToHpd conversion in CoreStudioSettings.Instance and then calls
 * AfterChangeSettings.
 */
using System;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;
using CoreStudioSettings = QUADATO.Harness.Core.Settings.StudioSettings;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Class for work with graphics workspace3D settings:<br/>
    /// Settings -> Settings (Studio) -> 3D graphics.<br/>
    /// Used as singleton from StudioSettings mainClass.
    /// </summary>
    public class WSWDSGraphics
    {
        private readonly StudioSettings _mainClass;

        internal WSWDSGraphics(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }

        /// <summary>
        /// <see cref="API.Settings.Common.ApiGraphicsSettings3D"/>.
        /// </summary>
        public ApiGraphicsSettings3D GraphicsSettings3D
        {
            get
            {
                ApiGraphicsSettings3D apiSettings = new ApiGraphicsSettings3D(CoreStudioSettings.Instance.GraphicsSettings3D);
                apiSettings.PropertyChanged += (sender, arg) => GraphicsSettings3D = sender as ApiGraphicsSettings3D;
                return apiSettings;
            }
            private set
            {
                try
                {
                    // The whole 3D settings object is replaced by the converted wrapper, so the
                    // wrapper that raised the change wins over earlier edits from other wrappers.
                    CoreStudioSettings.Instance.GraphicsSettings3D = value.ToHpd();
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
