/*
 * Exposes the core 2D graphics settings as an API object whose edits flow back into the core. Each
 * read builds a new ApiGraphicsSettings2D from CoreStudioSettings.Instance and subscribes its
 * PropertyChanged event to the private setter. That setter stores the wrapper's ToHpd conversion
 * in the core singleton and then calls AfterChangeSettings on the owning settings object.
 */
using System;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;
using CoreStudioSettings = QUADATO.Harness.Core.Settings.StudioSettings;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Sub class for work with nailboard or cable drawing settings.<br/>
    /// Used as singleton from nailboardCableDrawing mainClass.
    /// </summary>
    public class NailboardCableDrawingSGraphics
    {
        private readonly StudioSettings _mainClass;

        internal NailboardCableDrawingSGraphics(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }

        /// <summary>
        /// <see cref="API.Settings.Common.ApiGraphicsSettings2D"/>.
        /// </summary>
        public ApiGraphicsSettings2D GraphicsSettings2D
        {
            get
            {
                ApiGraphicsSettings2D apiSettings = new ApiGraphicsSettings2D(CoreStudioSettings.Instance.GraphicsSettings2D);
                // The handler assigns the whole wrapper. One property change therefore replaces
                // the complete core 2D settings with this wrapper's state, overwriting edits made
                // through a wrapper read earlier.
                apiSettings.PropertyChanged += (sender, arg) => GraphicsSettings2D = sender as ApiGraphicsSettings2D;
                return apiSettings;
            }
            private set
            {
                try
                {
                    CoreStudioSettings.Instance.GraphicsSettings2D = value.ToHpd();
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
