/*
 * Wraps one report document, found by its ID string, as an API object whose members each fetch the
 * underlying FlexReport through HpdAccessBegin and release it through HpdAccessEnd. HpdAccessBegin
 * checks the API state, looks up the instance for _ID and reads it up to the requested data level.
 * HpdAccessEnd disposes data left at Common level and copies the object's ID back. Properties and
 * methods read or change the report's common fields, user-defined properties, sources and
 * settings, and pass failures through ExceptionResolver.ResolveAllExceptions. Report data is
 * cached until Update or a source change clears the cache flag. Export derives a file path with a
 * format extension and hands it to CmdExportReports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Settings;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Exceptions;
using ApiPropertyAttribute = QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute;
using ApiPropertyType = QUADATO.Harness.CodeGenAttributes.ApiPropertyType;

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    /// Project report class represents document which containing information about HPD objects.
    /// </summary>
    public class Report: RevisionableDocument
    {
        /// <summary>
        /// Marks _reportData as built; Update, AddReportSources and RemoveReportSources set it back
        /// to false, so the next Data read rebuilds the data from a Full read.
        /// </summary>
        private bool _reportDataLoaded = false;
        /// <summary>
        /// Cached report data returned by Data while _reportDataLoaded is true.
        /// </summary>
        private Projects.Report.ReportData _reportData;

        #region BaseDocument overrides

        /// <summary>
        /// Base-class hook that forwards to HpdAccessBegin, so base document operations get the
        /// same state check, ID lookup and read level as this class's members.
        /// </summary>
        protected override IFlexStudioDocument HpdDocAccessBegin(ApiDataReaderRequest dataRequest)
        {
            return HpdAccessBegin(dataRequest);
        }

        /// <summary>
        /// The as-cast turns a non-FlexReport into null, which HpdAccessEnd ignores.
        /// </summary>
        protected override void HpdDocAccessEnd(IFlexStudioDocument hpdObject)
        {
            HpdAccessEnd(hpdObject as FlexReport);
        }

        #endregion

        /// <summary>
        /// Resolves the live FlexReport for _ID and makes sure it has been read to at least the
        /// requested level. It throws HpdApiNotInitializedException unless the API is initialized,
        /// and ObjectInvalidException when no instance is registered for the ID. Callers pair it
        /// with HpdAccessEnd once they are done with the object.
        /// </summary>
        internal FlexReport HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            FlexReport hpdObject = SelfControler<FlexReport>.FindInstance(_ID);
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Object with this ID (" + _ID + ") does not exist.");
            }
            // Reads only when the object's current reader status has a lower numeric value than
            // the request; a status at or above the request is reused as it is, with no new read.
            if ((int)hpdObject.ReaderStatus < (int)dataRequest)
            {
                // Before a higher read, any data held above Metadata level is disposed, so Read
                // starts with at most metadata loaded.
                if (hpdObject.ReaderStatus > DataReaderStatus.Metadata)
                {
                    hpdObject.DisposeData();
                }
                // The cast maps the API request to the ProjectCore request by underlying numeric
                // value.
                hpdObject.Read((QUADATO.Harness.ProjectCore.DataReaderRequest)dataRequest);
            }
            return hpdObject;
        }

        /// <summary>
        /// Ends an access. Data is disposed only when the object is at exactly Common level, so
        /// Common reads are released after each use while Metadata and Full reads stay loaded. A
        /// null argument is ignored, which lets finally blocks call this after HpdAccessBegin has
        /// thrown.
        /// </summary>
        internal void HpdAccessEnd(FlexReport hpdObject)
        {
            if (hpdObject != null)
            {
                if (hpdObject.ReaderStatus == DataReaderStatus.Common)
                {
                    hpdObject.DisposeData();
                }
                // Copies the object's ID back into _ID, so later lookups use the ID the object
                // reports after this access.
                _ID = hpdObject.ID;
            }
        }

        public override bool IsValid
        {
            get
            {
                // Only ObjectInvalidException maps to false; HpdApiNotInitializedException from
                // HpdAccessBegin still propagates to the caller.
                try
                {
                    return HpdAccessBegin(ApiDataReaderRequest.Common) != null;
                }
                catch (ObjectInvalidException)
                {
                    return false;
                }
            }
        }

        #region Basic properties (common HPD properties)

        [ApiProperty(PropertyType = ApiPropertyType.Stored)]
        public override string Name
        {
            get
            {
                // This getter has no try block, so exceptions from HpdAccessBegin reach the caller
                // without going through ExceptionResolver.
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                var result = hpdObject.Name;
                HpdAccessEnd(hpdObject);
                return result;
            }
            set
            {
                try {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The rename goes through the owning project with the object and the new name,
                    // rather than by setting Name on the object.
                    hpdObject.Project.RenameDocument(hpdObject, value);

                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update, null); // fire this cause new report could added into attached project
                } catch (Exception e){
                    // Any failure is passed to ExceptionResolver together with the rename,
                    // file-locked and file-open exception types.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(FlexProjectErrorRenamingFile),
                        typeof(FlexProjectFileLockedException), typeof(FlexProjectFileOpenException));
                }
            }
        }

        [ApiProperty(PropertyType = ApiPropertyType.Stored)]
        public override TextProperty Path
        {
            get
            {
                TextProperty prop;
                try
                {
                    // Path is read at Common level, and that data is released again by
                    // HpdAccessEnd.
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    prop = hpdObject.Path;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException));
                }
                return prop;
            }
        }

        [ApiProperty(PropertyType = ApiPropertyType.Stored)]
        public override TextProperty CreatedBy
        {
            get
            {
                TextProperty prop;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    prop = hpdObject.CommonProps.CreatedBy;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException));
                }
                return prop;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // value.Value is read directly, so a null TextProperty raises
                    // NullReferenceException, which then goes through ExceptionResolver.
                    hpdObject.CommonProps.CreatedBy = value.Value;
                    // AfterChangeProperty runs before HpdAccessEnd, while the changed Common data
                    // is still loaded; HpdAccessEnd disposes data at Common level.
                    AfterChangeProperty(hpdObject);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        [ApiProperty(PropertyType = ApiPropertyType.Stored)]
        public override DateTimeProperty CreatedDate
        {
            get
            {
                DateTimeProperty prop;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    prop = hpdObject.CommonProps.CreatedDate;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException));
                }
                return prop;
            }
        }

        [ApiProperty(PropertyType = ApiPropertyType.Stored)]
        public override TextProperty Description
        {
            get
            {
                TextProperty prop;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    prop = hpdObject.CommonProps.Description;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException));
                }
                return prop;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same pattern as CreatedBy: assign, call AfterChangeProperty while the data
                    // is loaded, then end the access.
                    hpdObject.CommonProps.Description = value.Value;
                    AfterChangeProperty(hpdObject);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// The date from when the revision of the report is known.
        /// </summary>
        [ApiProperty(PropertyType = ApiPropertyType.Metadata)]
        public DateTimeProperty LastUpdated
        {
            get
            {
                DateTimeProperty prop;
                try
                {
                    // Only Metadata level is requested; HpdAccessEnd disposes nothing here unless
                    // the object happens to be at exactly Common level.
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Metadata);
                    prop = hpdObject.LastUpdated;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException));
                }
                return prop;
            }
        }

        /// <summary>
        /// The revisiontext of the report.
        /// </summary>
        [ApiProperty(PropertyType = ApiPropertyType.Stored)]
        public TextProperty RevisionText
        {
            get
            {
                TextProperty prop;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    prop = hpdObject.RevisionText;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException));
                }
                return prop;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Revision text changes follow the same assign, AfterChangeProperty,
                    // HpdAccessEnd order as the other setters.
                    hpdObject.RevisionText = value.Value;
                    AfterChangeProperty(hpdObject);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        [ApiProperty(PropertyType = ApiPropertyType.Stored)]
        public override DateTimeProperty LastModified
        {
            get
            {
                DateTimeProperty prop;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    prop = hpdObject.LastModified;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException));
                }
                return prop;
            }
        }

        [ApiProperty(PropertyType = ApiPropertyType.Stored)]
        public override TextProperty LastModifiedBy
        {
            get
            {
                TextProperty prop;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    prop = hpdObject.LastModifiedBy;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException));
                }
                return prop;
            }
        }

        /// <summary>
        /// Collection of user defined properties for Report.
        /// </summary>
        [ApiProperty(PropertyType = ApiPropertyType.Stored)]
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // The empty list is replaced inside the try; if anything fails the exception is
                // rethrown, so this empty list is never returned.
                BindingList<UserDefinedProperty> apiProps = new BindingList<UserDefinedProperty>();
                try
                {
                    FlexReport hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each custom property of the report becomes a UserDefinedProperty built by
                    // ApiObjectFactory. The returned list is a new snapshot on every read.
                    apiProps = new BindingList<UserDefinedProperty>(hpdObject.CustomProperties
                        .Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                        .ToList());
                    apiProps.RaiseListChangedEvents = true;
                    // Changes made to the returned list raise ListChanged, which is wired to
                    // ChangeUserDefinedProperties.
                    apiProps.ListChanged +=
                       ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return apiProps;
            }
            set
            {
                try
                {
                    // Rejects the whole value when any two entries share both Name and property
                    // type; the same name with different types is allowed. For example, two
                    // ("Color", TextProperty) entries throw, while ("Color", TextProperty) with
                    // ("Color", DateTimeProperty) passes. The check runs before HpdAccessBegin, so
                    // a rejected value leaves the report untouched. A null value fails in ToList
                    // and goes through ExceptionResolver.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    FlexReport hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The custom properties are replaced wholesale: cleared, then refilled from
                    // value in the given order.
                    hpdObject.CustomProperties.Clear();
                    hpdObject.CustomProperties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // Project_Refresh is raised with the report object before HpdAccessEnd, while
                    // its data is still loaded.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Refresh, null, hpdObject);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        #region non Basic properties

        /// <summary>
        /// True if the report structure corresponds to the structure of the project (up2date considering structural changes).<para/>
        /// Naturally not check the values of changed properties (fore example the change of revision).
        /// </summary>
        public bool IsUpToDate
        {
            get
            {
                try
                {
                    FlexReport hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The result is computed by FlexReport.IsUpToDate on a Common-level read.
                    bool upToDate = hpdObject.IsUpToDate();
                    HpdAccessEnd(hpdObject);
                    return upToDate;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public ReportSettings Settings
        {
            get
            {
                // Settings are available only on an opened report; the report is read at Full
                // level first.
                if (!IsOpened)
                {
                    throw new FileClosedException("Report is closed.");
                }
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                // ReportSettings receives both the settings object and the FlexReport that owns
                // it.
                return new ReportSettings(hpdObject.Settings, hpdObject);
            }
        }

        /// <summary>
        /// Returns Settings, so calling this on a closed report throws FileClosedException.
        /// </summary>
        internal override BaseSettings GetSettings()
        {
            return Settings;
        }

        public ReportType ReportType
        {
            get
            {
                try
                {
                    // Needs only Metadata level. A null reporter type is turned into
                    // OperationFailedException, which then goes through ExceptionResolver like any
                    // other failure.
                    Type reportAdapter = HpdAccessBegin(ApiDataReaderRequest.Metadata).ReporterType;
                    if (reportAdapter == null)
                    {
                        throw new OperationFailedException();
                    }
                    return new ReportType(reportAdapter);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Information about electrical part between source which is reported in this report.<para/>
        /// May be null only when electrical configuration can't be resolved.
        /// </summary>
        public ElectricalConfigurationInfo ElectricalConfigurationInfo
        {
            get
            {
                ElectricalConfigurationInfo electricalConfigurationInfo = null;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Every source is visited and a resolved configuration overwrites an earlier
                    // one, so the result describes the last source whose designer and
                    // configuration both resolve. For example, with sources A (resolves) and B (no
                    // designer) the result is A; with A and C both resolving it is C. It stays
                    // null when none resolve.
                    foreach (var reportSource in hpdObject.ReportSources)
                    {
                        var designer = FlexReport.GetDesigner(reportSource);
                        if (designer != null && reportSource.ElConfigId != null)
                        {
                            var electricalConfiguration = designer.GetElectricalConfig(reportSource.ElConfigId);
                            if (electricalConfiguration != null)
                            {
                                electricalConfigurationInfo = new ElectricalConfigurationInfo(electricalConfiguration.Id, electricalConfiguration.Name, electricalConfiguration.Description, 
                                    electricalConfiguration.PartName, electricalConfiguration.ElOptions);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return electricalConfigurationInfo;
            }
        }

        public Projects.Report.ReportData Data
        {
            get
            {
                try
                {
                    // The opened check comes before the cache check, so a closed report throws
                    // even when data is already cached.
                    if (!IsOpened)
                    {
                        throw new FileClosedException("Open the report before you access its data.");
                    }

                    if (_reportDataLoaded)
                        return _reportData;

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                    // ReportData is built from a Full read. The flag is set only after
                    // construction and HpdAccessEnd succeed, so a failed build is retried on the
                    // next access.
                    _reportData = new Projects.Report.ReportData(hpdObject);
                    HpdAccessEnd(hpdObject);
                    _reportDataLoaded = true;
                    return _reportData;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        #endregion

        internal override string TemplateFileExtension
        {
            get
            {
                // Extension used for templates of this document type, given without a leading dot.
                return "hxrt";
            }
        }

        #region Constructors for access HPD object

        /// <summary>
        /// Nothing is read at construction; each member resolves the FlexReport by its ID when it
        /// is called.
        /// </summary>
        internal Report(string id)
            : base(id)
        {
        }

        #endregion

        #region Methods

        public override void Remove()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Deletion goes through the owning project, and Project_Structure_Update is raised
                // afterwards.
                hpdObject.Project.DeleteDocument(hpdObject);
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update, null);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, typeof(FlexProjectFileOpenException), typeof(FlexProjectFileLockedException));
            }

        }

        /// <summary>
        /// Opens document.
        /// </summary>
        /// <param name="tryReadOnly">Specifies if it will be required to open the report in readonly or read/write being read-only will prevent it from being altered or not allow it to be saved.</param>
        /// <param name="useBackup">Specifies if the system should try to restore the report from its the last backup (.bak) if found. If the system fails to load the report, the system will automatically try to use the backup file.</param>
        public override void Open(bool tryReadOnly, bool useBackup)
        {
            // With useBackup, the report is restored before base.Open runs; if the restore throws,
            // Open is not reached.
            if(useBackup)
                RestoreFlexReport();
            base.Open(tryReadOnly, useBackup);
        }

        /// <summary>
        /// Update report based on changes with project or actual content
        /// </summary>
        public void Update()
        {
            try
            {
                FlexReport hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // The update is delegated to the API worker. The cached data is invalidated only
                // after HpdAccessEnd succeeds, so if the update throws the flag keeps its value.
                HpdApi.GetInstance().Worker.UpdateReport(hpdObject);
                HpdAccessEnd(hpdObject);
                _reportDataLoaded = false;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Export report output into file(s) based on selected settings
        /// </summary>
        /// <param name="exportReportType">Report output format</param>
        /// <param name="directoryPath">Path to directory where will be report stored</param>
        /// <param name="customReportName">User defined report name without extension. Use only one report name to all report outputs</param>
        public void Export(ApiExportReportType exportReportType, string directoryPath, string customReportName = null)
        {
            FlexReport hpdObject = null;
            try
            {
                // Validation runs inside the try, so a null or empty directoryPath also goes
                // through ExceptionResolver.
                Validations.ValidateNonNullOrEmptyArguments(() => directoryPath);

                hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // The cast maps ApiExportReportType to OutputDocumentTypes by underlying numeric
                // value.
                var type = (OutputDocumentTypes) exportReportType;
                // Without customReportName, the report's own Name is used as the base of the file
                // name.
                string path = GetExportFilePath(exportReportType, directoryPath, customReportName ?? hpdObject.Name);
                var arr = new Tuple<OutputDocumentTypes, string>(type, path);
                // The export receives a single (format, path) pair; the remaining arguments are
                // null or default.
                CmdExportReports.ExportReport(hpdObject, new[] {arr}, null, null, default);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
            finally
            {
                // Runs on success and on failure; HpdAccessEnd ignores null when HpdAccessBegin
                // never returned an object.
                HpdAccessEnd(hpdObject);
            }
        }

        public List<DerivationSource> GetReportSources()
        {
            try
            {
                if (!IsOpened)
                {
                    throw new FileClosedException("Report is closed.");
                }
                // Sources are listed only on an opened report and from a Full read.
                FlexReport hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                var result = hpdObject.ReportSources
                    .Select(s => new DerivationSource(s.ReportedObjectID, s.ReportedObjectName, s.ParentID, s.ParentName)).ToList();
                HpdAccessEnd(hpdObject);
                return result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        public void AddReportSources(IEnumerable<DerivationSource> sources)
        {
            // This validation sits outside the try, so a null sources argument does not go through
            // ExceptionResolver.
            Validations.ValidateNonNullArgument(() => sources);
            try
            {
                if (!IsOpened)
                {
                    throw new FileClosedException("Report is closed.");
                }
                if (IsOpenedAsReadOnly)
                {
                    throw new FileOpenedAsReadOnlyException("Report is open as read-only.");
                }
                // Each DerivationSource becomes a ReportSource: Id and Name are the reported
                // object, typed HarnessOrCableUnit, and DocumentId is the parent, typed Designer,
                // with Name reused as the parent name.
                var reportSources = sources.Select(n =>
                    new ReportSource(n.Id, n.Name, DerivationSourceDataType.HarnessOrCableUnit, n.DocumentId, n.Name,
                        DerivationSourceDataType.Designer)).ToList();
                FlexReport hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                foreach (var newSource in reportSources)
                {
                    // A source is added only when no existing source has its ReportedObjectID. The
                    // check runs against the live list, so a repeated ID in the input is added
                    // once; for example, input IDs X, X, Y against existing Y adds a single X.
                    if (hpdObject.ReportSources.All(s => s.ReportedObjectID != newSource.ReportedObjectID))
                    {
                        hpdObject.ReportSources.Add(newSource);
                    }
                }

                // After the source list changes, UpdateReport and then Update run before
                // HpdAccessEnd, and the cached data is marked stale afterwards.
                hpdObject.UpdateReport();
                hpdObject.Update();
                HpdAccessEnd(hpdObject);
                _reportDataLoaded = false;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        public void RemoveReportSources(IEnumerable<DerivationSource> sources)
        {
            Validations.ValidateNonNullArgument(() => sources);
            try
            {
                if (!IsOpened)
                {
                    throw new FileClosedException("Report is closed.");
                }
                if (IsOpenedAsReadOnly)
                {
                    throw new FileOpenedAsReadOnlyException("Report is open as read-only.");
                }
                // Only the ReportedObjectID of these built sources is used below, for matching.
                var sourcesList = sources.Select(n =>
                    new ReportSource(n.Id, n.Name, DerivationSourceDataType.HarnessOrCableUnit, n.DocumentId, n.Name,
                        DerivationSourceDataType.Designer)).ToList();

                FlexReport hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                List<ReportSource> newSources = new List<ReportSource>();

                // Existing sources are kept unless their ReportedObjectID appears in the removal
                // list; IDs that are not present in the report are ignored.
                foreach (ReportSource reportSource in hpdObject.ReportSources)
                {
                    if (sourcesList.All(s => s.ReportedObjectID != reportSource.ReportedObjectID))
                    {
                        newSources.Add(reportSource);
                    }
                }
                // The kept sources replace the report's source list as a new list of IDataSource.
                hpdObject.ReportSources = newSources.ConvertAll(s => (IDataSource) s);

                hpdObject.UpdateReport();
                hpdObject.Update();
                HpdAccessEnd(hpdObject);
                _reportDataLoaded = false;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Gets cached information about all wire harnesses in project.
        /// </summary>
        /// <returns>list of wire harnesses information</returns>
        public List<WireHarnessInfo> GetAllHarnessInfos()
        {
            try
            {
                // Metadata level is enough here: only the project and the report's variant are
                // used.
                var internalHpdObject = HpdAccessBegin(ApiDataReaderRequest.Metadata);
                var project = internalHpdObject.Project;
                List<WireHarnessInfo> wireHarnessInfos = new List<WireHarnessInfo>();
                // Designer documents are taken from the report's own variant of the project.
                foreach (var documentOrganizer in project.GetVariantDocuments<FlexDesigner>(internalHpdObject.Variant))
                {
                    if(documentOrganizer is FlexWorkspace && !Lamparna.Instance.IsWorkspaceAvailable()) continue; // filter workspace docs in lt
                    if(documentOrganizer is FlexWorkdesk && !Lamparna.Instance.IsWorkdeskAvailable()) continue; // filter workdesk docs in ws

                    foreach (var harness in documentOrganizer.HarnessesIDs)
                    {
                        // Each harness entry's Key and Value are passed in that order, together
                        // with the ID and name of the document that holds it.
                        wireHarnessInfos.Add(new WireHarnessInfo(harness.Key, harness.Value, documentOrganizer.ID, documentOrganizer.Name));
                    }
                }
                HpdAccessEnd(internalHpdObject);
                return wireHarnessInfos;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Gets cached information about all cable units in project.
        /// </summary>
        /// <returns>list of cable units information</returns>
        public List<CableUnitInfo> GetAllCableUnitInfos()
        {
            try
            {
                var internalHpdObject = HpdAccessBegin(ApiDataReaderRequest.Metadata);
                var project = internalHpdObject.Project;
                List<CableUnitInfo> cableUnitInfos = new List<CableUnitInfo>();
                foreach (var documentOrganizer in project.GetVariantDocuments<FlexDesigner>(internalHpdObject.Variant))
                {
                    if (documentOrganizer is FlexWorkspace && !Lamparna.Instance.IsWorkspaceAvailable()) continue; // filter workspace docs in lt
                    if (documentOrganizer is FlexWorkdesk && !Lamparna.Instance.IsWorkdeskAvailable()) continue; // filter workdesk docs in ws

                    // The offline cable unit list is cast to List<StringStringBoolTriple>; Text2
                    // is passed first and Text1 second.
                    foreach (var cable in (List<StringStringBoolTriple>) documentOrganizer.CableUnitsIDsOffLine)
                    {
                        cableUnitInfos.Add(new CableUnitInfo(cable.Text2, cable.Text1, documentOrganizer.ID, documentOrganizer.Name));
                    }
                }
                HpdAccessEnd(internalHpdObject);
                return cableUnitInfos;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Gets all supported report types
        /// </summary>
        /// <returns>collection of supported report types</returns>
        public static IEnumerable<ReportType> GetReportTypes()
        {
            try
            {
                // Select is deferred: ReportType objects are created as the caller enumerates,
                // after this method has returned.
                return FlexReport.GetAllReporterTypes().Select(n => new ReportType(n));
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }
        #endregion

        internal override BaseSaveDocAsTemplateCmd GetSaveTemplateCommand(IFlexStudioDocument organizer,  string filePath)
        {
            // The as-cast passes null to the command when organizer is not a FlexReport.
            return new CmdRepSaveAsTemplate(organizer as FlexReport, filePath);
        }

        private void RestoreFlexReport()
        {
            FlexReport hpdObject = null;
            try
            {
                // The report is read at Common level for RestoreFlexDocument, and the access is
                // ended in the finally block even when the restore fails.
                hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                RestoreFlexDocument(hpdObject);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
            finally
            {
                HpdAccessEnd(hpdObject);
            }
        }

        protected sealed override IFlexStudioDocument GetFlexDocument(string name)
        {
            // Builds a new, unsaved FlexReport that carries only the given name, for the base
            // class to use.
            FlexReport orgPaper = new FlexReport
            {
                Name = name
            };
            return orgPaper;
        }

        /// <summary>
        /// Assembles report export path
        /// </summary>
        /// <param name="exportReportType">ouput format</param>
        /// <param name="directoryPath">where to store report</param>
        /// <param name="reportName">report name</param>
        /// <returns></returns>
        private string GetExportFilePath(ApiExportReportType exportReportType, string directoryPath, string reportName)
        {
            // The directory must already exist; DirectoryNotFoundException is thrown inside
            // Export's try and so goes through ExceptionResolver.
            if (!FlexIOBase.DirExists(directoryPath))
                throw new DirectoryNotFoundException($"Directory {directoryPath} does not exist.");

            string exportName = string.Empty;
            // A name that already has an extension takes the ChangeExtension branch and one
            // without takes the AddExtension branch; for example "Wiring.v2" goes to
            // ChangeExtension and "Wiring" to AddExtension, both with the format's extension.
            if (!string.IsNullOrEmpty(FlexIOBase.GetExtension(reportName)))
            {
                exportName = FlexIOBase.ChangeExtension(reportName, GetExtension(exportReportType));
            }
            else
            {
                exportName = FlexIOBase.AddExtension(reportName, GetExtension(exportReportType));
            }
            return FlexIOBase.BuildPath(directoryPath, exportName);
        }

        /// <summary>
        /// Maps the four named export formats to extensions without a dot; any other value yields
        /// null, which is passed on to the extension helpers.
        /// </summary>
        private string GetExtension(ApiExportReportType reportType)
        {
            switch (reportType)
            {
                case ApiExportReportType.CsvReport:
                    return "csv";
                case ApiExportReportType.TxtReport:
                    return "txt";
                case ApiExportReportType.XmlReport:
                    return "xml";
                case ApiExportReportType.XlsxReport:
                    return "xlsx";
                default:
                    return null;
            }
        }
    }
}
