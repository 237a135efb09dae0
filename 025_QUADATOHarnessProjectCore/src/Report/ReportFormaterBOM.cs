using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore.Reports.Formaters.Editors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QUADATO.Harness.ProjectCore.Report
{
	/// <summary>
	/// This is the report formater for bill of materials reports. The report is compounded from <see cref="BaseReportEntry"/> 
	/// instances. The report formater is able to sort and filter the entries in the report. The supported filter is <see cref="ReportFilter"/>
	/// and he sorting types are defined in <see cref="ReportFormater.SortingType"/>.
	/// </summary>
	[Serializable]
	[SerializedClass("repfrbom")]
	public class ReportFormaterBOM : ReportFormater
	{
		public ReportFormaterBOM()
		{
		}
		/// <summary>
		/// Creates a new instance of the <see cref="ReportFormaterBOM"/> class.
		/// </summary>
		/// <param name="repEntries">A list of <see cref="BaseReportEntry"/> instances.</param>
		/// <param name="sortType">Type of sorting.</param>
		/// <param name="allowSorting">True to enable sorting.</param>
		/// <param name="aggregated">True if the entries are aggregated.</param>
		public ReportFormaterBOM(List<BaseReportEntry> repEntries, SortingType sortType, bool allowSorting, bool aggregated)
			: base(repEntries, sortType, allowSorting)
		{
			_aggregated = aggregated;
			Init();
		}

		#region Properties

		/// <summary>
		/// Gets/sets the 'different suppliers' handling boolean value.
		/// </summary>
		public bool HandleDifferentSuppliersAsUniqueParts
		{
			get { return _handleDifferentSuppliersAsUniqueParts; }
			set { _handleDifferentSuppliersAsUniqueParts = value; }
		}

		/// <summary>
		/// Returns if the report handles aggregated entries
		/// </summary>
		public bool Aggregated { get { return _aggregated; } }

		#endregion

		/// <summary>
		/// This method sorts the current list of <see cref="BaseReportEntry"/> 
		/// instances according to the passed sorting type. 
		/// </summary>
		public override void Sort(SortingType sortType)
		{
			// Totals are computed over all entries and appended after sorting as a final
			// unsortable row.
			base.Sort(sortType);

			//set parameters
			double leadTime = 0;
			double reelCost = 0;
			double itemCost = 0;
			double reelCostRaw = 0;
			double itemCostRaw = 0;
			double reelWeight = 0;
			double itemWeight = 0;

			ReSum totalSumm;
			// Registration is blocked so that the totals row is not registered like a real entry.
			using (SelfControler<BaseReportEntry>.BlockRegistration_Using(true))
			{
				totalSumm = new ReSum();
			}

			totalSumm.Properties.Add(
				"OccType",
				new Property(
					Common.UNIT_CLASS.NONE,
					new ValueHolder(LRS.Instance["Total", "Total"])));

			// Set the leadTime(max), weights(totals) and cost(totals), for materials
			foreach (BaseReportEntry reEntry in _allRepEntries)
			{
				// Materials are priced per unit length: for example CostUnit 2 times Length 5
				// gives 10.
				if (reEntry.Type == ReportType.Material)
				{
					if (reEntry.Properties.ContainsKey("LeadTime")
						&& (reEntry.Properties["LeadTime"].ValueHolder.NumVal > leadTime))
						leadTime = reEntry.Properties["LeadTime"].ValueHolder.NumVal;

					reelCost += GetValueOfProperty(reEntry, "CostUnit") * GetValueOfProperty(reEntry, "Length");
					reelWeight += GetValueOfProperty(reEntry, "WeightUnit") * GetValueOfProperty(reEntry, "Length");
				}
			}
			reelCostRaw = reelCost;
			// The total weight of materials is scaled by 1000 before it is added to the item
			// weights.
			reelWeight = (reelWeight * 1000);

			// Set the leadTime(max), weights(totals) and cost(totals), for items
			foreach (BaseReportEntry reEntry in _allRepEntries)
			{
				if (reEntry.Type == ReportType.Item)
				{
					// Items without a lead time use double.MinValue so that they never raise the
					// maximum.
					double tmpLeadTime = GetValueOfProperty(reEntry, "LeadTime", double.MinValue);

					leadTime = tmpLeadTime > leadTime ? tmpLeadTime : leadTime;

					// Cost uses the order quantity when present, otherwise Count, which must exist
					// or the indexer throws. The raw cost always uses Count.
					if (reEntry.Properties.ContainsKey("ToOrder"))
					{
						itemCost += GetValueOfProperty(reEntry, "CostItem") * reEntry.Properties["ToOrder"].ValueHolder.NumVal;
					}
					else
						itemCost += GetValueOfProperty(reEntry, "CostItem") * reEntry.Properties["Count"].ValueHolder.NumVal;

					itemCostRaw += GetValueOfProperty(reEntry, "CostItem") * GetValueOfProperty(reEntry, "Count");
					itemWeight += GetValueOfProperty(reEntry, "WeightItem") * GetValueOfProperty(reEntry, "Count");
				}
			}

			// Both start at 0, so the first pass never gives a maximum below 0 or a minimum above
			// 0.
			double tempMax = 0;
			double tempMin = 0;

			//we search for the real min and max temperature in the given collection first
			foreach (BaseReportEntry reEntry in _allRepEntries)
			{
				double localMax = GetValueOfProperty(reEntry, "Temperature", float.MinValue);
				double localMin = GetLowerValueOfProperty(reEntry, "Temperature", float.MaxValue);
				tempMax = tempMax < localMax ? localMax : tempMax;
				tempMin = tempMin > localMin ? localMin : tempMin;
			}

			// The names are swapped on purpose: vMinTemp starts at the highest upper bound and
			// falls to the lowest nonzero upper bound; vMaxTemp starts at the lowest lower bound
			// and rises to the highest nonzero lower bound. The result is the range shared by all
			// entries.
			double vMinTemp = tempMax;
			double vMaxTemp = tempMin;

			// this second loop is for proper comparison of the temperature intervals for bundles ... to get "less strict" conditions"
			foreach (BaseReportEntry reEntry in _allRepEntries)
			{
				// Entries without a temperature use extreme defaults, which never win the
				// comparisons below.
				double currTemp = GetValueOfProperty(reEntry, "Temperature", double.MaxValue);
				double currTempMin = GetLowerValueOfProperty(reEntry, "Temperature", double.MinValue);
				//if the typical value is 0 ... only the value lower is taken into account otherwise, the strange values like -3.4028234663852886E+38 occur
				if ((vMaxTemp < currTempMin) && (!currTempMin.EqualsWithEps(0)))
					vMaxTemp = currTempMin;
				if ((vMinTemp > currTemp) && (!currTemp.EqualsWithEps(0)))
					vMinTemp = currTemp;
			}

			totalSumm.Properties.Add(
					"TotalWeight",
					new Property(
					Common.UNIT_CLASS.NUMBER,
					new ValueHolder(
						reelWeight + itemWeight,
						 Settings.GetUnits().Mass)));

			totalSumm.Properties.Add(
					"LeadTime",
					new Property(
					Common.UNIT_CLASS.TIME,
					new ValueHolder(
						leadTime,
						Common.UNIT.DAY)));

			totalSumm.Properties.Add(
					"TotalCost",
					new Property(
					Common.UNIT_CLASS.MONEY,
					new ValueHolder(
						reelCost + itemCost,
						Settings.GetUnits().Currency)));

			totalSumm.Properties.Add(
					"TotalCostRaw",
					new Property(
					Common.UNIT_CLASS.MONEY,
					new ValueHolder(
						reelCostRaw + itemCostRaw,
						Settings.GetUnits().Currency)));

			ValueHolder temperature = new ValueHolder();
			// The main value holds the shared upper bound and the lower value holds the shared
			// lower bound.
			temperature.NumVal = vMinTemp;
			temperature.NumVal_Lower = vMaxTemp;
			temperature.UNIT = Settings.GetUnits().Temperature;
			temperature.IntervalSupp = Common.INTERVAL_SUPPORT.BOTH;

			totalSumm.Properties.Add(
					"Temperature",
					new Property(
						Common.UNIT_CLASS.TEMPERATURE,
						temperature));

			totalSumm.Sortable = false;
			this._reportEntries.Add(totalSumm);
		}

		/// <summary>
		/// Create a new set of default collums. This set is used to initialize a new instance
		/// of the <see cref="ReportFormater"/> class.
		/// </summary>
		public override List<ReportColumn> CreateDefaultColumns()
		{
			List<ReportColumn> cols = base.CreateDefaultColumns();
			if (!_aggregated)
			{
				cols.Add(CreateReportColumn("OccName", false));
			}
			cols.Add(CreateReportColumn("OccType", false));
			cols.Add(CreateReportColumn("PartNumber", false));
			cols.Add(CreateReportColumn("LibVariant", false));
			cols.Add(CreateReportColumn("LibVersion", false));
			cols.Add(CreateReportColumn("PartStatus", false));
			cols.Add(CreateReportColumn("SupplierCompany", false));
			cols.Add(CreateReportColumn("SupplierNr", false));
			cols.Add(CreateReportColumn("ManufacturerCompany", false));
			cols.Add(CreateReportColumn("ManufacturerNr", false));
			cols.Add(CreateReportColumn("InternalNr", false));
			cols.Add(CreateReportColumn("ERPNr", false));
			cols.Add(CreateReportColumn("Count", false));
			cols.Add(CreateReportColumn("MinimumOrderQuantity", false));
			cols.Add(CreateReportColumn("ToOrder", false));
			cols.Add(CreateReportColumn("Length", false));
			cols.Add(CreateReportColumnCheckBox("FixedLength"));
			cols.Add(CreateReportColumn("CostItem", false));
			cols.Add(CreateReportColumn("CostUnit", false));
			cols.Add(CreateReportColumn("TotalCost", false));
			cols.Add(CreateReportColumn("TotalCostRaw", false));
			cols.Add(CreateReportColumn("WeightItem", false));
			cols.Add(CreateReportColumn("WeightUnit", false));
			cols.Add(CreateReportColumn("TotalWeight", false));
			cols.Add(CreateReportColumn("LeadTime", false));
			cols.Add(CreateReportColumn("ManufacturingColor", false));
			cols.Add(CreateReportColumn("Temperature", false));
			return cols;
		}

		/// <summary>
		/// Create a new set of non default collums. This set is used to initialize a new instance
		/// of the <see cref="ReportFormater"/> class.
		/// </summary>
		public override List<ReportColumn> CreateNonDefaultColumns()
		{
			List<ReportColumn> cols = base.CreateNonDefaultColumns();
			if (_aggregated)
			{
				cols.Add(CreateReportColumn("ObjectNames", false));
			}

			return cols;
		}

		/// <summary>
		/// Creates a new instance of <see cref="Form"/> with all necessary
		/// UI controls which can be used to edit this <see cref="Form"/>.
		/// </summary>
		public override Form CreateEditor()
		{
			EdRBOM edRep = new EdRBOM(this);
			edRep.Init();
			return edRep;
		}

		/// <summary>
		/// Returns the collection value of a given property or a given error value if not found. (Only the "main" value of a collection)
		/// </summary>
		/// <param name="reportEntry"> given report entry.</param>
		/// <param name="propertyName"> given property name.</param>
		/// <returns></returns>
		double GetValueOfProperty(BaseReportEntry reportEntry, string propertyName, double errorValue = 0)
		{
			// Returns errorValue when the name is null, the property is missing or it has no value
			// holder.
			if (propertyName == null || !reportEntry.Properties.TryGetValue(propertyName, out Property property))
			{
				return errorValue;
			}

			if (property.ValueHolder == null)
			{
				return errorValue;
			}

			return property.ValueHolder.NumVal;
		}

		/// <summary>
		/// Returns the lower interval value of an unit property or a given error value if not found. (Only the "main" value of a collection)
		/// </summary>
		/// <param name="reportEntry"> given report entry.</param>
		/// <param name="propertyName"> given property name.</param>
		/// <returns></returns>
		double GetLowerValueOfProperty(BaseReportEntry reportEntry, string propertyName, double errorValue = 0)
		{
			if (propertyName == null || !reportEntry.Properties.TryGetValue(propertyName, out Property property))
			{
				return errorValue;
			}

			if (property.ValueHolder == null)
			{
				return errorValue;
			}

			return property.ValueHolder.NumVal_Lower;
		}

		#region Member variables
		/// <summary>
		/// If set to true (default) all different suppliers are handled as different (unique) parts
		/// </summary>
		[SerializedAttribute("hnddiff")]
		protected bool _handleDifferentSuppliersAsUniqueParts = true;

		/// <summary>
		/// If set to true the data is aggregated
		/// </summary>
		[SerializedAttribute("aggregated")]
		protected bool _aggregated = true;
		#endregion
	}
}
