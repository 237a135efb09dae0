/*
 * Reads and writes the default print frame settings held in the core settings singleton: the paper
 * size and the four page margins. For the paper size, each read returns a new ApiBackgroundSize
 * whose PropertyChanged event feeds the private setter, so edits on it write back. The margins are
 * plain LengthProperty values: reads wrap the core value, and public setters store the property's
 * value holder. Every successful write is followed by AfterChangeSettings on the owning settings
 * object.
 */
using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Settings;
using CoreStudioSettings = QUADATO.Harness.Core.Settings.StudioSettings;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Sub class for work with nailboard and cable/cable drawing Print.<br/>
    /// Used as singleton from nailboardCableDrawing mainClass.
    /// </summary>
    public class NailboardCableDrawingSPrint
    {
        /// <summary>
        /// Owning settings object that is told about each change; the values themselves live in
        /// CoreStudioSettings.Instance.
        /// </summary>
        private readonly StudioSettings _mainClass;

        internal NailboardCableDrawingSPrint(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }

        /// <summary>
        /// <see cref="API.Settings.Common.ApiBackgroundSize"/>.
        /// </summary>
        public ApiBackgroundSize DefaultPrintFramePaperSize
        {
            get
            {
                ApiBackgroundSize apiProperties = new ApiBackgroundSize(CoreStudioSettings.Instance.DefaultPrintFramePaperSize);
                // Casting sender back to the wrapper type lets the handler push the entire paper
                // size, not just the changed property, into the core.
                apiProperties.PropertyChanged += (sender, arg) => DefaultPrintFramePaperSize = sender as ApiBackgroundSize;
                return apiProperties;
            }
            private set
            {
                try
                {
                    CoreStudioSettings.Instance.DefaultPrintFramePaperSize = value.ToHpd();
                    // Skipped when the core assignment throws, so a rejected value does not
                    // trigger a settings-changed notification.
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    // Any failure, including one from AfterChangeSettings, leaves here as whatever
                    // ExceptionResolver.ResolveAllExceptions returns.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// <see cref="StudioSettings.DefaultPrintFrameMarginLeft"/>
        /// </summary>
        public LengthProperty DefaultPrintFrameMarginLeft
        {
            // No change handler is attached to the returned LengthProperty, so assigning a
            // LengthProperty to this setter is how this class writes the left margin.
            get { return new LengthProperty(CoreStudioSettings.Instance.DefaultPrintFrameMarginLeft); }
            set
            {
                try
                {
                    // The core keeps the value holder taken from the property, not the
                    // LengthProperty itself.
                    CoreStudioSettings.Instance.DefaultPrintFrameMarginLeft = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// <see cref="StudioSettings.DefaultPrintFrameMarginRight"/>
        /// </summary>
        public LengthProperty DefaultPrintFrameMarginRight
        {
            get { return new LengthProperty(CoreStudioSettings.Instance.DefaultPrintFrameMarginRight); }
            set
            {
                try
                {
                    // Same pattern as the left margin: store the value holder, then notify the
                    // owner.
                    CoreStudioSettings.Instance.DefaultPrintFrameMarginRight = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// <see cref="StudioSettings.DefaultPrintFrameMarginTop"/>
        /// </summary>
        public LengthProperty DefaultPrintFrameMarginTop
        {
            get { return new LengthProperty(CoreStudioSettings.Instance.DefaultPrintFrameMarginTop); }
            set
            {
                try
                {
                    // As with the other margins, AfterChangeSettings runs only after the store
                    // succeeds.
                    CoreStudioSettings.Instance.DefaultPrintFrameMarginTop = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// <see cref="StudioSettings.DefaultPrintFrameMarginBottom"/>
        /// </summary>
        public LengthProperty DefaultPrintFrameMarginBottom
        {
            get { return new LengthProperty(CoreStudioSettings.Instance.DefaultPrintFrameMarginBottom); }
            set
            {
                try
                {
                    CoreStudioSettings.Instance.DefaultPrintFrameMarginBottom = value.GetValueHolder();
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
