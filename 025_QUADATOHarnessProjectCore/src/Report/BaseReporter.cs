/*
 * Turns the occurrences of harness designers into BaseReportEntry rows for a FlexReport. It is an
 * abstract, serializable base that concrete reporters specialize through virtual hooks and the
 * CreateRepEntry overloads. CreateReport drives the run: for each ReportSource it resolves a
 * designer through GetDesigners and switches it to the source's electrical configuration while
 * dirty tracking is suspended. It then filters and de-duplicates the occurrences, turns each into
 * entries, restores the previous configurations and releases data that was read in the background.
 * Every entry starts from CreateBaseEntryFromOcc, which fills common identity, library,
 * commercial, option and user-defined properties; the typed overloads add wire, cable, surface
 * protection or assembly data. The remaining helpers reach terminals, seals, plugs and labels
 * through the organizer's master/slave relations, and CreateBaseEntryFromOcc hands _report to
 * every entry, so CreateReport stores the report before building any.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;
using QUADATO.Harness.ProjectCore.Properties;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.ProjectCore.Report
{
    /// <summary>
    /// Defines possible types of reporters - which could be user defined
    /// </summary>
    [Serializable]
    public abstract class BaseReporter :
        IReporter
    {
        /// <summary>
        /// Lrs key of Occ object
        /// </summary>
        public const string LRSKEY_OccConnectableObject_Connector = "OccConnectableObject_Connector";

        /// <summary>
        /// Lrs key of Occ object
        /// </summary>
        public const string LRSKEY_OccConnectableObject_Terminal = "OccConnectableObject_Terminal";

        /// <summary>
        /// Lrs key of Occ object
        /// </summary>
        public const string LRSKEY_OccConnectableObject_CO = "OccConnectableObject_CO";

        /// <summary>
        /// Lrs key of Occ object
        /// </summary>
        public const string LRSKEY_OccConnectableObject_WireTerminal = "OccConnectableObject_WireTerminal";

        /// <summary>
        /// Lrs key of Occ object
        /// </summary>
        public const string LRSKEY_OccConnectableObject_SensorSwitchPushbutton = "OccConnectableObject_SensorSwitchPushbutton";

        /// <summary>
        /// Lrs key of Occ object
        /// </summary>
        public const string LRSKEY_OccConnectableObject_RelayContactor = "OccConnectableObject_RelayContactor";

        /// <summary>
        /// Lrs key of Occ object
        /// </summary>
        public const string LRSKEY_OccConnectableObject_SignalDevice = "OccConnectableObject_SignalDevice";


        /// <summary>
        /// Name of reporter type (IXmlGeneratingReporterType)
        /// </summary>
        public abstract string ReporterTypeName { get; }

        /// <summary>
        /// Returns node name of dll with XSLT for generation of XML describing report
        /// </summary>
        public abstract string XsltPath { get; }

        /// <summary>
        /// Formater of output data
        /// </summary>
        [Serialized("repformater")]
        protected ReportFormater _formater;

        /// <summary>
        /// Sources for report data
        /// </summary>
        [Serialized("repsrc")]
        protected List<ReportSource> _repSources;

        /// <summary>
        /// Defines whether user defined properties are ignored
        /// </summary>
        [NonSerialized]
        protected bool _ignoreUserDefinedProperties = false;

        /// <summary>
        /// Filter
        /// </summary>
        [NonSerialized]
        protected ReportFilter _repFilter = null;

        /// <summary>
        /// Update required
        /// </summary>
        [NonSerialized]
        protected bool _updateRequired = false;

        /// <summary>
        /// Flag to change level of data read
        /// </summary>
        [NonSerialized]
        protected DataReaderRequest _dataReaderRequest = DataReaderRequest.Metadata;

        /// <summary>
        /// Defines whether progress is shown
        /// </summary>
        [NonSerialized]
        protected bool _showProgress = true;

        /// <summary>
        /// Report
        /// </summary>
        [NonSerialized]
        protected FlexReport _report = null;

        /// <summary>
        /// Occ name
        /// </summary>
        /// <param name="occ"></param>
        /// <returns></returns>
        public static string GetOccurrenceName(BaseOccurrence occ)
        {
            // Returns the key used to look up a localized occurrence type label; a null occurrence
            // yields an empty key. Connectors map to one of the LRSKEY constants by their
            // connectable object type, and every other occurrence uses its runtime type name.
            if (occ == null)
            {
                return string.Empty;
            }

            // Only OccConnector and its subclasses carry a ConnectableObjectType, so the switch
            // below is reached for connectors alone.
            if (occ is OccConnector con)
            {
                switch (con.ConnectableObjectType)
                {
                    // Each listed type returns its own key; as written, Connector selects the _CO
                    // key and ConnectableObject selects the _Connector key, so editing this
                    // mapping changes the labels shown in reports.
                    case ConnectableObjectType.Connector:
                        return LRSKEY_OccConnectableObject_CO;
                    case ConnectableObjectType.ConnectableObject:
                        return LRSKEY_OccConnectableObject_Connector;
                    case ConnectableObjectType.Terminal:
                        return LRSKEY_OccConnectableObject_Terminal;
                    case ConnectableObjectType.WireTerminal:
                        return LRSKEY_OccConnectableObject_WireTerminal;
                    case ConnectableObjectType.SensorSwitchPushbutton:
                        return LRSKEY_OccConnectableObject_SensorSwitchPushbutton;
                    case ConnectableObjectType.RelayContactor:
                        return LRSKEY_OccConnectableObject_RelayContactor;
                    case ConnectableObjectType.SignalDevice:
                        return LRSKEY_OccConnectableObject_SignalDevice;
                    // Any connectable type not listed above falls back to the same key as
                    // ConnectableObject.
                    default:
                        return LRSKEY_OccConnectableObject_Connector;
                }
            }

            // For non-connectors the CLR type name is the key; for example an OccSplice occurrence
            // yields "OccSplice", which CreateBaseEntryFromOcc also passes as the fallback text
            // when LRS has no entry for it.
            return occ.GetType().Name;
        }

        /// <summary>
        /// Compares report entries by their "PinFrom" value - numeric pins first, entries without pin last
        /// </summary>
        /// <param name="x">First entry</param>
        /// <param name="y">Second entry</param>
        /// <returns></returns>
        protected static int SortByPins(BaseReportEntry x, BaseReportEntry y)
        {
            // Comparison delegate for List.Sort: entries that have a "PinFrom" property sort
            // before entries without one. The checks run in this order, so an x lacking the key
            // returns 1 before y is looked at.
            if (x != null && !x.Properties.ContainsKey("PinFrom"))
            {
                return 1;
            }

            // Reached only when x is null or has "PinFrom"; a y without the key is therefore moved
            // after x.
            if (y != null && !y.Properties.ContainsKey("PinFrom"))
            {
                return -1;
            }

            // Null entries that got past the two checks above compare as equal, since nothing
            // below can be read from them.
            if (x == null || y == null)
            {
                return 0;
            }

            // Both entries hold "PinFrom" at this point; ValueString gives the text used for both
            // the numeric and the text ordering.
            string pinX = x.Properties["PinFrom"].ValueString();
            string pinY = y.Properties["PinFrom"].ValueString();

            // Pins whose text parses as an int are ordered numerically, so "9" comes before "10",
            // which a plain string comparison would reverse.
            bool isNumberX = int.TryParse(pinX, out int numberX);
            bool isNumberY = int.TryParse(pinY, out int numberY);

            // Example: "2" against "10" gives 2.CompareTo(10), which is negative, so pin 2 comes
            // first.
            if (isNumberX && isNumberY)
            {
                return numberX.CompareTo(numberY);
            }

            // Mixed case: a numeric pin sorts before a named one, for example "3" before "A1".
            if (isNumberX)
            {
                return -1;
            }

            // Mirror of the case above: a named x sorts after a numeric y.
            if (isNumberY)
            {
                return 1;
            }

            // Two non-numeric pins fall back to culture-sensitive string.Compare, for example "A1"
            // before "B".
            return string.Compare(pinX, pinY);
        }

        /// <summary>
        /// Gets name of connectable object without structure
        /// </summary>
        /// <param name="connectableObject"></param>
        /// <returns></returns>
        protected static string GetConnectableObjectNameWithoutStructure(IOccurrence connectableObject)
        {
            // The pattern match also fails for null, so both a null and a non-connectable
            // occurrence give an empty name instead of throwing.
            if (!(connectableObject is IConnectablePart part))
            {
                return string.Empty;
            }

            return part.GetNameWithoutStructure();
        }

        /// <summary>
        /// Composes full name of pin (parent name, separator, pin name)
        /// </summary>
        /// <param name="pinParent"></param>
        /// <param name="pin"></param>
        /// <returns></returns>
        protected static string ComposePinFullName(IOccurrence pinParent, IOccurrence pin)
        {
            // Builds "parent, separator, pin"; for parent "X1" and pin "3" the result is "X1",
            // then Settings.Common.SeparatorBetweenDeviceAndPin, then "3". Super pins contribute
            // the name of their connector through GetConnectorName.
            StringBuilder sb = new StringBuilder();

            if (pinParent != null)
            {
                sb.Append(GetConnectorName(pinParent));
            }

            if (pin != null)
            {
                // The separator is written only after a parent name, so a pin without a parent
                // yields just the pin name and a parent without a pin yields just the parent name.
                if (sb.Length > 0)
                {
                    sb.Append(QUADATO.Harness.Core.Settings.Settings.Common.SeparatorBetweenDeviceAndPin);
                }

                sb.Append(pin.Name);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Composes full name of pin (parent name, separator, pin name)
        /// </summary>
        /// <param name="pinParent"></param>
        /// <param name="pinName"></param>
        /// <returns></returns>
        protected static string ComposePinFullName(IOccurrence pinParent, string pinName)
        {
            // Same composition for a pin known only by its name; a null or empty pinName produces
            // only the parent part with no trailing separator.
            StringBuilder sb = new StringBuilder();

            if (pinParent != null)
            {
                sb.Append(GetConnectorName(pinParent));
            }

            // Needs both a non-empty parent part and a non-empty pin name; otherwise whichever
            // part exists stands alone.
            if (sb.Length > 0 && pinName != null && pinName.Length > 0)
            {
                sb.Append(QUADATO.Harness.Core.Settings.Settings.Common.SeparatorBetweenDeviceAndPin);
            }

            // StringBuilder.Append with a null string appends nothing, so a null pinName leaves
            // the result as it is.
            sb.Append(pinName);

            return sb.ToString();
        }

        /// <summary>
        /// Gets connector name (for super pins the name of their connector)
        /// </summary>
        /// <param name="occ"></param>
        /// <returns></returns>
        protected static string GetConnectorName(IOccurrence occ)
        {
            // OccSuperPin and OccFlatSuperPin occurrences are reported under the name of their
            // owning connector instead of their own name; every other occurrence uses its own
            // Name.
            if (QUADATO.Harness.Core.Utils.Utils.IsTypeof<OccSuperPin>(occ) || QUADATO.Harness.Core.Utils.Utils.IsTypeof<OccFlatSuperPin>(occ))
            {
                return ((OccSuperPin)occ).Connector.Name;
            }

            return occ.Name;
        }

        /// <summary>
        /// Default ctor
        /// </summary>
        public BaseReporter()
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="repSources"></param>
        public BaseReporter(List<ReportSource> repSources)
            : this()
        {
            // The list reference is stored as given; items added to or removed from the caller's
            // list later are seen by CreateReport.
            _repSources = repSources;
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="repSources"></param>
        /// <param name="filter"></param>
        public BaseReporter(List<ReportSource> repSources, ReportFilter filter)
            : this(repSources)
        {
            // The filter field is NonSerialized, so a deserialized reporter has no filter until
            // RepFilter is set again.
            _repFilter = filter;
        }

        /// <summary>
        /// Sets up report before main setup occurs
        /// </summary>
        public virtual void SetUpBeforeCreateReport()
        {
        }

        /// <summary>
        /// Sets up default formater
        /// </summary>
        /// <returns></returns>
        public virtual ReportFormater GetDefaultFormater()
        {
            // The base reporter supplies no default formatter; Formater and SetUpDefaultFormater
            // depend on subclasses overriding this to return one.
            return null;
        }

        /// <summary>
        /// Handles finished report
        /// </summary>
        /// <param name="repEntries"></param>
        protected virtual List<BaseReportEntry> HandleFinishedReport(List<BaseReportEntry> repEntries)
        {
            // Hook run by CreateReport after all sources are processed and before entries are
            // added to the report, and only when the run was not canceled; overrides may sort,
            // merge or drop entries and return a different list.
            return repEntries;
        }

        /// <summary>
        /// This method will be called after whole project WBC is loaded. Report can be
        /// loaded without WBC loaded (or other designer data), but calling this method should be called when
        /// report and other projects are full loaded - then everything is ready.
        /// </summary>
        public void AfterFullLoaded()
        {
            // Nothing to do until a report is attached through CreateReport or ParentReport.
            if (_report == null)
            {
                return;
            }

            if (_formater != null)
            {
                // The formatter receives the attached report so it can resolve designer data that
                // was not available while only the report was loaded.
                _formater.AfterFullLoaded(_report);
            }
        }

        /// <summary>
        /// Creates report based on input arguments
        /// </summary>
        /// <returns></returns>
        public List<BaseReportEntry> CreateReport(FlexReport report)
        {
            // setup report for reportet
            SetUpBeforeCreateReport();

            // set new report as parent
            _report = report;

            // create report entries
            List<BaseReportEntry> repEntries = new List<BaseReportEntry>();

            // necessary for display designer changes in environment
            Dictionary<string, string> configChanges = new Dictionary<string, string>();

            // Designers whose data GetDesigners started reading in the background; they are
            // disposed at the end of the run, and the set keeps a designer shared by several
            // sources from being tracked twice.
            HashSet<FlexDesigner> loadedDesigners = new HashSet<FlexDesigner>();

            // Occurrence IDs already handled across all sources, so an occurrence reachable from
            // two sources produces entries only once.
            HashSet<string> alreadyGeneratedIDs = new HashSet<string>();

            // Carries the cancel result of the latest progress call out of the loops; when it is
            // true at the end the report receives no entries.
            bool canceled = false;

            // create actions for all source flexdesigners
            foreach (ReportSource repSource in _repSources)
            {
                // A source whose designer cannot be found yields null and is skipped, without any
                // configuration being switched.
                FlexDesigner designer = GetDesigners(repSource, loadedDesigners);

                if (designer != null)
                {
                    // Records the designer's last-modified stamp on the source at generation time.
                    repSource.LastModifiedSource = designer.CommonProps.LastModified;

                    // get electrical configuration to obcc
                    ElectricConfiguration cfg = designer.GetElectricalConfig(repSource.ElConfigId);

                    // turn off dirty
                    RenderableConfig.Process_Dirty = false;
                    // Both static flags are process-wide; turning them off while the configuration
                    // is switched keeps UpdateElConfigurations from marking renderables and
                    // occurrences as changed.
                    BaseOccurrence.ProcessDirty = false;

                    // set to configuration associated with report
                    if (repSource.ElConfigId != designer.CurrentElConfigurationID)
                    {
                        // Only the first original configuration per designer is stored, so when
                        // two sources switch the same designer to different configurations the
                        // restore still returns it to the one active before reporting.
                        if (!configChanges.ContainsKey(designer.ID))
                        {
                            // store actual configuration
                            configChanges.Add(designer.ID, designer.CurrentElConfigurationID);
                        }

                        // ... set config id to reported...
                        designer.CurrentElConfigurationID = repSource.ElConfigId;

                        // ... update electrical configuration of occs (and refresh dirty)
                        designer.UpdateElConfigurations(cfg, false);
                    }

                    // turn on dirty - reset to previous value
                    RenderableConfig.Process_Dirty = true;
                    // Both flags are set back to true before any occurrence of this designer is
                    // read.
                    BaseOccurrence.ProcessDirty = true;

                    // Materialized once so its Count can drive progress and the sequence is not
                    // evaluated again during the loop.
                    var occs = designer.GetOrganizerOccurrences().ToList();

                    // The progress counter restarts for every source, so progress runs from start
                    // to end once per designer.
                    double value = 0;

                    // create report entries from occurrences
                    foreach (BaseOccurrence occ in occs)
                    {
                        // Incremented before progress is reported, so the first occurrence passes
                        // 1.
                        value++;

                        ShowProgressNext(value, occs.Count, out canceled);

                        // The break leaves only this source's loop; the outer loop goes on, and
                        // the next ShowProgressNext call overwrites canceled.
                        if (canceled)
                        {
                            break;
                        }

                        // check if occurrence is in specified harness/cable units and that sd config is correct
                        if (_repFilter != null && _repFilter.FilteredIDs != null && _repFilter.FilteredIDs.Count > 0)
                        {
                            // filter used -> don't check input harness / cable unit id - since filter will do that
                        }
                        else
                        {
                            // These checks run only when the filter gives no ID list; the parents
                            // are resolved once and used both for the membership test and for
                            // matching the reported object below.
                            OccHarness ocurHarness = occ.GetParentHarness();
                            OccCableUnit ocurCableUnit = occ.GetParentCableUnit();

                            // occurrence can be a harness / cable unit
                            if (occ is OccHarness && _repFilter != null && _repFilter.IncludeHarnessOccs)
                            {
                                // do nothing
                            }
                            else if (occ is OccCableUnit && _repFilter != null && _repFilter.IncludeCableUnitsOccs)
                            {
                                // do nothing
                            }
                            else if (ocurHarness == null && ocurCableUnit == null)
                            {
                                // Occurrences outside any harness and cable unit are dropped,
                                // unless they are themselves a harness or cable unit and the
                                // filter asks for that kind.
                                continue;
                            }

                            // skip bad electrical configurations
                            if (cfg != null && !occ.IsPartOfConfiguration(cfg))
                            {
                                // An occurrence outside the source's electrical configuration is
                                // skipped; with a null cfg this check does not apply.
                                continue;
                            }

                            // check reported object
                            ReportSource reportSource = repSource;
                            // For organizer occurrence sources, ReportedObjectID is compared
                            // against the parent harness and cable unit. Example: an occurrence in
                            // harness H1 and cable unit C1 passes when the reported ID is H1 or C1
                            // and is skipped when it is H2.
                            if (reportSource.SourceType == DerivationSourceDataType.OrganizerOccurrence)
                            {
                                // one of prev. date must fit to report target date
                                if (ocurHarness != null && ocurCableUnit == null && ocurHarness.ID != reportSource.ReportedObjectID)
                                {
                                    // Only a harness parent: that harness must be the reported
                                    // object.
                                    continue;
                                }

                                // Only a cable unit parent: that cable unit must be the reported
                                // object.
                                if (ocurCableUnit != null && ocurHarness == null && ocurCableUnit.ID != reportSource.ReportedObjectID)
                                {
                                    continue;
                                }

                                // Both parents present: at least one of the two IDs must match.
                                if (ocurHarness != null && ocurCableUnit != null && ocurHarness.ID != reportSource.ReportedObjectID
                                    && ocurCableUnit.ID != reportSource.ReportedObjectID)
                                {
                                    continue;
                                }
                            }
                        }

                        // try to generate one occurrence only once
                        if (alreadyGeneratedIDs.Contains(occ.ID))
                        {
                            // Already reported, possibly from an earlier source.
                            continue;
                        }
                        else
                        {
                            // The ID is recorded before the filter check, so an occurrence
                            // rejected by the filter is not tried again for later sources.
                            alreadyGeneratedIDs.Add(occ.ID);
                        }

                        // if filter provided, process filter expression for single occ
                        // othwerwise avoid processing expression
                        if (_repFilter != null)
                        {
                            // With a filter, entries are built only for occurrences its expression
                            // accepts; rejected ones produce nothing.
                            if (_repFilter.CheckValidity(occ))
                            {
                                // create list of report entries
                                foreach (BaseReportEntry entry in CreateRepEntry(occ))
                                {
                                    // The loop variable has the static type BaseOccurrence, so C#
                                    // overload resolution picks the BaseOccurrence overload here;
                                    // the typed overloads are reached only through overrides or
                                    // callers that pass a more specific static type.
                                    repEntries.Add(entry);
                                }
                            }

                            // filter not checked... don't add, otherwise...
                        }
                        else
                        {
                            // create list of report entries
                            foreach (BaseReportEntry entry in CreateRepEntry(occ))
                            {
                                // Without a filter, every occurrence that passed the checks above
                                // is reported.
                                repEntries.Add(entry);
                            }
                        }
                    }
                }
            }

            // Entries go into the report only after the whole run has completed.
            if (!canceled)
            {
                // handle finished report...
                repEntries = HandleFinishedReport(repEntries);

                // add report entries to report
                foreach (BaseReportEntry re in repEntries)
                {
                    // Added after HandleFinishedReport, so the report holds the post-processed
                    // list.
                    _report.AddReportEntry(re);
                }
            }
            else
            {
                // A canceled run returns an empty list, so callers never receive partial results.
                repEntries = new List<BaseReportEntry>();
            }

            // recover previous configuration
            foreach (ReportSource repSource in _repSources)
            {
                // turn off dirty
                RenderableConfig.Process_Dirty = false;
                // Dirty tracking is suspended again while the original configurations are put
                // back, mirroring the switch made before reading.
                BaseOccurrence.ProcessDirty = false;

                // set to configuration associated with report
                FlexDesigner designer = GetDesigners(repSource, loadedDesigners);

                // GetDesigners is called again, which can start another background read; such a
                // designer lands in loadedDesigners and is disposed below.
                if (designer != null)
                {
                    // Only designers whose configuration was actually switched are restored;
                    // configChanges maps designer ID to the configuration ID active before
                    // reporting.
                    if (configChanges.ContainsKey(designer.ID))
                    {
                        // Resolved from the stored ID so UpdateElConfigurations can reapply the
                        // previous configuration to the occurrences.
                        ElectricConfiguration prev = designer.GetElectricalConfig(configChanges[designer.ID]);

                        // ... set config id to reported...
                        designer.CurrentElConfigurationID = configChanges[designer.ID];

                        // ... update electrical configuration of occs (and refresh dirty)
                        designer.UpdateElConfigurations(prev, false);
                    }

                    // turn on dirty - reset to previous value
                    RenderableConfig.Process_Dirty = true;
                    // Tracking is turned back on once this designer's configuration is restored.
                    BaseOccurrence.ProcessDirty = true;
                }
            }

            // Runs only after every configuration has been restored.
            foreach (FlexDesigner designer in loadedDesigners)
            {
                // Releases the data that GetDesigners had read in the background for this run.
                designer.DisposeDataReadOnBackground();
            }
            // The set is local to this call and is not used afterwards.
            loadedDesigners.Clear();

            // Entries in the order they were added to the report, or an empty list after a cancel.
            return repEntries;
        }

        /// <summary>
        /// Generic method for progress bar increase (increase by 1)
        /// </summary>
        /// <param name="value">Actual value of progressbar (how many objects processed)</param>
        /// <param name="maxvalue">Max value (100%)</param>
        /// <param name="cancel"></param>
        protected virtual void ShowProgressNext(double value, double maxvalue, out bool cancel)
        {
            // The base implementation never cancels; overrides can set cancel to stop the current
            // source's loop in CreateReport.
            cancel = false;

            // With ShowProgress off no progress event is raised.
            if (_showProgress == false)
            {
                return;
            }

            // Only the local copy changes; the caller's counter is unaffected.
            value++;

            // The event is raised only while the incremented value stays within maxvalue. Example:
            // maxvalue 4 and an incoming value 2 become 3 and are reported as 0.75.
            if (value <= maxvalue)
            {
                // Progress goes out through the EventProvider singleton as a fraction between 0
                // and 1, together with the localized "PleaseWait" text.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, new object[] { value / maxvalue, Singleton<LRS>.Instance["PleaseWait", "PleaseWait"] });
            }
        }

        /// <summary>
        /// Reset report
        /// </summary>
        public virtual void Reset()
        {
            // Only the formatter is reset; entries already in the report stay untouched.
            if(_formater != null)
                _formater.Reset();
        }

        /// <summary>
        /// Get preview image of report
        /// </summary>
        /// <returns></returns>
        public virtual System.Drawing.Image GetReportPreview()
        {
            // Default preview image for reporters that do not override it.
            return Resources.ReportBOM;
        }

        /// <summary>
        /// Parent report
        /// </summary>
        public FlexReport ParentReport
        {
            // Set by CreateReport and also settable directly; Formater and AfterFullLoaded read
            // it.
            get { return _report; }
            set { _report = value; }
        }

        /// <summary>
        /// Formater
        /// </summary>
        public ReportFormater Formater
        {
            get
            {
                // Created lazily from GetDefaultFormater on first access.
                if (_formater == null)
                {
                    _formater = GetDefaultFormater();
                }

                // Entries are attached from ParentReport on first access, so ParentReport must be
                // set before Formater is read while ReportEntries is still null.
                if (_formater.ReportEntries == null)
                {
                    _formater.ReportEntries = ParentReport.GetAllReportEntries();
                }

                return _formater;
            }
            set { _formater = value; }
        }

        /// <summary>
        /// Defines whether to show progress bar during report generation
        /// </summary>
        public bool ShowProgress
        {
            // True by default; read by ShowProgressNext on every call.
            get { return _showProgress; }
            set { _showProgress = value; }
        }

        /// <summary>
        /// Defines whether to take user defined properties from occ
        /// </summary>
        public bool IgnoreUserDefinedProperties
        {
            // When true, CreateBaseEntryFromOcc skips copying occurrence properties into
            // UserDefinedProperties; AddNotConnectedPinProperties copies the pin's properties
            // regardless of this flag.
            get { return _ignoreUserDefinedProperties; }
            set { _ignoreUserDefinedProperties = value; }
        }

        /// <summary>
        /// Sets up default formatter
        /// </summary>
        public void SetUpDefaultFormater()
        {
            // Replaces any existing formatter with a fresh default, unlike Formater, which creates
            // one only when none exists.
            _formater = GetDefaultFormater();
        }

        /// <summary>
        /// Source of flex designers
        /// </summary>
        public List<ReportSource> ReportSources
        {
            // Persisted with the reporter; CreateReport walks this list twice, once to build
            // entries and once to restore configurations.
            get { return _repSources; }
            set { _repSources = value; }
        }

        /// <summary>
        /// Filter to filter out unwanted occurrences
        /// </summary>
        public ReportFilter RepFilter
        {
            // Not persisted; CreateReport reads its FilteredIDs, include flags and CheckValidity.
            get { return _repFilter; }
            set { _repFilter = value; }
        }

        /// <summary>
        /// Creates report entry from common occurrence
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>List of report entries</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(BaseOccurrence occ)
        {
            // Fallback for any occurrence: one entry holding only the common properties from
            // CreateBaseEntryFromOcc.
            return new List<BaseReportEntry>() { CreateBaseEntryFromOcc(occ) };
        }

        /// <summary>
        /// Creates report entry from common occurrence (master grouped member)
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>List of report entries</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(IExportableGroupMaster occ)
        {
            // Group masters produce one entry with Visible set to false.
            List<BaseReportEntry> ret = new List<BaseReportEntry>();
            BaseReportEntry re = CreateBaseEntryFromOcc(occ as BaseOccurrence);
            re.Visible = false;

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from OccSingleWire
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>List of report entries</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccSingleWireBase occ)
        {
            // Single wires produce one Wire entry, except shield wires that belong to a shield
            // conductor.
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            // A shield wire with a parent shield conductor is reported through the
            // OccCablesShieldGraphCond overload, so the entry describes the conductor rather than
            // the wire.
            if (occ as OccShieldWire is OccShieldWire shield)
            {
                OccCablesShieldGraphCond shieldGraph = shield.ParentShield;
                if (shieldGraph != null)
                {
                    return CreateRepEntry(shieldGraph);
                }
            }

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            re.Type = ReportType.Wire;

            // The wire's designation strings are stored under the same designation keys that the
            // cable and assembly overloads use.
            re.Properties.Add("P8FullDT", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.FullDt)));
            re.Properties.Add("P8DisplayedDT", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.DisplayedDt)));
            re.Properties.Add("MaterialCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.MaterialCode)));
            // Length and outside diameter are stored as clones of the wire's value holders with
            // the length unit class.
            re.Properties.Add("Length", new Property(Common.UNIT_CLASS.LENGTH, occ.Length_VH.Clone()));
            re.Properties.Add("OutsideDiameter", new Property(Common.UNIT_CLASS.LENGTH, occ.OutsideDiameter.Clone()));

            // CreateBaseEntryFromOcc already adds PartNumber whenever a library entity exists and
            // the occurrence is not a rapid prototype; the wire's library name fills it only when
            // that did not happen.
            if (!re.Properties.ContainsKey("PartNumber") && !occ.RapidPrototype)
            {
                re.Properties.Add("PartNumber", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.LibraryName)));
            }
            // LibVariant likewise comes from the wire only for variant wires that got no variant
            // from the library entity.
            if (!re.Properties.ContainsKey("LibVariant") && occ.IsVariant)
            {
                re.Properties.Add("LibVariant", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.LibraryVariant)));
            }

            // Without a library-based value, free wires report their own manufacturing color
            // holder and all other wires their color code.
            if (!re.Properties.ContainsKey("ManufacturingColor"))
            {
                if (occ.IsFreeWire)
                {
                    re.Properties.Add("ManufacturingColor", new Property(Common.UNIT_CLASS.STRING, occ.ManufacturingColor.Clone()));
                }
                else
                {
                    re.Properties.Add("ManufacturingColor", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.ColorCode)));
                }
            }

            // ColorCode follows the same free-wire rule as ManufacturingColor.
            if (!re.Properties.ContainsKey("ColorCode"))
            {
                if (occ.IsFreeWire)
                {
                    re.Properties.Add("ColorCode", new Property(Common.UNIT_CLASS.STRING, occ.ManufacturingColor.Clone()));
                }
                else
                {
                    re.Properties.Add("ColorCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.ColorCode)));
                }
            }

            // Indexer assignment overwrites earlier values; the major and minor colors become
            // localized names, or empty strings for invalid or all-zero colors.
            re.Properties["DisplayColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLocalizedColorName(occ.Color.Major)));
            re.Properties["DisplayStripeColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLocalizedColorName(occ.Color.Minor)));

            IEnumerable<IOccBundle> parentBundles = occ.GetParentChannels();

            // Bundle names are joined with the export delimiter; bundles B1 and B2 with delimiter
            // ";" give "B1;B2". No key is written when the wire runs in no bundle.
            if (parentBundles != null && parentBundles.Count() > 0)
            {
                re.Properties.Add("ParentBundles", new Property(Common.UNIT_CLASS.STRING,
                   new ValueHolder(string.Join(StudioSettings.Instance.ExportReportValuesDelimiter, parentBundles.Select(o => o.Name)))));
            }

            // Core diameter is stored with the ratio unit class rather than length.
            re.Properties.Add("CoreDiameter", new Property(Common.UNIT_CLASS.RATIO, occ.CoreDiameter.Clone()));

            // get parent cable
            OccCableAH parentCable = occ.ParentOrganizer.GetMasterOccsFirstIs<OccCableAH>(occ) as OccCableAH;
            // A wire mastered by an OccCableAH reports that cable's name, supplier, manufacturer,
            // internal and ERP numbers under the ParentCable keys.
            if (parentCable != null)
            {
                re.Properties.Add("ParentCable", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(parentCable.Name)));
                re.Properties.Add("ParentCableSupplier", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetSupplierName(parentCable))));
                re.Properties.Add("ParentCableSupplierNr", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetSupplierNr(parentCable))));
                re.Properties.Add("ParentCableManufacturer", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetManufacturerName(parentCable))));
                re.Properties.Add("ParentCableManufacturerNr", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetManufacturerNr(parentCable))));
                re.Properties.Add("ParentCableInternalNr", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetInternalNr(parentCable).Name)));
                re.Properties.Add("ParentCableERPNr", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(parentCable.ERPNumber)));
            }

            // The same ParentCable keys are filled from the wire's topmost OccCable when it has
            // one.
            OccCable parent = occ.GetTopCable() as OccCable;
            if (parent != null)
            {
                re.Properties.Add("ParentCable", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(parent.Name)));
                re.Properties.Add("ParentCableSupplier", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetSupplierName(parent))));
                re.Properties.Add("ParentCableSupplierNr", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetSupplierNr(parent))));
                re.Properties.Add("ParentCableManufacturer", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetManufacturerName(parent))));
                re.Properties.Add("ParentCableManufacturerNr", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetManufacturerNr(parent))));
                re.Properties.Add("ParentCableInternalNr", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetInternalNr(parent).Name)));
                re.Properties.Add("ParentCableERPNr", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(parent.ERPNumber)));
            }

            // Imprint, strands and insulation come straight from the wire; insulation is stored as
            // a boolean through Convert.ToBoolean.
            re.Properties.Add("Imprint", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.Imprint)));
            re.Properties.Add("WireStrands", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.Strands)));
            re.Properties.Add("Insulation", new Property(Common.UNIT_CLASS.BOOL, new ValueHolder(Convert.ToBoolean(occ.Insulation))));

            // Names and texts of labels on the wire's path, each joined with the export delimiter
            // by GetLabelNames and GetLabelTexts.
            re.Properties.Add("LabelName", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLabelNames(occ))));
            re.Properties.Add("LabelText", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLabelTexts(occ))));
            re.Properties.Add("SeparationCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.SeparationCode)));
            re.Properties.Add("ElectricClass", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.ElClass)));

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from OccWireEC
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>List of report entries</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccWireEC occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            // EC wires get a Wire entry with fewer keys than single wires: no designations, no
            // part number fallback and no parent cable data.
            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            re.Type = ReportType.Wire;

            re.Properties.Add("MaterialCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.MaterialCode)));
            re.Properties.Add("Length", new Property(Common.UNIT_CLASS.LENGTH, occ.Length_VH.Clone()));
            re.Properties.Add("OutsideDiameter", new Property(Common.UNIT_CLASS.LENGTH, occ.OutsideDiameter.Clone()));
            // ManufacturingColor is overwritten with the wire's own holder, replacing any library
            // value, and the same holder feeds ColorCode.
            re.Properties["ManufacturingColor"] = new Property(Common.UNIT_CLASS.STRING, occ.ManufacturingColor.Clone());
            re.Properties.Add("ColorCode", new Property(Common.UNIT_CLASS.STRING, occ.ManufacturingColor.Clone()));

            re.Properties["DisplayColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLocalizedColorName(occ.Color.Major)));
            re.Properties["DisplayStripeColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLocalizedColorName(occ.Color.Minor)));

            if (!re.Properties.ContainsKey("ManufacturingColor"))
            {
                re.Properties.Add("ManufacturingColor", new Property(Common.UNIT_CLASS.STRING, occ.ManufacturingColor.Clone()));
            }
            re.Properties.Add("CoreDiameter", new Property(Common.UNIT_CLASS.RATIO, occ.CoreDiameter.Clone()));
            re.Properties.Add("Imprint", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.Imprint)));
            re.Properties.Add("WireStrands", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.Strands)));
            re.Properties.Add("Insulation", new Property(Common.UNIT_CLASS.BOOL, new ValueHolder(Convert.ToBoolean(occ.Insulation))));
            // WireTwisted reflects IsTwisted at the moment the report is built.
            re.Properties["WireTwisted"] = new Property(Common.UNIT_CLASS.BOOL, new ValueHolder(occ.IsTwisted()));
            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccConnector occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            // Connectors get the common properties only; overrides can add pin, seal or terminal
            // data.
            BaseReportEntry re = CreateBaseEntryFromOcc(occ);

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from OccSplice
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>List of report entries</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccSplice occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            // Splices are reported like connectors: one entry with the common properties.
            BaseReportEntry re = CreateBaseEntryFromOcc(occ);

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccFuse occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            // Fuses, lights, capacitors and resistors, and their EC counterparts below, follow the
            // same one-entry pattern as connectors.
            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccLight occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccCapacitor occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccResistor occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccSpliceEC occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccLightEC occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccFuseEC occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccCapacitorEC occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccResistorEC occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from pin.
        /// </summary>
        /// <param name="occ">Pin to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(IOccPin occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            // Pins get one entry with the common properties; pin-specific data is added by helpers
            // such as AddNotConnectedPinProperties.
            BaseReportEntry re = CreateBaseEntryFromOcc(occ as BaseOccurrence);

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccTie occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            // Ties count as surface protection and add maximum diameter, width and color.
            re.Type = ReportType.SurfaceProtection;

            re.Properties.Add("MaxDiameter", new Property(Common.UNIT_CLASS.LENGTH, occ.MaxDiameter_VH.Clone()));
            re.Properties.Add("Width", new Property(Common.UNIT_CLASS.LENGTH, occ.Width_VH.Clone()));
            re.Properties.Add("Color", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.Color)));

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccTieEC occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            // Same keys as the OccTie overload for the EC tie.
            re.Type = ReportType.SurfaceProtection;

            re.Properties.Add("MaxDiameter", new Property(Common.UNIT_CLASS.LENGTH, occ.MaxDiameter_VH.Clone()));
            re.Properties.Add("Width", new Property(Common.UNIT_CLASS.LENGTH, occ.Width_VH.Clone()));
            re.Properties.Add("Color", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.Color)));

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccTieFlat occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            // Same keys as the OccTie overload for the flat tie.
            re.Type = ReportType.SurfaceProtection;

            re.Properties.Add("MaxDiameter", new Property(Common.UNIT_CLASS.LENGTH, occ.MaxDiameter_VH.Clone()));
            re.Properties.Add("Width", new Property(Common.UNIT_CLASS.LENGTH, occ.Width_VH.Clone()));
            re.Properties.Add("Color", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.Color)));

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccLabel occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            // Labels count as surface protection, with their text, width and color.
            re.Type = ReportType.SurfaceProtection;

            // Line breaks are replaced by "|" so the text fits one report cell; "line one" and
            // "line two" on separate lines become "line one|line two".
            re.Properties.Add("LabelText", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.LabelText.Replace(Environment.NewLine, "|"))));
            re.Properties.Add("Width", new Property(Common.UNIT_CLASS.LENGTH, occ.Width_VH.Clone()));
            re.Properties.Add("Color", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.Color)));

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccLabelFlat occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            re.Type = ReportType.SurfaceProtection;

            // Flat label text is stored as it is, line breaks included.
            re.Properties.Add("LabelText", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.LabelText)));
            re.Properties.Add("Width", new Property(Common.UNIT_CLASS.LENGTH, occ.Width_VH.Clone()));
            re.Properties.Add("Color", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.Color)));

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccLabelEC occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            re.Type = ReportType.SurfaceProtection;

            // EC labels report only their text besides the common properties.
            re.Properties.Add("LabelText", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.LabelText)));

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccFlatCable occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            // Flat cables produce a Cable entry with designations, function text, produced length
            // and labels.
            re.Type = ReportType.Cable;

            re.Properties.Add("P8FullDT", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.FullDt)));
            re.Properties.Add("P8DisplayedDT", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.DisplayedDt)));
            // GetCurrent reads the current value of the function text.
            re.Properties.Add("P8FunctionText", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.FunctionText.GetCurrent())));
            re.Properties.Add("CableName", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
            // Cables report ProducedLength rather than Length_VH.
            re.Properties.Add("Length", new Property(Common.UNIT_CLASS.LENGTH, occ.ProducedLength.Clone()));
            // FixedLength tells whether the cable's library entity defines a fixed length; see
            // EvaluateFixedLength.
            re.Properties.Add("FixedLength", CreateFixedLengthProperty(occ));
            re.Properties.Add("LabelName", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLabelNames(occ))));
            re.Properties.Add("LabelText", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLabelTexts(occ))));
            re.Properties.Add("SeparationCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.SeparationCode)));
            re.Properties.Add("ElectricClass", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.ElClass)));
            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccFlatCableEC occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            re.Type = ReportType.Cable;

            // EC flat cables report a subset: name, produced length, fixed length and labels.
            re.Properties.Add("CableName", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
            re.Properties.Add("Length", new Property(Common.UNIT_CLASS.LENGTH, occ.ProducedLength.Clone()));
            re.Properties.Add("FixedLength", CreateFixedLengthProperty(occ));
            re.Properties.Add("LabelName", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLabelNames(occ))));
            re.Properties.Add("LabelText", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLabelTexts(occ))));

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccCableForked occ)
        {
            // Forked cables share the OccCable builder.
            return CreateRepEntryCable(occ);
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccCableForkedEC occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            // EC forked cables add outside diameter but no labels or insulator data.
            re.Type = ReportType.Cable;

            re.Properties.Add("CableName", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
            re.Properties.Add("Length", new Property(Common.UNIT_CLASS.LENGTH, occ.ProducedLength.Clone()));
            re.Properties.Add("FixedLength", CreateFixedLengthProperty(occ));
            re.Properties.Add("OutsideDiameter", new Property(Common.UNIT_CLASS.LENGTH, occ.OutsideDiameter.Clone()));

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccCable occ)
        {
            return CreateRepEntryCable(occ);
        }

        /// <summary>
        /// Creates report entry from OccCable
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>List of report entries</returns>
        private List<BaseReportEntry> CreateRepEntryCable(OccCable occ)
        {
            // Shared builder for OccCable and OccCableForked; colors, imprint, material and labels
            // come from the cable's outermost insulator rather than the cable itself.
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            re.Type = ReportType.Cable;

            re.Properties.Add("P8FullDT", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.FullDt)));
            re.Properties.Add("P8DisplayedDT", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.DisplayedDt)));
            re.Properties.Add("P8FunctionText", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.FunctionText.GetCurrent())));
            re.Properties.Add("CableName", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
            re.Properties.Add("Length", new Property(Common.UNIT_CLASS.LENGTH, occ.ProducedLength.Clone()));
            re.Properties.Add("FixedLength", CreateFixedLengthProperty(occ));
            re.Properties.Add("OutsideDiameter", new Property(Common.UNIT_CLASS.LENGTH, occ.OutsideDiameter.Clone()));

            IEnumerable<IOccBundle> parentBundles = occ.GetParentChannels();

            // Bundle names joined with the export delimiter, as for single wires.
            if (parentBundles != null && parentBundles.Count() > 0)
            {
                re.Properties.Add("ParentBundles", new Property(Common.UNIT_CLASS.STRING,
                    new ValueHolder(string.Join(StudioSettings.Instance.ExportReportValuesDelimiter, parentBundles.Select(o => o.Name)))));
            }

            // Without a top insulator graph, ColorCode, Imprint, MaterialCode, LabelName,
            // LabelText and the display colors are absent from the entry.
            OccCablesInsulatorGraph insulator = occ.GetTopInsulator() as OccCablesInsulatorGraph;

            if (insulator != null)
            {
                // Indexer assignment, so the insulator's color replaces any ManufacturingColor
                // that CreateBaseEntryFromOcc added from the library.
                re.Properties["ManufacturingColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(insulator.ColorCode));
                re.Properties.Add("ColorCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(insulator.ColorCode)));
                re.Properties.Add("Imprint", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(insulator.Imprint)));
                re.Properties.Add("MaterialCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(insulator.MaterialCode)));
                re.Properties.Add("LabelName", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLabelNames(insulator))));
                re.Properties.Add("LabelText", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLabelTexts(insulator))));

                re.Properties["DisplayColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLocalizedColorName(insulator.Color.Major)));
                re.Properties["DisplayStripeColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLocalizedColorName(insulator.Color.Minor)));
            }

            // Separation code and electric class are always taken from the cable itself.
            re.Properties.Add("SeparationCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.SeparationCode)));
            re.Properties.Add("ElectricClass", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.ElClass)));

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccCableAH occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            // Cables of this kind report Length_VH instead of ProducedLength.
            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            re.Type = ReportType.Cable;

            re.Properties.Add("CableName", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
            re.Properties.Add("Length", new Property(Common.UNIT_CLASS.LENGTH, occ.Length_VH.Clone()));
            re.Properties.Add("FixedLength", CreateFixedLengthProperty(occ));
            re.Properties.Add("OutsideDiameter", new Property(Common.UNIT_CLASS.LENGTH, occ.OutsideDiameter.Clone()));

            // GetTopInsulator returns a library entity here rather than an occurrence; its color,
            // imprint and material are used, and those keys are missing when it returns null.
            CableEntInsulator libEntity = occ.GetTopInsulator();

            if (libEntity != null)
            {
                re.Properties["ManufacturingColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(libEntity.ColorCode));
                re.Properties.Add("ColorCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(libEntity.ColorCode)));
                re.Properties.Add("Imprint", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(libEntity.Imprint)));
                re.Properties.Add("MaterialCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(libEntity.MaterialCode)));
            }

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccCablesInsulator occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            // Insulators are cable sub-parts; PartNumber falls back to the library name as for
            // wires.
            re.Type = ReportType.CableSubPart;

            if (!re.Properties.ContainsKey("PartNumber") && !occ.RapidPrototype)
            {
                re.Properties.Add("PartNumber", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.LibraryName)));
            }

            re.Properties.Add("MaterialCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.MaterialCode)));
            re.Properties.Add("Length", new Property(Common.UNIT_CLASS.LENGTH, occ.Length_VH.Clone()));
            // ManufacturingColor is overwritten with the insulator's color code, which also fills
            // ColorCode.
            re.Properties["ManufacturingColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.ColorCode));
            re.Properties.Add("ColorCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.ColorCode)));
            re.Properties.Add("Thickness", new Property(Common.UNIT_CLASS.LENGTH, occ.Thickness.Clone()));

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccCablesInsulatorGraph occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            // The graph insulator adds outside diameter and localized major and minor colors to
            // the insulator keys.
            re.Type = ReportType.CableSubPart;

            if (!re.Properties.ContainsKey("PartNumber") && !occ.RapidPrototype)
            {
                re.Properties.Add("PartNumber", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.LibraryName)));
            }

            re.Properties.Add("MaterialCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.MaterialCode)));
            re.Properties.Add("Length", new Property(Common.UNIT_CLASS.LENGTH, occ.Length_VH.Clone()));
            re.Properties["ManufacturingColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.ColorCode));
            re.Properties.Add("ColorCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.ColorCode)));
            re.Properties.Add("Thickness", new Property(Common.UNIT_CLASS.LENGTH, occ.Thickness.Clone()));
            re.Properties.Add("OutsideDiameter", new Property(Common.UNIT_CLASS.LENGTH, occ.OutsideDiameter.Clone()));

            re.Properties["DisplayColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLocalizedColorName(occ.Color.Major)));
            re.Properties["DisplayStripeColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLocalizedColorName(occ.Color.Minor)));

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccCablesShield occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            // Shields are cable sub-parts with material, length and color code.
            re.Type = ReportType.CableSubPart;

            if (!re.Properties.ContainsKey("PartNumber") && !occ.RapidPrototype)
            {
                re.Properties.Add("PartNumber", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.LibraryName)));
            }

            re.Properties.Add("MaterialCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.MaterialCode)));
            re.Properties.Add("Length", new Property(Common.UNIT_CLASS.LENGTH, occ.Length_VH.Clone()));
            re.Properties["ManufacturingColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.ColorCode));
            re.Properties.Add("ColorCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.ColorCode)));

            // The shield's Color is passed whole, so only DisplayColor is set and no stripe color.
            re.Properties["DisplayColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLocalizedColorName(occ.Color)));

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccCablesShieldGraph occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            // Same as the OccCablesShield overload plus outside diameter and both display colors.
            re.Type = ReportType.CableSubPart;

            if (!re.Properties.ContainsKey("PartNumber") && !occ.RapidPrototype)
            {
                re.Properties.Add("PartNumber", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.LibraryName)));
            }

            re.Properties.Add("MaterialCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.MaterialCode)));
            re.Properties.Add("Length", new Property(Common.UNIT_CLASS.LENGTH, occ.Length_VH.Clone()));
            re.Properties["ManufacturingColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.ColorCode));
            re.Properties.Add("ColorCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.ColorCode)));
            re.Properties.Add("OutsideDiameter", new Property(Common.UNIT_CLASS.LENGTH, occ.OutsideDiameter.Clone()));
            re.Properties["DisplayColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLocalizedColorName(occ.Color.Major)));
            re.Properties["DisplayStripeColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLocalizedColorName(occ.Color.Minor)));
            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccCablesShieldGraphCond occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            // Shield conductors are reported as Wire entries, like the shield wires that the
            // single-wire overload redirects here.
            re.Type = ReportType.Wire;
            if (!re.Properties.ContainsKey("PartNumber") && !occ.RapidPrototype)
            {
                re.Properties.Add("PartNumber", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.LibraryName)));
            }

            re.Properties.Add("P8FullDT", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.FullDt)));
            re.Properties.Add("P8DisplayedDT", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.DisplayedDt)));
            re.Properties.Add("MaterialCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.MaterialCode)));
            re.Properties.Add("Length", new Property(Common.UNIT_CLASS.LENGTH, occ.Length_VH.Clone()));
            re.Properties.Add("OutsideDiameter", new Property(Common.UNIT_CLASS.LENGTH, occ.OutsideDiameter.Clone()));
            re.Properties["ManufacturingColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.ColorCode));
            re.Properties.Add("ColorCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.ColorCode)));
            re.Properties.Add("CoreDiameter", new Property(Common.UNIT_CLASS.RATIO, occ.CoreDiameter.Clone()));
            // Only the major color is reported; no stripe color is written.
            re.Properties["DisplayColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLocalizedColorName(occ.Color.Major)));

            // Labels are read from the conductor's shield wire and are absent when it has none.
            OccShieldWire shieldWire = occ.ShieldWire;

            if (shieldWire != null)
            {
                re.Properties.Add("LabelName", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLabelNames(shieldWire))));
                re.Properties.Add("LabelText", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLabelTexts(shieldWire))));
            }

            // Parent cable data from the topmost OccCable, using the same keys as the single-wire
            // overload.
            OccCable parent = occ.GetTopCable() as OccCable;
            if (parent != null)
            {
                re.Properties.Add("ParentCable", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(parent.Name)));
                re.Properties.Add("ParentCableSupplier", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetSupplierName(parent))));
                re.Properties.Add("ParentCableSupplierNr", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetSupplierNr(parent))));
                re.Properties.Add("ParentCableManufacturer", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetManufacturerName(parent))));
                re.Properties.Add("ParentCableManufacturerNr", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetManufacturerNr(parent))));
                re.Properties.Add("ParentCableInternalNr", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetInternalNr(parent).Name)));
                re.Properties.Add("ParentCableERPNr", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(parent.ERPNumber)));
            }
            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates a report entry from a virutal wire.
        /// </summary>
        /// <param name="occ">Occurrence to report.</param>
        /// <returns>List of report entries.</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccVirtualWire occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            // Virtual wires produce a Wire entry with designations, dimensions, colors, part data,
            // parent cable and labels.
            re.Type = ReportType.Wire;

            re.Properties.Add("P8FullDT", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.FullDt)));
            re.Properties.Add("P8DisplayedDT", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.DisplayedDt)));
            re.Properties.Add("MaterialCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.MaterialCode)));
            re.Properties.Add("Length", new Property(Common.UNIT_CLASS.LENGTH, occ.Length_VH.Clone()));
            // Both diameters are cloned as whole properties, so they keep their own unit class.
            re.Properties.Add("CoreDiameter", occ.CoreDiameterProperty.Clone());
            re.Properties.Add("OutsideDiameter", occ.OutsideDiameterProperty.Clone());
            re.Properties["DisplayColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLocalizedColorName(occ.Color.Major)));
            re.Properties["DisplayStripeColor"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLocalizedColorName(occ.Color.Minor)));
            re.Properties.Add("ColorCode", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.ColorCode)));

            // ManufacturingColor falls back to the color code when no library value was added.
            if (!re.Properties.ContainsKey("ManufacturingColor"))
            {
                re.Properties.Add("ManufacturingColor", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.ColorCode)));
            }

            if (!re.Properties.ContainsKey("PartNumber") && !occ.RapidPrototype)
            {
                re.Properties.Add("PartNumber", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.LibraryName)));
            }

            if (!re.Properties.ContainsKey("LibVariant") && occ.IsVariant)
            {
                re.Properties.Add("LibVariant", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.LibraryVariant)));
            }

            // The parent cable is found through the static OccCablesSubpart.GetTopCable, and its
            // commercial data is read through BaseOccurrence.
            IOccCable topCable = OccCablesSubpart.GetTopCable(occ);

            if (topCable != null)
            {
                re.Properties.Add("ParentCable", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(topCable.Name)));
                re.Properties.Add("ParentCableSupplier", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetSupplierName(topCable as BaseOccurrence))));
                re.Properties.Add("ParentCableSupplierNr", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetSupplierNr(topCable as BaseOccurrence))));
                re.Properties.Add("ParentCableManufacturer", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetManufacturerName(topCable as BaseOccurrence))));
                re.Properties.Add("ParentCableManufacturerNr", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetManufacturerNr(topCable as BaseOccurrence))));
                re.Properties.Add("ParentCableInternalNr", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetInternalNr(topCable as BaseOccurrence).Name)));
                re.Properties.Add("ParentCableERPNr", new Property(Common.UNIT_CLASS.STRING, new ValueHolder((topCable as BaseOccurrence).ERPNumber)));
            }

            re.Properties.Add("LabelName", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLabelNames(occ))));
            re.Properties.Add("LabelText", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetLabelTexts(occ))));
            re.Properties.Add("Imprint", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.Imprint)));
            // WireTwisted reflects IsTwisted when the report is built.
            re.Properties["WireTwisted"] = new Property(Common.UNIT_CLASS.BOOL, new ValueHolder(occ.IsTwisted()));
            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Calculates rounded length of cable based on user project settings
        /// </summary>
        /// <param name="vh">Input value</param>
        /// <returns></returns>
        protected Property GetRoundedLengthProperty(ValueHolder vh)
        {
            // With a current project that has settings, the value is cast to float and rounded by
            // Utils.RoundLengthProperty according to those settings.
            if(FlexProject.CurrentProject != null && FlexProject.CurrentProject.Settings != null)
            {
                return QUADATO.Harness.Core.Utils.Utils.RoundLengthProperty((float)vh.NumVal, FlexProject.CurrentProject.Settings);
            }

            // Without project settings the given holder itself is wrapped, unrounded, in a length
            // property.
            return new Property(Common.UNIT_CLASS.LENGTH, vh);
        }

        /// <summary>
        /// Finds out whether occ has defined length i.e. set manually
        /// </summary>
        /// <param name="occ"></param>
        /// <returns></returns>
        protected bool EvaluateFixedLength(BaseOccurrence occ)
        {
            // True only when the library entity is a CableBase whose FixedLength has a value
            // holder that is not empty; any other case, including a missing entity, gives false.
            CableBase cable = occ.GetLibEntity() as CableBase;
            if (cable != null)
            {
                return cable.FixedLength?.ValueHolder != null && cable.FixedLength.ValueHolder.IsValueEmpty() == false;
            }

            return false;

        }

        /// <summary>
        /// Creates fixed length property that represents IsFixedLength property from Cable entity
        /// </summary>
        /// <param name="occ"></param>
        /// <returns></returns>
        protected Property CreateFixedLengthProperty(BaseOccurrence occ)
        {
            bool fixedLength = EvaluateFixedLength(occ);
            
            // Stored as a boolean property under the FixedLength key by the cable overloads.
            return new Property(UNIT_CLASS.BOOL, new ValueHolder(fixedLength));
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">The occurrence which will be reported.</param>
        /// <returns></returns>
        private List<BaseReportEntry> CreateRepEntryLP(BaseOccurrence occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            // Leading parts, grommets and clips share this LeadingPart entry with only the common
            // properties.
            re.Type = ReportType.LeadingPart;

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">The occurrence which will be reported.</param>
        /// <returns></returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccLeadingPart occ)
        {
            return CreateRepEntryLP(occ);
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">The occurrence which will be reported.</param>
        /// <returns></returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccLeadingPartEC occ)
        {
            return CreateRepEntryLP(occ);
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">The occurrence which will be reported.</param>
        /// <returns></returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccGrommetEC occ)
        {
            return CreateRepEntryLP(occ);
        }

        /// <summary>
        /// Creates report entry from occurrence.
        /// </summary>
        /// <param name="occ">The occurrence which will be reported.</param>
        /// <returns></returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccClipEC occ)
        {
            return CreateRepEntryLP(occ);
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        private List<BaseReportEntry> CreateRepEntrySurfProtectionBase(IOccDesignerSurfaceProtection occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            // Shared surface protection builder: it returns exactly one entry carrying Length and
            // PG_Color, which the overloads below extend.
            BaseReportEntry re = CreateBaseEntryFromOcc(occ as BaseOccurrence);
            re.Type = ReportType.SurfaceProtection;

            re.Properties.Add("Length", new Property(Common.UNIT_CLASS.LENGTH, occ.Length_VH.Clone()));
            re.Properties.Add("Color", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(occ.PG_Color)));

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccSurfaceProtection occ)
        {
            return CreateRepEntrySurfProtectionBase(occ);
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccSurfaceProtectionEC occ)
        {
            return CreateRepEntrySurfProtectionBase(occ);
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccLoom occ)
        {
            // create base entry
            List<BaseReportEntry> reps = CreateRepEntrySurfProtectionBase(occ);
            // The shared builder returns one entry, so re becomes that entry before the
            // loom-specific keys are added.
            BaseReportEntry re = null;

            if (reps.Count == 1)
            {
                re = reps[0];
            }

            // specific properties
            re.Properties.Add("MaxDiameter", occ.MaxDiameter.Clone());
            // Maximum diameter and thickness are cloned as whole properties.
            re.Properties.Add("Thickness", occ.Thickness.Clone());

            return reps;
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccLoomEC occ)
        {
            // create base entry
            List<BaseReportEntry> reps = CreateRepEntrySurfProtectionBase(occ);
            BaseReportEntry re = null;

            if (reps.Count == 1)
            {
                re = reps[0];
            }

            // specific properties
            re.Properties.Add("MaxDiameter", occ.MaxDiameter.Clone());
            re.Properties.Add("Thickness", occ.Thickness.Clone());

            return reps;
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccWrapTape occ)
        {
            // create base entry
            List<BaseReportEntry> reps = CreateRepEntrySurfProtectionBase(occ);
            BaseReportEntry re = null;

            if (reps.Count == 1)
            {
                re = reps[0];
            }

            // Wrap tape adds width and thickness as whole properties.
            re.Properties.Add("Width", occ.Width.Clone());
            re.Properties.Add("Thickness", occ.Thickness.Clone());
            // Overlap is stored both as a length and as a percent ratio.
            re.Properties.Add("OverlapLength", new Property(Common.UNIT_CLASS.LENGTH, occ.OverlapL_VH.Clone()));
            re.Properties.Add("OverlapRatio", new Property(Common.UNIT_CLASS.PERCENT, occ.OverlapP_VH.Clone()));

            return reps;
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccWrapTapeEC occ)
        {
            // create base entry
            List<BaseReportEntry> reps = CreateRepEntrySurfProtectionBase(occ);
            BaseReportEntry re = null;

            if (reps.Count == 1)
            {
                re = reps[0];
            }

            re.Properties.Add("Width", occ.Width.Clone());
            re.Properties.Add("Thickness", occ.Thickness.Clone());
            re.Properties.Add("OverlapLength", new Property(Common.UNIT_CLASS.LENGTH, occ.OverlapL_VH.Clone()));
            re.Properties.Add("OverlapRatio", new Property(Common.UNIT_CLASS.PERCENT, occ.OverlapP_VH.Clone()));

            return reps;
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccFlexTubing occ)
        {
            // create base entry
            List<BaseReportEntry> reps = CreateRepEntrySurfProtectionBase(occ);
            // The maximum fill ratio is stored as a percent under the key "FillRation".
            if (reps != null && reps.Count > 0)
            {
                reps[0].Properties.Add("FillRation", new Property(Common.UNIT_CLASS.PERCENT, occ.FillRatioMax_VH.Clone()));
            }

            return reps;
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccFlexTubingEC occ)
        {
            // create base entry
            List<BaseReportEntry> reps = CreateRepEntrySurfProtectionBase(occ);
            if (reps != null && reps.Count > 0)
            {
                reps[0].Properties.Add("FillRation", new Property(Common.UNIT_CLASS.PERCENT, occ.FillRatioMax_VH.Clone()));
            }

            return reps;
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccBraidedSleeve occ)
        {
            // create base entry
            List<BaseReportEntry> reps = CreateRepEntrySurfProtectionBase(occ);
            if (reps != null && reps.Count > 0)
            {
                BaseReportEntry re = reps[0];

                // Braided sleeves add diameter interval, density, crossing angle and length
                // correction.
                re.Properties.Add("DiameterInterval", new Property(Common.UNIT_CLASS.LENGTH, occ.DiameterInterval.Clone()));
                re.Properties.Add("Density", new Property(Common.UNIT_CLASS.PERCENT, occ.Density.Clone()));
                re.Properties.Add("Crossing", new Property(Common.UNIT_CLASS.ANGLE, occ.Crossing.Clone()));
                re.Properties.Add("LengthCorrection", new Property(Common.UNIT_CLASS.PERCENT, occ.LengthCorrection.Clone()));
                // ToOrder is the length plus GetLengthCorrection, in the current length unit; a
                // length of 1000 with a correction of 50 gives 1050.
                re.Properties.Add("ToOrder", new Property(Common.UNIT_CLASS.LENGTH, new ValueHolder(occ.Length_VH.NumVal + occ.GetLengthCorrection(), QUADATO.Harness.Core.Settings.Settings.GetUnits().Length)));
            }

            return reps;
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccBraidedSleeveEC occ)
        {
            // create base entry
            List<BaseReportEntry> reps = CreateRepEntrySurfProtectionBase(occ);
            if (reps != null && reps.Count > 0)
            {
                BaseReportEntry re = reps[0];

                // The EC braided sleeve reports the same values without ToOrder.
                re.Properties.Add("DiameterInterval", new Property(Common.UNIT_CLASS.LENGTH, occ.DiameterInterval.Clone()));
                re.Properties.Add("Density", new Property(Common.UNIT_CLASS.PERCENT, occ.Density.Clone()));
                re.Properties.Add("Crossing", new Property(Common.UNIT_CLASS.ANGLE, occ.Crossing.Clone()));
                re.Properties.Add("LengthCorrection", new Property(Common.UNIT_CLASS.PERCENT, occ.LengthCorrection.Clone()));
            }

            return reps;
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccShrinkTubing occ)
        {
            // create base entry
            List<BaseReportEntry> reps = CreateRepEntrySurfProtectionBase(occ);
            if (reps != null && reps.Count > 0)
            {
                BaseReportEntry re = reps[0];

                // Shrink tubing reports the diameter before shrinking as Diameter next to the
                // shrink diameter.
                re.Properties.Add("Diameter", new Property(Common.UNIT_CLASS.LENGTH, occ.BeforeShrink.Clone()));
                re.Properties.Add("ShrinkDiameter", new Property(Common.UNIT_CLASS.LENGTH, occ.ShrinkDiameter.Clone()));
                re.Properties.Add("LengthCorrection", new Property(Common.UNIT_CLASS.PERCENT, occ.LengthCorrection.Clone()));
                // ToOrder is computed as for braided sleeves.
                re.Properties.Add("ToOrder", new Property(Common.UNIT_CLASS.LENGTH, new ValueHolder(occ.Length_VH.NumVal + occ.GetLengthCorrection(), QUADATO.Harness.Core.Settings.Settings.GetUnits().Length)));
            }

            return reps;
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(OccShrinkTubingEC occ)
        {
            // create base entry
            List<BaseReportEntry> reps = CreateRepEntrySurfProtectionBase(occ);
            if (reps != null && reps.Count > 0)
            {
                BaseReportEntry re = reps[0];

                // The EC shrink tubing reports the same values without ToOrder.
                re.Properties.Add("Diameter", new Property(Common.UNIT_CLASS.LENGTH, occ.BeforeShrink.Clone()));
                re.Properties.Add("ShrinkDiameter", new Property(Common.UNIT_CLASS.LENGTH, occ.ShrinkDiameter.Clone()));
                re.Properties.Add("LengthCorrection", new Property(Common.UNIT_CLASS.PERCENT, occ.LengthCorrection.Clone()));
            }

            return reps;
        }

        /// <summary>
        /// Creates report entry
        /// </summary>
        /// <param name="occ">Occ object reported</param>
        /// <returns>Report entry</returns>
        protected virtual List<BaseReportEntry> CreateRepEntry(BaseAssemblyOcc occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();

            BaseReportEntry re = CreateBaseEntryFromOcc(occ);
            // Assemblies produce an Assembly entry with name, designations and function text.
            re.Type = ReportType.Assembly;

            re.Properties.Add("AssemblyName", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
            re.Properties.Add("P8FullDT", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.FullDt)));
            re.Properties.Add("P8DisplayedDT", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.DisplayedDt)));
            re.Properties.Add("P8FunctionText", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.FunctionText.GetCurrent())));

            ret.Add(re);

            return ret;
        }

        /// <summary>
        /// Calculates length non convered with shield
        /// </summary>
        /// <param name="pinFrom"></param>
        /// <param name="wire"></param>
        /// <param name="untwistedOnly">whether twisted parts shouldn't be taken into account</param>
        /// <param name="direction">queried direction</param>
        /// <returns></returns>
        protected float GetNonCoveredShieldLength(IOccPin pinFrom, IOccWire wire, bool untwistedOnly, DirectionEnum direction)
        {
            OccCablesShieldGraphCond shieldCond;
            // For a shield conductor the result is the uncovered length of its shield wire plus
            // the shield section on the queried side; any other wire goes straight to
            // GetNonCoveredWireLength.
            if ((shieldCond = wire as OccCablesShieldGraphCond) != null)
            {
                float lengthWire = GetNonCoveredWireLength(pinFrom, shieldCond.ShieldWire, untwistedOnly);
                string point1ID = string.Empty;
                string point2ID = string.Empty;

                // Right measures between InnerPoint2 and OuterPoint2 and Left between InnerPoint1
                // and OuterPoint1; any other direction leaves both IDs empty.
                switch (direction)
                {
                    case DirectionEnum.Right:
                        {
                            point1ID = shieldCond.InnerPoint2.ID;
                            point2ID = shieldCond.OuterPoint2.ID;
                            break;
                        }
                    case DirectionEnum.Left:
                        {
                            point1ID = shieldCond.InnerPoint1.ID;
                            point2ID = shieldCond.OuterPoint1.ID;
                            break;
                        }
                    default:
                        break;
                }
                
                float lengthShield = shieldCond.GetLengthBetweenControlPointsReal(point1ID, point2ID);

                // Example: 12 on the shield wire plus 8 on the shield section gives 20.
                return lengthWire + lengthShield;
            }
            else
            {
                return GetNonCoveredWireLength(pinFrom, wire, untwistedOnly);
            }
        }

        /// <summary>
        /// Calculates length non convered with shield
        /// </summary>
        /// <param name="pinFrom"></param>
        /// <param name="wire"></param>
        /// <param name="untwistedOnly">whether twisted parts shouldn't be taken into account</param>
        /// <returns></returns>
        protected float GetNonCoveredWireLength(IOccPin pinFrom, IOccWire wire, bool untwistedOnly)
        {
            // Single wires are measured along their control path and virtual wires through their
            // node's strip length; any other wire type returns 0.
            OccSingleWireBase single = wire as OccSingleWireBase;
            OccVirtualWire virt = wire as OccVirtualWire;
            float length = 0;

            if (single != null)
            {
                // USE START/END to calculate not covered length of single wire
                // get nodes
                BaseOccurrence firstNode = null;
                List<BaseOccurrence> nodes = new List<BaseOccurrence>();
                OccControlPoint nodePin;

                // Control point IDs are resolved to occurrences in path order, so nodes[0] is the
                // path start and the last item its end.
                foreach (string id in single.GetAllControlPoints())
                {
                    nodes.Add(SelfControler<BaseOccurrence>.FindInstance(id));
                }

                // A path without control points has no measurable length.
                if (nodes.Count == 0)
                {
                    return 0;
                }
                else
                {
                    // get fitting node
                    firstNode = nodes[0];

                    // A virtual pin is replaced by its meta pin, since only control points lie on
                    // the wire's path.
                    nodePin = pinFrom as OccControlPoint;

                    if (pinFrom is OccVirtualPin)
                    {
                        nodePin = pinFrom.MetaPin as OccControlPoint;
                    }

                    // get right node for calculation
                    if (single.ParentOrganizer.GetMasterOccsIs<OccCableAH>(wire as BaseOccurrence).Any())
                    {
                        // Inside an OccCableAH, measuring runs from the pin to the first oriented
                        // control point that a cable AH masters: scanning forward when the pin is
                        // the first path node, otherwise backward from the second-to-last node. If
                        // none matches, firstNode stays at the last node scanned.
                        if (firstNode == pinFrom)
                        {
                            for (int i = 1; i < nodes.Count; i++)
                            {
                                firstNode = nodes[i];
                                if (firstNode is OccOrientedControlPoint && single.ParentOrganizer.GetMasterOccsFirstIs<OccCableAH>(firstNode) != null)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int i = nodes.Count - 2; i >= 0; i--)
                            {
                                firstNode = nodes[i];
                                if (firstNode is OccOrientedControlPoint && single.ParentOrganizer.GetMasterOccsFirstIs<OccCableAH>(firstNode) != null)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else if (wire.OuterPoint1 == nodePin)
                    {
                        // Outside a cable AH, the inner point on the pin's side is used:
                        // InnerPoint1 when the pin is OuterPoint1, otherwise InnerPoint2.
                        firstNode = wire.InnerPoint1;
                    }
                    else
                    {
                        firstNode = wire.InnerPoint2;
                    }

                    // With no inner point on that side the pin itself becomes the start node.
                    if (firstNode == null)
                    {
                        firstNode = nodePin;
                    }
                }

                if (firstNode != null)
                {
                    // Measured along the wire when both points lie on it; a splice pin counts even
                    // when it is not one of this wire's control points.
                    if (nodePin != null && single.HasControlPoint(firstNode.ID) && (single.HasControlPoint(nodePin.ID) || nodePin is OccSplice))
                    {
                        length = single.GetLengthBetweenControlPointsReal(firstNode.ID, nodePin.ID);
                    }
                    else
                    {
                        // Otherwise only dependent wires get a length, read from the pin's node in
                        // the parent subpart: untwisted length inside a twist graph, strip length
                        // elsewhere.
                        length = 0;

                        if (!wire.Independent && nodePin != null)
                        {
                            OccCablesSubpartGraph parentSubpartGraph = wire.GetParentEntity() as OccCablesSubpartGraph;

                            OccNode node = OccNode.GetNode(parentSubpartGraph, nodePin);

                            if (node != null)
                            {
                                if (parentSubpartGraph is OccCablesTwistGraph)
                                {
                                    length = (float)node.UntwistedLength.NumVal;
                                }
                                else
                                {
                                    length = (float)node.StripLength.NumVal;
                                }
                            }
                        }
                    }

                    // Unless only the untwisted length is asked for, the part inside an enclosing
                    // twist is added.
                    if (!untwistedOnly && nodePin != null)
                    {
                        IOccCablesSubpart nextTwist = single.GetParentEntity();
                        if (nextTwist is OccCablesTwistGraph)
                        {
                            OccControlPath twistedPath = nextTwist as OccControlPath;

                            // previous untwisted occurrence
                            var prevUntwist = OccCablesSubpartGraph.GetMatchingOuterPoint(nextTwist, firstNode as OccControlPoint);
                            // next untwisted occurrence
                            var nextUntwist = OccCablesSubpartGraph.GetMatchingInnerPoint(nextTwist, firstNode as OccControlPoint);

                            // Stays 0 when neither case below applies.
                            float lengthInTwist = 0;

                            // The same outer and inner point means the measurement starts at a
                            // twist end; the twisted part is then the non-twisted ancestor's strip
                            // length minus the twist layer's untwisted length, so 30 and 10 add
                            // 20.
                            if (prevUntwist == nextUntwist && prevUntwist != null)
                            {
                                // start/end of twist
                                var untwist = FindNonTwistedParent(nextTwist);

                                if (untwist != null)
                                {
                                    var nodeUntwisted = OccNode.GetNode(untwist as OccControlPath, nodePin);
                                    var nodeUntWueLayer = OccNode.GetNode(nextTwist as OccControlPath, nodePin);

                                    if (nodeUntwisted != null && nodeUntWueLayer != null)
                                    {
                                        lengthInTwist = (float)(nodeUntwisted.StripLength.NumVal - nodeUntWueLayer.UntwistedLength.NumVal);
                                    }
                                }
                            }
                            else if (prevUntwist != null && nextUntwist != null)
                            {
                                // Otherwise the twisted part is the path length between the two
                                // points plus the connection length at the outer one.
                                lengthInTwist = twistedPath.GetLengthBetweenControlPointsReal(prevUntwist.ID, nextUntwist.ID)
                                    + twistedPath.GetConnectionLengthOnPoint(prevUntwist);
                            }

                            length = length + lengthInTwist;
                        }
                    }
                }
            }
            else if (virt != null)
            {
                // put virtual pin in
                OccSuperPin superPin = null;

                // A virtual pin is mapped to its super pin; a super pin passed in directly is used
                // as is.
                OccVirtualPin vPin;
                if ((vPin = pinFrom as OccVirtualPin) != null)
                {
                    superPin = vPin.SuperPin;
                }
                else
                {
                    superPin = pinFrom as OccSuperPin;
                }
                // get full length of virtual wire
                if (superPin != null)
                {
                    // The length comes from the super pin's node in the cable subpart that masters
                    // the virtual wire; any missing link leaves 0.
                    OccCablesSubpart parentCable = virt.ParentOrganizer.GetMasterOccsFirstIs<OccCablesSubpart>(virt) as OccCablesSubpart;

                    OccNode virtNode = null;

                    if (parentCable != null)
                    {
                        virtNode = parentCable.GetNode(superPin);
                    }

                    if (virtNode != null)
                    {
                        length = (float)virtNode.StripLength.NumVal;
                    }
                }
            }

            return length;
        }
        /// <summary>
        /// Climbs GetParentEntity through nested twist graphs and returns the first ancestor that
        /// is not a twist graph, or null; a twist inside a twist inside a shield returns the
        /// shield.
        /// </summary>
        private IOccCablesSubpart FindNonTwistedParent(IOccCablesSubpart twist) 
        {
            IOccCablesSubpart parent = twist.GetParentEntity();
            return parent is OccCablesTwistGraph ? FindNonTwistedParent(parent) : parent;
        }

        /// <summary>
        /// Creates about basic attributes and return the value
        /// </summary>
        /// <param name="occ">The occ.</param>
        /// <returns></returns>
        protected BaseReportEntry CreateBaseEntryFromOcc(BaseOccurrence occ)
        {
            // Each entry carries _report, so CreateReport or ParentReport must have set it; ID,
            // organizer ID, type and library ID and version are fixed at construction.
            BaseReportEntry re = new BaseReportEntry(_report, occ, occ.ID, occ.GetParentOrganizer().ID,
                occ.Type, occ.LibID, occ.LibVersion);

            // Variant, project and document names come from the occurrence's organizer.
            re.Properties.Add("Variant", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.ParentOrganizer.Variant.Name)));
            re.Properties.Add("Project", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.ParentOrganizer.Project.Name)));
            re.Properties.Add("Document", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.ParentOrganizer.Name)));
            // The occurrence type is localized from LRS section "Studio", with the key from
            // GetOccurrenceName as fallback text.
            re.Properties.Add("OccType", new Property(UNIT_CLASS.STRING, new ValueHolder(Singleton<LRS>.Instance["Studio", GetOccurrenceName(occ), GetOccurrenceName(occ)])));
            // The raw ID and, below, the same ID encoded by GuidUtils as a base64 string.
            re.Properties.Add("OccID", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.ID)));
            re.Properties.Add("OccIDBase64", new Property(UNIT_CLASS.STRING, new ValueHolder(GuidUtils.EncodeGuidToBase64String(occ.ID))));
            re.Properties.Add("OccName", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
            
            // Deprecated. Replaced by "OccName".
            re.Properties.Add("DeviceName", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.Name)));

            // The stub part status is written as an empty string; every other status becomes its
            // localized enum name from section "Library".
            switch(occ.PartStatus)
            {
                case PartStatus.E3_Stub:
                    re.Properties.Add("PartStatus", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(string.Empty)));
                    break;
                default:
                    re.Properties.Add("PartStatus", new Property(Common.UNIT_CLASS.STRING, new ValueHolder(Singleton<LRS>.Instance.GetEnum("Library", typeof(PartStatus),(int)occ.PartStatus))));
                    break;
            }

            // Harness name, ERP and part numbers and description are added only when the
            // occurrence lies in a harness.
            OccHarness harness = occ.GetParentHarness();

            if (harness != null)
            {
                re.Properties.Add("HarnessID", new Property(UNIT_CLASS.STRING, new ValueHolder(harness.Name)));
                re.Properties.Add("WireHarnessErpNumber", new Property(UNIT_CLASS.STRING, new ValueHolder(harness.ERPNumber)));
                re.Properties.Add("WireHarnessPartNumber", new Property(UNIT_CLASS.STRING, new ValueHolder(harness.PartNumber)));
                re.Properties.Add("WireHarnessDescription", new Property(UNIT_CLASS.STRING, new ValueHolder(harness.Description)));
            }

            // Cable unit keys follow the same rule as the harness keys.
            OccCableUnit cableUnit = occ.GetParentCableUnit();

            if (cableUnit != null)
            {
                re.Properties.Add("CableUnitID", new Property(UNIT_CLASS.STRING, new ValueHolder(cableUnit.Name)));
                re.Properties.Add("CableUnitErpNumber", new Property(UNIT_CLASS.STRING, new ValueHolder(cableUnit.ERPNumber)));
                re.Properties.Add("CableUnitPartNumber", new Property(UNIT_CLASS.STRING, new ValueHolder(cableUnit.PartNumber)));
                re.Properties.Add("CableUnitDescription", new Property(UNIT_CLASS.STRING, new ValueHolder(cableUnit.Description)));
            }

            // try to get lib entity
            LibEntity libEn = occ.GetLibEntity();

            // Library, commercial and supplier data are added only when a library entity resolves.
            if (libEn != null)
            {
                // Normal parts take part number, variant, version and commercial values from the
                // library entity and the occurrence.
                if (!occ.RapidPrototype)
                {
                    re.Properties.Add("PartNumber", new Property(UNIT_CLASS.STRING, new ValueHolder(libEn.PartNumber)));
                    re.Properties.Add("LibVariant", new Property(UNIT_CLASS.STRING, new ValueHolder(libEn.Variant)));
                    re.Properties.Add("LibVersion", libEn.Version.Clone());

                    // Cost and weight keys are omitted when their string value is empty, so
                    // consumers must expect these keys to be missing.
                    if (occ.CostPerUnit.StrVal != string.Empty)
                    {
                        re.Properties.Add("CostUnit", new Property(UNIT_CLASS.MONEY, occ.CostPerUnit.Clone()));
                    }

                    if (occ.WeightPerUnit.StrVal != string.Empty)
                    {
                        re.Properties.Add("WeightUnit", new Property(UNIT_CLASS.MASS, occ.WeightPerUnit.Clone()));
                    }

                    if (occ.CostPerItem.StrVal != string.Empty)
                    {
                        re.Properties.Add("CostItem", new Property(UNIT_CLASS.MONEY, occ.CostPerItem.Clone()));
                    }

                    if (occ.WeightPerItem.StrVal != string.Empty)
                    {
                        re.Properties.Add("WeightItem", new Property(UNIT_CLASS.MASS, occ.WeightPerItem.Clone()));
                    }

                    re.Properties.Add("LeadTime", new Property(UNIT_CLASS.TIME, occ.LeadTime.Clone()));
                    re.Properties.Add("ManufacturingColor", new Property(UNIT_CLASS.STRING, occ.ManufacturingColor.Clone()));
                    // A count, as the part's property (Min_order_quantity) and the BOM's column.
                    re.Properties.Add("MinimumOrderQuantity", new Property(UNIT_CLASS.COUNT, occ.MinimumOrderQuantity.Clone()));
                    re.Properties.Add("Temperature", new Property(UNIT_CLASS.TEMPERATURE, occ.Temperature.Clone()));
                }
                else
                {
                    // Rapid prototypes get the literal part number "Rapid prototype"; commercial
                    // values are added only when the occurrence is a BaseGraphOccWsp.
                    re.Properties.Add("PartNumber", new Property(UNIT_CLASS.STRING, new ValueHolder("Rapid prototype")));
                    if (occ is BaseGraphOccWsp grOcc)
                    {
                        if (grOcc.CostPerUnit.StrVal != string.Empty)
                        {
                            re.Properties.Add("CostUnit", new Property(UNIT_CLASS.MONEY, grOcc.CostPerUnit.Clone()));
                        }

                        if (grOcc.WeightPerUnit.StrVal != string.Empty)
                        {
                            re.Properties.Add("WeightUnit", new Property(UNIT_CLASS.MASS, occ.WeightPerUnit.Clone()));
                        }

                        if (grOcc.CostPerItem.StrVal != string.Empty)
                        {
                            re.Properties.Add("CostItem", new Property(UNIT_CLASS.MONEY, grOcc.CostPerItem.Clone()));
                        }

                        if (grOcc.WeightPerItem.StrVal != string.Empty)
                        {
                            re.Properties.Add("WeightItem", new Property(UNIT_CLASS.MASS, grOcc.WeightPerItem.Clone()));
                        }

                        re.Properties.Add("LeadTime", new Property(UNIT_CLASS.TIME, grOcc.LeadTime.Clone()));
                        re.Properties.Add("ManufacturingColor", new Property(UNIT_CLASS.STRING, grOcc.ManufacturingColor.Clone()));
                        re.Properties.Add("MinimumOrderQuantity", new Property(UNIT_CLASS.COUNT, grOcc.MinimumOrderQuantity.Clone()));
                        re.Properties.Add("Temperature", new Property(UNIT_CLASS.TEMPERATURE, grOcc.Temperature.Clone()));
                    }
                }

                // Supplier and manufacturer numbers come from PartnameValue.Name and company names
                // from PartnameValue.Company.
                re.Properties.Add("SupplierNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplier(occ).Name)));
                re.Properties.Add("SupplierCompany", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplier(occ).Company)));

                re.Properties.Add("ManufacturerNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturer(occ).Name)));
                re.Properties.Add("ManufacturerCompany", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturer(occ).Company)));

                re.Properties.Add("InternalNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetInternalNr(occ).Name)));
                re.Properties.Add("ERPNr", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.ERPNumber)));
            }

            // Write the selected electrical options
            string as1 = string.Empty;

            // Names of the occurrence's electrical options are collected as "A, B, "; IDs that are
            // empty or have no name in the current project are left out.
            foreach (string elOptionID in occ.ElOptionsIDs)        // an der Stelle speichern wir nur die vorkommenden ElOptionsIDs
            {
                if ((elOptionID.Length > 0) && (FlexProject.CurrentProject.GetElOptionName(elOptionID).Length > 0))
                {
                    as1 += FlexProject.CurrentProject.GetElOptionName(elOptionID) + ", ";
                }
            }

            char[] MyChar = new char[] { ' ', ',' };
            if (as1.Length > 0)
            {
                // Trim removes leading and trailing spaces and commas, turning "A, B, " into "A,
                // B".
                as1 = as1.Trim(MyChar);
            }

            re.Properties.Add("Option", new Property(UNIT_CLASS.STRING, new ValueHolder(as1)));

            string as2 = string.Empty;
            // Alternate parts are resolved through the project's library pool and listed by part
            // number; unresolved ones are skipped.
            foreach (GUIDVerClass alt in occ.GetAlternativeParts())
            {
                LibEntity altEnt = null;
                altEnt = FlexProject.CurrentProject.LibraryPool.GetEntity(alt.GUID, alt.Version, true, false);
                if (altEnt != null)
                {
                    as2 += altEnt.PartNumber + ", ";
                }
            }

            if (as2.Length > 0)
            {
                // TrimEnd strips the trailing ", " left by the loop.
                as2 = as2.TrimEnd(MyChar);
            }

            re.Properties.Add("AlternateParts", new Property(UNIT_CLASS.STRING, new ValueHolder(as2)));

            // User-defined properties are copied unless IgnoreUserDefinedProperties is set.
            if (!_ignoreUserDefinedProperties)
            {
                CreateUserDefinedPropertyRepEntries(occ, re);
            }

            return re;
        }

        /// <summary>
        /// Creates rep entries with user defined properties
        /// </summary>
        /// <param name="occ">Occurrence</param>
        /// <param name="repEnt">Change to fill with user defined props</param>
        protected void CreateUserDefinedPropertyRepEntries(IOccurrence occ, BaseReportEntry repEnt)
        {
            // A null occurrence adds nothing.
            if (occ == null)
            {
                return;
            }

            // usre defined properties can have same names as reserved/predefined properties
            // try add them with specific precission.

            foreach (Property prop in occ.Properties)
            {
                // User property names may clash with each other, so duplicates get a suffix.
                string id = prop.PropDef.Name;
                int idAddOn = 0;

                // Example: a first "Color" is stored as "Color"; a second becomes "Color",
                // NameSeparator, "0" because idAddOn++ yields 0 first; a third tries that too and
                // becomes "Color", NameSeparator, "1".
                while (repEnt.UserDefinedProperties.ContainsKey(id))
                {
                    id = prop.PropDef.Name + QUADATO.Harness.Core.Settings.Settings.Common.NameSeparator + idAddOn++;
                }

                // A clone of each property is stored under the final ID.
                repEnt.UserDefinedProperties.Add(id, prop.Clone());
            }
        }

        /// <summary>
        /// From OCC fill value of supplier
        /// </summary>
        /// <param name="occ">OCC</param>
        /// <returns></returns>
        protected PartnameValue GetSupplier(BaseOccurrence occ)
        {
            // The occurrence's current supplier; its Name is the supplier number and its Company
            // the supplier name.
            return occ.GetCurrentSupplier();
        }

        /// <summary>
        /// From OCC fill value of supplier ID
        /// </summary>
        /// <param name="occ">OCC</param>
        /// <returns></returns>
        protected int GetSupplierID(BaseOccurrence occ)
        {
            return occ.SupplierID;
        }

        /// <summary>
        /// From OCC fill value of supplier
        /// </summary>
        /// <param name="occ">OCC</param>
        /// <returns></returns>
        protected string GetSupplierName(BaseOccurrence occ)
        {
            // A null occurrence or a missing company both give an empty string.
            if (occ == null)
            {
                return string.Empty;
            }

            var supplier = GetSupplier(occ);
            return supplier.Company == null ? string.Empty : supplier.Company;
        }

        /// <summary>
        /// From OCC fill value of supplier
        /// </summary>
        /// <param name="occ">OCC</param>
        /// <returns></returns>
        protected string GetSupplierNr(BaseOccurrence occ)
        {
            // A null occurrence gives an empty string; otherwise the current supplier's number is
            // returned.
            if (occ == null)
            {
                return string.Empty;
            }

            return GetSupplier(occ).Name;
        }

        /// <summary>
        /// From OCC fill value of Manufacturer
        /// </summary>
        /// <param name="occ">OCC</param>
        /// <returns></returns>
        protected PartnameValue GetManufacturer(BaseOccurrence occ)
        { 
            // The occurrence's current manufacturer, read the same way as the supplier.
            return occ.GetCurrentManufacturer();
        }

        /// <summary>
        /// From OCC fill value of Manufacturer ID
        /// </summary>
        /// <param name="occ">OCC</param>
        /// <returns></returns>
        protected int GetManufacturerID(BaseOccurrence occ)
        {
            return occ.ManufacturerID;
        }

        /// <summary>
        /// From OCC fill value of Manufacturer
        /// </summary>
        /// <param name="occ">OCC</param>
        /// <returns></returns>
        protected string GetManufacturerName(BaseOccurrence occ)
        {
            // A null occurrence or a missing company both give an empty string.
            if(occ == null)
            {
                return string.Empty;
            }

            var manufactor = GetManufacturer(occ);
            return manufactor.Company == null ? string.Empty : manufactor.Company;
        }

        /// <summary>
        /// From OCC fill value of Manufacturer
        /// </summary>
        /// <param name="occ">OCC</param>
        /// <returns></returns>
        protected string GetManufacturerNr(BaseOccurrence occ)
        {
            // A null occurrence gives an empty string; otherwise the current manufacturer's number
            // is returned.
            if (occ == null)
            {
                return string.Empty;
            }

            return GetManufacturer(occ).Name;
        }

        /// <summary>
        /// From OCC fill value of Library ID
        /// </summary>
        /// <param name="occ">OCC</param>
        /// <returns></returns>
        protected string GetLibraryID(BaseOccurrence occ)
        {
            return occ.LibID;
        }

        /// <summary>
        /// From OCC fill value of Library Version
        /// </summary>
        /// <param name="occ">OCC</param>
        /// <returns></returns>
        protected int GetLibraryVersion(BaseOccurrence occ)
        {
            return occ.LibVersion;
        }

        /// <summary>
        /// From OCC fill value of internal number
        /// </summary>
        /// <param name="occ">OCC</param>
        /// <returns></returns>
        protected PartnameValue GetInternalNr(BaseOccurrence occ)
        {
            // First internal number of the occurrence; callers read its Name.
            return occ.GetFirstInternalNr();
        }

        /// <summary>
        /// From OCC fill value of first cross-reference number
        /// </summary>
        /// <param name="occ">OCC</param>
        /// <returns></returns>
        protected PartnameValue GetFirstCrossReferenceNr(BaseOccurrence occ)
        {
            return occ.GetFirstCrossReferenceNr();
        }

        /// <summary>
        /// From OCC fill concatenated value of supplier and number (no duplicates)
        /// </summary>
        /// <param name="occ">OCC</param>
        /// <returns></returns>
        protected string GetSupplierAndNumber(BaseOccurrence occ)
        {
            // use bl connector...
            List<string> suppliers = new List<string>();

            // Only the current supplier is considered, so the list holds at most one item,
            // formatted "Company[Name]"; company C with number N gives "C[N]".
            PartnameValue supplier = GetSupplier(occ);

            // Without a supplier number nothing is added and the result is an empty string.
            if (supplier.Name != null && supplier.Name.Length > 0)
            {
                if (!suppliers.Contains(supplier.Company))
                {
                    suppliers.Add(supplier.Company + "[" + supplier.Name + "]");
                }
            }

            return string.Join(StudioSettings.Instance.ExportReportValuesDelimiter, suppliers.ToArray());
        }

        /// <summary>
        /// From OCC fill concatenated value of manufacturer and number (no duplicates)
        /// </summary>
        /// <param name="occ">OCC</param>
        /// <returns></returns>
        protected string GetManufacturerAndNumber(BaseOccurrence occ)
        {
            // use bl connector...
            List<string> manufactors = new List<string>();

            // Same pattern as GetSupplierAndNumber, for the current manufacturer.
            PartnameValue manufactor = GetManufacturer(occ);
            if (manufactor.Name != null && manufactor.Name.Length > 0)
            {
                if (!manufactors.Contains(manufactor.Company))
                {
                    manufactors.Add(manufactor.Company + "[" + manufactor.Name + "]");
                }
            }

            return string.Join(StudioSettings.Instance.ExportReportValuesDelimiter, manufactors.ToArray());
        }

        /// <summary>
        /// Writes the coating flag for one wire end; from selects the "From" or the "To" keys.
        /// </summary>
        protected void AddCoatingProperties(BaseReportEntry re, OccNode node, bool from)
        {
            // Length and material are written only for a coated node; the flag itself is always
            // written.
            if (node.Coating)
            {
                if (from)
                {
                    // Indexer assignments overwrite values from an earlier call for the same end.
                    re.Properties["CoatingFrom"] = new Property(UNIT_CLASS.BOOL, new ValueHolder(node.Coating));
                    re.Properties["CoatingLengthFrom"] = new Property(UNIT_CLASS.LENGTH, node.CoatingLength.Clone());
                    re.Properties["CoatingMaterialFrom"] = CreateCoatingMaterialProperty("CoatingMaterialFrom", node);
                }
                else
                {
                    re.Properties["CoatingTo"] = new Property(UNIT_CLASS.BOOL, new ValueHolder(node.Coating));
                    re.Properties["CoatingLengthTo"] = new Property(UNIT_CLASS.LENGTH, node.CoatingLength.Clone());
                    re.Properties["CoatingMaterialTo"] = CreateCoatingMaterialProperty("CoatingMaterialTo", node);
                }
            }
            else
            {
                if (from)
                {
                    re.Properties["CoatingFrom"] = new Property(UNIT_CLASS.BOOL, new ValueHolder(node.Coating));
                }
                else
                {
                    re.Properties["CoatingTo"] = new Property(UNIT_CLASS.BOOL, new ValueHolder(node.Coating));
                }
            }
        }

        /// <summary>
        /// End-independent variant: the flag is always written and length and material only when
        /// coated.
        /// </summary>
        protected void AddCoatingProperties(BaseReportEntry re, OccNode node)
        {
            re.Properties["Coating"] = new Property(UNIT_CLASS.BOOL, new ValueHolder(node.Coating));
            if(node.Coating)
            {
                re.Properties["CoatingLength"] = new Property(UNIT_CLASS.LENGTH, node.CoatingLength.Clone());
                re.Properties["CoatingMaterial"] = CreateCoatingMaterialProperty("CoatingMaterial", node);
            }
        }
        
        /// <summary>
        /// Builds a string property with the localized coating material name from section
        /// "PropGrid", and tags it with the raw enum name under "CoatingMaterial".
        /// </summary>
        private Property CreateCoatingMaterialProperty(string proName, OccNode node)
        {
            Property pro = new Property(Common.UNIT_CLASS.STRING, 
                new ValueHolder(Singleton<LRS>.Instance.GetEnum<CoatingMaterial>("PropGrid", node.CoatingMaterial)));

            pro.PersistentTags.Add("CoatingMaterial", node.CoatingMaterial.ToString());

            return pro;
        }

        /// <summary>
        /// Creates not connected pin report entry
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="connectableObject"></param>
        /// <returns></returns>
        protected BaseReportEntry AddNotConnectedPinProperties(IOccPin pin, IConnectablePart connectableObject)
        {
            // Builds a pin entry for a pin without a wire: the common pin properties with
            // "OccName" removed, plus connector, pin, plug and terminal data under the "From"
            // keys.
            BaseReportEntry re = CreateBaseEntryFromOcc(pin as BaseOccurrence);
            re.Properties.Remove("OccName");
            re.Properties["ConnectorFrom"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(connectableObject?.Name));
            // The connector name without structure comes from IConnectablePart, or is empty for a
            // null connector.
            re.Properties["ConnectorFromWithoutStructure"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetConnectableObjectNameWithoutStructure(connectableObject)));
            re.Properties["PinFrom"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(pin.Name));
            // Full pin name in the form "connector, separator, pin", composed by
            // ComposePinFullName.
            re.Properties["PinFromFullDescription"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(ComposePinFullName(connectableObject, pin)));

            
            // Designation keys are added only for pins that implement IOccPinDesignation.
            var pinDesignation = pin as IOccPinDesignation;
            if (pinDesignation != null)
            {
                re.Properties["PinDesignationFrom"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(pinDesignation.PinDesignation));
                re.Properties["PinConnectionPointDesignationFrom"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(pinDesignation.ConnectionPointDesignationsString));
                re.Properties["PinPlugDTFrom"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(pinDesignation.PlugDT));
                re.Properties["ContactCoilIndexFrom"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(pinDesignation.ContactCoilIndex));
                re.Properties["PinLevelFrom"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(pinDesignation.Level));

                // Terminal position and level keys are added only when the connectable object is
                // an OccConnector.
                if (connectableObject is OccConnector occConnector)
                {
                    re.Properties["TerminalDevicePositionFrom"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetTerminalDevicePosition(pinDesignation)));
                    re.Properties["TerminalLevelDesignationFrom"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetTerminalLevelDesignation(pinDesignation)));
                    re.Properties["TerminalDevicePosition"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetTerminalDevicePosition(occConnector)));
                }
            }

            // The pin's cavity size property is stored as a clone.
            re.Properties["PinCavitySize"] = pin.GetCavitySize().Clone();
            
            // The wire name is the localized "NotConnectedUniversal" text.
            re.Properties["WireName"] = new Property(Common.UNIT_CLASS.STRING,
                new ValueHolder(Singleton<LRS>.Instance["NotConnectedUniversal", "NotConnectedUniversal"]));
            // Plug keys describe the cavity plug slaved to this pin; they are empty when no plug
            // exists.
            re.Properties["Plug"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetPlugName(pin)));
            re.Properties["PlugVariant"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetPlugVariant(pin)));
            re.Properties["PlugSupplier"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetPlugSupplier(pin)));
            re.Properties["PlugSupplierNr"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetPlugSupplierNr(pin)));
            re.Properties["PlugManufacturer"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetPlugManufacturer(pin)));
            re.Properties["PlugManufacturerNr"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetPlugManufacturerNr(pin)));
            re.Properties["PlugInternalNr"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetPlugInternalNr(pin)));
            re.Properties["PlugERPNr"] = new Property(Common.UNIT_CLASS.STRING, new ValueHolder(GetPlugERPNr(pin)));
            re.Properties["PlugCavitySize"] = GetPlugCavitySize(pin);

            // Terminal keys describe the terminal slaved to the pin or the pin's wire-terminal
            // connector.
            AddPinTerminalProperties(re, pin);

            // The user properties copied by CreateBaseEntryFromOcc are cleared and filled again
            // from the pin alone; this runs even when IgnoreUserDefinedProperties is set.
            re.UserDefinedProperties.Clear();
            CreateUserDefinedPropertyRepEntries(pin, re);

            return re;
        }

        /// <summary>
        /// Adds terminal properties to the report.
        /// </summary>
        /// <param name="re">Report entry.</param>
        /// <param name="pin">Pin which can have terminal.</param>
        protected void AddPinTerminalProperties(BaseReportEntry re, IOccPin pin)
        {
            // Terminal data for a pin; every string key is written, empty when no terminal is
            // found.
            re.Properties["Terminator"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetPinTerminalLibraryName(pin)));
            re.Properties["TerminatorVariant"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetPinTerminalLibraryVariant(pin)));
            re.Properties["TerminatorSupplier"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetPinTerminalSupplier(pin)));
            re.Properties["TerminatorSupplierNr"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetPinTerminalSupplierNr(pin)));
            re.Properties["WireTerminalManufacturer"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetPinTerminalManufacturer(pin)));
            re.Properties["WireTerminalManufacturerNr"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetPinTerminalManufacturerNr(pin)));
            re.Properties["TerminatorInternalNr"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetPinTerminalInternalNr(pin)));
            re.Properties["TerminatorERPNr"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetPinTerminalERPNr(pin)));
            re.Properties["TerminatorMaterial"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetPinTerminalMaterial(pin)));

            // Outer diameter and core size are added only when the terminal's library entity is a
            // WireTerminal.
            ValueHolder temp = GetPinTerminalOutsideDiameter(pin);

            if (temp != null)
            {
                re.Properties["TerminatorOuterDiameter"] = new Property(UNIT_CLASS.LENGTH, temp);
            }

            temp = GetPinTerminalCoreSizeInterval(pin);

            if (temp != null)
            {
                re.Properties["TerminatorCoreSize"] = new Property(UNIT_CLASS.RATIO, temp);
            }
        }

        /// <summary>
        /// Gets localized color name (based on the language setting)
        /// </summary>
        /// <param name="color">Color to be localized</param>
        /// <returns></returns>
        protected string GetLocalizedColorName(FlexColor color)
        {
            // FlexColor.Invalid and the all-zero ARGB color both give an empty name; any other
            // color is named by FlexColors.GetName.
            if (color == FlexColor.Invalid || (color.A == 0 && color.R == 0 && color.B == 0 && color.G == 0))
            {
                return string.Empty;
            }

            return QUADATO.Harness.Core.Utils.FlexColors.GetName(color);
        }

        /// <summary>
        /// Gets Wire Name
        /// </summary>
        /// <param name="wire"></param>
        /// <returns></returns>
        protected string GetWireName(IOccWire wire)
        {
            // A shield wire with a parent shield conductor is named after that conductor; a null
            // wire gives an empty string.
            OccShieldWire shieldWire;
            if((shieldWire = wire as OccShieldWire) != null)
            {
                OccCablesShieldGraphCond shieldGraph = shieldWire.ParentShield;
                if (shieldGraph != null)
                {
                    return shieldGraph.Name;
                }
            }

            return wire == null ? string.Empty : wire.Name;
        }

        /// <summary>
        /// Gets opposite Pin and Connector
        /// </summary>
        /// <param name="shieldWire"></param>
        /// <param name="parentConnectorSplice"></param>
        /// <param name="connectorTo"></param>
        /// <param name="pinToName"></param>
        protected void GetOpositeConnectorPin(OccShieldWire shieldWire, BaseOccurrence parentConnectorSplice,
            ref BaseOccurrence connectorTo, ref IOccPin pinToName)
        {
            // Both outputs start as null, so the caller gets nulls when no opposite end is found.
            pinToName = null;
            connectorTo = null;
            OccCablesShieldGraphCond shieldGraphCond = shieldWire.ParentShield;

            if (shieldGraphCond != null)
            {
                // The first node whose connected pin belongs to a part other than
                // parentConnectorSplice gives the result.
                var nodes = shieldWire.GetNodes();
                foreach (var node in nodes)
                {
                    IOccPin connectorPin = node.GetConnectedIOccPin(false);
                    // A super pin is replaced by the single pin of the listed pin kinds slaved to
                    // the shield conductor, when exactly one such pin exists.
                    if (connectorPin is OccSuperPin) // It could be because of the slice case
                    {
                        var occPins = shieldGraphCond.ParentOrganizer.GetSlavedOccsIs<IOccPin, IOccPin>(shieldGraphCond).Where(p =>
                        QUADATO.Harness.Core.Utils.Utils.IsTypeof<OccPin>(p) || QUADATO.Harness.Core.Utils.Utils.IsTypeof<OccVirtualPin>(p) || QUADATO.Harness.Core.Utils.Utils.IsTypeof<OccDummyPin>(p) || QUADATO.Harness.Core.Utils.Utils.IsTypeof<OccDummyPinVirtual>(p)).ToList();
                        if (occPins.Count == 1)
                        {
                            connectorPin = occPins[0];
                        }
                    }


                    if (connectorPin != null && connectorPin.PinParentPart != parentConnectorSplice)
                    {
                        // pinToName stays null for a super pin, while connectorTo still receives
                        // the pin's parent part.
                        if (!(connectorPin is OccSuperPin))
                        {
                            pinToName = connectorPin;
                        }

                        connectorTo = connectorPin.PinParentPart;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Gets opposite Pin and Connector
        /// </summary>
        /// <param name="shield"></param>
        /// <param name="parentConnectorSplice"></param>
        /// <param name="connectorTo"></param>
        /// <param name="pinToName"></param>
        protected void GetOpositeConnectorPin(OccCablesShieldGraphCond shield, BaseOccurrence parentConnectorSplice,
            ref BaseOccurrence connectorTo, ref IOccPin pinToName)
        {
            // Same search as the shield wire overload, run over the nodes of the conductor's
            // shield wire, without the super pin replacement.
            pinToName = null;
            connectorTo = null;
            OccShieldWire shieldWire = shield.ShieldWire;

            if (shieldWire != null)
            {
                var nodes = shieldWire.GetNodes();
                foreach (var node in nodes)
                {
                    IOccPin connectorPin = node.GetConnectedIOccPin(false);

                    if (connectorPin != null && connectorPin.PinParentPart != parentConnectorSplice)
                    {
                        if (!(connectorPin is OccSuperPin))
                        {
                            pinToName = connectorPin;
                        }

                        connectorTo = connectorPin.PinParentPart;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Gets opposite Pin and Connector
        /// </summary>
        /// <param name="wire"></param>
        /// <param name="sourcePin"></param>
        /// <param name="parentConnectorSplice"></param>
        /// <param name="connectorTo"></param>
        /// <param name="pinToName"></param>
        protected void GetOpositeConnectorPin(IOccWire wire, IOccPin sourcePin, BaseOccurrence parentConnectorSplice,
            ref BaseOccurrence connectorTo, ref IOccPin pinToName)
        {
            // Shield conductors and shield wires use their own overloads; every other wire is
            // handled by its slaved pins below.
            OccCablesShieldGraphCond shieldGraphCond;
            if ((shieldGraphCond = wire as OccCablesShieldGraphCond) != null)
            {
                GetOpositeConnectorPin(shieldGraphCond, parentConnectorSplice, ref connectorTo, ref pinToName);
                return;
            }

            OccShieldWire shieldWire;
            if ((shieldWire = wire as OccShieldWire) != null)
            {
                GetOpositeConnectorPin(shieldWire, parentConnectorSplice, ref connectorTo, ref pinToName);
                return;
            }

            // Pins slaved to the wire; for a virtual wire the pins slaved to its top cable are
            // used instead.
            List<BaseOccurrence> pins = wire.ParentOrganizer.GetSlavedOccsIs<IOccPin, BaseOccurrence>(
                    wire as BaseOccurrence);

            if (wire is OccVirtualWire)
            {
                pins = wire.ParentOrganizer.GetSlavedOccsIs<IOccPin, BaseOccurrence>(
                    (wire.GetTopCable() as BaseOccurrence));
            }

            // A connector with a super pin is compared through that super pin, since the super pin
            // is what appears among the wire's pins.
            if (parentConnectorSplice is OccConnector spliceConn && spliceConn.SuperPin != null)
            {
                parentConnectorSplice = ((OccConnector)parentConnectorSplice).SuperPin;
            }

            // Only wires with exactly two pins are handled; otherwise this overload leaves the ref
            // arguments as they were passed in.
            if (pins.Count == 2)
            {
                // The pin that is not the source is chosen; with pins P1 and P2 and source P1 the
                // result is P2. That pin is written to connectorTo, and pinToName is not changed
                // here.
                if (sourcePin == null)
                {
                    if (pins[0].ID != parentConnectorSplice.ID)
                    {
                        connectorTo = pins[0];
                    }
                    else
                    {
                        connectorTo = pins[1];
                    }
                }
                else
                {
                    if (pins[0].ID != sourcePin.ID)
                    {
                        connectorTo = pins[0];
                    }
                    else
                    {
                        connectorTo = pins[1];
                    }
                }
            }
        }

        /// <summary>
        /// Gets connection master
        /// </summary>
        /// <param name="occ"></param>
        /// <returns></returns>
        protected BaseOccurrence GetConnectionMaster(BaseOccurrence occ)
        {
            // Super pins resolve to their connector; as written, an OccFlatSuperPin that is not an
            // OccSuperPin yields null. Any other occurrence is returned unchanged.
            if (QUADATO.Harness.Core.Utils.Utils.IsTypeof<OccSuperPin>(occ) || QUADATO.Harness.Core.Utils.Utils.IsTypeof<OccFlatSuperPin>(occ))
            {
                return (occ as OccSuperPin)?.Connector;
            }

            return occ;
        }

        /// <summary>
        /// Gets wire start/end nodes
        /// </summary>
        /// <param name="occ"></param>
        /// <param name="nodeStart"></param>
        /// <param name="nodeEnd"></param>
        protected void GetWireStartEndNodes(IOccWire occ, out OccNodeStart nodeStart, out OccNodeEnd nodeEnd)
        {
            // Start and end nodes are first taken from the wire itself by SortNodes.
            OccWireBase.SortNodes(occ.GetNodes(), out nodeStart, out nodeEnd);

            OccCablesShieldGraphCond shield;
            // For a shield conductor with a shield wire, an end without a connected pin can be
            // taken from the shield wire instead.
            if ((shield = occ as OccCablesShieldGraphCond) != null && shield.ShieldWire != null)
            {
                IOccPin pinStart = nodeStart.GetConnectedPin(false);
                IOccPin pinEnd = nodeEnd.GetConnectedPin(false);
                OccShieldWire shieldWire = shield.ShieldWire;
                OccNodeStart nodeStartShield;
                OccNodeEnd nodeEndShield;

                OccWireBase.SortNodes(shieldWire.GetNodes(), out nodeStartShield, out nodeEndShield);

                // Neither end has a pin: both ends come from the shield wire.
                if (pinStart == null && pinEnd == null)
                {
                    nodeEnd = nodeEndShield;
                    nodeStart = nodeStartShield;
                    return;
                }

                // Only the end lacks a pin and the conductor's OuterPoint2 is the shield wire's
                // InnerPoint2: only the end comes from the shield wire.
                if (pinEnd == null && occ.OuterPoint2 == shieldWire.InnerPoint2)
                {
                    nodeEnd = nodeEndShield;
                    return;
                }

                // Only the start lacks a pin and the points match on side 1: only the start comes
                // from the shield wire.
                if (pinStart == null && occ.OuterPoint1 == shieldWire.InnerPoint1)
                {
                    nodeStart = nodeStartShield;
                    return;
                }
            }
        }

        /// <summary>
        /// Gets wire termianl library name
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="wire"></param>
        protected string GetWireTerminalLibraryName(IOccPin pin, IOccWire wire)
        {
            // The wire terminal attached to the wire at this pin, or, failing that, the pin's
            // connector when it is itself a wire terminal; missing values give empty strings.
            IOccTerminal wt = wire.GetWireTerminal(pin);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            return wt?.LibraryName ?? string.Empty;
        }

        /// <summary>
        /// Gets wire termianl library name
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="wire"></param>
        protected string GetWireTerminalLibraryVariant(IOccPin pin, IOccWire wire)
        {
            IOccTerminal wt = wire.GetWireTerminal(pin);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            return wt?.LibraryVariant ?? string.Empty;
        }

        /// <summary>
        /// Gets wire termianl supplier
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="wire"></param>
        protected string GetWireTerminalSupplier(IOccPin pin, IOccWire wire)
        {
            // Same terminal lookup; the supplier company, or an empty string when no terminal or
            // company exists.
            IOccTerminal wt = wire.GetWireTerminal(pin);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            if (wt == null)
            {
                return string.Empty;
            }

            PartnameValue supplier = GetSupplier(wt as BaseOccurrence);

            return supplier.Company == null ? string.Empty : supplier.Company;
        }

        /// <summary>
        /// Gets wire termianl supplier nr
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="wire"></param>
        protected string GetWireTerminalSupplierNr(IOccPin pin, IOccWire wire)
        {
            // Same terminal lookup; the supplier number, or an empty string without a terminal.
            IOccTerminal wt = wire.GetWireTerminal(pin);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            if (wt == null)
            {
                return string.Empty;
            }

            PartnameValue supplier = GetSupplier(wt as BaseOccurrence);
            return supplier.Name;
        }

        /// <summary>
        /// Gets wire termianl Manufacturer
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="wire"></param>
        protected string GetWireTerminalManufacturer(IOccPin pin, IOccWire wire)
        {
            // Same terminal lookup; the manufacturer company, or an empty string.
            IOccTerminal wt = wire.GetWireTerminal(pin);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            if (wt == null)
            {
                return string.Empty;
            }

            PartnameValue manufactor = GetManufacturer(wt as BaseOccurrence);

            return manufactor.Company == null ? string.Empty : manufactor.Company;
        }

        /// <summary>
        /// Gets wire termianl Manufacturer nr
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="wire"></param>
        protected string GetWireTerminalManufacturerNr(IOccPin pin, IOccWire wire)
        {
            // Same terminal lookup; the manufacturer number, or an empty string without a
            // terminal.
            IOccTerminal wt = wire.GetWireTerminal(pin);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            if (wt == null)
            {
                return string.Empty;
            }

            PartnameValue manufactor = GetManufacturer(wt as BaseOccurrence);
            return manufactor.Name;
        }

        /// <summary>
        /// Gets wire termianl internal nr
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="wire"></param>
        protected string GetWireTerminalInternalNr(IOccPin pin, IOccWire wire)
        {
            // Same terminal lookup; the internal number, or an empty string without a terminal.
            IOccTerminal wt = wire.GetWireTerminal(pin);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            if (wt == null)
            {
                return string.Empty;
            }

            PartnameValue intNr = GetInternalNr(wt as BaseOccurrence);

            return intNr.Name;
        }

        /// <summary>
        /// Gets wire termianl internal nr
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="wire"></param>
        protected string GetWireTerminalERPNr(IOccPin pin, IOccWire wire)
        {
            IOccTerminal wt = wire.GetWireTerminal(pin);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            // An empty string when there is no terminal, or when it is not a BaseOccurrence or has
            // no ERP number.
            return (wt as BaseOccurrence)?.ERPNumber ?? string.Empty;
        }

        /// <summary>
        /// Gets wire terminal material
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="wire"></param>
        protected string GetWireTerminalMaterial(IOccPin pin, IOccWire wire)
        {
            IOccTerminal wt = wire.GetWireTerminal(pin);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            if (wt == null)
            {
                return string.Empty;
            }
            else
            {
                // Material is written as "plating/base material", so plating P and base B give
                // "P/B".
                return wt.Plating + "/" + wt.BaseMaterial;
            }
        }

        /// <summary>
        /// Gets wire terminal material
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="wire"></param>
        protected ValueHolder GetWireTerminalOutsideDiameter(IOccPin pin, IOccWire wire)
        {
            IOccTerminal wt = wire.GetWireTerminal(pin);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            if (wt == null)
            {
                return null;
            }
            else
            {
                // The outer diameter is cloned from the WireTerminal library entity; null when no
                // terminal is found or the entity is of another type.
                WireTerminal wtEnt = wt.GetLibEntity() as WireTerminal;
                return wtEnt?.OutsideDiameter.ValueHolder.Clone();
            }
        }

        /// <summary>
        /// Gets wire termianl core size interval
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="wire"></param>
        protected ValueHolder GetWireTerminalCoreSizeInterval(IOccPin pin, IOccWire wire)
        {
            IOccTerminal wt = wire.GetWireTerminal(pin);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            if (wt == null)
            {
                return null;
            }
            else
            {
                // The core size is read like the outer diameter and is null in the same cases.
                WireTerminal wtEnt = wt.GetLibEntity() as WireTerminal;
                return wtEnt?.CoreSize.ValueHolder.Clone();
            }
        }

        /// <summary>
        /// Gets pin terminal library name
        /// </summary>
        /// <param name="pin"></param>
        protected string GetPinTerminalLibraryName(IOccPin pin)
        {
            // The first terminal slaved to the pin, or the pin's connector when it is a wire
            // terminal; used by all GetPinTerminal helpers below.
            BaseOccurrence wt = pin.ParentOrganizer.GetSlavedOccsFirstIs<IOccTerminal>(pin as BaseOccurrence);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            return wt?.LibraryName ?? string.Empty;
        }

        /// <summary>
        /// Gets pin terminal library variant
        /// </summary>
        /// <param name="pin"></param>
        protected string GetPinTerminalLibraryVariant(IOccPin pin)
        {
            BaseOccurrence wt = pin.ParentOrganizer.GetSlavedOccsFirstIs<IOccTerminal>(pin as BaseOccurrence);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            return wt?.LibraryVariant ?? string.Empty;
        }

        /// <summary>
        /// Gets pin terminal supplier
        /// </summary>
        /// <param name="pin"></param>
        protected string GetPinTerminalSupplier(IOccPin pin)
        {
            // The supplier company of the pin's terminal, or an empty string.
            BaseOccurrence wt = pin.ParentOrganizer.GetSlavedOccsFirstIs<IOccTerminal>(pin as BaseOccurrence);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            if (wt == null)
            {
                return string.Empty;
            }

            PartnameValue supplier = GetSupplier(wt);

            return supplier.Company == null ? string.Empty : supplier.Company;
        }

        /// <summary>
        /// Gets pin termianl supplier nr
        /// </summary>
        /// <param name="pin"></param>
        protected string GetPinTerminalSupplierNr(IOccPin pin)
        {
            // The supplier number of the pin's terminal, or an empty string without a terminal.
            BaseOccurrence wt = pin.ParentOrganizer.GetSlavedOccsFirstIs<IOccTerminal>(pin as BaseOccurrence);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            if (wt == null)
            {
                return string.Empty;
            }

            return GetSupplier(wt).Name;
        }

        /// <summary>
        /// Gets pin terminal Manufacturer
        /// </summary>
        /// <param name="pin"></param>
        protected string GetPinTerminalManufacturer(IOccPin pin)
        {
            // The manufacturer company of the pin's terminal, or an empty string.
            BaseOccurrence wt = pin.ParentOrganizer.GetSlavedOccsFirstIs<IOccTerminal>(pin as BaseOccurrence);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            if (wt == null)
            {
                return string.Empty;
            }

            PartnameValue manufactor = GetManufacturer(wt);

            return manufactor.Company == null ? string.Empty : manufactor.Company;
        }

        /// <summary>
        /// Gets pin terminal Manufacturer nr
        /// </summary>
        /// <param name="pin"></param>
        protected string GetPinTerminalManufacturerNr(IOccPin pin)
        {
            // The manufacturer number of the pin's terminal, or an empty string without a
            // terminal.
            BaseOccurrence wt = pin.ParentOrganizer.GetSlavedOccsFirstIs<IOccTerminal>(pin as BaseOccurrence);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            if (wt == null)
            {
                return string.Empty;
            }

            return GetManufacturer(wt).Name;
        }

        /// <summary>
        /// Gets pin terminal internal nr
        /// </summary>
        /// <param name="pin"></param>
        protected string GetPinTerminalInternalNr(IOccPin pin)
        {
            // The internal number of the pin's terminal, or an empty string without a terminal.
            BaseOccurrence wt = pin.ParentOrganizer.GetSlavedOccsFirstIs<IOccTerminal>(pin as BaseOccurrence);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            if (wt == null)
            {
                return string.Empty;
            }

            return GetInternalNr(wt).Name;
        }

        /// <summary>
        /// Gets wire termianl internal nr
        /// </summary>
        /// <param name="pin"></param>
        protected string GetPinTerminalERPNr(IOccPin pin)
        {
            BaseOccurrence wt = pin.ParentOrganizer.GetSlavedOccsFirstIs<IOccTerminal>(pin as BaseOccurrence);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            // The ERP number of the pin's terminal, or an empty string.
            return wt?.ERPNumber ?? string.Empty;
        }

        /// <summary>
        /// Gets pin terminal material
        /// </summary>
        /// <param name="pin"></param>
        protected string GetPinTerminalMaterial(IOccPin pin)
        {
            // Here a slaved terminal counts only when it is an OccWireTerminal; any other slaved
            // terminal type falls through to the connector check.
            IOccTerminal wt = pin.ParentOrganizer.GetSlavedOccsFirstIs<IOccTerminal>(pin as BaseOccurrence) as OccWireTerminal;

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            if (wt == null)
            {
                return string.Empty;
            }
            else
            {
                // Formatted "plating/base material", as in GetWireTerminalMaterial.
                return wt.Plating + "/" + wt.BaseMaterial;
            }
        }

        /// <summary>
        /// Gets pin terminal material
        /// </summary>
        /// <param name="pin"></param>
        protected ValueHolder GetPinTerminalOutsideDiameter(IOccPin pin)
        {
            BaseOccurrence wt = pin.ParentOrganizer.GetSlavedOccsFirstIs<IOccTerminal>(pin as BaseOccurrence);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            // Null when no terminal exists or its library entity is not a WireTerminal.
            WireTerminal wtEnt = wt?.GetLibEntity() as WireTerminal;
            return wtEnt?.OutsideDiameter.ValueHolder.Clone();
        }

        /// <summary>
        /// Gets pin terminal core size interval
        /// </summary>
        /// <param name="pin"></param>
        protected ValueHolder GetPinTerminalCoreSizeInterval(IOccPin pin)
        {
            BaseOccurrence wt = pin.ParentOrganizer.GetSlavedOccsFirstIs<IOccTerminal>(pin as BaseOccurrence);

            if (wt == null && pin.Connector?.ConnectableObjectType == ConnectableObjectType.WireTerminal)
            {
                wt = pin.Connector;
            }

            // Core size from the WireTerminal library entity, null in the same cases as the outer
            // diameter.
            WireTerminal wtEnt = wt?.GetLibEntity() as WireTerminal;
            return wtEnt?.CoreSize.ValueHolder.Clone();
        }

        /// <summary>
        /// Gets seal name
        /// </summary>
        /// <param name="cnn"></param>
        protected string GetSealName(BaseOccurrence cnn)
        {
            // The multiple-pin seal slaved to the connector; its library name, or an empty string.
            var pinSeal = cnn.ParentOrganizer.GetSlavedOccsFirstIs<OccMultiplePinSeal>(cnn) as OccMultiplePinSeal;

            return pinSeal?.LibraryName ?? string.Empty;
        }

        /// <summary>
        /// Gets seal variant
        /// </summary>
        /// <param name="cnn"></param>
        protected string GetSealVariant(BaseOccurrence cnn)
        {
            var pinSeal = cnn.ParentOrganizer.GetSlavedOccsFirstIs<OccMultiplePinSeal>(cnn) as OccMultiplePinSeal;

            return pinSeal?.LibraryVariant ?? string.Empty;
        }

        /// <summary>
        /// Gets seal supplier
        /// </summary>
        /// <param name="cnn"></param>
        protected string GetSealSupplier(OccConnector cnn)
        {
            // The supplier company of the connector's multiple-pin seal, or an empty string.
            OccMultiplePinSeal pinSeal = cnn.ParentOrganizer.GetSlavedOccsFirstIs<OccMultiplePinSeal>(cnn) as OccMultiplePinSeal;
            if (pinSeal == null)
            {
                return string.Empty;
            }

            PartnameValue supplier = GetSupplier(pinSeal);
            return supplier.Company == null ? string.Empty : supplier.Company;
        }

        /// <summary>
        /// Gets seal supplier nr
        /// </summary>
        /// <param name="cnn"></param>
        protected string GetSealSupplierNr(OccConnector cnn)
        {
            // The supplier number of the connector's multiple-pin seal, or an empty string.
            OccMultiplePinSeal pinSeal = cnn.ParentOrganizer.GetSlavedOccsFirstIs<OccMultiplePinSeal>(cnn) as OccMultiplePinSeal;

            if (pinSeal == null)
            {
                return string.Empty;
            }

            return GetSupplier(pinSeal).Name;
        }

        /// <summary>
        /// Gets seal Manufacturer
        /// </summary>
        /// <param name="cnn"></param>
        protected string GetSealManufacturer(OccConnector cnn)
        {
            // The manufacturer company of the connector's multiple-pin seal, or an empty string.
            OccMultiplePinSeal pinSeal = cnn.ParentOrganizer.GetSlavedOccsFirstIs<OccMultiplePinSeal>(cnn) as OccMultiplePinSeal;

            if (pinSeal == null)
            {
                return string.Empty;
            }

            PartnameValue manufactor = GetManufacturer(pinSeal);

            return manufactor.Company == null ? string.Empty : manufactor.Company;
        }

        /// <summary>
        /// Gets seal Manufacturer nr
        /// </summary>
        /// <param name="cnn"></param>
        protected string GetSealManufacturerNr(OccConnector cnn)
        {
            OccMultiplePinSeal pinSeal = cnn.ParentOrganizer.GetSlavedOccsFirstIs<OccMultiplePinSeal>(cnn) as OccMultiplePinSeal;

            if (pinSeal == null)
            {
                return string.Empty;
            }

            return GetManufacturer(pinSeal).Name;
        }

        /// <summary>
        /// Gets seal internal nr
        /// </summary>
        /// <param name="cnn"></param>
        protected string GetSealInternalNr(OccConnector cnn)
        {
            OccMultiplePinSeal pinSeal = cnn.ParentOrganizer.GetSlavedOccsFirstIs<OccMultiplePinSeal>(cnn) as OccMultiplePinSeal;

            if (pinSeal == null)
            {
                return string.Empty;
            }

            return GetInternalNr(pinSeal).Name;
        }

        /// <summary>
        /// Gets seal erp nr
        /// </summary>
        /// <param name="cnn"></param>
        protected string GetSealERPNr(OccConnector cnn)
        {
            // The ERP number of the connector's multiple-pin seal, or an empty string.
            return (cnn.ParentOrganizer.GetSlavedOccsFirstIs<OccMultiplePinSeal>(cnn) as OccMultiplePinSeal)?.ERPNumber ?? string.Empty;
        }

        /// <summary>
        /// Gets seal
        /// </summary>
        /// <param name="pin"></param>
        protected string GetSeal(IOccPin pin)
        {
            // The cavity seal slaved to a single pin; its library name, or an empty string.
            OccCavitySeal pinSeal = pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavitySeal>(pin as BaseOccurrence) as OccCavitySeal;

            return pinSeal == null ? string.Empty : pinSeal.LibraryName;
        }

        /// <summary>
        /// Gets seal supplier
        /// </summary>
        /// <param name="pin"></param>
        protected string GetSealSupplier(IOccPin pin)
        {
            // The supplier company of the pin's cavity seal, or an empty string.
            OccCavitySeal pinSeal = pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavitySeal>(pin as BaseOccurrence) as OccCavitySeal;
            if (pinSeal == null)
            {
                return string.Empty;
            }

            PartnameValue supplier = GetSupplier(pinSeal);
            return supplier.Company == null ? string.Empty : supplier.Company;
        }

        /// <summary>
        /// Gets seal supplier nr
        /// </summary>
        /// <param name="pin"></param>
        protected string GetSealSupplierNr(IOccPin pin)
        {
            OccCavitySeal pinSeal = pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavitySeal>(pin as BaseOccurrence) as OccCavitySeal;

            return pinSeal == null ? string.Empty : GetSupplier(pinSeal).Name;
        }

        /// <summary>
        /// Gets seal Manufacturer
        /// </summary>
        /// <param name="pin"></param>
        protected string GetSealManufacturer(IOccPin pin)
        {
            // The manufacturer company of the pin's cavity seal, or an empty string.
            OccCavitySeal pinSeal = pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavitySeal>(pin as BaseOccurrence) as OccCavitySeal;
            if (pinSeal == null)
            {
                return string.Empty;
            }

            PartnameValue manufactor = GetManufacturer(pinSeal);

            return manufactor.Company == null ? string.Empty : manufactor.Company;

        }

        /// <summary>
        /// Gets seal Manufacturer nr
        /// </summary>
        /// <param name="pin"></param>
        protected string GetSealManufacturerNr(IOccPin pin)
        {
            OccCavitySeal pinSeal = pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavitySeal>(pin as BaseOccurrence) as OccCavitySeal;

            return pinSeal == null ? string.Empty : GetManufacturer(pinSeal).Name;
        }

        /// <summary>
        /// Gets seal internal nr
        /// </summary>
        /// <param name="pin"></param>
        protected string GetSealInternalNr(IOccPin pin)
        {
            OccCavitySeal pinSeal = pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavitySeal>(pin as BaseOccurrence) as OccCavitySeal;

            if (pinSeal == null)
            {
                return string.Empty;
            }

            return GetInternalNr(pinSeal).Name;
        }

        /// <summary>
        /// Gets seal erp nr
        /// </summary>
        /// <param name="pin"></param>
        protected string GetSealERPNr(IOccPin pin)
        {
            // The ERP number of the pin's cavity seal, or an empty string.
            return (pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavitySeal>(pin as BaseOccurrence) as OccCavitySeal)?.ERPNumber ?? string.Empty;
        }

        /// <summary>
        /// Gets seal outside diameter
        /// </summary>
        /// <param name="pin"></param>
        protected Property GetSealOutsideDiameter(IOccPin pin)
        {
            OccCavitySeal pinSeal = pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavitySeal>(pin as BaseOccurrence) as OccCavitySeal;

            if (pinSeal == null)
            {
                // Without a seal an empty string property is returned; with a seal whose library
                // entity is not a CavitySeal the result is null.
                return new Property(UNIT_CLASS.STRING, new ValueHolder(string.Empty));
            }

            CavitySeal seal = pinSeal.GetLibEntity() as CavitySeal;
            return seal?.Diameters.Clone();
        }

        /// <summary>
        /// Gets seal cavity size
        /// </summary>
        /// <param name="pin"></param>
        protected Property GetSealCavitySize(IOccPin pin)
        {
            OccCavitySeal pinSeal = pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavitySeal>(pin as BaseOccurrence) as OccCavitySeal;

            if (pinSeal == null)
            {
                // Same rule as the outside diameter: an empty string property without a seal, null
                // for a non-CavitySeal entity.
                return new Property(UNIT_CLASS.STRING, new ValueHolder(string.Empty));
            }

            CavitySeal seal = pinSeal.GetLibEntity() as CavitySeal;
            return seal?.Cavity_size.Clone();
        }

        /// <summary>
        /// Gets plug name
        /// </summary>
        /// <param name="pin"></param>
        protected string GetPlugName(IOccPin pin)
        {
            // The cavity plug slaved to the pin; its library name, or an empty string.
            var pinPlug = pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavityPlug>(pin as BaseOccurrence) as OccCavityPlug;

            return pinPlug?.LibraryName ?? string.Empty;
        }

        /// <summary>
        /// Gets plug variant
        /// </summary>
        /// <param name="pin"></param>
        protected string GetPlugVariant(IOccPin pin)
        {
            var pinPlug = pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavityPlug>(pin as BaseOccurrence) as OccCavityPlug;

            return pinPlug?.LibraryVariant ?? string.Empty;
        }

        /// <summary>
        /// Gets plug cavity size
        /// </summary>
        /// <param name="pin"></param>
        protected Property GetPlugCavitySize(IOccPin pin)
        {
            OccCavityPlug pinPlug = pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavityPlug>(pin as BaseOccurrence) as OccCavityPlug;

            if (pinPlug == null)
            {
                // An empty string property without a plug; null when the plug's library entity is
                // not a CavityPlug.
                return new Property(UNIT_CLASS.STRING, new ValueHolder(string.Empty));
            }

            CavityPlug plug = pinPlug.GetLibEntity() as CavityPlug;

            return plug?.Cavity_size.Clone();
        }

        /// <summary>
        /// Gets plug supplier
        /// </summary>
        /// <param name="pin"></param>
        protected string GetPlugSupplier(IOccPin pin)
        {
            // The supplier company of the pin's cavity plug, or an empty string.
            OccCavityPlug pinPlug = pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavityPlug>(pin as BaseOccurrence) as OccCavityPlug;

            if (pinPlug == null)
            {
                return string.Empty;
            }

            var supplier = GetSupplier(pinPlug);
            return supplier.Company == null ? string.Empty : supplier.Company;
        }

        /// <summary>
        /// Gets plug supplier
        /// </summary>
        /// <param name="pin"></param>
        protected string GetPlugSupplierNr(IOccPin pin)
        {
            OccCavityPlug pinPlug = pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavityPlug>(pin as BaseOccurrence) as OccCavityPlug;

            return pinPlug == null ? string.Empty : GetSupplier(pinPlug).Name;
        }

        /// <summary>
        /// Gets plug Manufacturer
        /// </summary>
        /// <param name="pin"></param>
        protected string GetPlugManufacturer(IOccPin pin)
        {
            // The manufacturer company of the pin's cavity plug, or an empty string.
            OccCavityPlug pinPlug = pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavityPlug>(pin as BaseOccurrence) as OccCavityPlug;
            if (pinPlug == null)
            {
                return string.Empty;
            }

            var manufactor = GetManufacturer(pinPlug);
            return manufactor.Company == null ? string.Empty : manufactor.Company;
        }

        /// <summary>
        /// Gets plug Manufacturer nr
        /// </summary>
        /// <param name="pin"></param>
        protected string GetPlugManufacturerNr(IOccPin pin)
        {
            OccCavityPlug pinPlug = pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavityPlug>(pin as BaseOccurrence) as OccCavityPlug;

            return pinPlug == null ? string.Empty : GetManufacturer(pinPlug).Name;
        }

        /// <summary>
        /// Gets plug internal nr
        /// </summary>
        /// <param name="pin"></param>
        protected string GetPlugInternalNr(IOccPin pin)
        {
            OccCavityPlug pinPlug = pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavityPlug>(pin as BaseOccurrence) as OccCavityPlug;

            if (pinPlug == null)
            {
                return string.Empty;
            }

            return GetInternalNr(pinPlug).Name;
        }

        /// <summary>
        /// Gets plug erp nr
        /// </summary>
        /// <param name="pin"></param>
        protected string GetPlugERPNr(IOccPin pin)
        {
            // The ERP number of the pin's cavity plug, or an empty string.
            return (pin.ParentOrganizer.GetSlavedOccsFirstIs<OccCavityPlug>(pin as BaseOccurrence) as OccCavityPlug)?.ERPNumber ?? string.Empty;
        }

        /// <summary>
        /// Gets terminal level designation
        /// </summary>
        /// <param name="pin"></param>
        protected string GetTerminalLevelDesignation(IOccPin pin)
        {
            // Only pins on Terminal connectors have a level designation; all others give an empty
            // string.
            if(pin?.Connector?.ConnectableObjectType == ConnectableObjectType.Terminal)
            {
                // Virtual pins carry their own level; other pins read it from PinInfo.
                var level = (pin is OccVirtualPin) ? ((OccVirtualPin)pin).Level : pin.PinInfo.Level;

                // An empty level is treated as level "0".
                if (level.Equals(string.Empty))
                {
                    level = "0";
                }

                // The designation is the value whose key equals the level; a level "0" returns the
                // entry under key "0", or an empty string when none exists.
                return pin.Connector?.TerminalLevelDesignations?
                    .FirstOrDefault(p => p.Key.Equals(level)).Value ?? string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets terminal device position
        /// </summary>
        /// <param name="pin"></param>
        protected string GetTerminalDevicePosition(IOccPin pin)
        {
            // The pin's connector terminal position, or an empty string without a connector.
            return pin.Connector?.TerminalDevicePosition ?? string.Empty;
        }

        /// <summary>
        /// Gets terminal device position
        /// </summary>
        /// <param name="connectablePart"></param>
        /// <returns></returns>
        protected string GetTerminalDevicePosition(OccConnector connectablePart)
        {
            return connectablePart?.TerminalDevicePosition ?? string.Empty;
        }

        /// <summary>
        /// Gets names of all label occurrences.
        /// </summary>
        /// <param name="controlPath">Control path to search labels occicually in.</param>
        protected string GetLabelNames(BaseOccurrence controlPath)
        {
            // Collects names of OccLabel occurrences placed on the path's control points, of
            // labels slaved to a flat cable, and of EC labels slaved to any occurrence, then joins
            // them with the export delimiter.
            var labelNames = new List<string>();
            if (controlPath is OccControlPath)
            {
                foreach (string id in ((OccControlPath)controlPath).GetAllControlPoints())
                {
                    BaseOccurrence point = SelfControler<BaseOccurrence>.FindInstance(id);
                    if (point is OccLabel)
                    {
                        labelNames.Add(point.Name);
                    }
                }
            }

            if (controlPath is OccFlatCable)
            {
                foreach (var label in controlPath.GetParentOrganizer().GetSlavedOccsIs<OccLabel, OccLabel>(controlPath))
                {
                    labelNames.Add(label.Name);
                }
            }

            // EC labels are added for every occurrence kind, so a non-path occurrence can still
            // report them.
            labelNames.AddRange(controlPath.ParentOrganizer.GetSlavedOccsIs<OccLabelEC, OccLabelEC>(controlPath)
                .Select(l => l.Name));

            return string.Join(StudioSettings.Instance.ExportReportValuesDelimiter, labelNames);
        }

        /// <summary>
        /// Gets texts of all label occurrences.
        /// </summary>
        /// <param name="controlPath">Control path to search labels occicually in.</param>
        protected string GetLabelTexts(BaseOccurrence controlPath)
        {
            // Same three sources as GetLabelNames, collecting label texts instead of names.
            var labelTexts = new List<string>();
            if (controlPath is OccControlPath)
            {
                foreach (string id in ((OccControlPath)controlPath).GetAllControlPoints())
                {
                    BaseOccurrence occ = SelfControler<BaseOccurrence>.FindInstance(id);
                    if (occ is OccLabel)
                    {
                        labelTexts.Add((occ as OccLabel).LabelText);
                    }
                }
            }

            if (controlPath is OccFlatCable)
            {
                foreach (var label in controlPath.GetParentOrganizer().GetSlavedOccsIs<OccLabel, OccLabel>(controlPath))
                {
                    labelTexts.Add(label.LabelText);
                }
            }

            labelTexts.AddRange(controlPath.ParentOrganizer.GetSlavedOccsIs<OccLabelEC, OccLabelEC>(controlPath)
                .Select(l => l.LabelText));

            return string.Join(StudioSettings.Instance.ExportReportValuesDelimiter, labelTexts);
        }


        /// <summary>
        /// Opens flex designer if is necessary.
        /// </summary>
        /// <param name="rs">The rs.</param>
        /// <returns></returns>
        private FlexDesigner GetDesigners(ReportSource rs, HashSet<FlexDesigner> loadedDesigners)
        {
            // Resolves the designer for a report source; a null source yields null.
            if (rs == null)
            {
                return null;
            }

            string desId = "";

            // now open necessary flex designer
            if (rs.SourceType == DerivationSourceDataType.OrganizerOccurrence
                || rs.SourceType == DerivationSourceDataType.Occurrence)
            {
                // Occurrence-based sources name their designer through ParentID.
                desId = rs.ParentID;
            }


            if (rs.SourceType == DerivationSourceDataType.Designer)
            {
                // Designer sources name the designer itself through ReportedObjectID.
                desId = rs.ReportedObjectID;
            }

            FlexDesigner designer = SelfControler<FlexBaseOrganizer>.FindInstance(desId) as FlexDesigner;

            // An unknown ID or an organizer that is not a FlexDesigner gives null, and
            // CreateReport then skips the source.
            if (designer == null)
            {
                return null;
            }

            // check readers
            if (designer.CanRead(_dataReaderRequest))
            {
                // When a background read is started for the requested data level, the designer is
                // tracked so CreateReport can dispose that data afterwards.
                if (designer.ReadFullOnBackground(_dataReaderRequest, false))
                {
                    loadedDesigners.Add(designer);
                }
            }

            // The designer is returned even when no read was started.
            return designer;
        }
    }
}
