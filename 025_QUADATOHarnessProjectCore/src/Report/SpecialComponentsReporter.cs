/*
 * Builds report entries for splices, lights, fuses, resistors and capacitors, and for the EC type
 * that goes with each of them. The dispatching CreateRepEntry(BaseOccurrence) sends each EC
 * occurrence to its override here. That override lets the base reporter build the entries and then
 * marks the first one as a special-component header. The other five types all go through
 * CreateRepEntry(OccSpecialComponentBase), which builds one header entry and then one child row
 * per unconnected pin or connected wire end. The wire rows come from the three-argument wire
 * overload, and each row is linked to the header through the shared _report. GetWirePins supplies
 * the start and end pins that the twisted-wire lengths need.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using Occ = QUADATO.Harness.ProjectCore.Occurrences;
using Designer = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using CoreUtils = QUADATO.Harness.Core.Utils;
using CoreExt = QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore.Report
{
    /// <summary>
    /// Reporter for all splice iccurances in project
    /// </summary>

    [Serializable]
    [SerializedClass("splicerep")]
    [ExposeReport(true)]
    public class SpecialComponentsReporter : BaseReporter
    {
        /// <summary>
        /// Type name of reporter
        /// </summary>
        public static readonly string TypeName = "speccomponentsrep";

        /// <summary>
        /// Constructor
        /// </summary>
        public SpecialComponentsReporter()
        {
            // Full is requested from the data reader because the header and wire rows read library
            // data: suppliers, manufacturers, seals, terminals and applicators.
            _dataReaderRequest = DataReaderRequest.Full;

            // With a positive filter, the FilteredTypes list works as an allow-list, so adding or
            // removing a type here changes which occurrences reach CreateRepEntry at all.
            _repFilter = new ReportFilter();
            _repFilter.PositivFilter = true; // use only premited types

            // The types are registered in pairs, each special component followed by its EC type,
            // and this matches the ten branches of the dispatcher below.
            _repFilter.FilteredTypes.Add(typeof(Designer.OccSplice));
            _repFilter.FilteredTypes.Add(typeof(Designer.OccSpliceEC));
            _repFilter.FilteredTypes.Add(typeof(Designer.SpecialComponents.OccLight));
            _repFilter.FilteredTypes.Add(typeof(Designer.OccLightEC));
            _repFilter.FilteredTypes.Add(typeof(Designer.SpecialComponents.OccFuse));
            _repFilter.FilteredTypes.Add(typeof(Designer.OccFuseEC));
            _repFilter.FilteredTypes.Add(typeof(Designer.SpecialComponents.OccResistor));
            _repFilter.FilteredTypes.Add(typeof(Designer.OccResistorEC));
            _repFilter.FilteredTypes.Add(typeof(Designer.SpecialComponents.OccCapacitor));
            _repFilter.FilteredTypes.Add(typeof(Designer.OccCapacitorEC));
        }

        /// <summary>
        /// Reporter type name
        /// </summary>
        public override string ReporterTypeName { get { return TypeName; } }


        /// <summary>
        /// Picks a handler by the concrete type of the occurrence; the first IsTypeof test that
        /// matches wins. An occurrence matching none of the ten types gives an empty list rather
        /// than an error.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(BaseOccurrence occ)
        {
            List<BaseReportEntry> repEntries = new List<BaseReportEntry>();
            
            // The non-EC branches cast to the concrete type and then up to
            // OccSpecialComponentBase, because C# chooses an overload by static type and the
            // upcast selects the full builder in this class instead of the single-type override.
            if (CoreUtils.Utils.IsTypeof<OccSplice>(occ))
            {
                // For a splice this yields the header entry first and then its pin and wire rows,
                // already linked to the header through _report.
                repEntries.AddRange(CreateRepEntry((OccSpecialComponentBase)(OccSplice)occ));
            }
            else if (CoreUtils.Utils.IsTypeof<OccSpliceEC>(occ))
            {
                // EC occurrences keep their own static type, so the override below runs; it builds
                // on the base reporter's entries instead of walking pins here.
                repEntries.AddRange(CreateRepEntry((OccSpliceEC)occ));
            }
            else if (CoreUtils.Utils.IsTypeof<OccLight>(occ))
            {
                repEntries.AddRange(CreateRepEntry((OccSpecialComponentBase)(OccLight)occ));
            }
            else if (CoreUtils.Utils.IsTypeof<OccLightEC>(occ))
            {
                repEntries.AddRange(CreateRepEntry((OccLightEC)occ));
            }
            else if (CoreUtils.Utils.IsTypeof<OccFuse>(occ))
            {
                repEntries.AddRange(CreateRepEntry((OccSpecialComponentBase)(OccFuse)occ));
            }
            else if (CoreUtils.Utils.IsTypeof<OccFuseEC>(occ))
            {
                repEntries.AddRange(CreateRepEntry((OccFuseEC)occ));
            }
            else if (CoreUtils.Utils.IsTypeof<OccResistor>(occ))
            {
                repEntries.AddRange(CreateRepEntry((OccSpecialComponentBase)(OccResistor)occ));
            }
            else if (CoreUtils.Utils.IsTypeof<OccResistorEC>(occ))
            {
                repEntries.AddRange(CreateRepEntry((OccResistorEC)occ));
            }
            else if (CoreUtils.Utils.IsTypeof<OccCapacitor>(occ))
            {
                repEntries.AddRange(CreateRepEntry((OccSpecialComponentBase)(OccCapacitor)occ));
            }
            else if (CoreUtils.Utils.IsTypeof<OccCapacitorEC>(occ))
            {
                repEntries.AddRange(CreateRepEntry((OccCapacitorEC)occ));
            }

            // May be empty, for an unmatched type or when a base handler returned nothing.
            return repEntries;
        }

        /// <summary>
        /// The EC overrides here all follow the same pattern: take whatever the base reporter
        /// builds for the occurrence and promote its first entry to a special-component header.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccSpliceEC occ)
        {
            List<BaseReportEntry> entries = new List<BaseReportEntry>();
            // Entries are copied into a new list so that the caller gets a list it can extend
            // without touching the base reporter's list.
            entries.AddRange(base.CreateRepEntry(occ));
            // If the base returned no entries, nothing is tagged and the empty list is passed on.
            if (entries.Count > 0)
            {
                // Only entry 0 is changed; any further entries from the base keep their type and
                // header flag as the base set them.
                entries[0].IsHeader = true;
                entries[0].Type = ReportType.SpecialComponent;
                // The same two property names appear on the non-EC header built in
                // CreateRepEntry(OccSpecialComponentBase), so one stylesheet can read both kinds.
                entries[0].Properties.Add("SpecialComponentName", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
                entries[0].Properties.Add("ConnectorNameWithoutStructure", new Property(UNIT_CLASS.STRING, new ValueHolder(GetConnectableObjectNameWithoutStructure(occ))));
            }
            return entries;
        }

        /// <summary>
        /// Same promotion of the first base entry as for OccSpliceEC, for light EC occurrences.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccLightEC occ)
        {
            List<BaseReportEntry> entries = new List<BaseReportEntry>();
            entries.AddRange(base.CreateRepEntry(occ));
            if (entries.Count > 0)
            {
                entries[0].IsHeader = true;
                entries[0].Type = ReportType.SpecialComponent;
                entries[0].Properties.Add("SpecialComponentName", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
                entries[0].Properties.Add("ConnectorNameWithoutStructure", new Property(UNIT_CLASS.STRING, new ValueHolder(GetConnectableObjectNameWithoutStructure(occ))));
            }
            return entries;
        }

        /// <summary>
        /// Same promotion of the first base entry as for OccSpliceEC, for fuse EC occurrences.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccFuseEC occ)
        {
            List<BaseReportEntry> entries = new List<BaseReportEntry>();
            entries.AddRange(base.CreateRepEntry(occ));
            if (entries.Count > 0)
            {
                entries[0].IsHeader = true;
                entries[0].Type = ReportType.SpecialComponent;
                entries[0].Properties.Add("SpecialComponentName", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
                entries[0].Properties.Add("ConnectorNameWithoutStructure", new Property(UNIT_CLASS.STRING, new ValueHolder(GetConnectableObjectNameWithoutStructure(occ))));
            }
            return entries;
        }

        /// <summary>
        /// Same promotion of the first base entry as for OccSpliceEC, for capacitor EC occurrences.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccCapacitorEC occ)
        {
            List<BaseReportEntry> entries = new List<BaseReportEntry>();
            entries.AddRange(base.CreateRepEntry(occ));
            if (entries.Count > 0)
            {
                entries[0].IsHeader = true;
                entries[0].Type = ReportType.SpecialComponent;
                entries[0].Properties.Add("SpecialComponentName", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
                entries[0].Properties.Add("ConnectorNameWithoutStructure", new Property(UNIT_CLASS.STRING, new ValueHolder(GetConnectableObjectNameWithoutStructure(occ))));
            }
            return entries;
        }

        /// <summary>
        /// Same promotion of the first base entry as for OccSpliceEC, for resistor EC occurrences.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccResistorEC occ)
        {
            List<BaseReportEntry> entries = new List<BaseReportEntry>();
            entries.AddRange(base.CreateRepEntry(occ));
            if (entries.Count > 0)
            {
                entries[0].IsHeader = true;
                entries[0].Type = ReportType.SpecialComponent;
                entries[0].Properties.Add("SpecialComponentName", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
                entries[0].Properties.Add("ConnectorNameWithoutStructure", new Property(UNIT_CLASS.STRING, new ValueHolder(GetConnectableObjectNameWithoutStructure(occ))));
            }
            return entries;
        }

        /// <summary>
        /// Callers that reach the OccSplice override directly are redirected to the shared builder,
        /// so splices give the same output whichever path they take.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccSplice occ)
        {
            List<BaseReportEntry> entries = new List<BaseReportEntry>();
            // Without the upcast, this call would resolve to this same override and recurse
            // without end.
            entries.AddRange(CreateRepEntry((OccSpecialComponentBase)occ));

            return entries;
        }

        /// <summary>
        /// Redirects lights to the shared special-component builder, the same way as for splices.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccLight occ)
        {
            List<BaseReportEntry> entries = new List<BaseReportEntry>();
            entries.AddRange(CreateRepEntry((OccSpecialComponentBase)occ));

            return entries;
        }

        /// <summary>
        /// Redirects fuses to the shared special-component builder, the same way as for splices.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccFuse occ)
        {
            List<BaseReportEntry> entries = new List<BaseReportEntry>();
            entries.AddRange(CreateRepEntry((OccSpecialComponentBase)occ));

            return entries;
        }

        /// <summary>
        /// Redirects capacitors to the shared special-component builder, the same way as for
        /// splices.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccCapacitor occ)
        {
            List<BaseReportEntry> entries = new List<BaseReportEntry>();
            entries.AddRange(CreateRepEntry((OccSpecialComponentBase)occ));

            return entries;
        }

        /// <summary>
        /// Redirects resistors to the shared special-component builder, the same way as for
        /// splices.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccResistor occ)
        {
            List<BaseReportEntry> entries = new List<BaseReportEntry>();
            entries.AddRange(CreateRepEntry((OccSpecialComponentBase)occ));

            return entries;
        }

        /// <summary>
        /// Returns Reporte Symbol as Image.
        /// </summary>
        /// <returns>Report symbol image or Null</returns>
        public override Image GetReportPreview()
        {
            // All ten reported types share the same preview symbol resource.
            return Properties.Resources.ReportSplice;
        }

        /// <summary>
        /// Will return new formater instance with default reported properties.
        /// </summary>
        /// <returns>Default configured formater.</returns>
        public override QUADATO.Harness.ProjectCore.Report.ReportFormater GetDefaultFormater()
        {
            // Without a parent report there are no entries to format yet, so the formatter starts
            // with an empty list; otherwise it gets every entry of the parent report, not only
            // those from this reporter.
            if (ParentReport == null)
            {
                return new ReportFormaterSpecialComponents(new List<BaseReportEntry>(), ReportFormater.SortingType.ParentGrouping, false);
            }
            else
            {
                return new ReportFormaterSpecialComponents(ParentReport.GetAllReportEntries(), ReportFormater.SortingType.ParentGrouping, false);
            }
        }

        /// <summary>
        /// Gets or sets XSLT template path used by standard reporter
        /// </summary>
        public override string XsltPath
        { 
            get
            {
                // Any missing link in the chain from report to project to settings, or a missing
                // setting, falls back to an empty path.
                return ParentReport?.Project?.Settings?.StylesheetSpecialComponents ?? string.Empty;
            }
        }

        /// <summary>
        /// Create report entrie for occurance - method create report entrie with properties that are 
        /// defined in master Splices occurance an with properties defined in Pins and Wires connected on Splice.
        /// </summary>
        /// <param name="occ">Source occurance (Splice)</param>
        /// <returns>List with object of report entries</returns>
        protected List<BaseReportEntry> CreateRepEntry(Designer.OccSpecialComponentBase occ)
        {
            // The result holds the header entry first and then the sorted pin and wire rows, in
            // the same order in which they were linked to the header.
            List<BaseReportEntry> result = new List<BaseReportEntry>();

            // The header starts from the common occurrence properties and is then extended with
            // the component-specific ones below.
            BaseReportEntry spliceEntry = CreateBaseEntryFromOcc(occ);
            spliceEntry.IsHeader = true;

            List<BaseReportEntry> virualPinsEntries = new List<BaseReportEntry>();
            List<string> connectedWires = new List<string>();

            spliceEntry.Properties.Add("SpecialComponentName", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
            // This key is set through the indexer, unlike the neighbouring Add calls, so a value
            // already present in the base entry is overwritten.
            spliceEntry.Properties["ConnectorNameWithoutStructure"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetConnectableObjectNameWithoutStructure(occ)));
            // The six parent-assembly properties exist only when the component has a master
            // assembly, so stylesheets must allow for their absence.
            BaseOccurrence parentOcc = occ.GetMasterAssembly();
            if (parentOcc != null)
            {
                spliceEntry.Properties.Add("ParentAssembly", new Property(UNIT_CLASS.STRING, new ValueHolder(parentOcc.Name)));
                spliceEntry.Properties.Add("ParentAssemblySupplier", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplierName(parentOcc))));
                spliceEntry.Properties.Add("ParentAssemblySupplierNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplierNr(parentOcc))));
                spliceEntry.Properties.Add("ParentAssemblyManufacturer", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturerName(parentOcc))));
                spliceEntry.Properties.Add("ParentAssemblyManufacturerNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturerNr(parentOcc))));
                spliceEntry.Properties.Add("ParentAssemblyInternalNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetInternalNr(parentOcc).Name)));
                spliceEntry.Properties.Add("ParentAssemblyERPNr", new Property(UNIT_CLASS.STRING, new ValueHolder(parentOcc.ERPNumber)));
            }
            
            // Translation is stored in base length units and is converted to the unit chosen in
            // the current settings; with the unit set to millimetres, a base X of 0.25 comes out
            // as 250 if the base unit is metres.
            UnitClass lengthUnitClass = CoreExt.UnitClassExtension.ToUnitClass(UNIT_CLASS.LENGTH);
            int lengthUnit = Core.Settings.Settings.GetUnits().Length;

            spliceEntry.Properties.Add("PositionX", new Property(UNIT_CLASS.NUMBER, new ValueHolder((double)lengthUnitClass.ValueToUnit(occ.Translation.X, lengthUnit, true))));
            spliceEntry.Properties.Add("PositionY", new Property(UNIT_CLASS.NUMBER, new ValueHolder((double)lengthUnitClass.ValueToUnit(occ.Translation.Y, lengthUnit, true))));
            spliceEntry.Properties.Add("PositionZ", new Property(UNIT_CLASS.NUMBER, new ValueHolder((double)lengthUnitClass.ValueToUnit(occ.Translation.Z, lengthUnit, true))));
            // Rotation is stored in radians and is reported in degrees, so a rotation of π/2 is
            // written as 90.
            spliceEntry.Properties.Add("PositionRX", new Property(UNIT_CLASS.NUMBER, new ValueHolder((double)AngleUtils.RadiansToDegrees(occ.Rotation.X))));
            spliceEntry.Properties.Add("PositionRY", new Property(UNIT_CLASS.NUMBER, new ValueHolder((double)AngleUtils.RadiansToDegrees(occ.Rotation.Y))));
            spliceEntry.Properties.Add("PositionRZ", new Property(UNIT_CLASS.NUMBER, new ValueHolder((double)AngleUtils.RadiansToDegrees(occ.Rotation.Z))));
            spliceEntry.Properties.Add("Seal", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSealName(occ))));
            spliceEntry.Properties.Add("SealVariant", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSealVariant(occ))));
            spliceEntry.Properties.Add("SealSupplier", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSealSupplier(occ))));
            spliceEntry.Properties.Add("SealSupplierNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSealSupplierNr(occ))));
            spliceEntry.Properties.Add("SealManufacturer", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSealManufacturer(occ))));
            spliceEntry.Properties.Add("SealManufacturerNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSealManufacturerNr(occ))));
            spliceEntry.Properties.Add("SealInternalNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSealInternalNr(occ))));
            spliceEntry.Properties.Add("SealERPNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSealERPNr(occ))));
            // These come from the occurrence's own DT and function-text fields; GetCurrent picks
            // one value of the function text.
            spliceEntry.Properties.Add("P8FullDT", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.FullDt)));
            spliceEntry.Properties.Add("P8DisplayedDT", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.DisplayedDt)));
            spliceEntry.Properties.Add("P8FunctionText", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.FunctionText.GetCurrent())));

            // The header built here is typed Connector, whereas the EC path types its header
            // SpecialComponent.
            spliceEntry.Type = ReportType.Connector;

            // Custom properties are added after the standard ones, into the same property
            // collection.
            occ.FillCustomReportProperties(spliceEntry.Properties);

            // Each pin gives either one not-connected row or one row per wire end that is in the
            // configuration.
            foreach (Designer.OccVirtualPin pin in occ.Pins)
            {
                // This node list drives the wire rows below, while the counting loop fetches the
                // pin's nodes with the single-type overload.
                List<Designer.OccNode> nodes = pin.ParentOrganizer.GetSlavedOccsIs<Designer.OccNode, Designer.OccNode>(pin);

                int configCablesCount = 0;
                // Counts the pin's wires that belong to the current configuration; a pin whose
                // wires all lie outside it still counts as unconnected.
                foreach (Designer.OccNode node in pin.ParentOrganizer.GetSlavedOccsIs<Designer.OccNode>(pin))
                {
                    IOccWire w = node.GetWire();
                    if ((w.ParentOrganizer as FlexDesigner).IsPartOfConfiguration(w as BaseOccurrence))
                    {
                        configCablesCount++;
                    }
                }

                // A pin with no wire in the configuration still gets a row, typed Pin, so the
                // report lists every pin of the component.
                if (configCablesCount == 0)
                {
                    BaseReportEntry pinEntry = AddNotConnectedPinProperties(pin, occ);
                    pinEntry.Type = ReportType.Pin;
                    virualPinsEntries.Add(pinEntry);
                }

                // Every wire seen here is remembered in connectedWires whether or not it is in the
                // configuration, so the directly attached wire pass below skips it.
                foreach (Designer.OccNode node in nodes)
                {
                    IOccWire wire = node.GetWire();
                    connectedWires.Add(wire.ID);
                    // Only wires in the current configuration are reported; the cast assumes the
                    // wire's organizer is a FlexDesigner.
                    if ((wire.ParentOrganizer as FlexDesigner).IsPartOfConfiguration(wire as BaseOccurrence))
                    {
                        if (wire is Designer.OccSingleWireBase)
                        {
                            foreach (BaseReportEntry baseEntry in CreateRepEntry(wire as Designer.OccSingleWireBase, pin, occ))
                            {
                                // OrigID ties each wire row back to the component pin it was found
                                // through.
                                baseEntry.OrigID = pin.ID;
                                virualPinsEntries.Add(baseEntry);
                            }
                        }
                        else
                        {
                            foreach (BaseReportEntry baseEntry in CreateRepEntry(wire as Designer.OccVirtualWire, pin, occ))
                            {
                                baseEntry.OrigID = pin.ID;
                                virualPinsEntries.Add(baseEntry);
                            }
                        }
                    }
                }

            }

            // Wires mastered directly by the component rather than by one of its pins are caught
            // here.
            foreach (BaseOccurrence wire in occ.ParentOrganizer.GetMasterOccsIs<IOccWire, BaseOccurrence>(occ))
            {
                // The connectedWires check prevents a duplicate row: a wire already reported
                // through pin 1 is skipped, and a wire only attached to the component body is
                // reported once.
                if ((wire.ParentOrganizer as FlexDesigner).IsPartOfConfiguration(wire) && !connectedWires.Contains(wire.ID))
                {
                    // A null source pin makes the wire overload drop the OccID properties and
                    // derive both ends from the wire's own nodes.
                    foreach (BaseReportEntry baseEntry in CreateRepEntry(wire as IOccWire, null, occ))
                    {
                        virualPinsEntries.Add(baseEntry);
                    }
                }
            }

            // add pins to report entry list, sorted by circuit number and pin number
            virualPinsEntries.Sort(SortByPins);
            // OccType is removed from each row only here, after sorting, so the rows leave this
            // method without it.
            foreach (BaseReportEntry virualPinRepEntry in virualPinsEntries)
            {
                if (virualPinRepEntry.Properties.ContainsKey("OccType"))
                {
                    virualPinRepEntry.Properties.Remove("OccType");//OccType is necessary to create Pin Entries
                }

                // The Has relation makes each row a child of the header in the report, and the
                // formatter's parent grouping uses that.
                _report.AddRepRepRelation(spliceEntry, virualPinRepEntry, RelationType.Has);
            }

            result.Add(spliceEntry);
            result.AddRange(virualPinsEntries);

            return result;
        }


        /// <summary>
        /// Creates report entry from given wire
        /// </summary>
        /// <param name="wire">Wire</param>
        /// <param name="sourcePin">Pin of connector used as source of wire</param>
        /// <param name="parentConnectorSplice">Parent of source pin (connector or splice)</param>
        /// <returns>Reprot entry</returns>
        protected List<BaseReportEntry> CreateRepEntry(IOccWire wire, IOccPin sourcePin, BaseOccurrence parentConnectorSplice)
        {
            // The base reporter builds the wire's common properties; anything that is not an
            // OccSingleWireBase is cast to OccVirtualWire, so other wire kinds would fail the
            // cast.
            List<BaseReportEntry> repEntries;
            if (wire is Designer.OccSingleWireBase wire1)
            {
                repEntries = base.CreateRepEntry(wire1);
            }
            else
            {
                repEntries = base.CreateRepEntry((Designer.OccVirtualWire)wire);
            }

            // Assumes the base returns at least one entry; only this first entry is extended, and
            // the whole list is returned.
            BaseReportEntry wireEntry = repEntries[0];
            // User-defined properties from the wire are discarded, so a row carries only the pin's
            // user-defined properties, and only when a source pin is given.
            wireEntry.UserDefinedProperties.Clear();

            // Without both a pin and its parent there is no from side, so the wire's own
            // occurrence IDs are removed rather than left pointing at the wire.
            if (sourcePin == null || parentConnectorSplice == null)
            {
                wireEntry.Properties.Remove("OccID");
                wireEntry.Properties.Remove("OccIDBase64");
            }
            else
            {
                CreateUserDefinedPropertyRepEntries(sourcePin, wireEntry);
                // The OccID is replaced by the pin's ID, so a row identifies the pin end, and the
                // Base64 form is kept in step with it.
                wireEntry.Properties["OccID"].ValueHolder.StrVal = sourcePin.ID;
                wireEntry.Properties["OccIDBase64"].ValueHolder.StrVal = GuidUtils.EncodeGuidToBase64String(sourcePin.ID);
                wireEntry.Properties.Add("ConnectorFrom", new Property(UNIT_CLASS.STRING, new ValueHolder(parentConnectorSplice.Name)));
                wireEntry.Properties.Add("ConnectorFromWithoutStructure", new Property(UNIT_CLASS.STRING, new ValueHolder(GetConnectableObjectNameWithoutStructure(parentConnectorSplice))));
                wireEntry.Properties.Add("PinFrom", new Property(UNIT_CLASS.STRING, new ValueHolder(sourcePin.Name)));
                // Set through the indexer so that it replaces any value the base entry already
                // has.
                wireEntry.Properties["PinFromFullDescription"] = new Property(UNIT_CLASS.STRING, new ValueHolder(BaseReporter.ComposePinFullName(parentConnectorSplice, sourcePin)));
                // The designation properties exist only for pins that implement
                // IOccPinDesignation.
                if (sourcePin is IOccPinDesignation siSpin)
                {
                    wireEntry.Properties["PinDesignationFrom"] = new Property(UNIT_CLASS.STRING, new ValueHolder(siSpin.PinDesignation));
                    wireEntry.Properties["PinConnectionPointDesignationFrom"] = new Property(UNIT_CLASS.STRING, new ValueHolder(siSpin.ConnectionPointDesignationsString));
                    wireEntry.Properties["PinPlugDTFrom"] = new Property(UNIT_CLASS.STRING, new ValueHolder(siSpin.PlugDT));
                    wireEntry.Properties["ContactCoilIndexFrom"] = new Property(UNIT_CLASS.STRING, new ValueHolder(siSpin.ContactCoilIndex));
                    wireEntry.Properties["PinLevelFrom"] = new Property(UNIT_CLASS.STRING, new ValueHolder(siSpin.Level));
                }
                // Cloned so that editing the report property cannot change the pin's own cavity
                // size.
                wireEntry.Properties.Add("PinCavitySize", sourcePin.GetCavitySize().Clone());
                wireEntry.Properties.Add("Terminator", new Property(UNIT_CLASS.STRING, new ValueHolder(GetWireTerminalLibraryName(sourcePin, wire))));
                wireEntry.Properties.Add("TerminatorVariant", new Property(UNIT_CLASS.STRING, new ValueHolder(GetWireTerminalLibraryVariant(sourcePin, wire))));
                wireEntry.Properties.Add("TerminatorSupplier", new Property(UNIT_CLASS.STRING, new ValueHolder(GetWireTerminalSupplier(sourcePin, wire))));
                wireEntry.Properties.Add("TerminatorSupplierNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetWireTerminalSupplierNr(sourcePin, wire))));
                wireEntry.Properties.Add("WireTerminalManufacturer", new Property(UNIT_CLASS.STRING, new ValueHolder(GetWireTerminalManufacturer(sourcePin, wire))));
                wireEntry.Properties.Add("WireTerminalManufacturerNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetWireTerminalManufacturerNr(sourcePin, wire))));
                wireEntry.Properties.Add("TerminatorInternalNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetWireTerminalInternalNr(sourcePin, wire))));
                wireEntry.Properties.Add("TerminatorERPNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetWireTerminalERPNr(sourcePin, wire))));
                wireEntry.Properties.Add("TerminatorMaterial", new Property(UNIT_CLASS.STRING, new ValueHolder(GetWireTerminalMaterial(sourcePin, wire))));

                // Outer diameter and core size are added only when the terminal provides them, so
                // these keys may be missing.
                var wireTerminalOutsideDiameter = GetWireTerminalOutsideDiameter(sourcePin, wire);
                if (wireTerminalOutsideDiameter != null)
                {
                    wireEntry.Properties.Add("TerminatorOuterDiameter", new Property(UNIT_CLASS.LENGTH, wireTerminalOutsideDiameter));
                }

                var wireTerminalCoreSizeInterval = GetWireTerminalCoreSizeInterval(sourcePin, wire);
                if (wireTerminalCoreSizeInterval != null)
                {
                    wireEntry.Properties.Add("TerminatorCoreSize", new Property(UNIT_CLASS.AREA, wireTerminalCoreSizeInterval));
                }

                IOccTerminal terminal = wire.GetWireTerminal(sourcePin);
                if (terminal == null && sourcePin.Connector?.ConnectableObjectType == ConnectableObjectType.CoveringCap)
                {
                    //when wire is considered twisted then wire terminals is null, set connector if it is covering cap
                    terminal = sourcePin.Connector;
                }
                // The applicator properties appear only when a terminal, or a covering-cap
                // connector standing in for one, has a current applicator.
                var applicator = terminal?.CurrectApplicator;
                if (applicator != null)
                {
                    wireEntry.Properties.Add("Applicator", new Property(UNIT_CLASS.STRING, new ValueHolder(applicator.PartNumber)));
                    wireEntry.Properties.Add("ApplicatorVariant", new Property(UNIT_CLASS.STRING, new ValueHolder(applicator.Variant)));
                    wireEntry.Properties.Add("ApplicatorID", new Property(UNIT_CLASS.STRING, new ValueHolder(applicator.ApplicatorId.ValueHolder.StrVal)));
                    wireEntry.Properties.Add("ApplicatorCrimpForce", applicator.CrimpForce.Clone());
                    wireEntry.Properties.Add("ApplicatorToolOptions", new Property(UNIT_CLASS.STRING, new ValueHolder(applicator.ToolOptions.ValueHolder.StrVal)));
                }

                // Seal properties on the wire row come from the source pin, unlike the header's
                // seal, which is read from the component itself.
                wireEntry.Properties.Add("Seal", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSeal(sourcePin))));
                wireEntry.Properties.Add("SealSupplier", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSealSupplier(sourcePin))));
                wireEntry.Properties.Add("SealSupplierNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSealSupplierNr(sourcePin))));
                wireEntry.Properties.Add("SealManufacturer", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSealManufacturer(sourcePin))));
                wireEntry.Properties.Add("SealManufacturerNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSealManufacturerNr(sourcePin))));
                wireEntry.Properties.Add("SealInternalNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSealInternalNr(sourcePin))));
                wireEntry.Properties.Add("SealERPNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSealERPNr(sourcePin))));
                wireEntry.Properties.Add("SealDiameter", GetSealOutsideDiameter(sourcePin));
                wireEntry.Properties.Add("SealCavitySize", GetSealCavitySize(sourcePin));
            }
            // Name and twisted flag are set for every row, whether or not a source pin was given.
            wireEntry.Properties.Add("WireName", new Property(UNIT_CLASS.STRING, new ValueHolder(GetWireName(wire))));
            wireEntry.Properties["WireTwisted"] = new Property(UNIT_CLASS.BOOL, new ValueHolder(wire.IsTwisted()));
            if (wire.IsTwisted())
            {
                // Untwisted lengths are measured from each end pin separately, and an end with no
                // pin, or a wire without exactly two nodes, gets no UnTwisted property.
                var pins = GetWirePins(wire);

                var pinFrom = pins.Item1;
                var pinTo = pins.Item2;

                if (pinFrom != null)
                {
                    wireEntry.Properties.Add("UnTwistedFrom", GetRoundedLengthProperty(wire.GetUntwistedLength(pinFrom)));
                }
                
                if (pinTo != null)
                {
                    wireEntry.Properties.Add("UnTwistedTo", GetRoundedLengthProperty(wire.GetUntwistedLength(pinTo)));
                }

                wireEntry.Properties.Add("TwistedLength", GetRoundedLengthProperty(wire.GetTwistedLength()));
            }


            //and now ConnectionPoint
            wireEntry.Properties["OccName"].ValueHolder.StrVal = string.Empty;
            // Typed Pin so that wire rows sort and format together with the not-connected pin
            // rows.
            wireEntry.Type = ReportType.Pin;

            #region other side of wire

            string connectedPinName = String.Empty;
            BaseOccurrence connectedPinParent = null;
            IOccPin connectedPin = null;

            // n is the node whose strip length and coating are reported; it is the node at the
            // source pin when there is one.
            Designer.OccNode n = null;
            if (sourcePin != null)
            {
                n = wire.GetNode(sourcePin);
            }
            else
            {
                // With no source pin, the first node is chosen if it has no connected pin,
                // otherwise the second; this assumes the wire has at least two nodes.
                List<Designer.OccNode> nodes = wire.GetNodes();
                if (nodes[0].GetConnectedPin() != null)
                    n = nodes[1];
                else
                    n = nodes[0];
            }


            // The far end is searched among the wire's slaved nodes, and indexes 0 and 1 are
            // assumed to exist.
            List<Designer.OccNode> wireNodes = wire.ParentOrganizer.GetSlavedOccsIs<Designer.OccNode, Designer.OccNode>((BaseOccurrence)wire);

            int connectedNodeIndex = 0;
            IOccPin tmpPin;

            // The first node that has a pin becomes the candidate, with node 0 tried before node
            // 1.
            tmpPin = wireNodes[connectedNodeIndex].GetConnectedPin();
            if (tmpPin == null)
            {
                connectedNodeIndex = 1;
                tmpPin = wireNodes[connectedNodeIndex].GetConnectedPin();
            }

            if (tmpPin != null)
            {
                // If the candidate is not the source pin it is taken as the far end; with no
                // source pin, any pinned node is taken.
                if (sourcePin == null || tmpPin.ID != sourcePin.ID)
                {
                    connectedPinName = tmpPin.Name;
                    connectedPin = tmpPin;
                    connectedPinParent = tmpPin.PinParentPart;
                }
                else
                {
                    // The candidate is the source pin itself, so the other node is tried; for
                    // example, from P1 on node 0 to X2 on node 1, the index flips to 1 and X2
                    // becomes PinTo.
                    if (connectedNodeIndex == 0)
                    {
                        connectedNodeIndex = 1;
                    }
                    else
                    {
                        connectedNodeIndex = 0;
                    }

                    tmpPin = wireNodes[connectedNodeIndex].GetConnectedPin();
                    if (tmpPin != null)
                    {
                        connectedPinName = tmpPin.Name;
                        connectedPin = tmpPin;
                        connectedPinParent = tmpPin.PinParentPart;
                    }
                    else
                    {
                        // The other node has no pin, so GetOpositeConnectorPin may fill the pin
                        // and its parent through the ref arguments; both stay null if it finds
                        // nothing.
                        GetOpositeConnectorPin(wire, sourcePin, parentConnectorSplice, ref connectedPinParent, ref connectedPin);
                        if (connectedPin != null)
                        {
                            connectedPinName = connectedPin.Name;
                        }
                    }
                }
            }
            else
            {
                // Neither node has a pin, so the opposite pin is looked up the same way as above.
                GetOpositeConnectorPin(wire, sourcePin, parentConnectorSplice, ref connectedPinParent, ref connectedPin);
                if (connectedPin != null)
                {
                    connectedPinName = connectedPin.Name;
                }
            }

            // Strip length is cloned for the same reason as the cavity size; coating properties
            // come from the same node.
            if (n != null)
            {
                wireEntry.Properties.Add("StripLength", new Property(UNIT_CLASS.LENGTH, n.StripLength.Clone()));
                AddCoatingProperties(wireEntry, n);
            }

            if (connectedPin != null)
            {
                wireEntry.Properties.Add("PinCavitySizeTo", connectedPin.GetCavitySize().Clone());
            }

            // PinTo is always present and stays empty when no far pin was found.
            wireEntry.Properties.Add("PinTo", new Property(UNIT_CLASS.STRING, new ValueHolder(connectedPinName)));
            // Designation and terminal properties for the far side exist only when that pin
            // implements IOccPinDesignation.
            if (connectedPin is IOccPinDesignation siOpin)
            {
                wireEntry.Properties["PinDesignationTo"] = new Property(UNIT_CLASS.STRING, new ValueHolder(siOpin.PinDesignation));
                wireEntry.Properties["PinConnectionPointDesignationTo"] = new Property(UNIT_CLASS.STRING, new ValueHolder(siOpin.ConnectionPointDesignationsString));
                wireEntry.Properties["TerminalLevelDesignationTo"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetTerminalLevelDesignation(siOpin)));
                wireEntry.Properties["TerminalDevicePositionTo"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetTerminalDevicePosition(siOpin)));
                wireEntry.Properties["PinPlugDTTo"] = new Property(UNIT_CLASS.STRING, new ValueHolder(siOpin.PlugDT));
                wireEntry.Properties["ContactCoilIndexTo"] = new Property(UNIT_CLASS.STRING, new ValueHolder(siOpin.ContactCoilIndex));
                wireEntry.Properties["PinLevelTo"] = new Property(UNIT_CLASS.STRING, new ValueHolder(siOpin.Level));
            }


            // The to-connector and its part numbers are reported only when the far pin's parent is
            // known.
            if (connectedPinParent != null)
            {
                wireEntry.Properties["PinToFullDescription"] = new Property(UNIT_CLASS.STRING, new ValueHolder(BaseReporter.ComposePinFullName(connectedPinParent, connectedPin)));
                wireEntry.Properties.Add("ConnectorTo", new Property(UNIT_CLASS.STRING, new ValueHolder(BaseReporter.GetConnectorName(connectedPinParent))));
                wireEntry.Properties.Add("ConnectorToWithoutStructure", new Property(UNIT_CLASS.STRING, new ValueHolder(GetConnectableObjectNameWithoutStructure(connectedPinParent))));

                // Supplier, manufacturer and internal numbers are read from the connection master
                // of the far part rather than from the part itself.
                BaseOccurrence partMaster = GetConnectionMaster(connectedPinParent);
                wireEntry.Properties.Add("ConnectorToSupplier", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplier(partMaster).Company)));
                wireEntry.Properties.Add("ConnectorToSupplierNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplier(partMaster).Name)));
                wireEntry.Properties.Add("ConnectorToManufacturer", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturer(partMaster).Company)));
                wireEntry.Properties.Add("ConnectorToManufacturerNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturer(partMaster).Name)));
                wireEntry.Properties.Add("ConnectorToInternalNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetInternalNr(partMaster).Name)));
                wireEntry.Properties.Add("ConnectorToERPNr", new Property(UNIT_CLASS.STRING, new ValueHolder(partMaster.ERPNumber)));

            }
            #endregion

            // Returns the whole base list, whose first entry has been extended above.
            return repEntries;

        }

        /// <summary>
        /// Returns the wire's pins ordered as start and end, taken from its two nodes.
        /// </summary>
        private (IOccPin, IOccPin) GetWirePins(IOccWire wire)
        {
            List<Designer.OccNode> nodes = wire.ParentOrganizer.GetSlavedOccsIs<Designer.OccNode, Designer.OccNode>((BaseOccurrence)wire);

            // Only a wire with exactly two nodes is resolved; any other count gives a pair of
            // nulls.
            if (nodes.Count == 2)
            {
                // The OccNodeStart node supplies the first item; if node 0 is not the start, node
                // 1 is assumed to be.
                if (nodes[0] is Designer.OccNodeStart)
                {
                    return (nodes[0].GetConnectedPin(), nodes[1].GetConnectedPin());
                }
                else
                {
                    return (nodes[1].GetConnectedPin(), nodes[0].GetConnectedPin());
                }
            }

            // With both pins null, the caller adds neither untwisted length.
            return (null, null);
        }
    }
}
