/*
 * Reads and writes report export settings kept in the core settings singleton, and hands out a
 * lazily created object for external report settings. Boolean and text settings are returned
 * straight from the core values, relying on conversions from bool and string to the API property
 * types. They are written back by casting the property's Value. Each successful write then calls
 * AfterChangeSettings on the owning settings object.
 */
using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Settings;
using CoreStudioSettings = QUADATO.Harness.Core.Settings.StudioSettings;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Main class for work with report settings.<br/>
    /// Used as singleton from <see cref="StudioSettings"/> mainClass.
    /// </summary>
    public class SReport
    {
        private readonly StudioSettings _mainClass;

        internal SReport(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }
        /// <summary>
        /// <see cref="StudioSettings.ExportReportHeaders"/>
        /// </summary>
        public BooleanProperty ExportReportHeaders
        {
            // No constructor is called here, so the core bool reaches the caller through an
            // implicit conversion to BooleanProperty.
            get { return CoreStudioSettings.Instance.ExportReportHeaders; }
            set
            {
                try
                {
                    // The bool cast on Value runs inside the try, so a failed cast goes through
                    // ExceptionResolver and AfterChangeSettings is not called.
                    CoreStudioSettings.Instance.ExportReportHeaders = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// <see cref="StudioSettings.ExportReportValuesDelimiter"/>
        /// </summary>
        public TextProperty ExportReportValuesDelimiter
        {
            get { return CoreStudioSettings.Instance.ExportReportValuesDelimiter; }
            set
            {
                try
                {
                    CoreStudioSettings.Instance.ExportReportValuesDelimiter = (string)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// <see cref="StudioSettings.AccessoryReportPartOfSeparator"/>
        /// </summary>
        public TextProperty ParentAccessoryNameSeparator
        {
            // Exposed under a different name than its core backing setting,
            // AccessoryReportPartOfSeparator.
            get { return CoreStudioSettings.Instance.AccessoryReportPartOfSeparator; }
            set
            {
                try
                {
                    CoreStudioSettings.Instance.AccessoryReportPartOfSeparator = (string)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Created on the first read of ReportExternally and returned on every later read; it
        /// shares this object's owner.
        /// </summary>
        ReportSReportExternally _ReportExternally;
        /// <summary>
        /// Settings for reporting externally.
        /// </summary>
        public ReportSReportExternally ReportExternally
        {
            get
            {
                if (_ReportExternally == null)
                {
                    _ReportExternally = new ReportSReportExternally(_mainClass);
                }
                return _ReportExternally;
            }
        }
    }
}
