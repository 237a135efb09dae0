/*
 * Builds the cable report: the columns offered for cable rows, and a row order in which each cable
 * is followed by its wires and other sub parts. Sort rebuilds _reportEntries from _allRepEntries
 * and asks each cable's ParentReport for its slaved Wire and CableSubPart entries. The two
 * serialized flags, _showWires and _showOther, decide which of those children become rows and
 * whether the cable is marked as a header. The flags are read only inside Sort, so a change made
 * through ShowWires or ShowOther shows only after the next Sort call. CreateEditor hands this same
 * instance to a form that edits it.
 */
namespace QUADATO.Harness.ProjectCore.Report
{
	using System;
	using System.Collections.Generic;
	using QUADATO.Harness.Common.Persistence;



	/// <summary>
	/// Advanced SerializedClass.
	/// </summary>
	[SerializedClass("repfrcbl")]
	[Serializable]
	public class ReportFormaterCables : ReportFormater
	{
		#region FIELDS - MEMBERS

		/// <summary>
		/// Indicates if other cable sub parts will be shown.
		/// </summary>
		[Serialized("so")]
		protected bool _showOther;

		/// <summary>
		/// Indicates if wires will be shown.
		/// </summary>
		[Serialized("sw")]
		protected bool _showWires = true;

		#endregion FIELDS - MEMBERS


		#region CTORS

		/// <summary>
		/// Initializes a new instance of the report formater for the Cable reports.
		/// </summary>
		public ReportFormaterCables()
		{
		}

		/// <summary>
		/// Initializes a new instance of the report formater for the Cable reports.
		/// </summary>
		/// <param name="repEntries">The report entries.</param>
		/// <param name="sortType">Type of the sort.</param>
		/// <param name="allowSorting">if set to <c>true</c> allow user to sort the entries.</param>
		public ReportFormaterCables(List<BaseReportEntry> repEntries, SortingType sortType, bool allowSorting = true) : base(repEntries, sortType, allowSorting)
		{
			// Init runs only on this constructor path, after the base constructor has taken the
			// entries, sort type and sorting flag; the parameterless constructor does not call it.
			this.Init();
		}

		#endregion CTORS


		#region PUBLIC - API

		/// <summary>
		/// Gets or sets a value a value indicating whether [show wires].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [show wires]; otherwise, <c>false</c>.
		/// </value>
		public bool ShowWires
		{
			get { return _showWires; }
			// Only stores the flag. Rows already in _reportEntries keep or lack their wires until
			// Sort runs again.
			set { _showWires = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether [show others].
		/// </summary>
		/// <value><c>true</c> if [show others]; otherwise, <c>false</c>.</value>
		public bool ShowOther
		{
			get { return _showOther; }
			// Only stores the flag. Sub part rows change only when Sort rebuilds _reportEntries.
			set { _showOther = value; }

		}

		public override List<ReportColumn> CreateDefaultColumns()
		{
			// Starts from the base class list, so shared columns come first and the cable columns
			// are appended after them in the order below.
			List<ReportColumn> cols = base.CreateDefaultColumns();

			cols.Add(CreateReportColumn("CableName"));
			cols.Add(CreateReportColumn("WireName"));
			cols.Add(CreateReportColumn("PartNumber"));
			cols.Add(CreateReportColumn("LibVariant"));
			cols.Add(CreateReportColumn("LibVersion"));
			cols.Add(CreateReportColumn("PartStatus"));
			cols.Add(CreateReportColumn("OutsideDiameter"));
			cols.Add(CreateReportColumn("CoreDiameter"));
			cols.Add(CreateReportColumn("Length"));
			// FixedLength, Insulation, WireTwisted, CoatingFrom and CoatingTo are the only columns
			// built with CreateReportColumnCheckBox; every other column uses CreateReportColumn.
			cols.Add(CreateReportColumnCheckBox("FixedLength"));	
			cols.Add(CreateReportColumn("ParentBundles"));
			cols.Add(CreateReportColumn("Imprint"));
			cols.Add(CreateReportColumn("LabelName"));
			cols.Add(CreateReportColumn("LabelText"));
			cols.Add(CreateReportColumnCheckBox("Insulation"));
			cols.Add(CreateReportColumnCheckBox("WireTwisted"));
			cols.Add(CreateReportColumn("TwistedLength"));
			cols.Add(CreateReportColumn("MaterialCode"));
			cols.Add(CreateReportColumn("WireStrands"));
			cols.Add(CreateReportColumn("InternalNr"));
			cols.Add(CreateReportColumn("ERPNr"));
			cols.Add(CreateReportColumn("SupplierCompany"));
			cols.Add(CreateReportColumn("SupplierNr"));
			cols.Add(CreateReportColumn("ManufacturerCompany"));
			cols.Add(CreateReportColumn("ManufacturerNr"));
			// The From block runs from here to UnTwistedFrom, and a matching To block starts at
			// ConnectorTo. In the From block NonCoveredWireFrom comes before ResidualLengthFrom;
			// in the To block ResidualLengthTo comes first.
			cols.Add(CreateReportColumn("ConnectorFrom"));
			cols.Add(CreateReportColumn("ConnectorFromWithoutStructure"));
			cols.Add(CreateReportColumn("ConnectorFromSupplier"));
			cols.Add(CreateReportColumn("ConnectorFromSupplierNr"));
			cols.Add(CreateReportColumn("ConnectorFromManufacturer"));
			cols.Add(CreateReportColumn("ConnectorFromManufacturerNr"));
			cols.Add(CreateReportColumn("ConnectorFromInternalNr"));
			cols.Add(CreateReportColumn("ConnectorFromERPNr"));
			cols.Add(CreateReportColumn("PinFromFullDescription"));
			cols.Add(CreateReportColumn("PinFrom"));
			cols.Add(CreateReportColumn("PinDesignationFrom"));
			cols.Add(CreateReportColumn("PinConnectionPointDesignationFrom"));
			cols.Add(CreateReportColumn("TerminalLevelDesignationFrom"));
			cols.Add(CreateReportColumn("TerminalDevicePositionFrom"));
			cols.Add(CreateReportColumn("PinPlugDTFrom"));
			cols.Add(CreateReportColumn("ContactCoilIndexFrom"));
			cols.Add(CreateReportColumn("PinLevelFrom"));
			cols.Add(CreateReportColumn("TerminatorFrom"));
			cols.Add(CreateReportColumn("TerminatorFromVariant"));
			cols.Add(CreateReportColumn("TerminatorFromSupplier"));
			cols.Add(CreateReportColumn("TerminatorFromSupplierNr"));
			cols.Add(CreateReportColumn("WireTerminalFromManufacturer"));
			cols.Add(CreateReportColumn("WireTerminalFromManufacturerNr"));
			cols.Add(CreateReportColumn("TerminatorFromInternalNr"));
			cols.Add(CreateReportColumn("TerminatorFromERPNr"));
			cols.Add(CreateReportColumnCheckBox("CoatingFrom"));
			cols.Add(CreateReportColumn("CoatingLengthFrom"));
			cols.Add(CreateReportColumn("CoatingMaterialFrom"));
			cols.Add(CreateReportColumn("ApplicatorFrom"));
			cols.Add(CreateReportColumn("ApplicatorFromVariant"));
			cols.Add(CreateReportColumn("ApplicatorIDFrom"));
			cols.Add(CreateReportColumn("ApplicatorCrimpForceFrom"));
			cols.Add(CreateReportColumn("ApplicatorToolOptionsFrom"));
			cols.Add(CreateReportColumn("SealFrom"));
			cols.Add(CreateReportColumn("SealFromVariant"));
			cols.Add(CreateReportColumn("SealFromSupplier"));
			cols.Add(CreateReportColumn("SealFromSupplierNr"));
			cols.Add(CreateReportColumn("SealFromManufacturer"));
			cols.Add(CreateReportColumn("SealFromManufacturerNr"));
			cols.Add(CreateReportColumn("SealFromInternalNr"));
			cols.Add(CreateReportColumn("SealFromERPNr"));
			cols.Add(CreateReportColumn("ConnectorAddOnLengthFrom"));
			cols.Add(CreateReportColumn("StripLengthFrom"));
			cols.Add(CreateReportColumn("NonCoveredWireFrom"));
			cols.Add(CreateReportColumn("ResidualLengthFrom"));
			cols.Add(CreateReportColumn("NonCoveredTwistedFrom"));
			cols.Add(CreateReportColumn("ResidualTwistedFrom"));
			cols.Add(CreateReportColumn("UnTwistedFrom"));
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
			cols.Add(CreateReportColumn("TerminatorTo"));
			cols.Add(CreateReportColumn("TerminatorToVariant"));
			cols.Add(CreateReportColumn("TerminatorToSupplier"));
			cols.Add(CreateReportColumn("TerminatorToSupplierNr"));
			cols.Add(CreateReportColumn("WireTerminalToManufacturer"));
			cols.Add(CreateReportColumn("WireTerminalToManufacturerNr"));
			cols.Add(CreateReportColumn("TerminatorToInternalNr"));
			cols.Add(CreateReportColumn("TerminatorToERPNr"));
			cols.Add(CreateReportColumnCheckBox("CoatingTo"));
			cols.Add(CreateReportColumn("CoatingLengthTo"));
			cols.Add(CreateReportColumn("CoatingMaterialTo"));
			cols.Add(CreateReportColumn("ApplicatorTo"));
			cols.Add(CreateReportColumn("ApplicatorToVariant"));
			cols.Add(CreateReportColumn("ApplicatorIDTo"));
			cols.Add(CreateReportColumn("ApplicatorCrimpForceTo"));
			cols.Add(CreateReportColumn("ApplicatorToolOptionsTo"));
			cols.Add(CreateReportColumn("SealTo"));
			cols.Add(CreateReportColumn("SealToVariant"));
			cols.Add(CreateReportColumn("SealToSupplier"));
			cols.Add(CreateReportColumn("SealToSupplierNr"));
			cols.Add(CreateReportColumn("SealToManufacturer"));
			cols.Add(CreateReportColumn("SealToManufacturerNr"));
			cols.Add(CreateReportColumn("SealToInternalNr"));
			cols.Add(CreateReportColumn("SealToERPNr"));
			cols.Add(CreateReportColumn("ConnectorAddOnLengthTo"));
			cols.Add(CreateReportColumn("StripLengthTo"));
			cols.Add(CreateReportColumn("ResidualLengthTo"));
			cols.Add(CreateReportColumn("NonCoveredWireTo"));
			cols.Add(CreateReportColumn("NonCoveredTwistedTo"));
			cols.Add(CreateReportColumn("ResidualTwistedTo"));
			cols.Add(CreateReportColumn("UnTwistedTo"));
			cols.Add(CreateReportColumn("Thickness"));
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
			// These three columns come on top of the base non-default list and are not part of the
			// default set.
			List<ReportColumn> cols = base.CreateNonDefaultColumns();
			cols.Add(CreateReportColumn("P8FullDT"));
			cols.Add(CreateReportColumn("P8DisplayedDT"));
			cols.Add(CreateReportColumn("P8FunctionText"));
			return cols;
		}



		public override void Sort(SortingType sortType)
		{
			// Discards the previous row list and rebuilds it from _allRepEntries, which Sort never
			// changes. Apart from grouping, the order of _allRepEntries is kept, and sortType only
			// decides whether blank separator rows are added.
			_reportEntries = new System.Collections.Generic.List<BaseReportEntry>();

			// Maps an entry ID to each entry that has already been placed or deliberately hidden,
			// so no entry becomes a row twice. Dictionary.Add throws ArgumentException on a
			// repeated key, so a wire or sub part returned for two different cables makes Sort
			// throw.
			System.Collections.Generic.Dictionary<string, BaseReportEntry> reportedReports = new System.Collections.Generic.Dictionary<string, BaseReportEntry>();

			// count rises for every entry not yet recorded when the loop reaches it, whatever its
			// type. In ParentGroupingSeparated mode a blank row therefore goes in before each such
			// entry except the first.
			int count = 0;
			foreach (BaseReportEntry entry in _allRepEntries)
			{
				if (!reportedReports.ContainsKey(entry.ID))
				{
					if (sortType == SortingType.ParentGroupingSeparated && count > 0)
					{
						// Example: _allRepEntries holds C1, C2 and X, where X is not a cable and
						// is slaved to neither, and the mode is separated. The rows become C1 and
						// its children, a blank, C2 and its children, then a blank added when X is
						// reached. X itself is appended by the second loop.
						this._reportEntries.Add(this.CreateUnregisteredBlankReportEntry());
					}
					count++;


					// A cable is flagged as a header only when some child kind is shown. With both
					// flags false it is a plain row.
					if (entry.Type == ReportType.Cable)
                    {
						if (_showWires || _showOther)
							entry.IsHeader = true;
                        else
							entry.IsHeader = false;
					}

					if (entry.Type == ReportType.Cable)
					{
						_reportEntries.Add(entry);
						reportedReports.Add(entry.ID, entry);
						// Children are recorded in reportedReports even when hidden. This keeps
						// the second loop from adding them back as standalone rows.
						foreach (BaseReportEntry e in entry.ParentReport.GetSlavedReportEntries(entry, ReportType.Wire))
						{
							if (_showWires)
								_reportEntries.Add(e);
							reportedReports.Add(e.ID, e);
						}
						foreach (BaseReportEntry e in entry.ParentReport.GetSlavedReportEntries(entry, ReportType.CableSubPart))
						{
							if (_showOther)
								_reportEntries.Add(e);
							reportedReports.Add(e.ID, e);
						}
					}
				}

			}
			// The second pass appends, in their original order and without separators, the entries
			// that are neither cables nor slaved to a cable in the list.
			foreach (BaseReportEntry entry in _allRepEntries)
			{
				if (!reportedReports.ContainsKey(entry.ID))
				{
					_reportEntries.Add(entry);
					reportedReports.Add(entry.ID, entry);
				}
			}
		}

		public override System.Windows.Forms.Form CreateEditor()
		{
			// The editor gets this instance itself, not a copy, and is initialised before it is
			// returned.
			var editor = new QUADATO.Harness.ProjectCore.Reports.Formaters.Editors.GaltaNexCables(this);
			editor.Init();
			return editor;
		}

		#endregion PUBLIC - API
	}
}
