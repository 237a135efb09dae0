/*
 * Turns connector occurrences into report entries. For an OccConnector it builds one header entry
 * with name, parent assembly, position, seal and designation data. It follows that with pin-level
 * entries: one per unconnected pin, and one or more per configured wire reached through a
 * graphical pin, a virtual pin of a super pin, or a cable, shield, flat cable or core attached to
 * a super pin. A shared list of processed wire IDs keeps later passes from reporting a wire twice.
 * The pin entries are sorted, linked to the header through the report and returned after it. The
 * wire-level CreateRepEntry adds from-side pin, terminal, applicator and seal data plus to-side
 * connector data to a base wire entry. CreateRepEntry(BaseOccurrence) sends each occurrence to the
 * matching overload.
 */
using QUADATO.Harness.ProjectCore.Report;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Properties;
using UnitClass = QUADATO.Harness.Core.Props.UnitClass;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.ProjectCore.Report
{
    /// <summary>
    /// Serialized under the tag "connrep", the same string held in TypeName and returned by
    /// ReporterTypeName.
    /// </summary>
    [Serializable]
    [SerializedClass("connrep")]
    [ExposeReport(true)]
    public class ConnectorReporter : BaseReporter
    {
        #region Public Methods
        /// <summary>
        /// Sets up a positive filter listing OccConnector and OccConnectorEC. The wire-terminal
        /// overload later checks for OccConnectorEC in this list, so as built here that overload
        /// takes its connector-side branch.
        /// </summary>
        public ConnectorReporter()
            : base()
        {
            _repFilter = new ReportFilter();
            _repFilter.PositivFilter = true;

            // These two types match the exact-type checks in CreateRepEntry(BaseOccurrence); other
            // occurrence types are not dispatched there.
            _repFilter.FilteredTypes.Add(typeof(OccConnector));
            _repFilter.FilteredTypes.Add(typeof(OccConnectorEC));

            //Because this reporter uses visual connector this is needed to make sure that visual data is read
            //Without this the project is needed to be stored before report is exported
            _dataReaderRequest = DataReaderRequest.Full;
        }

        /// <summary>
        /// Returns the static TypeName, so every instance reports the same name as its
        /// serialization tag.
        /// </summary>
        public override String ReporterTypeName { get { return TypeName; } }

        /// <summary>
        /// The preview is a fixed bitmap from the project resources and does not depend on report
        /// content.
        /// </summary>
        public override Image GetReportPreview()
        {
            return Resources.ReportConnector;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Builds the connector report in stages. First the header properties are filled. Then
        /// graphical pins and the virtual pins of super pins are processed, then wires attached
        /// directly to super pins. The pin entries are sorted and related to the header. The
        /// returned list holds the header first and then the sorted pin entries.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccConnector occ)
        {
            List<BaseReportEntry> reportList = new List<BaseReportEntry>();
            // The base entry comes from the shared base-class builder; the lines below add
            // connector-specific keys to it.
            BaseReportEntry headerEntry = CreateBaseEntryFromOcc(occ);
            headerEntry.IsHeader = true;

            //Pins are processed first because we want generated report entries to be in correct order when showing report in linking
            List<BaseReportEntry> pinEntryList = new List<BaseReportEntry>();
            // Holds the ID of every wire met through a pin node, even a wire outside the
            // configuration. The super-pin passes below skip any ID found here, so such wires
            // never reappear as assembly-to-assembly connections. Contains is a linear search over
            // this list.
            List<String> processedWireIds = new List<String>();

            headerEntry.Properties.Add("ConnectorName", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(occ.Name)));
            // Indexer assignment replaces any value already stored under this key, while the
            // neighbouring keys are added with Add.
            headerEntry.Properties[PropNameInReport.ConnectorNameWithoutStructure.ToString()] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(BaseReporter.GetConnectableObjectNameWithoutStructure(occ)));
            BaseOccurrence me = occ.GetMasterAssembly();
            // The parent-assembly keys are only present when a master assembly exists; without one
            // they are missing from the header, not left blank.
            if (me != null)
            {
                headerEntry.Properties.Add("ParentAssembly", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(me.Name)));
                headerEntry.Properties.Add("ParentAssemblySupplier", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSupplierName(me))));
                headerEntry.Properties.Add("ParentAssemblySupplierNr", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSupplierNr(me))));
                headerEntry.Properties.Add("ParentAssemblyManufacturer", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetManufacturerName(me))));
                headerEntry.Properties.Add("ParentAssemblyManufacturerNr", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetManufacturerNr(me))));
                headerEntry.Properties.Add("ParentAssemblyInternalNr", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetInternalNr(me).Name)));
                headerEntry.Properties.Add("ParentAssemblyERPNr", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(me.ERPNumber)));
            }

            UnitClass uc = UNIT_CLASS.LENGTH.ToUnitClass();
            // The length unit is read from the settings' Length member and passed to ValueToUnit,
            // so the positions follow the user's current unit choice.
            int units = QUADATO.Harness.Core.Settings.Settings.GetUnits().Length;
            double posX = uc.ValueToUnit(occ.Translation.X, units, true);
            double posY = uc.ValueToUnit(occ.Translation.Y, units, true);
            double posZ = uc.ValueToUnit(occ.Translation.Z, units, true);

            // The converted positions are stored as doubles under the STRING unit class. Rotations
            // are converted from radians to degrees, so a rotation of π/2 about X is reported as
            // 90.
            headerEntry.Properties.Add(nameof(PropNameInReport.PositionX), new Property(UNIT_CLASS.STRING, new ValueHolder(posX)));
            headerEntry.Properties.Add(nameof(PropNameInReport.PositionY), new Property(UNIT_CLASS.STRING, new ValueHolder(posY)));
            headerEntry.Properties.Add(nameof(PropNameInReport.PositionZ), new Property(UNIT_CLASS.STRING, new ValueHolder(posZ)));
            headerEntry.Properties.Add(nameof(PropNameInReport.PositionRX), new Property(UNIT_CLASS.STRING, new ValueHolder(AngleUtils.RadiansToDegrees(occ.Rotation.X))));
            headerEntry.Properties.Add(nameof(PropNameInReport.PositionRY), new Property(UNIT_CLASS.STRING, new ValueHolder(AngleUtils.RadiansToDegrees(occ.Rotation.Y))));
            headerEntry.Properties.Add(nameof(PropNameInReport.PositionRZ), new Property(UNIT_CLASS.STRING, new ValueHolder(AngleUtils.RadiansToDegrees(occ.Rotation.Z))));
            // These seal values describe the connector's own seal; the per-pin seal values are
            // added to the wire entries in the wire-level overload.
            headerEntry.Properties.Add("Seal", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSealName(occ))));
            headerEntry.Properties.Add("SealVariant", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSealVariant(occ))));
            headerEntry.Properties.Add("SealSupplier", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSealSupplier(occ))));
            headerEntry.Properties.Add("SealSupplierNr", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSealSupplierNr(occ))));
            headerEntry.Properties.Add("SealManufacturer", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSealManufacturer(occ))));
            headerEntry.Properties.Add("SealManufacturerNr", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSealManufacturerNr(occ))));
            headerEntry.Properties.Add("SealInternalNr", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSealInternalNr(occ))));
            headerEntry.Properties.Add("SealERPNr", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSealERPNr(occ))));
            // Copies the terminal and designation texts as they stand; the function text uses its
            // current value.
            headerEntry.Properties.Add(nameof(PropNameInReport.TerminalDevicePosition), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(occ.TerminalDevicePosition)));
            headerEntry.Properties.Add(nameof(PropNameInReport.TerminalLevelDesignation), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(occ.TerminalDesignation)));
            headerEntry.Properties.Add(nameof(PropNameInReport.P8FullDT), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(occ.FullDt)));
            headerEntry.Properties.Add(nameof(PropNameInReport.P8DisplayedDT), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(occ.DisplayedDt)));
            headerEntry.Properties.Add(nameof(PropNameInReport.P8FunctionText), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(occ.FunctionText.GetCurrent())));
            // The header carries the connector name under ConnectorFrom too, so it has the same
            // from-side columns as the wire entries.
            headerEntry.Properties.Add(nameof(PropNameInReport.ConnectorFrom), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(occ.Name)));
            headerEntry.Properties.Add(nameof(PropNameInReport.ConnectorFromWithoutStructure), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(BaseReporter.GetConnectableObjectNameWithoutStructure(occ))));

            headerEntry.Type = ReportType.Connector;

            // Each graphical pin is handled in two passes. The first counts the configured wires
            // on the pin's nodes, and a count of zero adds a single unconnected-pin entry. The
            // second adds entries for each configured wire. For example, a pin with one excluded
            // wire and one configured wire gets no unconnected entry and one wire's entries, and
            // both wire IDs are recorded.
            foreach (IOccPin pin in occ.GraphicalPins) // Pins of connector
            {
                int validWires = 0;
                // The nodes are the occurrences slaved to the pin in its organizer; a node without
                // a wire is ignored.
                foreach (OccNode node in pin.ParentOrganizer.GetSlavedOccsIs<OccNode>(pin as BaseOccurrence)) // Nodes
                {
                    IOccWire nodeWire = node.GetWire();
                    if (nodeWire != null)
                    {
                        if ((nodeWire.ParentOrganizer as FlexDesigner).IsPartOfConfiguration(nodeWire as BaseOccurrence))
                        {
                            validWires++;
                        }
                    }
                }

                // The unconnected entry is built from the pin and connector only and is typed as
                // Pin, like the wire entries.
                if (validWires == 0)
                {
                    BaseReportEntry newEntry = AddNotConnectedPinProperties(pin, occ); // creates new report entry structure for unconnected pins.
                    newEntry.Type = ReportType.Pin;
                    pinEntryList.Add(newEntry);
                }
                foreach (OccNode node in pin.ParentOrganizer.GetSlavedOccsIs<OccNode>(pin as BaseOccurrence)) // Nodes
                {
                    IOccWire nodeWire = node.GetWire();
                    if (nodeWire != null)
                    {
                        // The ID is recorded before the configuration check, so excluded wires are
                        // also kept out of the super-pin passes.
                        processedWireIds.Add(nodeWire.ID);
                        if ((nodeWire.ParentOrganizer as FlexDesigner).IsPartOfConfiguration(nodeWire as BaseOccurrence))
                        {
                            foreach (BaseReportEntry repEntry in CreateRepEntry(nodeWire, pin, occ)) // Function used for Cables, handles all lines from connector
                            {
                                // OrigID ties each wire entry to the pin it was reached through
                                // rather than to the wire.
                                repEntry.OrigID = pin.ID;
                                pinEntryList.Add(repEntry);
                            }
                        }
                    }
                }
            }

            // Super pins
            foreach (OccSuperPin sp in occ.SuperPins)
            {
                // Virtual pins of each super pin get the same two-pass handling as graphical pins,
                // with the node list fetched once and reused. Here every node is expected to
                // return a wire, because GetWire's result is used without a null check.
                foreach (OccVirtualPin vp in sp.GetVirtualPins())
                {
                    List<OccNode> nodeList = vp.ParentOrganizer.GetSlavedOccsIs<OccNode, OccNode>(vp);
                    int validWires = 0;
                    foreach (OccNode node in nodeList) // Nodes
                    {
                        IOccWire nodeWire = node.GetWire();
                        if ((nodeWire.ParentOrganizer as FlexDesigner).IsPartOfConfiguration(nodeWire as BaseOccurrence))
                        {
                            validWires++;
                        }
                    }

                    if (validWires == 0)
                    {
                        BaseReportEntry newEntry = AddNotConnectedPinProperties(vp, occ); // creates new report entry structure for unconnected pins.
                        newEntry.Type = ReportType.Pin;
                        pinEntryList.Add(newEntry);
                    }

                    // Entries found here take the virtual pin's ID as OrigID, so they are
                    // attributed to the virtual pin and not to the super pin.
                    foreach (OccNode node in nodeList) // Nodes
                    {
                        IOccWire nodeWire = node.GetWire();
                        processedWireIds.Add(nodeWire.ID);
                        if ((nodeWire.ParentOrganizer as FlexDesigner).IsPartOfConfiguration(nodeWire as BaseOccurrence))
                        {
                            foreach (BaseReportEntry repEntry in CreateRepEntry(nodeWire, vp, occ)) // Function used for Cables, handles all lines from connector
                            {
                                repEntry.OrigID = vp.ID;
                                pinEntryList.Add(repEntry);
                            }
                        }
                    }
                }
            }

            // Wires between two connectors
            foreach (OccSuperPin superPin in occ.SuperPins)
            {
                // SW and Cable
                foreach (BaseOccurrence wire in occ.ParentOrganizer.GetMasterOccsIs<IOccWire, BaseOccurrence>(superPin))
                {
                    // Wires whose master relation is the super pin itself are reported only if
                    // they are configured and were not reached through any pin. They are passed
                    // without a source pin, so the wire overload drops their ID keys and from-pin
                    // data. Adding the ID afterwards stops the shield, flat-cable and core passes
                    // below from repeating them.
                    if ((wire.ParentOrganizer as FlexDesigner).IsPartOfConfiguration(wire) && !processedWireIds.Contains(wire.ID))
                    {
                        foreach (BaseReportEntry repEntry in CreateRepEntry(wire as IOccWire, null, occ)) //no origpin and no parentstructure - connection between 2 assemblies
                        {
                            repEntry.OrigID = superPin.ID;
                            pinEntryList.Add(repEntry);
                        }
                        processedWireIds.Add(wire.ID);
                    }
                }

                // Shields
                foreach (OccCablesSubpartGraph graph in occ.ParentOrganizer.GetMasterOccsIs<OccCablesSubpartGraph, OccCablesSubpartGraph>(superPin))
                {
                    // Shield wires inside a shield graph are skipped here; the graph's other
                    // configured, unprocessed wires are reported against the super pin.
                    foreach (IOccWire wire in graph.GetWires())
                    {
                        if (!(wire is OccShieldWire) && (wire.ParentOrganizer as FlexDesigner).IsPartOfConfiguration(wire as BaseOccurrence) && !processedWireIds.Contains(wire.ID))
                        {
                            foreach (BaseReportEntry repEntry in CreateRepEntry(wire, null, occ)) //no origpin and no parentstructure - connection between 2 assemblies
                            {
                                repEntry.OrigID = superPin.ID;
                                pinEntryList.Add(repEntry);
                            }
                            processedWireIds.Add(wire.ID);
                        }
                    }

                }

                // FlexCables
                foreach (OccFlatCable flexCable in occ.ParentOrganizer.GetMasterOccsIs<OccFlatCable, OccFlatCable>(superPin))
                {
                    // Flat cable wires follow the same rule: configured, not yet processed, no
                    // source pin, attributed to the super pin.
                    foreach (IOccWire wire in flexCable.Wires)
                    {
                        if ((wire.ParentOrganizer as FlexDesigner).IsPartOfConfiguration(wire as BaseOccurrence) && !processedWireIds.Contains(wire.ID))
                        {
                            foreach (BaseReportEntry repEntry in CreateRepEntry(wire, null, occ)) //no origpin and no parentstructure - connection between 2 assemblies
                            {
                                repEntry.OrigID = superPin.ID;
                                pinEntryList.Add(repEntry);
                            }
                            processedWireIds.Add(wire.ID);
                        }
                    }
                }

                //Cores
                foreach (OccCable cable in occ.ParentOrganizer.GetMasterOccs<OccCable, OccCable>(superPin))
                {
                    // Each core of a cable attached to the super pin is handled as a virtual wire
                    // with the same skip and record rule.
                    foreach (OccVirtualWire vWire in cable.GetWires())
                    {
                        if ((vWire.ParentOrganizer as FlexDesigner).IsPartOfConfiguration(vWire) && !processedWireIds.Contains(vWire.ID))
                        {
                            foreach(BaseReportEntry repEntry in CreateRepEntry(vWire, null, occ)) //no origpin and no parentstructure - connection between 2 assemblies
                            {
                                repEntry.OrigID = superPin.ID;
                                pinEntryList.Add(repEntry);
                            }
                            processedWireIds.Add(vWire.ID);
                        }
                    }
                }
            }

            //Entries are sorted by pins so they are in correct order when showing report in linking
            pinEntryList.Sort(SortByPins);

            // Relations are added after sorting, each with relation type REP_REP_OCC_PART and
            // value 0, linking every pin entry to the header in sorted order.
            foreach (BaseReportEntry repEntry in pinEntryList)
            {
                // OccType is removed only when present, so entries built by different paths can be
                // handled alike.
                if (repEntry.Properties.ContainsKey(nameof(PropNameInReport.OccType))) repEntry.Properties.Remove(nameof(PropNameInReport.OccType));
                _report.AddRepRepRelation(headerEntry, repEntry, RelationType.REP_REP_OCC_PART, 0); // Addeding all data together in one report
            }


            // The header must come first in the returned list; the pin entries follow in sorted
            // order.
            reportList.Add(headerEntry);
            reportList.AddRange(pinEntryList);
            return reportList;
        }

        /// <summary>
        /// EC connectors get only a header with name and parent-assembly data. No position, seal or
        /// pin entries are produced, so those keys are absent.
        /// </summary>
        protected List<BaseReportEntry> CreateRepEntry(OccConnectorEC occ)
        {
            List<BaseReportEntry> reportList = new List<BaseReportEntry>();

            BaseReportEntry headerEntry = CreateBaseEntryFromOcc(occ);
            headerEntry.IsHeader = true;
            headerEntry.Properties.Add("ConnectorName", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(occ.Name)));
            headerEntry.Properties[PropNameInReport.ConnectorNameWithoutStructure.ToString()] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(BaseReporter.GetConnectableObjectNameWithoutStructure(occ)));
            BaseOccurrence me = occ.GetMasterAssembly();
            if (me != null)
            {
                headerEntry.Properties.Add("ParentAssembly", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(me.Name)));
                headerEntry.Properties.Add("ParentAssemblySupplier", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSupplierName(me))));
                headerEntry.Properties.Add("ParentAssemblySupplierNr", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSupplierNr(me))));
                headerEntry.Properties.Add("ParentAssemblyManufacturer", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetManufacturerName(me))));
                headerEntry.Properties.Add("ParentAssemblyManufacturerNr", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetManufacturerNr(me))));
                headerEntry.Properties.Add("ParentAssemblyInternalNr", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetInternalNr(me).Name)));
                headerEntry.Properties.Add("ParentAssemblyERPNr", new Property(UNIT_CLASS.CUSTOM, new ValueHolder(me.ERPNumber)));
            }

            headerEntry.Type = ReportType.Connector;
            reportList.Add(headerEntry);

            return reportList;
        }

        /// <summary>
        /// When OccConnectorEC is in the filter, entries are built from the connector side of each
        /// terminal node. Nodes with no connected pin or no pin parent part are skipped. Otherwise
        /// the base-class handling for wire terminals is used.
        /// </summary>
        protected List<BaseReportEntry> CreateRepEntry(OccWireTerminal occ)
        {
            if (_repFilter.FilteredTypes.Contains(typeof(OccConnectorEC)))
            {
                var reportList = new List<BaseReportEntry>();

                // GetNodes may substitute a shield child node for a terminal node, so the wire
                // found below can belong to a shield.
                foreach (var node in GetNodes(occ))
                {
                    IOccPin termPin = node?.GetConnectedIOccPin(false); // Pins connected to nodes
                    BaseOccurrence connector = termPin?.PinParentPart; // Connector of pin

                    if (node != null && termPin != null && connector != null)
                    {
                        IOccWire wire = node.GetWire();

                        //find virtual pin to which is connected current wire
                        if (termPin is OccSuperPin superPin)
                        {
                            // A super pin is swapped for the virtual pin whose connected wires
                            // match this wire under CompareWire. If none matches, the super pin
                            // stays the source pin.
                            IOccPin opositeVirtualPin = GetVirtualPinForWire(superPin, wire);
                            if (opositeVirtualPin != null)
                            {
                                termPin = opositeVirtualPin;
                            }
                        }

                        // The connector found here is passed as the parent, so the wire entries
                        // get full from-side data.
                        reportList.AddRange(CreateRepEntry(wire, termPin, connector)); // Function used for Cables, handles all lines from connector
                    }
                }
                return reportList;
            }
            else
            {
                return base.CreateRepEntry(occ);
            }
        }

        /// <summary>
        /// Dispatches on the exact runtime type, so subclasses of these three types do not match
        /// and any other occurrence yields an empty list.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(BaseOccurrence occ)
        {
            var reportList = new List<BaseReportEntry>();

            if (occ.GetType() == typeof(OccConnector))
            {
                reportList.AddRange(CreateRepEntry((OccConnector)occ));
            }
            else if (occ.GetType() == typeof(OccConnectorEC))
            {
                reportList.AddRange(CreateRepEntry((OccConnectorEC)occ));
            }
            else if (occ.GetType() == typeof(OccWireTerminal))
            {
                reportList.AddRange(CreateRepEntry((OccWireTerminal)occ));
            }

            return reportList;
        }

        /// <summary>
        /// Groups by parent through ReportFormaterConnectors. Without a parent report it is built
        /// over an empty entry list instead of the report's entries.
        /// </summary>
        public override ReportFormater GetDefaultFormater()
        {
            if (ParentReport == null)
            {
                return new ReportFormaterConnectors(new List<BaseReportEntry>(), ReportFormater.SortingType.ParentGrouping, false);
            }

            return new ReportFormaterConnectors(ParentReport.GetAllReportEntries(), ReportFormater.SortingType.ParentGrouping, false);
        }

        /// <summary>
        /// Falls back to an empty string when the parent report, its project, the settings or the
        /// stylesheet path is null.
        /// </summary>
        public override String XsltPath { get { return ParentReport?.Project?.Settings?.StylesheetConnector ?? string.Empty; } }

        /// <summary>
        /// Builds the base entry according to the wire's type. Any type that is neither a single
        /// wire nor a shield graph conductor must be an OccVirtualWire for the cast to succeed.
        /// Only the first base entry is enriched with from-side data (when a source pin and parent
        /// are given), wire name, twist data and to-side connector data. The whole base list is
        /// returned.
        /// </summary>
        protected List<BaseReportEntry> CreateRepEntry(IOccWire wire, IOccPin sourcePin, BaseOccurrence parentConnectorSplice)
        {
            List<BaseReportEntry> reportList;
            if (wire is OccSingleWireBase sw)
            {
                reportList = base.CreateRepEntry(sw);
            }
            else if (wire is OccCablesShieldGraphCond graph)
            {
                reportList = base.CreateRepEntry(graph);
            }
            else
            {
                reportList = base.CreateRepEntry((OccVirtualWire)wire);
            }

            // The base builders must return at least one entry; the first is the one the rest of
            // this method edits.
            BaseReportEntry repWire = reportList[0];
            // User-defined properties are refilled from the source pin only in the branch below,
            // so entries without a source pin end up with none.
            repWire.UserDefinedProperties.Clear(); // UDP need to clean up in CreateRepEntry because in base function is add udps.
            // Wire properties

            if (sourcePin == null || parentConnectorSplice == null)
            {
                // Without a source pin or parent the ID keys are removed outright, so super-pin
                // wire entries carry no occurrence ID.
                repWire.Properties.Remove(nameof(PropNameInReport.OccID));
                repWire.Properties.Remove(nameof(PropNameInReport.OccIDBase64));
            }
            else
            {
                CreateUserDefinedPropertyRepEntries(sourcePin, repWire);

                // The entry's IDs are replaced with the pin's ID and its Base64 form, so the entry
                // links to the pin rather than to the wire.
                repWire.Properties[nameof(PropNameInReport.OccID)].ValueHolder.StrVal = sourcePin.ID;
                repWire.Properties[nameof(PropNameInReport.OccIDBase64)].ValueHolder.StrVal = sourcePin.ID.EncodeGuidToBase64String();

                //need to be here so the ones from connectorSplice parent will be retained
                repWire.Properties.Add(nameof(PropNameInReport.ConnectorFrom), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(parentConnectorSplice.Name)));
                repWire.Properties.Add(nameof(PropNameInReport.ConnectorFromWithoutStructure), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(BaseReporter.GetConnectableObjectNameWithoutStructure(parentConnectorSplice))));
                repWire.Properties.Add(nameof(PropNameInReport.PinFrom), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(sourcePin.Name)));
                // The full description is composed from the parent connector and the source pin
                // object.
                repWire.Properties[nameof(PropNameInReport.PinFromFullDescription)] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(BaseReporter.ComposePinFullName(parentConnectorSplice, sourcePin)));

                // Designation fields exist only for pins implementing IOccPinDesignation.
                // TerminalDevicePosition is empty unless the parent is an OccConnector.
                if (sourcePin is IOccPinDesignation pDes)
                {
                    repWire.Properties[nameof(PropNameInReport.PinDesignationFrom)] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(pDes.PinDesignation));
                    repWire.Properties[nameof(PropNameInReport.PinConnectionPointDesignationFrom)] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(pDes.ConnectionPointDesignationsString));
                    repWire.Properties[nameof(PropNameInReport.TerminalLevelDesignationFrom)] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetTerminalLevelDesignation(sourcePin)));
                    repWire.Properties[nameof(PropNameInReport.TerminalDevicePosition)] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder((parentConnectorSplice as OccConnector)?.TerminalDevicePosition ?? string.Empty));
                    repWire.Properties[nameof(PropNameInReport.TerminalDevicePositionFrom)] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetTerminalDevicePosition(sourcePin)));
                    repWire.Properties[nameof(PropNameInReport.PinPlugDTFrom)] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(pDes.PlugDT));
                    repWire.Properties[nameof(PropNameInReport.ContactCoilIndexFrom)] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(pDes.ContactCoilIndex));
                    repWire.Properties[nameof(PropNameInReport.PinLevelFrom)] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(pDes.Level));
                }

                // The cavity size is the pin's property passed through Clone.
                repWire.Properties.Add(nameof(PropNameInReport.PinCavitySize), sourcePin.GetCavitySize().Clone());

                // Each terminator field is resolved from the pin and wire pair, so the same pin
                // can report different terminators for different wires.
                repWire.Properties.Add(nameof(PropNameInReport.Terminator), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(this.GetWireTerminalLibraryName(sourcePin, wire))));
                repWire.Properties.Add(nameof(PropNameInReport.TerminatorVariant), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(this.GetWireTerminalLibraryVariant(sourcePin, wire))));
                repWire.Properties.Add(nameof(PropNameInReport.TerminatorSupplier), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(this.GetWireTerminalSupplier(sourcePin, wire))));
                repWire.Properties.Add(nameof(PropNameInReport.TerminatorSupplierNr), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(this.GetWireTerminalSupplierNr(sourcePin, wire))));
                repWire.Properties.Add(nameof(PropNameInReport.WireTerminalManufacturer), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(this.GetWireTerminalManufacturer(sourcePin, wire))));
                repWire.Properties.Add(nameof(PropNameInReport.WireTerminalManufacturerNr), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(this.GetWireTerminalManufacturerNr(sourcePin, wire))));
                repWire.Properties.Add(nameof(PropNameInReport.TerminatorInternalNr), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(this.GetWireTerminalInternalNr(sourcePin, wire))));
                repWire.Properties.Add(nameof(PropNameInReport.TerminatorERPNr), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(this.GetWireTerminalERPNr(sourcePin, wire))));
                repWire.Properties.Add(nameof(PropNameInReport.TerminatorMaterial), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(this.GetWireTerminalMaterial(sourcePin, wire))));
                // Outer diameter and core size are added only when their helpers return a value,
                // so these keys may be missing.
                ValueHolder value = GetWireTerminalOutsideDiameter(sourcePin, wire);
                if (value != null)
                {
                    repWire.Properties.Add(nameof(PropNameInReport.TerminatorOuterDiameter), new Property(UNIT_CLASS.LENGTH, value));
                }
                value = GetWireTerminalCoreSizeInterval(sourcePin, wire);
                if (value != null)
                {
                    repWire.Properties.Add(nameof(PropNameInReport.TerminatorCoreSize), new Property(UNIT_CLASS.AREA, value));
                }

                // The applicator keys appear only when a terminal is found and has a current
                // applicator. A connector of type ConnectorPinRelated can stand in as the
                // terminal.
                IOccTerminal wireTerminal = wire.GetWireTerminal(sourcePin);
                if (wireTerminal == null)
                {
                    //assembly connector pins - do not have wireTerminals, we need to get default pin connector
                    OccConnector conn = sourcePin.Connector;
                    if (conn?.ConnectableObjectType == ConnectableObjectType.ConnectorPinRelated)
                    {
                        wireTerminal = conn;
                    }
                }

                if (wireTerminal != null)
                {
                    Applicator app = wireTerminal.CurrectApplicator;
                    if (app != null)
                    {
                        repWire.Properties.Add(nameof(PropNameInReport.Applicator), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(app.PartNumber)));
                        repWire.Properties.Add(nameof(PropNameInReport.ApplicatorVariant), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(app.Variant)));
                        repWire.Properties.Add(nameof(PropNameInReport.ApplicatorID), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(app.ApplicatorId.ValueHolder.StrVal)));

                        repWire.Properties.Add(nameof(PropNameInReport.ApplicatorCrimpForce), app.CrimpForce.Clone());
                        repWire.Properties.Add(nameof(PropNameInReport.ApplicatorToolOptions), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(app.ToolOptions.ValueHolder.StrVal)));
                    }
                }

                // The seal data here belongs to the source pin. Diameter and cavity size are added
                // as the Property objects the helpers return.
                repWire.Properties.Add(nameof(PropNameInReport.Seal), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSeal(sourcePin))));
                repWire.Properties.Add(nameof(PropNameInReport.SealSupplier), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSealSupplier(sourcePin))));
                repWire.Properties.Add(nameof(PropNameInReport.SealSupplierNr), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSealSupplierNr(sourcePin))));
                repWire.Properties.Add(nameof(PropNameInReport.SealManufacturer), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSealManufacturer(sourcePin))));
                repWire.Properties.Add(nameof(PropNameInReport.SealManufacturerNr), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSealManufacturerNr(sourcePin))));
                repWire.Properties.Add(nameof(PropNameInReport.SealInternalNr), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSealInternalNr(sourcePin))));
                repWire.Properties.Add(nameof(PropNameInReport.SealERPNr), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSealERPNr(sourcePin))));
                repWire.Properties.Add(nameof(PropNameInReport.SealDiameter), GetSealOutsideDiameter(sourcePin));
                repWire.Properties.Add(nameof(PropNameInReport.SealCavitySize), GetSealCavitySize(sourcePin));
            }

            // The wire name is set for every entry, with or without a source pin.
            repWire.Properties.Add(nameof(PropNameInReport.WireName), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetWireName(wire))));

            //twisted pair properties
            repWire.Properties[PropNameInReport.WireTwisted.ToString()] = new Property(UNIT_CLASS.BOOL, new ValueHolder(wire.IsTwisted()));

            // Each untwisted length is added only when that end has a connected pin; the twisted
            // length is always added for twisted wires. All three are rounded through
            // GetRoundedLengthProperty. The first tuple element from GetWirePins feeds
            // UnTwistedFrom.
            if (wire.IsTwisted())
            {
                var (untwistedPinFrom, untwistedPinTo) = GetWirePins(wire);
                if (untwistedPinFrom != null)
                {
                    repWire.Properties.Add(nameof(PropNameInReport.UnTwistedFrom), GetRoundedLengthProperty(wire.GetUntwistedLength(untwistedPinFrom)));
                }

                if (untwistedPinTo != null)
                {
                    repWire.Properties.Add(nameof(PropNameInReport.UnTwistedTo), GetRoundedLengthProperty(wire.GetUntwistedLength(untwistedPinTo)));
                }

                repWire.Properties.Add(nameof(PropNameInReport.TwistedLength), GetRoundedLengthProperty(wire.GetTwistedLength()));
            }

            // The key is kept and only its value is blanked.
            repWire.Properties[PropNameInReport.OccName.ToString()].ValueHolder.StrVal = string.Empty; // For connector link name is not needed
            // Wire setting
            repWire.Type = ReportType.Pin;

            // Connector to connector properties
            string opositeConnectorPinName = string.Empty;
            // The to-side values start empty or null, so PinTo is still written as an empty string
            // when no opposite pin is found.
            BaseOccurrence opositeConnector = null;
            IOccPin opositeConnectorPin = null;
            OccNode nodeFrom;
            if (sourcePin != null) // Connector part - gets wire end in connector with which it is connected, nullpointer exception
            {
                // With a source pin, the from end is the wire's node at that pin.
                nodeFrom = wire.GetNode(sourcePin);
            }
            else // Splice part - do not have pins in it, doesnt have correct direction - wrong - white and yellow cable changes from from master to slave
            {
                // This path expects at least two nodes. If the first node has a connected pin, the
                // second is taken as the from end; otherwise the first is.
                List<OccNode> nds = wire.GetNodes();
                if (nds[0].GetConnectedPin() != null)
                {
                    nodeFrom = nds[1];
                }
                else
                {
                    nodeFrom = nds[0];
                }
            }

            // The to end is searched among the wire's slaved nodes, starting with the first that
            // has a connected pin.
            List<OccNode> nodesTo = wire.ParentOrganizer.GetSlavedOccsIs<OccNode, OccNode>(wire as BaseOccurrence); // Nodes end of the wire
            int index = 0;

            // Gets first pin in wire, if pin in connector is not

            IOccPin pinTo = nodesTo[index].GetConnectedPin();
            // If the first node has no pin, the second node is tried.
            if (pinTo == null)
            {
                index = 1;
                pinTo = nodesTo[index].GetConnectedPin();
            }


            if (pinTo != null)
            {
                // A found pin that differs from the source pin is the opposite end. Otherwise the
                // search flips to the other node. For example, with the source pin P on node 0 and
                // pin Q on node 1, index 0 yields P, the flip yields Q.
                if (sourcePin == null || pinTo.ID != sourcePin.ID)
                {
                    opositeConnectorPinName = pinTo.Name;
                    opositeConnectorPin = pinTo;
                    opositeConnector = pinTo.PinParentPart;
                }
                else
                {
                    if (index == 0) index = 1;
                    else index = 0;

                    pinTo = nodesTo[index].GetConnectedPin();
                    if (pinTo != null)
                    {
                        opositeConnectorPinName = pinTo.Name;
                        opositeConnectorPin = pinTo;
                        opositeConnector = pinTo.PinParentPart;
                    }
                    else
                    {
                        // The other node has no pin either, so the helper fills the opposite
                        // connector and pin by reference; the name is set only if a pin comes
                        // back.
                        GetOpositeConnectorPin(wire, sourcePin, parentConnectorSplice, ref opositeConnector, ref opositeConnectorPin);
                        if (opositeConnectorPin != null) opositeConnectorPinName = opositeConnectorPin.Name;
                    }
                }
            }
            else
            {
                // Neither node has a connected pin, so the same helper is the only source of the
                // opposite end.
                GetOpositeConnectorPin(wire, sourcePin, parentConnectorSplice, ref opositeConnector, ref opositeConnectorPin);
                if (opositeConnectorPin != null) opositeConnectorPinName = opositeConnectorPin.Name;
            }

            // Strip length and coating come from the from-side node only.
            if (nodeFrom != null)
            {
                repWire.Properties.Add(nameof(PropNameInReport.StripLength), new Property(UNIT_CLASS.LENGTH, nodeFrom.StripLength.Clone()));
                AddCoatingProperties(repWire, nodeFrom);
            }

            // The to-side cavity size is added only when an opposite pin was found.
            if (opositeConnectorPin != null)
            {
                repWire.Properties.Add(nameof(PropNameInReport.PinCavitySizeTo), opositeConnectorPin.GetCavitySize().Clone());
            }

            repWire.Properties.Add(nameof(PropNameInReport.PinTo), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(opositeConnectorPinName)));

            // The to-side designation fields mirror the from-side ones, taken from the opposite
            // pin.
            if (opositeConnectorPin is IOccPinDesignation)
            {
                IOccPinDesignation opDes = opositeConnectorPin as IOccPinDesignation;
                repWire.Properties[nameof(PropNameInReport.PinDesignationTo)] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(opDes.PinDesignation));
                repWire.Properties[nameof(PropNameInReport.PinConnectionPointDesignationTo)] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(opDes.ConnectionPointDesignationsString));
                repWire.Properties[nameof(PropNameInReport.TerminalLevelDesignationTo)] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetTerminalLevelDesignation(opDes)));
                repWire.Properties[nameof(PropNameInReport.TerminalDevicePositionTo)] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetTerminalDevicePosition(opDes)));
                repWire.Properties[nameof(PropNameInReport.PinPlugDTTo)] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(opDes.PlugDT));
                repWire.Properties[nameof(PropNameInReport.ContactCoilIndexTo)] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(opDes.ContactCoilIndex));
                repWire.Properties[nameof(PropNameInReport.PinLevelTo)] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(opDes.Level));
            }

            // The names come from the opposite connector, but supplier, manufacturer, internal and
            // ERP numbers come from its connection master. The Company and Name parts of each
            // lookup fill the company and number keys.
            if (opositeConnector != null)
            {
                repWire.Properties[nameof(PropNameInReport.PinToFullDescription)] = new Property(UNIT_CLASS.CUSTOM, new ValueHolder(BaseReporter.ComposePinFullName(opositeConnector, opositeConnectorPinName)));
                repWire.Properties.Add(nameof(PropNameInReport.ConnectorTo), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(BaseReporter.GetConnectorName(opositeConnector))));
                repWire.Properties.Add(nameof(PropNameInReport.ConnectorToWithoutStructure), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetConnectableObjectNameWithoutStructure(opositeConnector))));
                BaseOccurrence master = GetConnectionMaster(opositeConnector); // Get ouside connecor master splice
                repWire.Properties.Add(nameof(PropNameInReport.ConnectorToSupplier), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSupplier(master).Company)));
                repWire.Properties.Add(nameof(PropNameInReport.ConnectorToSupplierNr), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetSupplier(master).Name)));
                repWire.Properties.Add(nameof(PropNameInReport.ConnectorToManufacturer), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetManufacturer(master).Company)));
                repWire.Properties.Add(nameof(PropNameInReport.ConnectorToManufacturerNr), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetManufacturer(master).Name)));
                repWire.Properties.Add(nameof(PropNameInReport.ConnectorToInternalNr), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(GetInternalNr(master).Name)));
                repWire.Properties.Add(nameof(PropNameInReport.ConnectorToERPNr), new Property(UNIT_CLASS.CUSTOM, new ValueHolder(master.ERPNumber)));
            }
            return reportList;
        }
        #endregion

        #region Private Methods

        //Helper function to return nodes from wireterminal
        //This funtion takes into account that wireTerminals sometimes can be added into shields
        static private List<OccNode> GetNodes(OccWireTerminal wireTerminal)
        {
            // Returns one node per terminal node in the same order. A node that ends a connected
            // cable shield branch and has a child shield wire node is replaced by that child. The
            // capacity of 20 is only an initial size.
            List<OccNode> nodesFrom = new List<OccNode>(20);
            foreach (OccNode n in wireTerminal.Nodes)
            {
                if (n.IsEndPointOfConnectedCableShieldBranch())
                {
                    OccNode childNode = n.ChildShieldWireNode;
                    if (childNode != null)
                    {
                        nodesFrom.Add(childNode);
                        continue;
                    }
                }


                //We need to add even if null (used for wires that are not connected agains anything - all nodes are allways present)
                nodesFrom.Add(n);
            }

            return nodesFrom;
        }

        /// <summary>
        /// Works only for a wire with exactly two slaved nodes; otherwise both pins are null. The
        /// first element is the pin of node 0 when node 0 is an OccNodeStart, else the pin of node
        /// 1; the second comes from the remaining node. Either can be null if that node has no
        /// connected pin.
        /// </summary>
        private (IOccPin, IOccPin) GetWirePins(IOccWire wire)
        {
            IOccPin pinTo = null;
            IOccPin pinFrom = null;

            List<OccNode> nodes = wire.ParentOrganizer.GetSlavedOccsIs<OccNode, OccNode>(wire as BaseOccurrence);
            if (nodes.Count == 2)
            {
                if (nodes[0] is OccNodeStart)
                {
                    pinTo = nodes[0].GetConnectedPin();
                    pinFrom = nodes[1].GetConnectedPin();
                }
                else
                {
                    pinTo = nodes[1].GetConnectedPin();
                    pinFrom = nodes[0].GetConnectedPin();
                }
            }


            return (pinTo, pinFrom);
        }

        /// <summary>
        /// Returns virtual pin connected to wire
        /// </summary>
        private OccVirtualPin GetVirtualPinForWire(OccSuperPin superPin, IOccWire wire)
        {
            // Returns the first virtual pin, in GetVirtualPins order, that has any connected wire
            // matching under CompareWire, or null if none matches.
            return superPin.GetVirtualPins().FirstOrDefault(vpin =>
                vpin.GetConnectedWires().Any(w =>
                    CompareWire(wire, w)
                )
            );
        }

        /// <summary>
        /// Compares two wire to detect if they represents single object
        /// i.e. comparion for shields with shieldWire works as these are single missing wire
        /// </summary>
        private bool CompareWire(IOccWire wire1, IOccWire wire2)
        {
            //normal detection by ID of wire
            if (wire1.ID == wire2.ID)
            {
                return true;
            }

            //Special comparion for shield and shield wire - this is comparion of two wires that actually represents same wire
            OccShieldWire shieldWire;
            // Besides equal IDs, a shield graph conductor matches a shield wire whose ParentShield
            // has the conductor's ID. The check runs in both argument orders, so the result does
            // not depend on which wire comes first. A null ParentShield gives no match.
            if (
                ((wire1 is OccCablesShieldGraphCond) && ((shieldWire = wire2 as OccShieldWire) != null) && shieldWire.ParentShield?.ID == wire1.ID) ||
                ((wire2 is OccCablesShieldGraphCond) && ((shieldWire = wire1 as OccShieldWire) != null) && shieldWire.ParentShield?.ID == wire2.ID)
            )
            {
                return true;
            }


            return false;
        }
        #endregion
        #region Private Members
        /// <summary>
        /// This string is both the serialization tag in the class attribute and the value of
        /// ReporterTypeName.
        /// </summary>
        public static readonly String TypeName = "connrep";
        #endregion
    }
}
