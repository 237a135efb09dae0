/*
 * Builds a report of connectors and special components, each followed by the pins slaved to it.
 * Sort walks the unfiltered list _allRepEntries once and rebuilds _reportEntries. It asks each
 * component's parent report for its pins and checks _showPins to decide whether they appear, while
 * a dictionary of visited IDs keeps any entry from being emitted twice. CreateDefaultColumns and
 * CreateNonDefaultColumns extend the base column sets, and CreateEditor builds the settings form
 * for this formatter. The class and its one own field are persisted through the serialization
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using QUADATO.Harness.Common.Persistence;

using QUADATO.Harness.ProjectCore.Reports.Formaters.Editors;

namespace QUADATO.Harness.ProjectCore.Report
{
    /// <summary>
    /// Formatter persisted under the class key "repfrsplice". Its only own state is _showPins, and
    /// every other override here builds a list or a form from base class helpers.
    /// </summary>
    [Serializable()]
    [SerializedClassAttribute("repfrsplice")]
    public class ReportFormaterSpecialComponents: ReportFormater
    {
        /// <summary>
        /// True if we want to export pin information.
        /// </summary>
        [SerializedAttribute("sp")]
        protected bool _showPins = true;

        /// <summary>
        /// Takes no entries and, unlike the list-based constructor, does not call Init.
        /// </summary>
        public ReportFormaterSpecialComponents()
            : base() { }

        public ReportFormaterSpecialComponents(List<BaseReportEntry> repEntries, SortingType sortType, bool allowSorting)
            : base(repEntries, sortType, allowSorting)
        {
            // Init runs only after the base constructor has received the entries and sorting
            // options.
            Init();
        }

        protected override void InitializeRemovedFields()
        {
            // The base registrations come first, so its list of removed fields is kept and "scs"
            // is only added to it.
            base.InitializeRemovedFields();

            // Registers the serialized key "scs" with type bool through AddRemovedField.
            this.AddRemovedField("scs", typeof(bool));
        }

        /// <summary>
        /// Sorts all entries in all reports into _reportEntries, does not perform internal sorting.
        /// Removes doubled pins and connectors.
        /// </summary>
        /// <param name="sortType"></param>
        public override void Sort(SortingType sortType)
        {
            // Rebuilt from scratch on each call, so repeated sorts do not pile up rows. The
            // dictionary holds every ID already placed or deliberately hidden.
            _reportEntries = new List<BaseReportEntry>();
            Dictionary<string, BaseReportEntry> addedEntries = new Dictionary<string, BaseReportEntry>();
            foreach (var repEntry in _allRepEntries)
            {
                // An entry whose ID is already recorded is skipped, whether it came earlier in the
                // list or as a pin of an earlier component.
                if (!addedEntries.ContainsKey(repEntry.ID))
                {
                    // Only connectors and special components start a group. Entries of any other
                    // type, pins included, reach the output only as a component's slaved entries,
                    // so a pin with no such parent never appears.
                    if (repEntry.Type == ReportType.Connector || repEntry.Type == ReportType.SpecialComponent)
                    {
                        _reportEntries.Add(repEntry);
                        addedEntries.Add(repEntry.ID, repEntry);

                        // write all pins
                        foreach (BaseReportEntry inputEntry in repEntry.ParentReport.GetSlavedReportEntries(repEntry, ReportType.Pin))
                        {
                            // Affects visibility only; the ID is recorded below regardless.
                            if (this._showPins)
                            {
                                _reportEntries.Add(inputEntry);
                            }

                            // Dictionary.Add throws ArgumentException on an existing key. A pin ID
                            // returned for two components, or equal to an earlier component's ID,
                            // therefore makes Sort throw.
                            addedEntries.Add(inputEntry.ID, inputEntry);
                        }

                        // Example with ParentGroupingSeparated: A with pins a1, a2 and B with pin
                        // b1 give A, a1, a2, blank, B, b1, blank. With _showPins false they give
                        // A, blank, B, blank.
                        if (sortType == SortingType.ParentGroupingSeparated)
                        {
                            _reportEntries.Add(CreateUnregisteredBlankReportEntry());
                        }
                    }
                }
            }
        }

        public override List<ReportColumn> CreateDefaultColumns()
        {
            // Columns are appended after the base defaults in the order of these calls. The
            // connection's From end comes first, then wire, cable and part data, then the To end,
            // terminator, seal, plug and ordering data.
            List<ReportColumn> columns = base.CreateDefaultColumns();

            columns.Add(CreateReportColumn("SpecialComponentName"));
            columns.Add(CreateReportColumn("ConnectorNameWithoutStructure"));
            columns.Add(CreateReportColumn("OccType"));
            columns.Add(CreateReportColumn("ConnectorFrom"));
            columns.Add(CreateReportColumn("ConnectorFromWithoutStructure"));
            columns.Add(CreateReportColumn("PinFromFullDescription"));
            columns.Add(CreateReportColumn("PinFrom"));
            columns.Add(CreateReportColumn("PinDesignationFrom"));
            columns.Add(CreateReportColumn("PinConnectionPointDesignationFrom"));
            columns.Add(CreateReportColumn("PinPlugDTFrom"));
            columns.Add(CreateReportColumn("ContactCoilIndexFrom"));
            columns.Add(CreateReportColumn("PinLevelFrom"));
            columns.Add(CreateReportColumn("PinCavitySize"));
            columns.Add(CreateReportColumn("WireName"));
            columns.Add(CreateReportColumn("SupplierCompany"));
            columns.Add(CreateReportColumn("SupplierNr"));
            columns.Add(CreateReportColumn("ManufacturerCompany"));
            columns.Add(CreateReportColumn("ManufacturerNr"));
            columns.Add(CreateReportColumn("InternalNr"));
            columns.Add(CreateReportColumn("ERPNr"));
            columns.Add(CreateReportColumn("Imprint"));
            columns.Add(CreateReportColumn("LabelName"));
            columns.Add(CreateReportColumn("LabelText"));
            // Insulation, WireTwisted and Coating are built with CreateReportColumnCheckBox
            // instead of CreateReportColumn.
            columns.Add(CreateReportColumnCheckBox("Insulation"));
            columns.Add(CreateReportColumn("ParentCable"));
            columns.Add(CreateReportColumn("ParentCableSupplier"));
            columns.Add(CreateReportColumn("ParentCableSupplierNr"));
            columns.Add(CreateReportColumn("ParentCableManufacturer"));
            columns.Add(CreateReportColumn("ParentCableManufacturerNr"));
            columns.Add(CreateReportColumn("ParentCableInternalNr"));
            columns.Add(CreateReportColumn("ParentCableERPNr"));
            columns.Add(CreateReportColumn("OutsideDiameter"));
            columns.Add(CreateReportColumn("CoreDiameter"));
            columns.Add(CreateReportColumn("MaterialCode"));
            columns.Add(CreateReportColumn("PartNumber"));
            columns.Add(CreateReportColumn("LibVariant"));
            columns.Add(CreateReportColumn("LibVersion"));
            columns.Add(CreateReportColumn("PartStatus"));
            columns.Add(CreateReportColumn("PowerConsumption"));
            columns.Add(CreateReportColumn("RatedCurrent"));
            columns.Add(CreateReportColumn("Resistance"));
            columns.Add(CreateReportColumn("PowerDissipation"));
            columns.Add(CreateReportColumn("Capacity"));
            columns.Add(CreateReportColumn("MaxVoltage"));
            columns.Add(CreateReportColumn("TimeToRespond"));
            columns.Add(CreateReportColumn("Length"));
            columns.Add(CreateReportColumn("StripLength"));
            columns.Add(CreateReportColumnCheckBox("WireTwisted"));
            columns.Add(CreateReportColumn("TwistedLength"));
            columns.Add(CreateReportColumn("UnTwistedFrom"));
            columns.Add(CreateReportColumn("UnTwistedTo"));

            // The To end carries supplier, manufacturer and number columns for its connector, plus
            // terminal level and device position columns that the From end here does not have.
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
            columns.Add(CreateReportColumn("PinCavitySizeTo"));

            columns.Add(CreateReportColumn("Terminator"));
            columns.Add(CreateReportColumn("TerminatorVariant"));
            columns.Add(CreateReportColumn("TerminatorSupplier"));
            columns.Add(CreateReportColumn("TerminatorSupplierNr"));
            columns.Add(CreateReportColumn("WireTerminalManufacturer"));
            columns.Add(CreateReportColumn("WireTerminalManufacturerNr"));
            columns.Add(CreateReportColumn("TerminatorInternalNr"));
            columns.Add(CreateReportColumn("TerminatorERPNr"));
            columns.Add(CreateReportColumn("TerminatorMaterial"));
            columns.Add(CreateReportColumn("TerminatorCoreSize"));
            columns.Add(CreateReportColumn("TerminatorOuterDiameter"));
            columns.Add(CreateReportColumnCheckBox("Coating"));
            columns.Add(CreateReportColumn("CoatingLength"));
            columns.Add(CreateReportColumn("CoatingMaterial"));
            columns.Add(CreateReportColumn("Applicator"));
            columns.Add(CreateReportColumn("ApplicatorVariant"));
            columns.Add(CreateReportColumn("ApplicatorID"));
            columns.Add(CreateReportColumn("ApplicatorCrimpForce"));
            columns.Add(CreateReportColumn("ApplicatorToolOptions"));
            
            columns.Add(CreateReportColumn("Seal"));
            columns.Add(CreateReportColumn("SealVariant"));
            columns.Add(CreateReportColumn("SealSupplier"));
            columns.Add(CreateReportColumn("SealSupplierNr"));
            columns.Add(CreateReportColumn("SealManufacturer"));
            columns.Add(CreateReportColumn("SealManufacturerNr"));
            columns.Add(CreateReportColumn("SealInternalNr"));
            columns.Add(CreateReportColumn("SealERPNr"));
            columns.Add(CreateReportColumn("SealDiameter"));
            columns.Add(CreateReportColumn("SealCavitySize"));

            columns.Add(CreateReportColumn("Plug"));
            columns.Add(CreateReportColumn("PlugVariant"));
            columns.Add(CreateReportColumn("PlugCavitySize"));
            columns.Add(CreateReportColumn("PlugSupplier"));
            columns.Add(CreateReportColumn("PlugSupplierNr"));
            columns.Add(CreateReportColumn("PlugManufacturer"));
            columns.Add(CreateReportColumn("PlugManufacturerNr"));
            columns.Add(CreateReportColumn("PlugInternalNr"));
            columns.Add(CreateReportColumn("PlugERPNr"));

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
            // Adds the X, Y and Z position columns and the P8 fields to the base set of optional
            // columns, after the base entries.
            List<ReportColumn> columns = base.CreateNonDefaultColumns();

            columns.Add(CreateReportColumn("PositionX"));
            columns.Add(CreateReportColumn("PositionY"));
            columns.Add(CreateReportColumn("PositionZ"));

            columns.Add(CreateReportColumn("P8FullDT"));
            columns.Add(CreateReportColumn("P8DisplayedDT"));
            columns.Add(CreateReportColumn("P8FunctionText"));

            return columns;
        }

        public override Form CreateEditor()
        {
            // The editor receives this formatter. Its help keyword, navigator and help string are
            // all set before Init is called.
            GaltaNexBase editor = new GaltaNexSpecialComponents(this);
            editor.helpProvider1.SetHelpKeyword(editor, "REP_Splice_Report.htm");
            // HelpNavigator.Topic makes the keyword set above be used as a help topic name.
            editor.helpProvider1.SetHelpNavigator(editor, HelpNavigator.Topic);
            editor.helpProvider1.SetHelpString(editor, "REP_Splice_Report.htm");
            editor.Init();
            return editor;
        }

        /// <summary>
        /// Plain accessor for _showPins. Setting it does not rebuild _reportEntries; the new value
        /// is read the next time Sort runs.
        /// </summary>
        public bool ShowPins
        {
            get { return _showPins; }
            set { _showPins = value; }
        }
    }
}
