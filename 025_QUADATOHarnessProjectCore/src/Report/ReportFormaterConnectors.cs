/*
 * Builds the connector report: the columns offered for connector rows, and a row order in which
 * each connector is followed by its slaved pins. Sort walks _allRepEntries once, takes only
 * Connector entries, and pulls their pins from each connector's ParentReport. The serialized
 * _showPins flag decides whether those pins become rows. Unlike the cable formatter, Sort has no
 * second pass, so entries that are neither connectors nor pins of a listed connector never reach
 * _reportEntries. ShowPins changes show after the next Sort call, and CreateEditor passes this
 * instance to an editing form.
 */
namespace QUADATO.Harness.ProjectCore.Report
{
	using System;
	using System.Collections.Generic;
	using QUADATO.Harness.Common.Persistence;
	using QUADATO.Harness.Primitives;


	/// <summary>
	/// Advanced SerializedClass.
	/// </summary>
	[SerializedClass("repfrconns")]
	[Serializable]
	public class ReportFormaterConnectors : ReportFormater
	{
		#region FIELDS - MEMBERS

		/// <summary>
		/// Indicates if pins will be shown.
		/// </summary>
		[Serialized("sp")]
		protected bool _showPins = true;

		#endregion FIELDS - MEMBERS


		#region CTORS

		/// <summary>
		/// Initializes a new instance of the report formater for the Connector reports.
		/// </summary>
		public ReportFormaterConnectors()
		{
		}

		/// <summary>
		/// Initializes a new instance of the report formater for the Connector reports.
		/// </summary>
		/// <param name="repEntries">The report entries.</param>
		/// <param name="sortType">Type of the sort.</param>
		/// <param name="allowSorting">if set to <c>true</c> allow user to sort the entries.</param>
		public ReportFormaterConnectors(List<BaseReportEntry> repEntries, 
										SortingType sortType, 
										bool allowSorting) : base(repEntries, sortType, allowSorting)
		{
			// Init runs only on this constructor path, after the base constructor has stored the
			// entries, sort type and sorting flag; the parameterless constructor skips it.
			this.Init();
		}

		protected override void InitializeRemovedFields()
		{
			base.InitializeRemovedFields();
			// The base entries are registered first, then the serialized key "scs" is added with
			// type bool. No field of this class carries that key.
			this.AddRemovedField("scs", typeof(bool));
		}

		#endregion CTORS


		#region PUBLIC - API


		public override void Sort(SortingType sortType)
		{
			// Rebuilds the rows from scratch out of _allRepEntries, keeping its order. Any earlier
			// content of _reportEntries is dropped.
			_reportEntries = new System.Collections.Generic.List<BaseReportEntry>();

			// Maps an entry ID to each connector or pin already handled, so a connector listed
			// twice is placed once. Dictionary.Add throws ArgumentException if the same pin ID is
			// returned for two different connectors.
			System.Collections.Generic.Dictionary<string, BaseReportEntry> reportedReports = new System.Collections.Generic.Dictionary<string, BaseReportEntry>();
			foreach (BaseReportEntry entry in _allRepEntries)
			{
				// Only connectors start a group. Pins and any other entry types are skipped here,
				// and they are never added later.
				if (!reportedReports.ContainsKey(entry.ID) && entry.Type == ReportType.Connector)
				{
					this._reportEntries.Add(entry);

					reportedReports.Add(entry.ID, entry);

                    

                    // Pins come back from the connector's ParentReport rather than from
                    // _allRepEntries. They appear right after their connector even if the list
                    // holds them elsewhere.
                    foreach (BaseReportEntry e in entry.ParentReport.GetSlavedReportEntries(entry, ReportType.Pin))
					{
						if (_showPins)
                        {
							this._reportEntries.Add(e);
						}

						// Hidden pins are still recorded, so a pin ID seen again under a second
						// connector throws instead of being silently skipped.
						reportedReports.Add(e.ID, e);
					}
                    
					// Here the separator follows each group, including the last. Example: with
					// connectors C1 and C2 in separated mode, the rows are C1, its pins, a blank,
					// C2, its pins, a blank.
					if (sortType == SortingType.ParentGroupingSeparated)
                    {
						this._reportEntries.Add(this.CreateUnregisteredBlankReportEntry());
					}
				}
			}
		}

		public override List<ReportColumn> CreateDefaultColumns()
		{
			// Connector columns are appended after the base class defaults, in the order listed.
			List<ReportColumn> cols = base.CreateDefaultColumns();

			cols.Add(CreateReportColumn("ConnectorName"));
			cols.Add(CreateReportColumn("ConnectorNameWithoutStructure"));
			cols.Add(CreateReportColumn("OccType"));
			cols.Add(CreateReportColumn("ConnectorFrom"));
			cols.Add(CreateReportColumn("ConnectorFromWithoutStructure"));
			cols.Add(CreateReportColumn("PinFromFullDescription"));
			cols.Add(CreateReportColumn("PinFrom"));
			cols.Add(CreateReportColumn("PinDesignationFrom"));
			cols.Add(CreateReportColumn("PinConnectionPointDesignationFrom"));
			cols.Add(CreateReportColumn("TerminalLevelDesignationFrom"));
			cols.Add(CreateReportColumn("TerminalDevicePositionFrom"));
			cols.Add(CreateReportColumn("PinPlugDTFrom"));
			cols.Add(CreateReportColumn("ContactCoilIndexFrom"));
			cols.Add(CreateReportColumn("PinLevelFrom"));
			cols.Add(CreateReportColumn("TerminalDevicePosition"));
			cols.Add(CreateReportColumn("TerminalLevelDesignation"));
			cols.Add(CreateReportColumn("PinCavitySize"));
			cols.Add(CreateReportColumn("WireName"));
			cols.Add(CreateReportColumn("SupplierCompany"));
			cols.Add(CreateReportColumn("SupplierNr"));
			cols.Add(CreateReportColumn("ManufacturerCompany"));
			cols.Add(CreateReportColumn("ManufacturerNr"));
			cols.Add(CreateReportColumn("InternalNr"));
			cols.Add(CreateReportColumn("ERPNr"));
			cols.Add(CreateReportColumn("Imprint"));
			cols.Add(CreateReportColumn("LabelName"));
			cols.Add(CreateReportColumn("LabelText"));
			// Insulation, WireTwisted and Coating are the only checkbox columns in this list.
			cols.Add(CreateReportColumnCheckBox("Insulation"));
			cols.Add(CreateReportColumn("ParentCable"));
			cols.Add(CreateReportColumn("ParentCableSupplier"));
			cols.Add(CreateReportColumn("ParentCableSupplierNr"));
			cols.Add(CreateReportColumn("ParentCableManufacturer"));
			cols.Add(CreateReportColumn("ParentCableManufacturerNr"));
			cols.Add(CreateReportColumn("ParentCableInternalNr"));
			cols.Add(CreateReportColumn("ParentCableERPNr"));
			cols.Add(CreateReportColumn("OutsideDiameter"));
			cols.Add(CreateReportColumn("CoreDiameter"));
			cols.Add(CreateReportColumn("MaterialCode"));
			cols.Add(CreateReportColumn("ParentAssembly"));
			cols.Add(CreateReportColumn("ParentAssemblySupplier"));
			cols.Add(CreateReportColumn("ParentAssemblySupplierNr"));
			cols.Add(CreateReportColumn("ParentAssemblyManufacturer"));
			cols.Add(CreateReportColumn("ParentAssemblyManufacturerNr"));
			cols.Add(CreateReportColumn("ParentAssemblyInternalNr"));
			cols.Add(CreateReportColumn("ParentAssemblyERPNr"));
			cols.Add(CreateReportColumn("PartNumber"));
			cols.Add(CreateReportColumn("LibVariant"));
			cols.Add(CreateReportColumn("LibVersion"));
			cols.Add(CreateReportColumn("PartStatus"));
			cols.Add(CreateReportColumn("Length"));
			cols.Add(CreateReportColumn("StripLength"));
			cols.Add(CreateReportColumnCheckBox("WireTwisted"));					
			cols.Add(CreateReportColumn("TwistedLength"));
			cols.Add(CreateReportColumn("UnTwistedFrom"));
			cols.Add(CreateReportColumn("UnTwistedTo"));
			// Unlike the cable list, the From side has only connector and pin columns, while this
			// To side also carries supplier, manufacturer and number columns for its connector.
			cols.Add(CreateReportColumn("ConnectorTo"));
			cols.Add(CreateReportColumn("ConnectorToWithoutStructure"));
			cols.Add(CreateReportColumn("ConnectorToSupplier"));
			cols.Add(CreateReportColumn("ConnectorToSupplierNr"));
			cols.Add(CreateReportColumn("ConnectorToManufacturer"));
			cols.Add(CreateReportColumn("ConnectorToManufacturerNr"));
			cols.Add(CreateReportColumn("ConnectorToInternalNr"));
			cols.Add(CreateReportColumn("ConnectorToERPNr"));
			cols.Add(CreateReportColumn("PinToFullDescription"));
			cols.Add(CreateReportColumn("PinTo"));
			cols.Add(CreateReportColumn("PinDesignationTo"));
			cols.Add(CreateReportColumn("PinConnectionPointDesignationTo"));
			cols.Add(CreateReportColumn("TerminalLevelDesignationTo"));
			cols.Add(CreateReportColumn("TerminalDevicePositionTo"));
			cols.Add(CreateReportColumn("PinPlugDTTo"));
			cols.Add(CreateReportColumn("ContactCoilIndexTo"));
			cols.Add(CreateReportColumn("PinLevelTo"));
			cols.Add(CreateReportColumn("PinCavitySizeTo"));
			cols.Add(CreateReportColumn("Terminator"));
			cols.Add(CreateReportColumn("TerminatorVariant"));
			cols.Add(CreateReportColumn("TerminatorSupplier"));
			cols.Add(CreateReportColumn("TerminatorSupplierNr"));
			cols.Add(CreateReportColumn("WireTerminalManufacturer"));
			cols.Add(CreateReportColumn("WireTerminalManufacturerNr"));
			cols.Add(CreateReportColumn("TerminatorInternalNr"));
			cols.Add(CreateReportColumn("TerminatorERPNr"));
			cols.Add(CreateReportColumn("TerminatorMaterial"));
			cols.Add(CreateReportColumn("TerminatorCoreSize"));
			cols.Add(CreateReportColumn("TerminatorOuterDiameter"));
			cols.Add(CreateReportColumnCheckBox("Coating"));
			cols.Add(CreateReportColumn("CoatingLength"));
			cols.Add(CreateReportColumn("CoatingMaterial"));
			cols.Add(CreateReportColumn("Applicator"));
			cols.Add(CreateReportColumn("ApplicatorVariant"));
			cols.Add(CreateReportColumn("ApplicatorID"));
			cols.Add(CreateReportColumn("ApplicatorCrimpForce"));
			cols.Add(CreateReportColumn("ApplicatorToolOptions"));
			cols.Add(CreateReportColumn("Seal"));
			cols.Add(CreateReportColumn("SealVariant"));
			cols.Add(CreateReportColumn("SealSupplier"));
			cols.Add(CreateReportColumn("SealSupplierNr"));
			cols.Add(CreateReportColumn("SealManufacturer"));
			cols.Add(CreateReportColumn("SealManufacturerNr"));
			cols.Add(CreateReportColumn("SealInternalNr"));
			cols.Add(CreateReportColumn("SealERPNr"));
			cols.Add(CreateReportColumn("SealDiameter"));
			cols.Add(CreateReportColumn("SealCavitySize"));
			cols.Add(CreateReportColumn("Plug"));
			cols.Add(CreateReportColumn("PlugVariant"));
			cols.Add(CreateReportColumn("PlugCavitySize"));
			cols.Add(CreateReportColumn("PlugSupplier"));
			cols.Add(CreateReportColumn("PlugSupplierNr"));
			cols.Add(CreateReportColumn("PlugManufacturer"));
			cols.Add(CreateReportColumn("PlugManufacturerNr"));
			cols.Add(CreateReportColumn("PlugInternalNr"));
			cols.Add(CreateReportColumn("PlugERPNr"));
			cols.Add(CreateReportColumn("LeadTime"));
			cols.Add(CreateReportColumn("ManufacturingColor"));
			cols.Add(CreateReportColumn("MinimumOrderQuantity"));
			cols.Add(CreateReportColumn("Temperature"));
			cols.Add(CreateReportColumn("DisplayColor"));
			cols.Add(CreateReportColumn("DisplayStripeColor"));
			cols.Add(CreateReportColumn("AlternateParts"));
			cols.Add(CreateReportColumn("Option"));

			return cols;
		}

		public override List<ReportColumn> CreateNonDefaultColumns()
		{
			// These position and P8 columns are added to the base non-default list and are not in
			// the default set.
			List<ReportColumn> cols = base.CreateNonDefaultColumns();
			cols.Add(CreateReportColumn("PositionX"));
			cols.Add(CreateReportColumn("PositionY"));
			cols.Add(CreateReportColumn("PositionZ"));
			cols.Add(CreateReportColumn("PositionRX"));
			cols.Add(CreateReportColumn("PositionRY"));
			cols.Add(CreateReportColumn("PositionRZ"));
			cols.Add(CreateReportColumn("P8FullDT"));
			cols.Add(CreateReportColumn("P8DisplayedDT"));
			cols.Add(CreateReportColumn("P8FunctionText"));
			return cols;
		}

		public override System.Windows.Forms.Form CreateEditor()
		{
			// The editor is bound to this instance and initialised before it is returned.
			var editor = new QUADATO.Harness.ProjectCore.Reports.Formaters.Editors.GaltaNexConnectors(this);
			editor.Init();
			return editor;
		}

		/// <summary>
		/// Gets or sets a value indicating whether [show pins].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [show pins]; otherwise, <c>false</c>.
		/// </value>
		public bool ShowPins
		{
			get { return _showPins; }
			// Only stores the flag; pin rows change when Sort runs next.
			set { _showPins = value; }
		}


		#endregion PUBLIC - API
	}
}
