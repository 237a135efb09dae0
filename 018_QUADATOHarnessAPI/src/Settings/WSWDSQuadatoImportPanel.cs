using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Settings;
using CoreStudioSettings = QUADATO.Harness.Core.Settings.StudioSettings;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Class for work with QUADATO ETK import settings.<br/>
    /// Settings -> Settings (Studio) -> QUADATO ETK import.<br/>
    /// Used as singleton from StudioSettings mainClass.
    /// </summary>
    public class WSWDSQuadatoImportPanel
    {
        /// <summary>
        /// Owner that is signalled after each successful write to an import setting.
        /// </summary>
        private readonly StudioSettings _mainClass;

        internal WSWDSQuadatoImportPanel(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }
        /// <summary>
        /// <see cref="StudioSettings.ShowOnlyPinsWithAccessories"/><br/>
        /// Checked: Filter device pins and accesories per purpose for a more easy selection in the list.<br/>
        /// Unchecked: Filter device pins and accesories per purpose isn't used.
        /// </summary>
        public BooleanProperty ShowOnlyPinsWithAccessories
        {
            get { return CoreStudioSettings.Instance.ShowOnlyPinsWithAccessories; }
            set
            {
                try
                {
                    // The cast needs a boolean inside the property; a null or non-boolean value
                    // throws here, before anything is stored or signalled.
                    CoreStudioSettings.Instance.ShowOnlyPinsWithAccessories = (bool)value.Value;
                    // Called only when the store assignment above did not throw.
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    // Cast failures and store failures leave as the API exception built by
                    // ExceptionResolver.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// <see cref="StudioSettings.ExportNotConnectedPins"/><br/>
        /// Checked: Auto import of not connected pins into V4D.<br/>
        /// Unchecked: Auto import of not connected pins isn't used.
        /// </summary>
        public BooleanProperty ExportNotConnectedPins
        {
            get { return CoreStudioSettings.Instance.ExportNotConnectedPins; }
            set
            {
                try
                {
                    // Same rule as above: the value must hold a boolean, or the cast throws and
                    // nothing is stored.
                    CoreStudioSettings.Instance.ExportNotConnectedPins = (bool)value.Value;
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
