/*
 * Turns wire and cable occurrences of a harness project into wire-list report entries: one entry
 * per wire, plus optional cable header entries. The constructor limits the report to seven wire
 * and cable occurrence types, and CreateRepEntry(BaseOccurrence) sends each one, by its exact
 * runtime type, to a typed overload. The cable overloads build a header entry from the base
 * reporter when _reportCableEntities is set. They then build each contained wire's entries through
 * CreateRepEntry(IOccWire), relate the header to every wire entry in _report, and return the
 * header before the wires. The wire overload adds start-side and end-side pin, connector,
 * terminal, applicator, seal and length data to the base entry, writing catalog fields through
 * FillStoreProperties and the key table __repEntryDict.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;


namespace QUADATO.Harness.ProjectCore.Report
{
    #region WireListReport
    /// <summary>
    /// Serialized under the name wirelstrep, which is also the value of TypeName returned by
    /// ReporterTypeName.
    /// </summary>
    [Serializable]
    [SerializedClass("wirelstrep")]
    [ExposeReport(exposed: true)]
    public class WireListReporter : BaseReporter
    {
        /// <summary>
        /// When true, which is the default, each cable overload emits a header entry for the cable
        /// and links it to its wire entries. When false, only wire entries are returned and no
        /// cable-to-wire relations are added.
        /// </summary>
        [Serialized("repcbl")]
        protected bool _reportCableEntities = true;

        /// <summary>
        /// Property keys that FillStoreProperties writes, per part kind and wire side, in the exact
        /// order of its Add calls. The connector arrays hold seven keys because connectors skip the
        /// variant field, while the terminal and seal arrays hold eight. Moving a key to another
        /// position changes which value it receives.
        /// </summary>
        protected readonly Dictionary<ReportOccType, Dictionary<ReportOccSide, string[]>> __repEntryDict = new Dictionary<ReportOccType, Dictionary<ReportOccSide, string[]>>()
        {
            {
                ReportOccType.Connector, new Dictionary<ReportOccSide, string[]>()
                {
                    { ReportOccSide.Start, new string[] { "ConnectorFrom", "ConnectorFromSupplier", "ConnectorFromSupplierNr", "ConnectorFromInternalNr", "ConnectorFromERPNr", "ConnectorFromManufacturer", "ConnectorFromManufacturerNr" } },
                    { ReportOccSide.End, new string[] { "ConnectorTo", "ConnectorToSupplier", "ConnectorToSupplierNr", "ConnectorToInternalNr", "ConnectorToERPNr", "ConnectorToManufacturer", "ConnectorToManufacturerNr" } }
                }
            },
            {
                ReportOccType.WireTerminal, new Dictionary<ReportOccSide, string[]>()
                {
                    { ReportOccSide.Start, new string[] { "TerminatorFrom", "TerminatorFromVariant", "TerminatorFromSupplier", "TerminatorFromSupplierNr", "TerminatorFromInternalNr", "TerminatorFromERPNr", "WireTerminalFromManufacturer", "WireTerminalFromManufacturerNr" } },
                    { ReportOccSide.End, new string[] { "TerminatorTo", "TerminatorToVariant", "TerminatorToSupplier", "TerminatorToSupplierNr", "TerminatorToInternalNr", "TerminatorToERPNr", "WireTerminalToManufacturer", "WireTerminalToManufacturerNr" } }
                }
            },
            {
                ReportOccType.Seal, new Dictionary<ReportOccSide, string[]>()
                {
                    { ReportOccSide.Start, new string[] { "SealFrom", "SealFromVariant", "SealFromSupplier", "SealFromSupplierNr", "SealFromInternalNr", "SealFromERPNr", "SealFromManufacturer", "SealFromManufacturerNr" } },
                    { ReportOccSide.End, new string[] { "SealTo", "SealToVariant", "SealToSupplier", "SealToSupplierNr", "SealToInternalNr", "SealToERPNr", "SealToManufacturer", "SealToManufacturerNr" } }
                }
            }
        };

        public WireListReporter()
        {
            // The report uses the full data reader and a filter with PositivFilter set over the
            // seven wire and cable types that CreateRepEntry(BaseOccurrence) dispatches on.
            _dataReaderRequest = DataReaderRequest.Full;
            _repFilter = new ReportFilter();
            _repFilter.PositivFilter = true;
            _repFilter.FilteredTypes.Add(typeof(OccWire));
            _repFilter.FilteredTypes.Add(typeof(OccWireEC));
            _repFilter.FilteredTypes.Add(typeof(OccCable));
            _repFilter.FilteredTypes.Add(typeof(OccCableAH));
            _repFilter.FilteredTypes.Add(typeof(OccCableForked));
            _repFilter.FilteredTypes.Add(typeof(OccFlatCable));
            _repFilter.FilteredTypes.Add(typeof(OccFlatCableEC));
        }
        /// <summary>
        /// Same string as the SerializedClass name on the class.
        /// </summary>
        public static readonly string TypeName = "wirelstrep";

        /// <summary>
        /// Every cable overload reads the backing field several times while building entries, so
        /// set this before entries are created.
        /// </summary>
        public bool ReportCableEntities
        {
            get { return _reportCableEntities; }
            set { _reportCableEntities = value; }
        }

        public override string ReporterTypeName
        {
            get { return TypeName; }
        }

        /// <summary>
        /// Each comparison uses GetType() == typeof, so only the exact listed classes match. A
        /// subclass of any of them, or any other type, yields an empty list.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(BaseOccurrence occ)
        {
            var repEntries = new List<BaseReportEntry>();

            // A plain OccWire gets its own entry here only if the organizer finds no OccCableAH
            // master for it and the wire is Independent. Other OccWires yield nothing on this
            // path; wires inside cables are reached through the cable overloads' GetWires loops.
            if (occ.GetType() == typeof(OccWire) && occ.ParentOrganizer.GetMasterOccs<OccCableAH, OccCableAH>(occ).IsEmpty() && ((OccWire)occ).Independent)
            {
                repEntries.AddRange(CreateRepEntry((IOccWire)occ));
            }
            else if (occ.GetType() == typeof(OccWireEC))
            {
                repEntries.AddRange(CreateRepEntry((IOccWire)occ));
            }
            else if (occ.GetType() == typeof(OccCable))
            {
                repEntries.AddRange(CreateRepEntry((OccCable)occ));
            }
            else if (occ.GetType() == typeof(OccCableAH))
            {
                repEntries.AddRange(CreateRepEntry((OccCableAH)occ));
            }
            else if (occ.GetType() == typeof(OccCableForked))
            {
                repEntries.AddRange(CreateRepEntry((OccCableForked)occ));
            }
            else if (occ.GetType() == typeof(OccFlatCable))
            {
                repEntries.AddRange(CreateRepEntry((OccFlatCable)occ));
            }
            else if (occ.GetType() == typeof(OccFlatCableEC))
            {
                repEntries.AddRange(CreateRepEntry((OccFlatCableEC)occ));
            }

            return repEntries;
        }

        public override Image GetReportPreview()
        {
            // Preview image for this report type, taken from the project resources.
            return Resources.ReportWireList;
        }

        /// <summary>
        /// Cable whose wire lengths are aggregated. When _reportCableEntities is set, the first
        /// entry from the base overload becomes the header, and after the wires are built it
        /// receives the largest twist and non-covered lengths found among them.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccCableAH occ)
        {
            var repEntries = new List<BaseReportEntry>();
            var repEntriesWires = new List<BaseReportEntry>();
            BaseReportEntry cableBaseReportEntry = null;

            if (_reportCableEntities)
            {
                repEntries.AddRange(base.CreateRepEntry(occ));
                // Assumes the base overload returns at least one entry. Only the first one is
                // marked as header, though all returned base entries are kept ahead of the wires.
                cableBaseReportEntry = repEntries[0];
                cableBaseReportEntry.IsHeader = true;
            }

            // The running maxima start at zero, so a wire without the property, or with a negative
            // value, never lowers the cable value. With no wires, all three stay 0.
            double unTwistedFrom = 0.0, unTwistedTo = 0.0;
            double twistedLength = 0.0;

            foreach (var wire in occ.GetWires())
            {
                // Wire entries are built whether or not a header exists, so turning off
                // _reportCableEntities still lists every wire of the cable.
                var wireEntries = CreateRepEntry(wire);
                repEntriesWires.AddRange(wireEntries);

                if (wireEntries.Count > 0)
                {
                    // Only the first entry of each wire is read, because that is the entry
                    // CreateRepEntry(IOccWire) enriches. NonCoveredWireFrom and NonCoveredWireTo
                    // exist only when that wire had a start or end pin, and TwistedLength only for
                    // a twisted wire with an end pin.
                    var entryWire = wireEntries[0];
                    Property p;

                    entryWire.Properties.TryGetValue("TwistedLength", out p);
                    if (p != null && p.ValueHolder.NumVal > twistedLength) {
                        twistedLength = p.ValueHolder.NumVal;
                    }

                    // Example: wires reporting NonCoveredWireFrom values of 20 and 35 leave
                    // unTwistedFrom at 35. That value later becomes the cable's UnTwistedFrom or
                    // StripLengthFrom.
                    entryWire.Properties.TryGetValue("NonCoveredWireFrom", out p);
                    if (p != null && p.ValueHolder.NumVal > unTwistedFrom) {
                        unTwistedFrom = p.ValueHolder.NumVal;
                    }

                    entryWire.Properties.TryGetValue("NonCoveredWireTo", out p);
                    if (p != null && p.ValueHolder.NumVal > unTwistedTo) {
                        unTwistedTo = p.ValueHolder.NumVal;
                    }
                }
            }

            if (_reportCableEntities)
            {
                if (occ.IsTwisted)
                {
                    cableBaseReportEntry.Properties.Add("UnTwistedFrom", new Property(UNIT_CLASS.LENGTH, new ValueHolder(unTwistedFrom, Settings.GetUnits().Length)));
                    cableBaseReportEntry.Properties.Add("UnTwistedTo", new Property(UNIT_CLASS.LENGTH, new ValueHolder(unTwistedTo, Settings.GetUnits().Length)));
                    // The twisted length is the largest twisted length reported by the wires.
                    cableBaseReportEntry.Properties.Add("TwistedLength", new Property(UNIT_CLASS.LENGTH, new ValueHolder(twistedLength, Settings.GetUnits().Length)));
                }
                else
                {
                    // For a cable that is not twisted, the same maxima are reported under
                    // StripLength keys instead of UnTwisted keys, and no TwistedLength is added.
                    cableBaseReportEntry.Properties.Add("StripLengthFrom", new Property(UNIT_CLASS.LENGTH, new ValueHolder(unTwistedFrom, Settings.GetUnits().Length)));
                    cableBaseReportEntry.Properties.Add("StripLengthTo", new Property(UNIT_CLASS.LENGTH, new ValueHolder(unTwistedTo, Settings.GetUnits().Length)));
                }

                // Set through the indexer, so a WireTwisted value already on the header is
                // replaced rather than added twice.
                cableBaseReportEntry.Properties["WireTwisted"] = new Property(UNIT_CLASS.BOOL, new ValueHolder(occ.IsTwisted));
            }

            // --- Relations Cable -> Wire --- //
            if (_reportCableEntities)
            {
                // cableBaseReportEntry is non-null here because the header was created under the
                // same flag. Each wire entry gets a RelTypeSpecial1 relation to it.
                foreach (var reportWire in repEntriesWires)
                    _report.AddRepRepRelation(cableBaseReportEntry, reportWire, RelationType.RelTypeSpecial1);
            }

            // Result order is the header and any other base entries first, then all wire entries
            // in GetWires order.
            repEntries.AddRange(repEntriesWires);

            return repEntries;
        }

        /// <summary>
        /// Plain cable: no lengths are aggregated from the wires. The header's strip lengths come
        /// from the cable's top insulator, and only when that insulator is an OccCablesInsulator.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccCable occ)
        {
            var repEntries = new List<BaseReportEntry>();
            var repEntriesWires = new List<BaseReportEntry>();
            BaseReportEntry cableBaseReportEntry = null;

            if (_reportCableEntities)
            {
                repEntries.AddRange(base.CreateRepEntry(occ));
                cableBaseReportEntry = repEntries[0];
                cableBaseReportEntry.IsHeader = true;
                var cableinsulator = occ.GetTopInsulator() as OccCablesInsulator;
                if (cableinsulator != null)
                {
                    // Node 0 gives the From side and node 1 the To side, so the insulator must
                    // have at least two nodes. Each strip length is cloned and then rounded by
                    // GetRoundedLengthProperty.
                    cableBaseReportEntry.Properties.Add("StripLengthFrom", GetRoundedLengthProperty(cableinsulator.GetNodes()[0].StripLength.Clone()));
                    cableBaseReportEntry.Properties.Add("StripLengthTo", GetRoundedLengthProperty(cableinsulator.GetNodes()[1].StripLength.Clone()));
                }
            }

            // --- Wires ---//
            foreach (var wire in occ.GetWires())
            {
                // As with the other cable kinds, each wire is built through the IOccWire overload
                // regardless of the header flag.
                var wireEntries = CreateRepEntry(wire);
                repEntriesWires.AddRange(wireEntries);
            }

            // --- Relations Cable -> Wire --- //
            if (_reportCableEntities)
            {
                // Same linking rule as the other cable overloads: relations are added only when a
                // header exists.
                foreach (var reportWire in repEntriesWires)
                    _report.AddRepRepRelation(cableBaseReportEntry, reportWire, RelationType.RelTypeSpecial1);
            }
            repEntries.AddRange(repEntriesWires);

            return repEntries;
        }

        /// <summary>
        /// Builds the entry for one wire. The base overload for the wire's kind supplies the
        /// generic entry, then start-side and end-side data are added independently, each only when
        /// the matching node or pin exists.
        /// </summary>
        protected virtual List<BaseReportEntry> CreateRepEntry(IOccWire occ)
        {
            List<BaseReportEntry> repEntries = null;

            // Add generic wire entries //
            if (occ is OccSingleWireBase)
            {
                // This OccSingleWireBase check is separate from the if/else chain below. An
                // occurrence that also matches OccWireEC, OccVirtualWire or
                // OccCablesShieldGraphCond therefore ends up with the later result.
                repEntries = base.CreateRepEntry((OccSingleWireBase)occ);
            }
            if (occ is OccWireEC)
            {
                repEntries = base.CreateRepEntry((OccWireEC)occ);
            }
            else if (occ is OccVirtualWire)
            {
                repEntries = base.CreateRepEntry((OccVirtualWire)occ);
            }
            else if (occ is OccCablesShieldGraphCond)
            {
                repEntries = base.CreateRepEntry((OccCablesShieldGraphCond)occ);
            }

            // Add additional props //
            var entry = repEntries[0];

            // Data go only onto the first entry of the base result, so the base overload for the
            // matched kind must have returned at least one entry. WireName carries the name from
            // GetWireName, and the OccName text is blanked.
            entry.Properties.Add("WireName", new Property(UNIT_CLASS.NONE, new ValueHolder(GetWireName(occ))));
            entry.Properties["OccName"].ValueHolder.StrVal = string.Empty;

            OccNodeStart startNode;
            OccNodeEnd endNode;
            // Either node may come back null. Every later step that needs a node or pin is
            // guarded, and a missing pin skips that whole side.
            GetWireStartEndNodes(occ, out startNode, out endNode);

            var startPin = startNode?.GetConnectedPin(false);
            var endPin = endNode?.GetConnectedPin(false);

            // Add StripLength to WireList also for ECs and OccVirtualWires //
            if (startNode != null)
            {
                // Strip length and coating data depend only on the node, not on the pin, so they
                // are written before and apart from the pin checks.
                entry.Properties.Add("StripLengthFrom", new Property(UNIT_CLASS.LENGTH, startNode.StripLength.Clone()));
                AddCoatingProperties(entry, startNode, true);
            }
            if (endNode != null)
            {
                entry.Properties.Add("StripLengthTo", new Property(UNIT_CLASS.LENGTH, endNode.StripLength.Clone()));
                AddCoatingProperties(entry, endNode, false);
            }

            // Add informations from pins //
            if (startPin != null)
            {
                entry.Properties.Add("PinFrom", new Property(UNIT_CLASS.NONE, new ValueHolder(startPin.Name)));

                // Designation fields are set through the indexer, so they replace any same-named
                // values already present. They are left out for pins that do not implement
                // IOccPinDesignation.
                if (startPin is IOccPinDesignation)
                {
                    var startPinDesignation = startPin as IOccPinDesignation;
                    entry.Properties["PinDesignationFrom"] = new Property(UNIT_CLASS.NONE, new ValueHolder(startPinDesignation.PinDesignation));
                    entry.Properties["PinConnectionPointDesignationFrom"] = new Property(UNIT_CLASS.NONE, new ValueHolder(startPinDesignation.ConnectionPointDesignationsString));
                    entry.Properties["PinPlugDTFrom"] = new Property(UNIT_CLASS.NONE, new ValueHolder(startPinDesignation.PlugDT));
                    entry.Properties["ContactCoilIndexFrom"] = new Property(UNIT_CLASS.NONE, new ValueHolder(startPinDesignation.ContactCoilIndex));
                    entry.Properties["PinLevelFrom"] = new Property(UNIT_CLASS.NONE, new ValueHolder(startPinDesignation.Level));
                }

                var startPinParentPart = startPin.PinParentPart;
                if (startPinParentPart != null)
                {
                    // Writes ConnectorFrom and the other connector catalog keys from the pin's
                    // parent part.
                    FillStoreProperties(entry, ReportOccType.Connector, ReportOccSide.Start, startPinParentPart);
                    entry.Properties["PinFromFullDescription"] = new Property(UNIT_CLASS.NONE, new ValueHolder(ComposePinFullName(startPinParentPart, startPin)));
                    if (Utils.IsTypeof(this, typeof(WireListReporter)))
                    {
                        // Replaces the LibraryName that FillStoreProperties stored under
                        // ConnectorFrom with the part's Name, but only when Utils.IsTypeof matches
                        // this reporter against WireListReporter.
                        entry.Properties["ConnectorFrom"] = new Property(UNIT_CLASS.NONE, new ValueHolder(startPinParentPart.Name));
                    }
                    entry.Properties["ConnectorFromWithoutStructure"] = new Property(UNIT_CLASS.NONE, new ValueHolder(GetConnectableObjectNameWithoutStructure(startPinParentPart)));
                }

                var startCavitySeal = startPin.GetCavitySeal();

                IOccTerminal startNodeTerminal = startNode?.GetWireTerminal();
                // When the node carries no wire terminal, a connector whose ConnectableObjectType
                // is Terminal serves as the terminal itself. Its catalog data and add-on length
                // are then used.
                if (startNodeTerminal == null && startPinParentPart is OccConnector && ((OccConnector)startPinParentPart).ConnectableObjectType == ConnectableObjectType.Terminal)
                {
                    startNodeTerminal = startPinParentPart as IOccTerminal;
                }

                if (startNodeTerminal == null)
                {
                    // Without a terminal, the pin's add-on length property is used as it is. With
                    // one, the pin and terminal NumVals are summed in the current length unit; for
                    // example, pin 5 plus terminal 3 gives 8.
                    entry.Properties.Add("ConnectorAddOnLengthFrom", startPin.GetAddOnLength().Clone());
                }
                else
                {
                    entry.Properties.Add("ConnectorAddOnLengthFrom", new Property(UNIT_CLASS.LENGTH, new ValueHolder(startPin.GetAddOnLength().ValueHolder.NumVal
                        + startNodeTerminal.AddOnLength.NumVal, Settings.GetUnits().Length)));
                }

                if (startNodeTerminal != null)
                {
                    FillStoreProperties(entry, ReportOccType.WireTerminal, ReportOccSide.Start, startNodeTerminal as BaseOccurrence);
                    // Applicator fields are added only when the terminal has a current applicator.
                    // Part number and variant are stored as text, crimp force is cloned, and the
                    // ID and tool options are copied as values with UNIT_CLASS.NONE.
                    var appli = startNodeTerminal.CurrectApplicator;
                    if (appli != null)
                    {
                        entry.Properties.Add("ApplicatorFrom", new Property(UNIT_CLASS.NONE, new ValueHolder(appli.PartNumber)));
                        entry.Properties.Add("ApplicatorFromVariant", new Property(UNIT_CLASS.NONE, new ValueHolder(appli.Variant)));
                        entry.Properties.Add("ApplicatorCrimpForceFrom", appli.CrimpForce.Clone());
                        entry.Properties.Add("ApplicatorIDFrom", new Property(UNIT_CLASS.NONE, appli.ApplicatorId.ValueHolder.Clone()));
                        entry.Properties.Add("ApplicatorToolOptionsFrom", new Property(UNIT_CLASS.NONE, appli.ToolOptions.ValueHolder.Clone()));
                    }
                }

                if (startCavitySeal != null)
                {
                    // Seal catalog data come from the pin's cavity seal, not from the node.
                    FillStoreProperties(entry, ReportOccType.Seal, ReportOccSide.Start, startCavitySeal);
                }

                // UnTwistedFrom appears only for twisted wires, while NonCoveredWireFrom is always
                // added on a connected start side. The OccCableAH and forked cable overloads read
                // the latter to build their maxima.
                if (occ.IsTwisted())
                {
                    entry.Properties.Add("UnTwistedFrom", GetRoundedLengthProperty(occ.GetUntwistedLength(startPin)));
                }

                // The length from GetNonCoveredWireLength is cast to double and wrapped in the
                // current length unit before rounding.
                entry.Properties.Add("NonCoveredWireFrom", GetRoundedLengthProperty(new ValueHolder((double)GetNonCoveredWireLength(startPin, occ, false),
                    Settings.GetUnits().Length)));

                entry.Properties.Add("TerminalLevelDesignationFrom", new Property(UNIT_CLASS.NONE, new ValueHolder(GetTerminalLevelDesignation(startPin))));
                entry.Properties.Add("TerminalDevicePositionFrom", new Property(UNIT_CLASS.NONE, new ValueHolder(GetTerminalDevicePosition(startPin))));
            }

            // Mirrors the start side with To keys and ReportOccSide.End. The end side also carries
            // the wire-level TwistedLength and WireTwisted values.
            if (endPin != null)
            {
                entry.Properties.Add("PinTo", new Property(UNIT_CLASS.NONE, new ValueHolder(endPin.Name)));

                if (endPin is IOccPinDesignation)
                {
                    var endPinDesignation = endPin as IOccPinDesignation;
                    entry.Properties["PinDesignationTo"] = new Property(UNIT_CLASS.NONE, new ValueHolder(endPinDesignation.PinDesignation));
                    entry.Properties["PinConnectionPointDesignationTo"] = new Property(UNIT_CLASS.NONE, new ValueHolder(endPinDesignation.ConnectionPointDesignationsString));
                    entry.Properties["PinPlugDTTo"] = new Property(UNIT_CLASS.NONE, new ValueHolder(endPinDesignation.PlugDT));
                    entry.Properties["ContactCoilIndexTo"] = new Property(UNIT_CLASS.NONE, new ValueHolder(endPinDesignation.ContactCoilIndex));
                    entry.Properties["PinLevelTo"] = new Property(UNIT_CLASS.NONE, new ValueHolder(endPinDesignation.Level));
                }

                var endPinParentPart = endPin.PinParentPart;
                if (endPinParentPart != null)
                {
                    FillStoreProperties(entry, ReportOccType.Connector, ReportOccSide.End, endPinParentPart);
                    entry.Properties["PinToFullDescription"] = new Property(UNIT_CLASS.NONE, new ValueHolder(ComposePinFullName(endPinParentPart, endPin)));
                    if (Utils.IsTypeof(this, typeof(WireListReporter)))
                    {
                        entry.Properties["ConnectorTo"] = new Property(UNIT_CLASS.NONE, new ValueHolder(endPinParentPart.Name));
                    }
                    entry.Properties["ConnectorToWithoutStructure"] = new Property(UNIT_CLASS.NONE, new ValueHolder(GetConnectableObjectNameWithoutStructure(endPinParentPart)));
                }

                var endCavitySeal = endPin.GetCavitySeal();

                IOccTerminal endNodeTerminal = endNode?.GetWireTerminal();
                if (endNodeTerminal == null && endPinParentPart is OccConnector && ((OccConnector)endPinParentPart).ConnectableObjectType == ConnectableObjectType.Terminal)
                {
                    endNodeTerminal = endPinParentPart as IOccTerminal;
                }

                if (endNodeTerminal == null)
                {
                    entry.Properties.Add("ConnectorAddOnLengthTo", endPin.GetAddOnLength().Clone());
                }
                else
                {
                    entry.Properties.Add("ConnectorAddOnLengthTo", new Property(UNIT_CLASS.LENGTH, new ValueHolder(endPin.GetAddOnLength().ValueHolder.NumVal
                        + endNodeTerminal.AddOnLength.NumVal, Settings.GetUnits().Length)));
                }

                if (endNodeTerminal != null)
                {
                    FillStoreProperties(entry, ReportOccType.WireTerminal, ReportOccSide.End, endNodeTerminal as BaseOccurrence);
                    var appli = endNodeTerminal.CurrectApplicator;
                    if (appli != null)
                    {
                        entry.Properties.Add("ApplicatorTo", new Property(UNIT_CLASS.NONE, new ValueHolder(appli.PartNumber)));
                        entry.Properties.Add("ApplicatorToVariant", new Property(UNIT_CLASS.NONE, new ValueHolder(appli.Variant)));
                        entry.Properties.Add("ApplicatorCrimpForceTo", appli.CrimpForce.Clone());
                        entry.Properties.Add("ApplicatorIDTo", new Property(UNIT_CLASS.NONE, appli.ApplicatorId.ValueHolder.Clone()));
                        entry.Properties.Add("ApplicatorToolOptionsTo", new Property(UNIT_CLASS.NONE, appli.ToolOptions.ValueHolder.Clone()));
                    }
                }

                if (endCavitySeal != null)
                {
                    FillStoreProperties(entry, ReportOccType.Seal, ReportOccSide.End, endCavitySeal);
                }

                if (occ.IsTwisted())
                {
                    entry.Properties.Add("UnTwistedTo", GetRoundedLengthProperty(occ.GetUntwistedLength(endPin)));
                    // TwistedLength is added only here, on the end side, and this is the value the
                    // OccCableAH overload takes its maximum from.
                    entry.Properties.Add("TwistedLength", GetRoundedLengthProperty(occ.GetTwistedLength()));
                }

                // WireTwisted is written only inside this block, so a wire without an end pin has
                // no WireTwisted property.
                entry.Properties["WireTwisted"] = new Property(UNIT_CLASS.BOOL, new ValueHolder(occ.IsTwisted()));

                entry.Properties.Add("NonCoveredWireTo", GetRoundedLengthProperty(new ValueHolder((double)GetNonCoveredWireLength(endPin, occ, false),
                     Settings.GetUnits().Length)));

                entry.Properties.Add("TerminalLevelDesignationTo", new Property(UNIT_CLASS.NONE, new ValueHolder(GetTerminalLevelDesignation(endPin))));
                entry.Properties.Add("TerminalDevicePositionTo", new Property(UNIT_CLASS.NONE, new ValueHolder(GetTerminalDevicePosition(endPin))));
            }

            return repEntries;
        }

        /// <summary>
        /// Writes the catalog data of occ under the keys listed for the given kind and side. The
        /// fields are library name, variant (skipped for connectors), supplier company and number,
        /// internal number, ERP number, and manufacturer company and number.
        /// </summary>
        protected void FillStoreProperties(BaseReportEntry re, ReportOccType reportOccType, ReportOccSide reportOccSide, BaseOccurrence occ)
        {
            var keySuffixes = __repEntryDict[reportOccType][reportOccSide];
            var isConnDefinedAlsoWithVariant = reportOccType != ReportOccType.Connector;

            // i advances with each Add, so a connector's seven keys map to indices 0 to 6 and a
            // terminal's or seal's eight keys map to 0 to 7. The last Add uses i without advancing
            // it. Example: Connector Start writes ConnectorFromSupplier at index 1, while
            // WireTerminal Start writes TerminatorFromVariant at index 1 and
            // TerminatorFromSupplier at index 2.
            var i = 0;
            // Each value falls back to an empty string when occ is null, as happens when a
            // terminal passed with "as BaseOccurrence" is not a BaseOccurrence.
            re.Properties.Add(keySuffixes[i++], new Property(UNIT_CLASS.NONE, new ValueHolder(occ != null ? occ.LibraryName : string.Empty)));
            if (isConnDefinedAlsoWithVariant)
            {
                re.Properties.Add(keySuffixes[i++], new Property(UNIT_CLASS.NONE, new ValueHolder(occ != null ? occ.LibraryVariant : string.Empty)));
            }
            re.Properties.Add(keySuffixes[i++], new Property(UNIT_CLASS.NONE, new ValueHolder(occ != null ? GetSupplier(occ).Company : string.Empty)));
            re.Properties.Add(keySuffixes[i++], new Property(UNIT_CLASS.NONE, new ValueHolder(occ != null ? GetSupplier(occ).Name : string.Empty)));
            re.Properties.Add(keySuffixes[i++], new Property(UNIT_CLASS.NONE, new ValueHolder(occ != null ? GetInternalNr(occ).Name : string.Empty)));
            re.Properties.Add(keySuffixes[i++], new Property(UNIT_CLASS.NONE, new ValueHolder(occ != null ? occ.ERPNumber : string.Empty)));
            re.Properties.Add(keySuffixes[i++], new Property(UNIT_CLASS.NONE, new ValueHolder(occ != null ? GetManufacturer(occ).Company : string.Empty)));
            re.Properties.Add(keySuffixes[i], new Property(UNIT_CLASS.NONE, new ValueHolder(occ != null ? GetManufacturer(occ).Name : string.Empty)));
        }

        /// <summary>
        /// Forked cable: same header, wire and relation handling as the other cable overloads.
        /// Strip lengths are taken from the top insulator only when it is an
        /// OccCablesInsulatorGraph.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccCableForked cable)
        {
            var repEntries = new List<BaseReportEntry>();
            var repEntriesWires = new List<BaseReportEntry>();
            BaseReportEntry cableBaseReportEntry = null;

            if (_reportCableEntities)
            {
                repEntries.AddRange(base.CreateRepEntry(cable));
                cableBaseReportEntry = repEntries[0];
                cableBaseReportEntry.IsHeader = true;
            }

            double unTwistedFrom = 0.0, unTwistedTo = 0.0;
            foreach (var wire in cable.GetWires())
            {
                // Wire entries are built through the IOccWire overload for every wire that
                // GetWires returns.
                var wireEntries = CreateRepEntry(wire);
                repEntriesWires.AddRange(wireEntries);
                if (wireEntries.Count > 0)
                {
                    var entryWire = wireEntries[0];
                    Property p;

                    entryWire.Properties.TryGetValue("NonCoveredWireFrom", out p);
                    if (p != null && p.ValueHolder.NumVal > unTwistedFrom) {
                        unTwistedFrom = p.ValueHolder.NumVal;
                    }

                    entryWire.Properties.TryGetValue("NonCoveredWireTo", out p);
                    if (p != null && p.ValueHolder.NumVal > unTwistedTo) {
                        unTwistedTo = p.ValueHolder.NumVal;
                    }
                }
            }

            if (_reportCableEntities)
            {
                var cableinsulator = cable.GetTopInsulator() as OccCablesInsulatorGraph;
                if (cableinsulator != null)
                {
                    // Node 0 gives the From side and node 1 the To side, so the graph insulator
                    // must have at least two nodes.
                    cableBaseReportEntry.Properties.Add("StripLengthFrom", GetRoundedLengthProperty(cableinsulator.GetNodes()[0].StripLength.Clone()));
                    cableBaseReportEntry.Properties.Add("StripLengthTo", GetRoundedLengthProperty(cableinsulator.GetNodes()[1].StripLength.Clone()));
                }
            }

            if (_reportCableEntities)
            {
                foreach (var reportWire in repEntriesWires)
                    _report.AddRepRepRelation(cableBaseReportEntry, reportWire, RelationType.RelTypeSpecial1);
            }
            repEntries.AddRange(repEntriesWires);

            return repEntries;
        }

        /// <summary>
        /// Flat cable: a header plus one entry set per item of occ.Wires. No strip or twist data
        /// are added to the header.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccFlatCable occ)
        {
            var repEntries = new List<BaseReportEntry>();
            var repEntriesWires = new List<BaseReportEntry>();
            BaseReportEntry cableBaseReportEntry = null;

            if (_reportCableEntities)
            {
                repEntries.AddRange(base.CreateRepEntry(occ));
                cableBaseReportEntry = repEntries[0];
                cableBaseReportEntry.IsHeader = true;
            }

            foreach (var wire in occ.Wires)
            {
                var wireEntries = CreateRepEntry(wire);
                repEntriesWires.AddRange(wireEntries);
            }

            if (_reportCableEntities)
            {
                foreach (var reportWire in repEntriesWires)
                    _report.AddRepRepRelation(cableBaseReportEntry, reportWire, RelationType.RelTypeSpecial1);
            }
            repEntries.AddRange(repEntriesWires);

            return repEntries;
        }
        #region Overrides Utils

        /// <summary>
        /// Uses ParentGroupingSeparated sorting over all entries of the parent report. Without a
        /// parent report, the formatter starts from an empty list.
        /// </summary>
        public override ReportFormater GetDefaultFormater()
        {
            return ParentReport == null ? new ReportFormaterWireList(new List<BaseReportEntry>(), ReportFormater.SortingType.ParentGroupingSeparated, false)
                : new ReportFormaterWireList(ParentReport.GetAllReportEntries(), ReportFormater.SortingType.ParentGroupingSeparated, false);
        }

        /// <summary>
        /// A null ParentReport, Project, Settings or stylesheet path yields an empty string.
        /// </summary>
        public override string XsltPath => ParentReport?.Project?.Settings?.StylesheetWire ?? String.Empty;
    }
    #endregion



    #endregion
}
