/*
 * Builds a wire list report in which each cable is followed by its wires, with every entry that no
 * cable claims appended afterwards. Sort makes two passes over _allRepEntries. The first emits
 * cables and their slaved wires as the _showCables and _showCableContent flags allow, recording
 * every visited ID in a dictionary. The second pass appends whatever that dictionary does not yet
 * hold. CreateDefaultColumns and CreateNonDefaultColumns extend the base column sets with wire,
 * cable and both-end connection data, CreateEditor returns the editing form, and the two flags are
 * persisted through the serialization attributes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using QUADATO.Harness.Common.Persistence;

using QUADATO.Harness.ProjectCore.Reports.Formaters.Editors;

namespace QUADATO.Harness.ProjectCore.Report
{
    /// <summary>
    /// Formatter persisted under the class key "repfrwlist". Its own state is the two display
    /// flags, which Sort reads and the properties expose.
    /// </summary>
    [Serializable()]
    [SerializedClassAttribute("repfrwlist")]
    public class ReportFormaterWireList : ReportFormater
    {
        /// <summary>
        /// True if we want to know cable information.
        /// </summary>
        [SerializedAttribute("showcables")]
        private bool _showCables = true;
        /// <summary>
        /// True if we want to know cable content information.
        /// </summary>
        [SerializedAttribute("showcblcont")]
        private bool _showCableContent = true;

        /// <summary>
        /// Takes no entries and does not call Init, unlike the list-based constructor.
        /// </summary>
        public ReportFormaterWireList()
            : base() { }

        public ReportFormaterWireList(List<BaseReportEntry> repEntries, SortingType sortType, bool allowSorting)
            : base(repEntries, sortType, allowSorting) 
        {
            // Init runs only after the base constructor has received the entries and sorting
            // options.
            Init();
        }

        /// <summary>
        /// Plain accessors for the two flags. Setting either one does not rebuild _reportEntries;
        /// the new value is read the next time Sort runs.
        /// </summary>
        public bool ShowCables
        {
            get { return _showCables; }
            set { _showCables = value; }
        }

        public bool ShowCableContent
        {
            get { return _showCableContent; }
            set { _showCableContent = value; }
        }

        public override List<ReportColumn> CreateDefaultColumns()
        {
            // Appended after the base defaults in the order of these calls: wire and cable data
            // first, then the From end, then the To end with a mirrored column set, then ordering
            // and display data.
            List<ReportColumn> columns = base.CreateDefaultColumns();

            columns.Add(CreateReportColumn("CableName"));
            columns.Add(CreateReportColumn("WireName"));
            columns.Add(CreateReportColumn("Length"));
            // FixedLength, Insulation, WireTwisted, CoatingFrom and CoatingTo are check-box
            // columns; all others use CreateReportColumn.
            columns.Add(CreateReportColumnCheckBox("FixedLength"));
            columns.Add(CreateReportColumn("ParentCable"));
            columns.Add(CreateReportColumn("ParentBundles"));
            columns.Add(CreateReportColumn("PartNumber"));
            columns.Add(CreateReportColumn("LibVariant"));
            columns.Add(CreateReportColumn("LibVersion"));
            columns.Add(CreateReportColumn("PartStatus"));
            columns.Add(CreateReportColumn("OutsideDiameter"));
            columns.Add(CreateReportColumn("CoreDiameter"));
            columns.Add(CreateReportColumnCheckBox("Insulation"));
            columns.Add(CreateReportColumnCheckBox("WireTwisted"));
            columns.Add(CreateReportColumn("TwistedLength"));
            columns.Add(CreateReportColumn("MaterialCode"));
            columns.Add(CreateReportColumn("Imprint"));
            columns.Add(CreateReportColumn("WireStrands"));
            columns.Add(CreateReportColumn("LabelName"));
            columns.Add(CreateReportColumn("LabelText"));
            columns.Add(CreateReportColumn("SeparationCode"));
            columns.Add(CreateReportColumn("ElectricClass"));
            columns.Add(CreateReportColumn("SupplierCompany"));
            columns.Add(CreateReportColumn("SupplierNr"));
            columns.Add(CreateReportColumn("ManufacturerCompany"));
            columns.Add(CreateReportColumn("ManufacturerNr"));
            columns.Add(CreateReportColumn("InternalNr"));
            columns.Add(CreateReportColumn("ERPNr"));
            columns.Add(CreateReportColumn("ConnectorFrom"));
            columns.Add(CreateReportColumn("ConnectorFromWithoutStructure"));
            columns.Add(CreateReportColumn("ConnectorFromSupplier"));
            columns.Add(CreateReportColumn("ConnectorFromSupplierNr"));
            columns.Add(CreateReportColumn("ConnectorFromManufacturer"));
            columns.Add(CreateReportColumn("ConnectorFromManufacturerNr"));
            columns.Add(CreateReportColumn("ConnectorFromInternalNr"));
            columns.Add(CreateReportColumn("ConnectorFromERPNr"));
            columns.Add(CreateReportColumn("PinFromFullDescription"));
            columns.Add(CreateReportColumn("PinFrom"));
            columns.Add(CreateReportColumn("PinDesignationFrom"));
            columns.Add(CreateReportColumn("PinConnectionPointDesignationFrom"));
            columns.Add(CreateReportColumn("TerminalLevelDesignationFrom"));
            columns.Add(CreateReportColumn("TerminalDevicePositionFrom"));
            columns.Add(CreateReportColumn("PinPlugDTFrom"));
            columns.Add(CreateReportColumn("ContactCoilIndexFrom"));
            columns.Add(CreateReportColumn("PinLevelFrom"));
            columns.Add(CreateReportColumn("TerminatorFrom"));
            columns.Add(CreateReportColumn("TerminatorFromVariant"));
            columns.Add(CreateReportColumn("TerminatorFromSupplier"));
            columns.Add(CreateReportColumn("TerminatorFromSupplierNr"));
            columns.Add(CreateReportColumn("WireTerminalFromManufacturer"));
            columns.Add(CreateReportColumn("WireTerminalFromManufacturerNr"));
            columns.Add(CreateReportColumn("TerminatorFromInternalNr"));
            columns.Add(CreateReportColumn("TerminatorFromERPNr"));
            columns.Add(CreateReportColumnCheckBox("CoatingFrom"));
            columns.Add(CreateReportColumn("CoatingLengthFrom"));
            columns.Add(CreateReportColumn("CoatingMaterialFrom"));
            columns.Add(CreateReportColumn("ApplicatorFrom"));
            columns.Add(CreateReportColumn("ApplicatorFromVariant"));
            columns.Add(CreateReportColumn("ApplicatorIDFrom"));
            columns.Add(CreateReportColumn("ApplicatorCrimpForceFrom"));
            columns.Add(CreateReportColumn("ApplicatorToolOptionsFrom"));

            columns.Add(CreateReportColumn("SealFrom"));
            columns.Add(CreateReportColumn("SealFromVariant"));
            columns.Add(CreateReportColumn("SealFromSupplier"));
            columns.Add(CreateReportColumn("SealFromSupplierNr"));
            columns.Add(CreateReportColumn("SealFromManufacturer"));
            columns.Add(CreateReportColumn("SealFromManufacturerNr"));
            columns.Add(CreateReportColumn("SealFromInternalNr"));
            columns.Add(CreateReportColumn("SealFromERPNr"));
            columns.Add(CreateReportColumn("ConnectorAddOnLengthFrom"));
            columns.Add(CreateReportColumn("StripLengthFrom"));
            columns.Add(CreateReportColumn("NonCoveredWireFrom"));
            columns.Add(CreateReportColumn("UnTwistedFrom"));

            // From here the To end repeats each From column with the To suffix, in the same order.
            columns.Add(CreateReportColumn("ConnectorTo"));
            columns.Add(CreateReportColumn("ConnectorToWithoutStructure"));
            columns.Add(CreateReportColumn("ConnectorToSupplier"));
            columns.Add(CreateReportColumn("ConnectorToSupplierNr"));
            columns.Add(CreateReportColumn("ConnectorToManufacturer"));
            columns.Add(CreateReportColumn("ConnectorToManufacturerNr"));
            columns.Add(CreateReportColumn("ConnectorToInternalNr"));
            columns.Add(CreateReportColumn("ConnectorToERPNr"));
            columns.Add(CreateReportColumn("PinToFullDescription"));
            columns.Add(CreateReportColumn("PinTo"));
            columns.Add(CreateReportColumn("PinDesignationTo"));
            columns.Add(CreateReportColumn("PinConnectionPointDesignationTo"));
            columns.Add(CreateReportColumn("TerminalLevelDesignationTo"));
            columns.Add(CreateReportColumn("TerminalDevicePositionTo"));
            columns.Add(CreateReportColumn("PinPlugDTTo"));
            columns.Add(CreateReportColumn("ContactCoilIndexTo"));
            columns.Add(CreateReportColumn("PinLevelTo"));
            columns.Add(CreateReportColumn("TerminatorTo"));
            columns.Add(CreateReportColumn("TerminatorToVariant"));
            columns.Add(CreateReportColumn("TerminatorToSupplier"));
            columns.Add(CreateReportColumn("TerminatorToSupplierNr"));
            columns.Add(CreateReportColumn("WireTerminalToManufacturer"));
            columns.Add(CreateReportColumn("WireTerminalToManufacturerNr"));
            columns.Add(CreateReportColumn("TerminatorToInternalNr"));
            columns.Add(CreateReportColumn("TerminatorToERPNr"));
            columns.Add(CreateReportColumnCheckBox("CoatingTo"));
            columns.Add(CreateReportColumn("CoatingLengthTo"));
            columns.Add(CreateReportColumn("CoatingMaterialTo"));
            columns.Add(CreateReportColumn("ApplicatorTo"));
            columns.Add(CreateReportColumn("ApplicatorToVariant"));
            columns.Add(CreateReportColumn("ApplicatorIDTo"));
            columns.Add(CreateReportColumn("ApplicatorCrimpForceTo"));
            columns.Add(CreateReportColumn("ApplicatorToolOptionsTo"));

            columns.Add(CreateReportColumn("SealTo"));
            columns.Add(CreateReportColumn("SealToVariant"));
            columns.Add(CreateReportColumn("SealToSupplier"));
            columns.Add(CreateReportColumn("SealToSupplierNr"));
            columns.Add(CreateReportColumn("SealToManufacturer"));
            columns.Add(CreateReportColumn("SealToManufacturerNr"));
            columns.Add(CreateReportColumn("SealToInternalNr"));
            columns.Add(CreateReportColumn("SealToERPNr"));
            columns.Add(CreateReportColumn("ConnectorAddOnLengthTo"));
            columns.Add(CreateReportColumn("StripLengthTo"));
            columns.Add(CreateReportColumn("NonCoveredWireTo"));
            columns.Add(CreateReportColumn("UnTwistedTo"));

            columns.Add(CreateReportColumn("LeadTime"));
            columns.Add(CreateReportColumn("ManufacturingColor"));
            columns.Add(CreateReportColumn("MinimumOrderQuantity"));
            columns.Add(CreateReportColumn("Temperature"));
            columns.Add(CreateReportColumn("DisplayColor"));
            columns.Add(CreateReportColumn("DisplayStripeColor"));
            columns.Add(CreateReportColumn("AlternateParts"));
            columns.Add(CreateReportColumn("Option"));

            return columns;
        }

        public override List<ReportColumn> CreateNonDefaultColumns()
        {
            // Only the P8 fields are added here. Unlike the special components formatter, there
            // are no position columns.
            List<ReportColumn> columns = base.CreateNonDefaultColumns();

            columns.Add(CreateReportColumn("P8FullDT"));
            columns.Add(CreateReportColumn("P8DisplayedDT"));

            return columns;
        }

        public override void Sort(SortingType sortType)
        {
            // Rebuilt on each call. The dictionary holds every ID already emitted or deliberately
            // hidden, and both passes share it.
            _reportEntries = new List<BaseReportEntry>();
            Dictionary<string, BaseReportEntry> addedEntries = new Dictionary<string, BaseReportEntry>();
            foreach (var repEntry in _allRepEntries)
            {
                // Duplicate IDs later in the list, and wires already placed under an earlier
                // cable, are skipped here.
                if (!addedEntries.ContainsKey(repEntry.ID))
                {
                    // Only cables start a group in the first pass; every other entry waits for the
                    // second pass.
                    if (repEntry.Type == ReportType.Cable)
                    {
                        if (_showCables)
                        {
                            _reportEntries.Add(repEntry);
                        }

                        // Recorded whether or not the cable is shown, so the second pass cannot
                        // re-add it.
                        addedEntries.Add(repEntry.ID, repEntry);

                        // write all wires of the cable
                        foreach (BaseReportEntry inputEntry in repEntry.ParentReport.GetSlavedReportEntries(repEntry, ReportType.Wire))
                        {
                            if (_showCableContent)
                            {
                                _reportEntries.Add(inputEntry);
                            }

                            // Dictionary.Add throws ArgumentException if the wire's ID is already
                            // present, for example when the same wire is returned for two cables.
                            addedEntries.Add(inputEntry.ID, inputEntry);
                        }

                        // One blank row follows every cable group, even when both the cable and
                        // its wires are hidden.
                        if (sortType == SortingType.ParentGroupingSeparated)
                        {
                            _reportEntries.Add(CreateUnregisteredBlankReportEntry());
                        }
                    }
                }
            }

            // add wires without parent
            foreach (var repEntry in _allRepEntries)
            {
                // Any entry not yet recorded is appended in its original order, whatever its Type,
                // after all cable groups and with no separator. Example: entries W3, C1 (wires W1,
                // W2), W1, W2 with _showCables false and ParentGroupingSeparated give W1, W2,
                // blank, W3.
                if (!addedEntries.ContainsKey(repEntry.ID))
                {
                    _reportEntries.Add(repEntry);
                    // Recording the ID here means a later entry with the same ID is skipped in
                    // this pass.
                    addedEntries.Add(repEntry.ID, repEntry);
                }
            }
        }

        public override Form CreateEditor()
        {
            // The editor receives this formatter and is returned after Init. Unlike the special
            // components formatter, no help keyword is assigned first.
            GaltaNexWires galtaNexWires = new GaltaNexWires(this);
            galtaNexWires.Init();
            return galtaNexWires;
        }
    }
}
