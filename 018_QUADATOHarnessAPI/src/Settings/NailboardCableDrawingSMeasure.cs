/*
 * Exposes the core 2D measure font as an API font object whose edits flow back into the core. Each
 * read wraps CoreStudioSettings.Instance.MeasureFont2D in a new ApiFont and subscribes its
 * PropertyChanged event to the private setter, which stores the ToHpd conversion and then calls
 * AfterChangeSettings.
 */
using System;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Settings;
using CoreStudioSettings = QUADATO.Harness.Core.Settings.StudioSettings;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Sub class for work with nailboard or cable drawing Measure.<br/>
    /// Used as singleton from nailboardCableDrawing mainClass.
    /// </summary>
    public class NailboardCableDrawingSMeasure
    {
        private readonly StudioSettings _mainClass;

        internal NailboardCableDrawingSMeasure(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }

        /// <summary>
        /// <see cref="CommonSettings.MeasureFont2D"/>.
        /// </summary>
        public ApiFont MeasureFont2D
        {
            get
            {
                ApiFont apiParameters = new ApiFont(CoreStudioSettings.Instance.MeasureFont2D);
                apiParameters.PropertyChanged += (sender, arg) => MeasureFont2D = sender as ApiFont;
                return apiParameters;
            }
            private set
            {
                try
                {
                    CoreStudioSettings.Instance.MeasureFont2D = value.ToHpd();
                    // Runs only after the core assignment succeeds. Any exception from either step
                    // is passed through ExceptionResolver.ResolveAllExceptions, and its result is
                    // thrown instead.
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
