/*
 * Maps two cable drawing colors between the API ColorProperty type and the core FlexColor values
 * in CoreStudioSettings.Instance. Reads wrap the stored core color in a new ColorProperty. Writes
 * cast the property's value to System.Drawing.Color, build a FlexColor from it, store it and then
 * call AfterChangeSettings on the owning settings object.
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
    /// Main class for work with graphic cable drawing settings.<br/>
    /// Used as singleton from <see cref="StudioSettings"/> mainClass.
    /// </summary>
    public class SCableDrawing
    {
        private readonly StudioSettings _mainClass;

        internal SCableDrawing(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }
        /// <summary>
        /// <see cref="StudioSettings.DimensionPointColor"/>
        /// </summary>
        public ColorProperty DimensionPointColor
        {
            get { return new ColorProperty(CoreStudioSettings.Instance.DimensionPointColor); }
            set
            {
                try
                {
                    // If the cast or the FlexColor construction throws, the exception goes through
                    // ExceptionResolver and neither the core color nor AfterChangeSettings is
                    // reached.
                    CoreStudioSettings.Instance.DimensionPointColor = new FlexColor((System.Drawing.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// <see cref="StudioSettings.BackgroundCableDrawingColor1"/>
        /// </summary>
        public ColorProperty BackgroundColor
        {
            // Backed by the core BackgroundCableDrawingColor1 setting; the API name drops the
            // trailing 1.
            get { return new ColorProperty(CoreStudioSettings.Instance.BackgroundCableDrawingColor1); }
            set
            {
                try
                {
                    CoreStudioSettings.Instance.BackgroundCableDrawingColor1 = new FlexColor((System.Drawing.Color)value.Value);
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
