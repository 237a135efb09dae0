using System;
using System.Collections.Generic;
using System.Linq;
using Property = QUADATO.Harness.Core.Props.Property;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Reports;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Reports.Reporters
{
    /// <summary>
    /// Serializable repotrter class for WireCuttingList
    /// </summary>
    [Serializable()]
    [SerializedClassAttribute("wirecuttingrep")]
    [ExposeReport(false)]
    public class WireCuttingListReporter : WireListReporter
    {
        /// <summary>
        /// Settings of WCR 
        /// </summary>
        readonly WCRConfig _config;
        /// <summary>
        /// Event with information about processed occ
        /// </summary>
        public event CancelableProgressHandler ProgressChanged;
        /// <summary>
        /// Event with information about processed WIRE for interface
        /// </summary>
        public event WCRProcessor.TaskInfoReporter WireInforReported;
        /// <summary>
        /// Total count of wire occ for contious logging
        /// </summary>
        public int TotalWireCount { get; private set; }
        /// <summary>
        /// Count of wire occ which are process to report
        /// </summary>
        public int ProcessedWireCount { get; private set; }
        
        /// <summary>
        /// Localized message templates, read once per reporter instance; the third string is the
        /// fallback text when no translation exists.
        /// </summary>
        readonly string _lrs_TooLong = LRS.Instance["Exchange", "wcrTooLong", "wire too long {0}"];
        readonly string _lrs_TooThick = LRS.Instance["Exchange", "wcrTooThick", "wire too thick {0}"];
        readonly string _lrs_TooShort = LRS.Instance["Exchange", "wcrTooShort", "wire too short {0}, enlengted"];
        readonly string _lrs_TooShortForImprint = LRS.Instance["Exchange", "wcrTooShortImprint", "wire too short {0} for imprint ({1})"];
        /// <summary>
        /// ctor
        /// </summary>
        public WireCuttingListReporter()
        { }
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="config">WCR setting</param>
        public WireCuttingListReporter(WCRConfig config)
        {
            // Only this constructor sets the config; a reporter built with the parameterless
            // constructor has no limits, units or sorting, and CreateRepEntry and
            // HandleFinishedReport dereference _config.
            _config = config;
            _repSources = config.WCRDataSources;
            // Positive filter: only occurrences of the listed types reach the reporter, so plain
            // and EC wires are the only inputs.
            _repFilter = new ReportFilter {PositivFilter = true};
            _repFilter.FilteredTypes.Add(typeof(OccWire));
            _repFilter.FilteredTypes.Add(typeof(OccWireEC));
        }
        /// <summary>
        /// Creates report entries of the wire for wire cutting
        /// </summary>
        /// <param name="occ">wire occurrence</param>
        /// <returns>report entries</returns>
        protected override List<BaseReportEntry> CreateRepEntry(IOccWire occ)
        {
            // Base entries are built before the cable check so the base class always sees the
            // wire, even when it is then dropped.
            List<BaseReportEntry> repEntries = base.CreateRepEntry(occ);
            List<BaseReportEntry> retEntries = new List<BaseReportEntry>();
            //exclude child wires of cables from wire cutting (e.g. for subtype EAa2)
            if (occ.GetTopCable() != null)
            {
                // Returning null, not an empty list, for cable child wires; callers must accept a
                // null result.
                return null;
            }
            // Counts every standalone wire offered, including those later rejected, so
            // TotalWireCount minus ProcessedWireCount gives the dropped wires.
            TotalWireCount++;
            WCRLimits limits = _config.LimitsOptions;
            WCRUnits units = _config.UnitsOptions;
            foreach (BaseReportEntry rep in repEntries)
            {
                if (rep.Type != ReportType.Wire)
                    continue;
                // An entry without a "Length" property is never added to the result.
                if (rep.Properties.TryGetValue("Length", out Property length))
                {
                    // The template's limits are in its length unit, the wire's length in metres.
                    var lengthClass = UNIT_CLASS.LENGTH.ToUnitClass();
                    double LengthInUnit() => lengthClass.ValueToUnit(length.ValueHolder.NumVal, (int)units.LengthUnit, false);
                    //Imprintable or not.
                    //Not imprintable wire is "too short" than default value
                    if (limits.MinimalLength != null && LengthInUnit() < limits.MinimalLength)
                    {
                        // The short wire is lengthened to the minimum before the other checks, so
                        // the maximum and imprint tests see the raised value. Example: length 20
                        // with minimum 50 becomes 50.
                        length.ValueHolder.NumVal = lengthClass.ValueFromUnit((double)limits.MinimalLength, units.LengthUnit);//insert from min to length
                        ReportInfo(_lrs_TooShort.FormatMe(GetOccName(rep)));
                    }
                    //"Too long" wire than maximal
                    if (LengthInUnit() > limits.MaximalLength)
                    {
                        ReportInfo(_lrs_TooLong.FormatMe(GetOccName(rep)));
                        // A too long wire is warned about and dropped from the result.
                        continue;
                    }
                    // With no endless text minimum configured, no wire counts as imprintable.
                    bool isImprintable = limits.EndlessTextMinimalLength != null && length.ValueHolder.NumVal >= limits.EndlessTextMinimalLength;
                    rep.Properties.Add("EndlessImprintable", new Property(UNIT_CLASS.BOOL, new ValueHolder(isImprintable)));
                    //"Too short" imprintable wire. Wire isn't printed normally
                    if (!isImprintable && !rep.Properties["Imprint"].GetDisplayValue().IsNullOrWhiteSpace())
                    {
                        // Only a warning; the wire is still kept in the list.
                        ReportInfo(_lrs_TooShortForImprint.FormatMe(GetOccName(rep), length.GetDisplayValue()));
                    }
                    // Changes only the unit code on the value holder; the number itself is not
                    // converted here.
                    length.ValueHolder.UNIT = (int)units.LengthUnit;
                    OccWire wire = occ as OccWire;
                    // The sorted start and end nodes are discarded; only the call's effect on the
                    // node list is relied on.
                    OccWireBase.SortNodes(wire.GetNodes(), out OccNodeStart _, out OccNodeEnd _);
                    // start note is connector except (splice)
                    if (!rep.Properties.TryGetValue("ConnectorTo", out Property conTo))
                    {
                        // Fills the "to" side from OuterPoint2 when the base entry has no
                        // ConnectorTo, and makes sure PinTo exists, since a splice has no pin.
                        FillStoreProperties(rep, ReportOccType.Connector, ReportOccSide.End, GetNameOfConnectedPoint(wire.OuterPoint2));
                        if (!rep.Properties.TryGetValue("PinTo", out Property _))
                        {
                            rep.Properties.Add("PinTo",
                                new Property(UNIT_CLASS.STRING, new ValueHolder("")));
                        }
                    }
                    // end note is connector except (splice)
                    if (!rep.Properties.TryGetValue("ConnectorFrom", out Property conFrom))
                    {
                        // Same for the "from" side from OuterPoint1, so both pin columns always
                        // exist.
                        FillStoreProperties(rep, ReportOccType.Connector, ReportOccSide.Start, GetNameOfConnectedPoint(wire.OuterPoint1));
                        if (!rep.Properties.TryGetValue("PinFrom", out Property _))
                        {
                            rep.Properties.Add("PinFrom",
                                new Property(UNIT_CLASS.STRING, new ValueHolder("")));
                        }
                    }
                    /*
                        if it is only endlesswire, AWG has to be converted to CSA. Otherwise WCR can not be executed. 
                        *Another property "CoreDiameterCSA" is no needed. "CoreDiameter" is replaced by "CoreDiameterCSA".
                    */
                    Property coreDiameter;
                    // An entry without "CoreDiameter" is never added to the result.
                    if (rep.Properties.TryGetValue("CoreDiameter", out coreDiameter))
                    {
                        double csa = 0;
                        if (limits.MaximalCoreSize != null)
                        {
                            // Thickness is checked only when a maximum is configured; AWG sizes
                            // are converted to CSA and the converted value replaces the stored
                            // number.
                            if (coreDiameter.ValueHolder.UNIT == (int)UNIT.AWG)
                            {
                                if (Core.Utils.Utils.AWGToCSA(coreDiameter.ValueHolder.StrVal, out csa))
                                {
                                    coreDiameter.ValueHolder.NumVal = csa;
                                }
                                else
                                {
                                    // An AWG value that cannot be converted drops the wire without
                                    // a warning.
                                    continue;
                                }
                            }
                            else //CSA
                            {
                                csa = coreDiameter.ValueHolder.NumVal;
                            }
                            //"Too thick" than maximal diameter
                            if (csa > limits.MaximalCoreSize.Value)
                            {
                                // A too thick wire is warned about and dropped.
                                ReportInfo(_lrs_TooThick.FormatMe(GetOccName(rep)));
                                continue;
                            }
                        }
                        // coating
                        if (!rep.Properties["CoatingFrom"].ValueHolder.ToBool())
                        {
                            // Indexing "CoatingFrom" and "CoatingTo" assumes the base entry always
                            // has them. Without a coating the column still gets an explicit zero
                            // length.
                            rep.Properties.Add("CoatingLengthFrom", GetDefaultCoatingLength()); // if there is no insertion point 
                        }
                        if (!rep.Properties["CoatingTo"].ValueHolder.ToBool())
                        {
                            rep.Properties.Add("CoatingLengthTo", GetDefaultCoatingLength());
                        }
                        // add custom properties
                        foreach (Property propertyItem in occ.Properties)
                        {
                            // Adding with a "Cust_" prefix keeps design properties apart from
                            // report columns; a duplicate key would throw in Add.
                            rep.Properties.Add("Cust_" + propertyItem.PropDef.Name, propertyItem);
                        }
                        retEntries.Add(rep);
                        ProcessedWireCount++;
                    }
                }
            }
            return retEntries;
        }
        /// <summary>
        /// Sorted report entries
        /// </summary>
        /// <param name="repEntries">Report entries</param>
        /// <returns>Sorted report entries</returns>
        protected override List<BaseReportEntry> HandleFinishedReport(List<BaseReportEntry> repEntries)
        {
            // Sorts by the configured properties in order; the first non-zero comparison decides,
            // and entries without a property compare as an empty string. If all are equal,
            // FirstOrDefault returns 0.
            repEntries = base.HandleFinishedReport(repEntries);
            var emptyProp = new Property(UNIT_CLASS.STRING, new ValueHolder());
            repEntries.Sort((rep1, rep2) =>  _config.SortingOptions.SortByProperty.
                                                Select(prop => CompareProperties
                                                                (
                                                                    rep1.Properties.ContainsKey(prop) ? rep1.Properties[prop] : emptyProp, 
                                                                    rep2.Properties.ContainsKey(prop) ? rep2.Properties[prop] : emptyProp
                                                                )).FirstOrDefault(sortRes => sortRes != 0));
            // Numbering runs after sorting, so WcrCounter follows the final order, starting at 1.
            int count = 1;//row counter inc. from 1
            repEntries.ForEach(i => 
            i.Properties.Add("WcrCounter",
                new Property(UNIT_CLASS.STRING,
                    new ValueHolder((count++).ToString()))));//insert idx
            return repEntries;
        }
        /// <summary>
        /// Global event with information about current progress
        /// </summary>
        /// <param name="value">current value</param>
        /// <param name="maxvalue">count of all items</param>
        /// <param name="cancel">we want cancel the process of WCR</param>
        protected override void ShowProgressNext(double value, double maxvalue, out bool cancel)
        {
            // Fraction from 0 to 1; a maxvalue of zero gives NaN or infinity, not an exception.
            var progress = new CancelableProgressEventArgs((float)(value / maxvalue)); //progress
            ProgressChanged?.Invoke(this, progress); //send progress information event
            // Listeners set Cancel on the shared args to stop the run; with no listener this is
            // always false.
            cancel = progress.Cancel; //get information about cancel process
        }
        /// <summary>
        /// Returns name of connected pin. OccSplice, because splice has not got connected pin.
        /// </summary>
        /// <param name="cp">Control point for disassembling</param>
        /// <returns></returns>
        BaseOccurrence GetNameOfConnectedPoint(OccControlPoint cp)
        {
            if (cp is OccSplice)
            {
                // A splice is returned itself, since it has no parent connector.
                return cp;
            }
            if (cp is OccConnectionPin)
            {
                return ((OccConnectionPin)cp).GetMasterAssembly();
            }
            if (cp is OccSuperPin)
            {
                return ((OccSuperPin)cp).Connector;
            }
            // Null for any other point type; FillStoreProperties then receives null.
            return null;
        }
        /// <summary>
        /// Compare properties
        /// </summary>
        /// <param name="prop1">property 1</param>
        /// <param name="prop2">property 2</param>
        /// <returns> 0 equiv, 1 first property is greater than second,</returns>
        int CompareProperties(Property prop1, Property prop2)
        {
            return PropertyComparer.Compare(prop1, prop2);
        }
        /// <summary>
        /// report information about occ with warning for interface
        /// </summary>
        /// <param name="messasge">occ name</param>
        void ReportInfo(string messasge)
        {
            WireInforReported?.Invoke(this, new QUADATO.Harness.Common.Events.EventArgs<TaskInfo>(new TaskInfo(TASK_TYPE.INFO, messasge, false)));
        }
        /// <summary>
        /// Create default coating length property with value 0.
        /// Value and prop name is used for interface of WCR.
        /// </summary>
        /// <returns>property</returns>
        Property GetDefaultCoatingLength()
        {
            // Zero in the current settings' length unit; SetUpStrVal makes the display string
            // match the value.
            var prop = new Property(UNIT_CLASS.LENGTH, new ValueHolder(0d, Core.Settings.Settings.GetUnits().Length));
            prop.SetUpStrVal();
            return prop;
        }
        /// <summary>
        /// Properties for report improve
        /// </summary>
        /// <param name="rep">report entry</param>
        /// <returns>name</returns>
        static string GetOccName(BaseReportEntry rep) => rep.Properties["WireName"].GetDisplayValue();
    }
}
