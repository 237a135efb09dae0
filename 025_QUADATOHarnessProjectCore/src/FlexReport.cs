/*
 * Manages a report document in a harness project. It holds a FlexReportData payload (reporter,
 * settings and two relation graphs of report entries), a working list of data sources and a cached
 * reporter type name, and stores them in separate common-data and content chunks. An update runs
 * from UpdateClosedDocument or UpdateReport into CreateReport, which clears old entries, refreshes
 * source names, lets the reporter rebuild the entries, then unloads designers that are not open.
 * Up-to-date checks compare each source's recorded time with its designer's last modification and,
 * for the cable unit and harness reporters, check that every item of the variant has a source.
 * Relation edits raise DataModified unless suppressed, and the export region flattens entries into
 * a DataSet for XML files or an external executable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Report;

#pragma warning disable 01591

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Represents a Report organizer
    /// </summary>
    public class FlexReport : FlexProjectEntity<FlexReport>, IFlexStudioDocumentWithDataSource
    {
        /// <summary>
        /// Gate for OnDataModified, exposed through RaiseOnDataModified; while false, the event is
        /// dropped entirely rather than deferred.
        /// </summary>
        private bool _raiseOnDataModified = true;

        public event DocRepUpdateRequiredEventHandler UpdateRequired;
        /// <summary>
        /// Raises UpdateRequired synchronously to all subscribers; Update relies on it to hand the
        /// actual rebuild to listeners, and nothing happens when no handler is attached.
        /// </summary>
        public void OnUpdateRequired(DocRepUpdateRequiredArg args)
        {
            if (UpdateRequired != null)
            {
                UpdateRequired(this, args);
            }
        }

        public event DocRepChangedEventHandler DataModified;
        /// <summary>
        /// Fires only when the gate flag is set and a handler exists; every relation-editing method
        /// in the reporting region calls this after changing a graph.
        /// </summary>
        public void OnDataModified(DocRepChangedEventArg args)
        {
            if (_raiseOnDataModified && DataModified != null)
            {
                DataModified(this, args);
            }
        }

        /// <summary>
        /// Base extension; GetFileExtension puts the prefix from GetBackupPrefix in front of it,
        /// and Path appends the result to the document name.
        /// </summary>
        public const string EXTENSION = "hxr";
        /// <summary>
        /// Prepended to column names of user-defined properties in XML export so they cannot clash
        /// with system columns of the same ID; e.g. a user property Length becomes column
        /// userdef_Length.
        /// </summary>
        public const string UserDefinedPropertiesExportPrefix = "userdef_";
        /// <summary>
        /// Full payload; it is null after DisposeData, so members that dereference it without a
        /// check, such as Settings, LastUpdated and CreateReport, need the document read with data
        /// first.
        /// </summary>
        protected FlexReportData _data;

        /// <summary>
        /// Returns List of Type of Report generators that are in ProjectCore.
        /// </summary>
        /// <returns></returns>
        public static List<Type> GetAllReporterTypes()
        {
            // Keyed by localized display text, so the returned types come out sorted by that text,
            // and a later type with the same text is skipped.
            SortedList<string, Type> ts = new SortedList<string, Type>();

            // add report types that are defined in .NET assemblies having EXPOSE attribute instance
            List<Assembly> rptAssemblies = new List<Assembly>();
            // Only ProjectCore.dll, loaded from the folder of the executing assembly, is scanned
            // for reporters.
            rptAssemblies.Add(Assembly.LoadFrom(FlexIOBase.BuildPath(FlexIOBase.GetParentPath(Assembly.GetExecutingAssembly().Location), @"QUADATO.Harness.ProjectCore.dll")));
            foreach (var rptAssembly in rptAssemblies)
            {
                foreach (Type type in rptAssembly.GetExportedTypes())
                {
                    // The IReporter interface is matched by its full name, case-sensitively, among
                    // the interfaces the exported type implements.
                    if (type.GetInterface(typeof(IReporter).ToString(), false) != null)
                    {
                        ExposeReportAttribute[] attributes = type.GetCustomAttributes(typeof(ExposeReportAttribute), false) as ExposeReportAttribute[];
                        // A type is listed only with an ExposeReportAttribute whose Exposed flag
                        // is true; only the first attribute instance is consulted.
                        if (attributes != null && attributes.Length > 0 && attributes[0].Exposed)
                        {
                            // The localized label is looked up in the Report section with the
                            // type's full name as both key and fallback text.
                            string lrsText = LRS.Instance["Report", type.ToString(), type.ToString()];
                            if (!ts.ContainsKey(lrsText))
                            {
                                ts.Add(lrsText, type);
                            }
                        }
                    }
                }
            }

            return ts.Values.ToList();
        }

        /// <summary>
        /// Gets the designer the given data source comes from
        /// </summary>
        /// <param name="iSource">Data source</param>
        /// <returns>Designer or null</returns>
        public static FlexDesigner GetDesigner(IDataSource iSource)
        {
            // The designer ID depends on the source kind: harness/cable unit and occurrence
            // sources name their designer through ParentID, while designer sources are themselves
            // the reported object. Any other kind keeps the empty ID for the lookup.
            string designerID = string.Empty;
            if (iSource == null)
            {
                return null;
            }

            if (iSource.SourceType == DerivationSourceDataType.HarnessOrCableUnit || iSource.SourceType == DerivationSourceDataType.Occurrence)
            {
                designerID = iSource.ParentID;
            }
            if (iSource.SourceType == DerivationSourceDataType.Designer)
            {
                designerID = iSource.ReportedObjectID;
            }

            // Looks the ID up among registered organizers; the as-cast yields null when the found
            // organizer is not a designer, and the explicit check returns that same null.
            FlexDesigner designer = SelfControler<FlexBaseOrganizer>.FindInstance(designerID) as FlexDesigner;
            if (designer == null)
            {
                return null;
            }
            return designer;
        }

        /// <summary>
        /// Checks if the given report is up to date with its sources
        /// </summary>
        /// <param name="documentWithSource">Document to check</param>
        /// <returns></returns>
        public static bool IsUpToDate(IFlexStudioDocumentWithDataSource documentWithSource)
        {
            // Any document that is not a FlexReport counts as out of date.
            FlexReport report = documentWithSource as FlexReport;
            if (report == null)
            {
                return false;
            }

            // A report without a source list has nothing to compare and counts as current.
            if (report.ReportSources == null)
            {
                return true;
            }

            foreach (ReportSource src in report.ReportSources)
            {
                if (src.SourceType == DerivationSourceDataType.HarnessOrCableUnit)
                {
                    FlexDesigner designer = GetDesigner(src);
                    // Sources whose designer cannot be found are skipped rather than treated as
                    // stale.
                    if (designer != null)
                    {
                        // The recorded source time is rebuilt without milliseconds and given three
                        // seconds of tolerance. E.g. a source at 10:00:00.700 becomes 10:00:03, so
                        // a designer modified at 10:00:02 keeps the report current, while one
                        // modified at 10:00:03 or later makes it stale.
                        DateTime sourceTime = new DateTime(src.LastModifiedSource.Year, src.LastModifiedSource.Month, src.LastModifiedSource.Day,
                                                           src.LastModifiedSource.Hour, src.LastModifiedSource.Minute, src.LastModifiedSource.Second, 0);
                        sourceTime = sourceTime.AddSeconds(3d);
                        if (sourceTime.CompareTo(designer.CommonProps.LastModified) <= 0)
                        {
                            return false;
                        }
                    }
                }
            }

            // For the cable unit reporter, every cable unit of the report's variant must appear as
            // a harness-or-cable-unit source; any ID left after removing the covered ones makes
            // the report stale. Sources for units no longer in the variant are ignored, since
            // Remove just returns false for them.
            if (report.ReporterTypeName == CableUnitsReporter.TypeName)
            {
                List<string> cableUnitIDs = report.Project.GetCableUnitsDescriptors(report.Variant).Keys.ToList();
                foreach (ReportSource src in report.ReportSources)
                {
                    if (src.SourceType == DerivationSourceDataType.HarnessOrCableUnit)
                    {
                        cableUnitIDs.Remove(src.ReportedObjectID);
                    }
                }
                if (cableUnitIDs.Count > 0)
                {
                    return false;
                }
            }

            // The same coverage check for the harness reporter against the variant's harness
            // descriptors.
            if (report.ReporterTypeName == HarnessesReporter.TypeName)
            {
                List<string> harnessIDs = report.Project.GetHarnessesDescriptors(report.Variant).Keys.ToList();
                foreach (ReportSource src in report.ReportSources)
                {
                    if (src.SourceType == DerivationSourceDataType.HarnessOrCableUnit)
                    {
                        harnessIDs.Remove(src.ReportedObjectID);
                    }
                }
                if (harnessIDs.Count > 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks if the given data source is up to date with its designer
        /// </summary>
        /// <param name="rs">Data source</param>
        /// <returns></returns>
        public static bool IsUpToDate(IDataSource rs)
        {
            // Per-source form of the time check with the opposite default: only a
            // harness-or-cable-unit source whose designer is found can be current, and every other
            // case, including a missing designer, returns false.
            if (rs.SourceType == DerivationSourceDataType.HarnessOrCableUnit)
            {
                FlexDesigner designer = GetDesigner(rs);
                if (designer != null)
                {
                    DateTime sourceTime = new DateTime(rs.LastModifiedSource.Year, rs.LastModifiedSource.Month, rs.LastModifiedSource.Day,
                                                       rs.LastModifiedSource.Hour, rs.LastModifiedSource.Minute, rs.LastModifiedSource.Second, 0);
                    sourceTime = sourceTime.AddSeconds(3d);
                    // Current when the truncated source time plus three seconds is later than the
                    // designer's last modification; e.g. 10:00:00 recorded against 10:00:02
                    // modified is current, against 10:00:03 it is not.
                    if (sourceTime.CompareTo(designer.CommonProps.LastModified) > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public FlexReport()
        {
            // Both constructors create an empty payload linked back to this report, so a new
            // report has data without any Read call.
            _data = new FlexReportData(this);
        }

        /// <summary>
        /// Constructor with name and parent project
        /// </summary>
        /// <param name="name"></param>
        /// <param name="project"></param>
        public FlexReport(string name, FlexProject project)
            : base(name, project)
        {
            _data = new FlexReportData(this);
        }

        /// <summary>
        /// Resets report entries and reporter settings.
        /// </summary>
        public void ResetReportEntries()
        {
            // Nothing to reset once the payload has been disposed.
            if (_data == null)
            {
                return;
            }

            // Slaves of this report in the organizer-to-entry graph are copied into a list before
            // their entries are disposed; every slave object must be a BaseReportEntry because of
            // the hard cast.
            List<IRelation> slaves = _data.RelOrg_Rep.GetSlaves(ID, false).ToList();
            foreach (IRelation slave in slaves)
            {
                ((BaseReportEntry)slave.GetObject()).Dispose();
            }
            // The reporter is reset after its entries are gone; a report without a reporter only
            // loses its entries.
            if (_data.Reporter != null)
            {
                _data.Reporter.Reset();
            }
        }


        /// <summary>
        /// Creates reporter instance and sets formater
        /// </summary>
        /// <param name="repName">Name of type</param>
        /// <param name="template">Template report which formater is used, can be null</param>
        public void CreateReporter(string repName, FlexReportTemplate template)
        {
            // find type
            Type typ = System.Type.GetType(repName);
            // repName must be resolvable by Type.GetType, which means assembly-qualified unless
            // the type lives in the calling assembly or mscorlib; unresolved names throw
            // ArgumentException.
            if (typ == null)
            {
                throw new ArgumentException("Reporter type not found.");
            }

            // The type needs a public parameterless constructor; one that does not implement
            // IReporter yields null from the as-cast and is rejected.
            IReporter repInst = Activator.CreateInstance(typ) as IReporter;
            if (repInst == null)
            {
                throw new ArgumentException("Reporter does not implement IReporter interface.");
            }

            // The new reporter replaces any previous one in the payload; the cached
            // ReporterTypeName is not cleared here.
            _data.Reporter = repInst;
            // The template's formatter is used only when the template, its reporter and that
            // formatter are all present; otherwise the new reporter sets up its default formatter.
            if (template?.Reporter?.Formater != null)
            {
                _data.Reporter.Formater = template.Reporter.Formater;
            }
            else
            {
                _data.Reporter.SetUpDefaultFormater();
            }
        }

        /// <summary>
        /// Cached reporter type name, filled from the common-data chunk on read or lazily from the
        /// reporter, so it stays available after the payload is disposed.
        /// </summary>
        private string _repoterTypeName = string.Empty;
        /// <summary>
        /// Gets type of Reporter used for this report
        /// </summary>
        public string ReporterTypeName
        {
            get
            {
                // A non-empty cached name is returned even if the reporter has since been replaced
                // through CreateReporter or the Reporter setter.
                if (_repoterTypeName != null && _repoterTypeName != string.Empty)
                {
                    return _repoterTypeName;
                }

                // Otherwise the reporter's name is copied into the cache; with neither cache nor
                // reporter the result is empty and the cache stays empty, so the next call tries
                // again.
                if (_data != null && _data.Reporter != null)
                {
                    _repoterTypeName = _data.Reporter.ReporterTypeName;
                    return _repoterTypeName;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets Type of Reporter used for this report
        /// </summary>
        public Type ReporterType
        {
            get
            {
                // Not cached, unlike ReporterTypeName, so it is null whenever the payload or its
                // reporter is missing.
                if (_data != null && _data.Reporter != null)
                {
                    return _data.Reporter.GetType();
                }

                return null;
            }
        }

        /// <summary>
        /// Gets/sets reporter instance contained within this report
        /// </summary>
        public IReporter Reporter
        {
            get
            {
                // Reads return null and writes are ignored while the payload is disposed.
                if (_data == null)
                {
                    return null;
                }
                return _data.Reporter;
            }
            set
            {
                if (_data != null)
                {
                    _data.Reporter = value;
                }
            }
        }

        /// <summary>
        /// Pass-through to the payload's source ID map; null when the payload is disposed, and a
        /// set in that state is ignored.
        /// </summary>
        public Dictionary<string, string> OldNewSourceIDs
        {
            get
            {
                if (_data == null)
                {
                    return null;
                }
                return _data.OldNewSourceIDs;
            }
            set
            {
                if (_data != null)
                {
                    _data.OldNewSourceIDs = value;
                }
            }
        }

        /// <summary>
        /// Map of renumbered IDs built by the forward direction of MutateData and consumed and
        /// cleared by the undo direction; it lives on the report itself, not in the payload, so it
        /// survives DisposeData.
        /// </summary>
        private Dictionary<string, string> _renumberDict;
        public Dictionary<string, string> RenumberDictionary
        {
            get
            {
                return _renumberDict;
            }
            set
            {
                _renumberDict = value;
            }
        }


        /// <summary>
        /// Refuses to update when the report file does not exist on disk or the project filesystem
        /// is read-only, showing an error and returning false without touching data.
        /// </summary>
        public bool UpdateReport()
        {
            if (!FlexIOBase.FileExists(Path) || Project?.IsFilesystemReadOnly == true)
            {
                FlexMessageBox.Error("Studio", "CannotUpdateReport");
                return false;
            }

            // Cable unit and harness reporters report the whole variant, so their source list is
            // rebuilt from the project's descriptors before each update; other reporters keep the
            // stored sources. Each source pairs the item ID and name with its designer as parent.
            if (ReporterTypeName == CableUnitsReporter.TypeName)
            {
                _repSrc = new List<IDataSource>();
                foreach (KeyValuePair<string, WCableUnit> cup in Project.GetCableUnitsDescriptors(Variant))
                {
                    _repSrc.Add(new ReportSource(cup.Value.CableUnitID, cup.Value.CableUnitName, DerivationSourceDataType.HarnessOrCableUnit,
                                                 cup.Value.DesignerID, cup.Value.DesignerName, DerivationSourceDataType.Designer, string.Empty));
                }
            }

            if (ReporterTypeName == HarnessesReporter.TypeName)
            {
                _repSrc = new List<IDataSource>();
                foreach (KeyValuePair<string, WHarness> kvp in Project.GetHarnessesDescriptors(Variant))
                {
                    _repSrc.Add(new ReportSource(kvp.Value.HarnessID, kvp.Value.HarnessName, DerivationSourceDataType.HarnessOrCableUnit,
                                                 kvp.Value.DesignerID, kvp.Value.DesignerName, DerivationSourceDataType.Designer, string.Empty));
                }
            }

            // Reaching this point always yields true; failures inside CreateReport surface as
            // exceptions.
            this.CreateReport();
            return true;
        }


        public void CreateReport()
        {
            // Requires a loaded payload with a reporter and a non-null source list. The time is
            // stamped before the build, so LastUpdated marks the start of the run.
            _data.LastUpdated = DateTime.Now;

            // reset this report
            this.ResetReportEntries();
            // Sources are refreshed with current harness and designer names and handed to the
            // reporter as ReportSource items before it builds the new entries.
            _data.Reporter.ReportSources = UpdateReportSources(_repSrc);
            
            // create new report
            this.Reporter.CreateReport(this);

            // dispose designers
            foreach (FlexDesigner designer in Project.GetDesigners())
            {
                // After the build, designers not open in the editor have their view disposed and
                // cleared and their data released; opened designers are left as they are.
                if (!designer.IsOpened)
                {
                    designer.CurrentView?.Dispose();
                    designer.CurrentView = null;
                    designer.DisposeData();
                }
            }
        }

        /// <summary>
        /// Called before this document is updated. Not used.
        /// </summary>
        public void BeforeUpdate()
        {

        }

        /// <summary>
        /// Called after this document is updated. Not used.
        /// </summary>
        public void AfterUpdate()
        {

        }

        /// <summary>
        /// Performs this document update. Returns false if update fails.
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            // Does not rebuild by itself: it raises UpdateRequired with this report and reports
            // success, leaving the rebuild to subscribers.
            OnUpdateRequired(new DocRepUpdateRequiredArg() { FlexReport = this });
            return true;
        }

        /// <summary>
        /// Updates this report
        /// </summary>
        /// <returns>true if successful, false if error occurs</returns>
        public bool UpdateClosedDocument()
        {
            // An already opened report is left untouched and reported as success.
            bool success = true;

            if (!IsOpened)
            {
                try
                {
                    Log.WriteVerbose(@"Update report, Type: {0}, Name: {1}, ID: {2}", ToString(), Name, ID);

                    // Full data is read only when the reader is at neither the Metadata nor the
                    // Full stage; a Metadata status is taken as enough and skips the read.
                    if (ReaderStatus != DataReaderStatus.Metadata &&
                        ReaderStatus != DataReaderStatus.Full)
                    {
                        Read(DataReaderRequest.Full); //read items if are not read already
                    }

                    // do real update 
                    UpdateReport();
                    // save modified report
                    Write();
                }
                catch (Exception)
                {
                    // Any exception from reading, updating or writing turns into a false result; a
                    // false return from UpdateReport itself does not stop the Write.
                    success = false;
                }
                finally
                {
                    // Cleanup runs whether or not the update succeeded: the read-only flag is
                    // remembered and cleared, the document marked closed, its payload disposed
                    // (which re-reads common data), its project lock released, and its backup
                    // deleted only if it was not read-only.
                    bool fsWasReadonly = IsOpenAsReadOnly;
                    IsOpenAsReadOnly = false;                                    

                    IsOpened = false;
                    DisposeData(); // dispose read items
                    Release();// release document lock in project if any
                    if (!fsWasReadonly)
                        DeleteBackup();//deletes also organizer backup
                }
                // Runs after cleanup and outside the try, so an exception here is not converted
                // into a false result.
                FlexProject.CurrentProject.CloseAllUsedDocuments();
            }
            return success;
        }

        /// <summary>
        /// Returns generic list containing selected IDataSources and updates missing information 
        /// </summary>
        /// <param name="reportSrcs">The list of selected IDataSources</param>
        /// <returns>Updated list IDataSources</returns>
        private List<ReportSource> UpdateReportSources(List<IDataSource> reportSrcs)
        {
            // Every item must be a ReportSource because the foreach casts to it; the same objects
            // are updated in place.
            foreach (ReportSource rep in reportSrcs)
            {
                // The reported name comes from the project's harness descriptor for the reported
                // object ID; a null name keeps the stored one.
                string harnessName = Project.GetHarnessDescriptorById(rep.ReportedObjectID).HarnessName;
                if (harnessName != null)
                {
                    rep.ReportedObjectName = harnessName;
                }

                // The first designer with a matching ID supplies the parent name; with no match
                // the old parent name stays.
                foreach (FlexDesigner designer in Project.GetDesigners())
                {
                    if (designer.ID == rep.ParentID)
                    {
                        rep.ParentName = designer.Name;
                        break;
                    }
                }
            }

            // Returns a new list holding the same source objects, typed as ReportSource.
            return reportSrcs.ConvertAll<ReportSource>(
                new Converter<IDataSource, ReportSource>(delegate (IDataSource item)
                                                            {
                                                                return item as ReportSource;
                                                            }));
        }

        /// <summary>
        /// Checks if is up to date
        /// </summary>
        /// <returns></returns>
        public bool IsUpToDate()
        {
            // Instance form of the static whole-report check.
            return IsUpToDate(this);
        }

        /// <summary>
        /// A new ReportSourceList is built over the current sources on each access, or null when
        /// there are none; MutateDataSourcesAndProperties remaps sources through this property.
        /// </summary>
        public IDataSources DataSources
        {
            get
            {
                if (ReportSources == null)
                {
                    return null;
                }
                return new ReportSourceList(ReportSources);
            }
        }
        /// <summary>
        /// Working source list, filled from the common-data chunk, moved in from the payload on
        /// first access, or rebuilt by UpdateReport.
        /// </summary>
        protected List<IDataSource> _repSrc;
        /// <summary>
        /// Gets/sets list of data sources
        /// </summary>
        public List<IDataSource> ReportSources
        {
            get
            {
                // Payload sources are moved into the working list once and then cleared in the
                // payload, so later reads return the working list and a later edit to it is not
                // replaced by the payload's copy.
                if (_data?.DataSources != null)
                {
                    _repSrc = new List<IDataSource>(_data.DataSources);
                    _data.DataSources = null;
                }
                return _repSrc;
            }
            set
            {
                _repSrc = value;
            }
        }

        /// <summary>
        /// Gets/sets the settings instance
        /// </summary>
        public QUADATO.Harness.Core.Settings.ReportSettings Settings
        {
            get
            {
                // Dereferences the payload without a null check, so the report must be read with
                // data first.
                return _data.Settings;
            }
            set
            {
                _data.Settings = value;
            }
        }

        /// <summary>
        /// Supplies the report settings as the cloneable settings object the base entity asks for.
        /// </summary>
        protected override ICloneable GetSettings()
        {
            return Settings;
        }

        /// <summary>
        /// Gets file location of this report
        /// </summary>
        public override string Path
        {
            // The report file sits directly in the project folder, named after the document plus
            // the backup-aware extension.
            get { return FlexIOBase.BuildPath(this.Project.Location, _commonDocProps.Name + @"." + GetFileExtension()); }
        }

        public FlexVariant Variant
        {
            // Resolved by the project on each access, not stored on the report.
            get { return Project.GetVariant(this); }
        }

        public override FlexDocType GetDocumentType()
        {
            return FlexDocType.Report;
        }

        public override string GetFileExtension()
        {
            // Backup prefix first, then the report extension.
            return GetBackupPrefix() + EXTENSION;
        }

        protected override void WriteData(IFlexWriter flxWriter)
        {
            SelfControler<BaseReportEntry>.BlockRegistration = false;
            // The stored preview is regenerated from the reporter unless the document carries an
            // external preview or has no reporter.
            if (Reporter != null && !_commonDocProps.ExtPreview)
            {
                _commonDocProps.Preview = Reporter.GetReportPreview();
            }

            // The whole payload is serialized into a single content chunk.
            byte[] data = FileManager.SerializeObject(_data);
            flxWriter.Write("content", data, false);
            SelfControler<BaseReportEntry>.BlockRegistration = false;
        }

        protected override bool ReadData(IFlexReader flxReader, bool loadGraphics)
        {
            // Occurrence registration is blocked for the span of the using scope, which covers
            // only the payload deserialization.
            using (SelfControler<BaseOccurrence>.BlockRegistration_Using(true))
            {
                FlexReportData flxReport = (FlexReportData)FileManager.DeserializeObject(flxReader.ReadChunk("content"));
                // A null payload fails the read and leaves the previous data in place.
                if (flxReport == null) return false;
                _data = flxReport;
            }

            // The new payload is linked to this report before AfterFullLoaded runs, and that step
            // also receives this report.
            _data.SetParentOrganizer(this);
            _data.AfterFullLoaded(this);

            return true;
        }

        /// <summary>
        /// Chunk names for common data, which DisposeData and UpdateCommonData re-read without the
        /// payload, so a closed report still knows its sources and reporter type.
        /// </summary>
        private const string REP_SOURCES = "srcs";
        private const string REP_REPORTER_TYPE = "repTypeName";

        protected override void WriteCommonData(IFlexWriter flxWriter)
        {
            // Sources are written only when a working list exists; the reporter type name is
            // always written, possibly empty, and the base common data follows.
            if (_repSrc != null)
            {
                byte[] repSrcs = FileManager.SerializeObject(new ReportSourceList(_repSrc));
                flxWriter.Write(REP_SOURCES, repSrcs, false);
            }
            byte[] repTyp = FileManager.SerializeObject(this.ReporterTypeName);
            flxWriter.Write(REP_REPORTER_TYPE, repTyp, false);
            // and common data
            base.WriteCommonData(flxWriter);
        }

        protected override bool ReadCommonData(IFlexReader readProvider, string forcedID)
        {
            // Base common data is read first and alone decides success; missing chunks leave the
            // current sources and cached type name unchanged.
            bool readOk = base.ReadCommonData(readProvider, forcedID);
            byte[] chunkRepSrc = readProvider.ReadChunk(REP_SOURCES);
            if (chunkRepSrc != null)
            {
                // A chunk that deserializes to something other than a ReportSourceList sets the
                // working list to null.
                _repSrc = FileManager.DeserializeObject(chunkRepSrc) as ReportSourceList;
            }
            byte[] chunkRepType = readProvider.ReadChunk(REP_REPORTER_TYPE);
            if (chunkRepType != null)
            {
                _repoterTypeName = FileManager.DeserializeObject(chunkRepType) as string;
            }
            return readOk;
        }

        public override string MsgPrefix
        {
            get { return "Report"; }
        }

        /// <summary>
        /// Gets string representaion of this report
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Falls back to an empty string when common properties are absent.
            if (_commonDocProps == null)
            {
                return string.Empty;
            }
            return _commonDocProps.Name;
        }

        /// <summary>
        /// Gets the last time report was updated
        /// </summary>
        public DateTime LastUpdated
        {
            get
            {
                // Needs a loaded payload; it is not cached on the report.
                return _data.LastUpdated;
            }
        }

        /// <summary>
        /// The payload is disposed and dropped, the base cleans up, then common data is re-read so
        /// name, sources and reporter type stay available on the closed report.
        /// </summary>
        public override void DisposeData()
        {
            if (_data != null)
            {
                _data.Dispose();
                _data = null;
            }
            base.DisposeData();
            UpdateCommonData();
        }

        /// <summary>
        /// Updates cached common data of this organizer between components (from disposed data or database)
        /// </summary>
        public void UpdateCommonData()
        {
            // The status is set to Empty before requesting common data, marking the report as
            // holding no payload.
            _readerStatus = DataReaderStatus.Empty;
            this.Read(DataReaderRequest.Common);
        }

        /// <summary>
        /// Disposes this report
        /// </summary>
        public override void Dispose()
        {
            // The working source list is dropped before base disposal.
            _repSrc = null;
            base.Dispose();
        }


        #region WExportPart

        /// <summary>
        /// Is called when agent mutation operation is performed, toggles in/out back mutation.
        /// </summary>
        /// <param name="undo">true for out back mutation, false for in mutation.</param>
        /// <param name="mutatedDesignerData">Uid-NewUid mapping</param>
        /// <returns>RenumberingInfo dictionary of renumbered organizers in out back mutation, dictionary of mutation in in mutation </returns>
        public Dictionary<string, string> MutateData(bool undo, Dictionary<string, string> mutatedDesignerData)
        {
            // Stores the designer ID map for MutateDataSourcesAndProperties, then runs the chosen
            // direction.
            _mutatedDesignerData = mutatedDesignerData;
            return MutateData(undo);
        }

        private Dictionary<string, string> _mutatedDesignerData;
        /// <summary>
        /// Called when mutation is performed.
        /// </summary>
        /// <param name="undo">true for out back mutation, false for in mutation.</param>
        /// <returns>RenumberingInfo dictionary of renumbered organizers in out back mutation, dictionary of mutation in in mutation </returns>
        public override Dictionary<string, string> MutateData(bool undo)
        {
            // Undo restores this report's own ID and entries from the kept renumber map, if there
            // is one, then remaps sources and entry origins with the switched designer map. The
            // switched renumber map must contain the current report ID, since the indexer throws
            // KeyNotFoundException otherwise.
            if (undo)
            {
                // performs renumber back of all cable/connector/core repentries
                if (_renumberDict != null)
                {
                    _renumberDict = FlexProject.SwitchDictionaryKeyValue(_renumberDict);
                    string newID = _renumberDict[ID];
                    this.ChangeID(newID);
                    _data.RenumberBackOrganizerOccurrences(_renumberDict);
                    _renumberDict = null;
                }
                // perform back renumber of organizer list of report
                _mutatedDesignerData = FlexProject.SwitchDictionaryKeyValue(_mutatedDesignerData);
                MutateDataSourcesAndProperties();
                _mutatedDesignerData = null;
            }
            else
            {
                // renumber cable/connector/core repentries
                _renumberDict = _data.RenumberOrganizerOccurrences(_renumberDict);
                // renumber organizer list of report
                string oldId = ID;
                // Forward: the payload renumbers occurrences first and its result becomes the
                // renumber map, then the report gets a new ID, and the old-to-new pair goes into
                // that map and into the organizer-to-entry graph. Add throws if the map already
                // holds the old report ID.
                string newId = RenumberItem();
                var repData = new Dictionary<string, string>();
                repData.Add(oldId, newId);
                _renumberDict.Add(oldId, newId);
                _data.RelOrg_Rep.ReNumber(repData);

                MutateDataSourcesAndProperties();
            }

            // Returns the forward map, or null after an undo that consumed one.
            return _renumberDict;
        }

        private void MutateDataSourcesAndProperties()
        {
            // Without a designer map nothing changes. Each entry's primary origin is replaced when
            // mapped, and every origin document ID is mapped or kept in order; e.g. the map {A→B}
            // turns origins [A, C] into [B, C].
            if (_mutatedDesignerData != null)
            {
                // Sources are remapped before the entries.
                DataSources.MutateData(_mutatedDesignerData);
                IEnumerable<BaseReportEntry> parts = GetAllReportEntries();
                foreach (BaseReportEntry entry in parts)
                {
                    string newID = string.Empty;
                    if (_mutatedDesignerData.TryGetValue(entry.OrigID, out newID))
                    {
                        entry.OrigID = newID;
                    }

                    List<string> newOrigIDs = new List<string>();
                    foreach (string orig in entry.OrigDocIDs)
                    {
                        string origID = string.Empty;
                        if (_mutatedDesignerData.TryGetValue(orig, out origID))
                        {
                            newOrigIDs.Add(origID);
                        }
                        else
                        {
                            newOrigIDs.Add(orig);
                        }
                    }
                    entry.OrigDocIDs = newOrigIDs;
                }
            }
        }

        #endregion

        #region WReporting

        /// <summary>
        /// Gets all report entries
        /// </summary>
        /// <returns>List</returns>
        public List<BaseReportEntry> GetAllReportEntries()
        {
            // Entries of this report, keyed by the report's own ID.
            return GetAllReportEntries(this.ID);
        }

        /// <summary>
        /// Gets all report entries
        /// </summary>
        /// <param name="organizerUID">UID of organizer</param>
        /// <returns>List</returns>
        public List<BaseReportEntry> GetAllReportEntries(string organizerUID)
        {
            // Collects every slave of the given organizer ID in the organizer-to-entry graph; a
            // slave object that is not a BaseReportEntry becomes a null in the list.
            List<BaseReportEntry> result = new List<BaseReportEntry>();
            List<IRelation> slaveRels = _data.RelOrg_Rep.GetSlaves(organizerUID, false).ToList();
            foreach (IRelation slaveRel in slaveRels)
            {
                result.Add(slaveRel.GetObject() as BaseReportEntry);
            }
            return result;
        }

        public void RemoveOccurrence(BaseReportEntry reportEntry)
        {
            // Masters are copied into a list before the removals run. Each master link is removed
            // as an organizer/entry pair, then all entry-to-entry links are cleared, so
            // DataModified fires once from ClearRepRelations and once more here.
            IEnumerable<IRelation> masters = _data.RelOrg_Rep.GetMasters(reportEntry.ID, false);
            List<IRelation> masterCopy = masters.ToList();
            foreach (IRelation master in masterCopy)
            {
                OrganizerRelation orgRel = new OrganizerRelation(master.ID, RelationType.link2Report);
                ReportEntryRelation repRel = new ReportEntryRelation(reportEntry.ID, RelationType.link2Report);
                _data.RelOrg_Rep.RemoveRelations(orgRel, repRel);
            }
            this.ClearRepRelations(reportEntry);
            OnDataModified(new DocRepChangedEventArg(reportEntry));
        }

        public void ClearRepRelations(BaseReportEntry repEntry)
        {
            // The first removal passes the entry ID with a true flag; afterwards each master
            // relation pointing at the entry is removed one by one from a snapshot.
            _data.RelRep_Rep.RemoveRelations(repEntry.ID, true);
            IEnumerable<IRelation> masters = _data.RelRep_Rep.GetMasters(repEntry.ID, false);
            List<IRelation> masterCopy = masters.ToList();
            ReportEntryRelation rel = new ReportEntryRelation(repEntry.ID, RelationType.link2Report);
            foreach (IRelation master in masterCopy)
            {
                _data.RelRep_Rep.RemoveRelations(master.ID, rel.ID);
            }
            OnDataModified(new DocRepChangedEventArg(repEntry));
        }

        public void AddRepRepRelation(BaseReportEntry master, BaseReportEntry slave, RelationType relType, int order = 0)
        {
            // Both ends get the same relation type and order, an empty list of supported actions
            // and hidden tree view visibility; DataModified reports the master.
            ReportEntryRelation masterRel = new ReportEntryRelation(master.ID, relType);
            ReportEntryRelation slaveRel = new ReportEntryRelation(slave.ID, relType);
            masterRel.RelationSupportedActions = new List<RelationAction>();
            slaveRel.RelationSupportedActions = new List<RelationAction>();
            masterRel.Order = order;
            slaveRel.Order = order;
            masterRel.TreeViewVisible = false;
            slaveRel.TreeViewVisible = false;
            _data.RelRep_Rep.AddRelation(masterRel, slaveRel);
            OnDataModified(new DocRepChangedEventArg(master));
        }

        public void AddReportEntry(BaseReportEntry repEntry, FlexReport report)
        {
            // Links the entry to the given report in this report's organizer-to-entry graph; the
            // one-argument overload passes this report.
            ReportRelation orgRelation = new ReportRelation(report.ID, RelationType.link2Report);
            ReportEntryRelation repRelation = new ReportEntryRelation(repEntry.ID, RelationType.link2Report);
            _data.RelOrg_Rep.AddRelation(orgRelation, repRelation);
            OnDataModified(new DocRepChangedEventArg(repEntry));
        }

        public void AddReportEntry(BaseReportEntry repEntry)
        {
            AddReportEntry(repEntry, this);
        }

        public List<BaseReportEntry> GetMasterRepEntry(BaseReportEntry occurrence)
        {
            List<BaseReportEntry> result = new List<BaseReportEntry>();
            // Every master object is added, so masters that are not entries appear as nulls,
            // unlike GetSlaveReportEntries, which skips them.
            IEnumerable<IRelation> masters = _data.RelRep_Rep.GetMasters(occurrence.ID, false);
            foreach (IRelation master in masters)
            {
                object obj = master.GetObject();
                result.Add(obj as BaseReportEntry);
            }
            return result;
        }

        public List<BaseReportEntry> GetSlaveReportEntries(BaseReportEntry repEntry)
        {
            List<BaseReportEntry> result = new List<BaseReportEntry>();
            IEnumerable<IRelation> slaveRels = _data.RelRep_Rep.GetSlaves(repEntry.ID, false);
            foreach (IRelation slaveRel in slaveRels)
            {
                // Only slave objects that are BaseReportEntry are included.
                if (slaveRel.GetObject() is BaseReportEntry)
                {
                    result.Add((BaseReportEntry)slaveRel.GetObject());
                }
            }
            return result;
        }

        public List<BaseReportEntry> GetSlavedReportEntries(BaseReportEntry repEntry, ReportType typ)
        {
            List<BaseReportEntry> result = new List<BaseReportEntry>();
            foreach (BaseReportEntry item in GetSlaveReportEntries(repEntry))
            {
                // Filters the direct slaves by their report Type.
                if (item.Type == typ)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        public BaseReportEntry GetReportEntryByOrigID(string origID)
        {
            // Linear scan; the first entry with a matching origin ID wins, and null is returned
            // when none matches.
            foreach (BaseReportEntry entry in GetAllReportEntries())
            {
                if (entry.OrigID == origID)
                {
                    return entry;
                }
            }
            return null;
        }

        public BaseReportEntry GetReportEntryByPropertyValue(string propID, string propValue)
        {
            foreach (BaseReportEntry entry in GetAllReportEntries())
            {
                Property proprt = null;
                entry.Properties.TryGetValue(propID, out proprt);
                if (proprt != null)
                {
                    // Matches the property's string value with ordinal equality; entries lacking
                    // the property are skipped, and the first match wins.
                    if (proprt.ValueHolder.StrVal == propValue)
                    {
                        return entry;
                    }
                }
            }
            return null;
        }

        #endregion


        #region WExportPart partial class

        public string ExternalGroupName
        {
            // The export group is named after the report.
            get { return Name; }
        }

        public IEnumerable<BaseReportEntry> Parts
        {
            get { return GetAllReportEntries().WhereNotNull(); }
        }

        #endregion

        /// <summary>
        /// Gets/sets whether the DataModified event is raised
        /// </summary>
        public bool RaiseOnDataModified
        {
            get
            {
                return _raiseOnDataModified;
            }
            set
            {
                _raiseOnDataModified = value;
            }
        }

        #region ExportReportDataToXML

        /// <summary>
        /// Exports only the formatter's used columns and properties, decorative rows included. With
        /// an existing XSLT file, it is copied next to the output (overwriting) and referenced by
        /// file name with the schema written; a failure in that branch is swallowed without
        /// logging.
        /// </summary>
        public void ExportReportDataToXMLWithTemplate(string filePath)
        {
            DataSet rSet = ExportReportDataToXMLInternal(filePath, true, false);

            string xsltPath = Reporter?.XsltPath ?? string.Empty;
            if (FlexIOBase.FileExists(xsltPath))
            {
                string xsltName = FlexIOBase.GetFileName(xsltPath);
                try
                {
                    FlexIOBase.CopyFile(
                        xsltPath,
                        FlexIOBase.BuildPath(FlexIOBase.GetParentPath(filePath), xsltName),
                        OVER_MODE.OVERWRITE);

                    FlexIOBase.WriteXMLWithStyleSheet(filePath, rSet, XmlWriteMode.WriteSchema, null, xsltName);
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    // Without a stylesheet, plain XML without schema is written and a failure is
                    // only logged.
                    FlexIOBase.WriteXML(filePath, rSet, XmlWriteMode.IgnoreSchema, null);
                }
                catch
                {
                    Log.WriteVerbose("Export of Report to {0} was not successful.", filePath);
                }
            }
        }

        public void ExportReportDataToXML(string filePath)
        {
            // Exports used and unused columns with every property regardless of formatter
            // selection, but skips decorative rows.
            DataSet rSet = ExportReportDataToXMLInternal(filePath, false, true);

            try
            {
                FlexIOBase.WriteXML(filePath, rSet, XmlWriteMode.IgnoreSchema, null);
            }
            catch
            {
                Log.WriteVerbose("Export of Report to {0} was not successful.", filePath);
            }
        }

        public void ExportReportDataToExternalProcessing(string fileName, string exeFullPath, string parameters)
        {
            // Does nothing when the executable is missing. Otherwise the data goes to a uniquely
            // named temp XML file and the tool is started without waiting, e.g. with arguments
            // -source "tmp.xml" -output "out" -report "type" followed by the extra parameters.
            if (FlexIOBase.FileExists(exeFullPath))
            {
                string tempPath = FlexIOBase.GetTempDir() + "\\" + Guid.NewGuid().ToString() + ".xml";
                // export data to temp file
                ExportReportDataToXML(tempPath);

                ProcessStartInfo start = new ProcessStartInfo();
                start.FileName = exeFullPath;
                start.Arguments = " -source \"" + tempPath + "\" -output \"" + fileName + "\" -report \"" + ReporterTypeName + "\" " + parameters;
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                Process process = new Process();
                process.StartInfo = start;
                // The process object is disposed from its Exited handler; raising events is
                // switched on after Start.
                process.Exited += (sender, e) => process.Dispose();
                process.Start();
                process.BeginOutputReadLine();
                process.EnableRaisingEvents = true;
            }
        }

        private DataSet ExportReportDataToXMLInternal(string fileName, bool respectsFormater, bool ignoreDecorativeRows = true)
        {
            // Builds a two-table DataSet: Data with one row per exported entry, and Properties
            // with a single row holding the project name.
            DataSet rSet = new DataSet("ExportData");

            DataTable dataTable = new DataTable(@"Data");
            DataTable dataHeader = new DataTable(@"Properties");

            IEnumerable<ReportColumn> listCol = null;
            if (respectsFormater)
            {
                listCol = Reporter.Formater.RepColumns;
            }
            else
            {
                listCol = Reporter.Formater.RepColumns.Concat(Reporter.Formater.NotUsedRepColumns);
            }

            foreach (ReportColumn col in listCol)
            {
                // System columns are named by their column ID, user-defined ones get the userdef_
                // prefix, and a duplicate name is added only once.
                if (!col.UserDefined)
                {
                    if (!dataTable.Columns.Contains(col.ColumnID))
                    {
                        dataTable.Columns.Add(col.ColumnID);
                    }
                }
                else
                {
                    if (!dataTable.Columns.Contains(UserDefinedPropertiesExportPrefix + col.ColumnID))
                    {
                        dataTable.Columns.Add(UserDefinedPropertiesExportPrefix + col.ColumnID);
                    }
                }
            }

            rSet.Tables.Add(dataTable);
            rSet.Tables.Add(dataHeader);
            dataHeader.Columns.Add("ProjectName");
            // Tables[1] is the Properties table because it was added second.
            DataRow projectRow = rSet.Tables[1].NewRow();
            projectRow[0] = this.Project.Name;
            rSet.Tables[1].Rows.Add(projectRow);

            // The used columns split into system and user-defined ID lists; they filter properties
            // only when the formatter is respected.
            List<string> formaterPropIDWithoutUserDefined = Reporter.Formater.RepColumns.Where(col => !col.UserDefined).Select(col => col.ID).ToList();
            List<string> formaterUserDefinedPropIDWithoutSystemDefined = Reporter.Formater.RepColumns.Where(col => col.UserDefined).Select(col => col.ID).ToList();

            foreach (BaseReportEntry item in Reporter.Formater.ReportEntries)
            {
                // Decorative entries are dropped only when asked to; the template export keeps
                // them.
                if (ignoreDecorativeRows && item is IDecorativeReportEntry)
                {
                    continue;
                }

                // A property without a matching column adds one on the fly, so the unfiltered
                // export can grow past the formatter's columns.
                DataRow reportEntryRow = dataTable.NewRow();
                foreach (KeyValuePair<string, Property> kvp in item.Properties)
                {
                    if (!respectsFormater || formaterPropIDWithoutUserDefined.Contains(kvp.Key))
                    {
                        InsertPropertyToXMLDataRow(dataTable, reportEntryRow, kvp, false);
                    }
                }

                foreach (KeyValuePair<string, Property> kvp in item.UserDefinedProperties)
                {
                    if (!respectsFormater || formaterUserDefinedPropIDWithoutSystemDefined.Contains(kvp.Key))
                    {
                        InsertPropertyToXMLDataRow(dataTable, reportEntryRow, kvp, true);
                    }
                }

                dataTable.Rows.Add(reportEntryRow);
            }

            // setting up empty string for null cell Value
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Cells left DBNull, because an entry lacks a property or a column was added after
                // earlier rows, become empty strings so each column appears in every written row.
                foreach (DataColumn column in dataTable.Columns)
                {
                    if (dataTable.Rows[i].IsNull(dataTable.Columns.IndexOf(column.ColumnName)))
                    {
                        dataTable.Rows[i][dataTable.Columns.IndexOf(column.ColumnName)] = string.Empty;
                    }
                }
            }

            return rSet;
        }

        private void InsertPropertyToXMLDataRow(DataTable dataTable, DataRow dataRow, KeyValuePair<string, Property> propertyKeyValue, bool userDefined)
        {
            // The column name is the property key, prefixed for user-defined properties; a missing
            // column is created, and the cell gets the display value. E.g. a user property Color
            // shown as red writes red into column userdef_Color.
            string columnName = propertyKeyValue.Key;
            if (userDefined)
            {
                columnName = UserDefinedPropertiesExportPrefix + columnName;
            }
            int idxOf = dataTable.Columns.IndexOf(columnName);
            if (idxOf < 0)
            {
                dataTable.Columns.Add(columnName);
                idxOf = dataTable.Columns.IndexOf(columnName);
            }
            if (idxOf >= 0)
            {
                dataRow[idxOf] = propertyKeyValue.Value.GetDisplayValue();
            }
        }

        #endregion
    }
}
