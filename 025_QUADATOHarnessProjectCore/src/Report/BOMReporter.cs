/*
 * Builds bill-of-materials rows by grouping occurrences that share a library part. While the base
 * reporter walks the project, CreateRepEntry never emits entries itself. It skips loops, wires
 * inside cables, expanded assemblies and parts inside unexpanded assemblies, and files every other
 * occurrence that has a library entity into _libPartList under a key made of library ID, version
 * and, optionally, supplier. HandleFinishedReport then turns each group into exactly one row,
 * choosing length-based material aggregation or per-item countable aggregation. Each row field
 * either collapses to one value ("-" or 0 when occurrences disagree), joins distinct parent
 * values, or computes cost, weight and order quantities from the library entity or from
 * per-occurrence rapid-prototype values.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Report
{
    /// <summary>
    /// Subclasses only decide IsAggregated; all grouping and aggregation logic lives here and in
    /// the inherited BaseReporter flow.
    /// </summary>
    public abstract class BOMReporter : BaseReporter
    {
        /// <summary>
        /// When true, countable rows get an explicit Length of 0 in the current length unit;
        /// material rows always get their summed length regardless of this flag.
        /// </summary>
        [NonSerialized] protected bool _zeroForEmptyLength;
        /// <summary>
        /// Maps the grouping key from GetUniqueKey to its occurrences in the order CreateRepEntry
        /// received them; element 0 is the main occurrence whose values stand for the whole row.
        /// Lists are created with one element, so a group is never empty. Reset replaces the
        /// dictionary so a rerun starts from no groups.
        /// </summary>
        [NonSerialized]
        protected Dictionary<string, List<BaseOccurrence>> _libPartList;

        /// <summary>
        /// Requests full data from the reader and sets up a positive filter restricted to in-BOM
        /// items, so the base pass only offers BOM-relevant occurrences to CreateRepEntry.
        /// </summary>
        public BOMReporter()
        {
            _libPartList = new Dictionary<string, List<BaseOccurrence>>();
            _dataReaderRequest = DataReaderRequest.Full;
            _repFilter = new ReportFilter();
            _repFilter.PositivFilter = true;
            _repFilter.InBomFilter = true; //InBOM filter is default for BOM report

            // The filter's type list is whatever FlexDesigner reports as workspace types for
            // harnesses.
            _repFilter.FilteredTypes.AddRange(FlexDesigner.GetWorkspaceTypesForHarness());
        }

        /// <summary>
        /// Passed to ReportFormaterBOM in GetDefaultFormater; each subclass fixes it.
        /// </summary>
        public abstract bool IsAggregated { get; }

        public bool ZeroForEmptyLength
        {
            get { return _zeroForEmptyLength; }
            set { _zeroForEmptyLength = value; }
        }

        /// <summary>
        /// Always returns an empty list; its real effect is the side effect of adding occ to
        /// _libPartList, and rows are only built later in HandleFinishedReport. The early returns
        /// run in order, and each one keeps occ out of every group.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(BaseOccurrence occ)
        {
            List<BaseReportEntry> list = new List<BaseReportEntry>();

            if (occ is OccLoop)
            {
                return list;
            }

            // A wire whose first master of type OccCableAH exists, or that has a top cable, is
            // dropped, so such wires never form BOM rows of their own.
            if (occ is OccWire wire)
            {
                var topAh = wire.ParentOrganizer.GetMasterOccsFirstIs<OccCableAH>(wire);
                if (topAh is OccCableAH)
                {
                    return list;
                }

                OccCable topCable = OccCablesSubpart.GetTopCable(wire) as OccCable;
                if (topCable != null)
                {
                    return list;
                }
            }

            // An assembly that expands its part number is not listed itself.
            if (occ is BaseAssemblyOcc assembly && assembly.ExpandPartNr)
            {
                return list;
            }

            // An occurrence under a master assembly that does not expand part numbers is dropped,
            // unless it is encapsulated or a custom attached part. For example, a contact inside a
            // non-expanding assembly vanishes here, while an OccCustomAttachedPart inside the same
            // assembly is still grouped.
            var mal = occ.GetMasterAssembly();
            if (mal != null && !(occ is BaseEncapsulatedOcc) && !(occ is OccCustomAttachedPart) && !mal.ExpandPartNr)
            {
                return list;
            }

            // Occurrences without a library entity are never grouped. An occurrence whose key
            // already exists joins that group, so the group's size becomes the row's Count.
            if (occ.GetLibEntity() != null)
            {
                string key = GetUniqueKey(occ);
                if(_libPartList.ContainsKey(key))
                {
                    _libPartList[key].Add(occ);
                }
                else
                {
                    List<BaseOccurrence> temp = new List<BaseOccurrence>();
                    temp.Add(occ);
                    _libPartList.Add(key, temp);
                }
            }

            return list;
        }

        /// <summary>
        /// Builds the result only from _libPartList; the incoming repEntries list is not read.
        /// Countable rows come first, then material rows, each in dictionary enumeration order.
        /// </summary>
        protected override List<BaseReportEntry> HandleFinishedReport(List<BaseReportEntry> repEntries)
        {
            List<BaseReportEntry> countableOccs = new List<BaseReportEntry>();
            List<BaseReportEntry> materialOccs = new List<BaseReportEntry>();

            foreach(List<BaseOccurrence> occs in _libPartList.Values)
            {
                BaseOccurrence mainOcc = occs[0];

                // A group whose first occurrence is not an IPropertyGridQuery produces no row at
                // all.
                if (mainOcc is IPropertyGridQuery propQuery)
                {
                    // The group is treated as material (priced per length) when the property grid
                    // shows CostPerUnit, or CostPerUnit_RP for a rapid-prototype main occurrence.
                    // Otherwise it is countable (priced per item). Only the first occurrence
                    // decides this for the whole group.
                    if ((!mainOcc.RapidPrototype && propQuery.ShowProperty("CostPerUnit")) || (mainOcc.RapidPrototype && propQuery.ShowProperty("CostPerUnit_RP")))
                    {
                        // The aggregate methods are iterators, so AddRange is what actually runs
                        // them; a group whose base entry assertion fails contributes nothing.
                        materialOccs.AddRange(AgregateMaterial(occs));
                    }
                    else
                    {
                        countableOccs.AddRange(AgregateCountable(occs));
                    }
                }
            }

            // Type is stamped after aggregation, so the Agregate methods do not need to set it and
            // overrides need not either.
            foreach (var it in materialOccs)
            {
                it.Type = ReportType.Material;
            }

            foreach (var it in countableOccs)
            {
                it.Type = ReportType.Item;
            }

            List<BaseReportEntry> ret = new List<BaseReportEntry>();
            ret.AddRange(countableOccs);
            ret.AddRange(materialOccs);

            return ret;
        }

        public override Image GetReportPreview()
        {
            return Resources.ReportBOM;
        }

        /// <summary>
        /// Produces one row for a countable group, or nothing if the base reporter does not create
        /// exactly one entry. It uses base.CreateRepEntry on purpose, which bypasses this class's
        /// collecting override and yields the ordinary entry for mainOcc. Fields come from mainOcc
        /// when they are per-part, and from all occs when they can differ between occurrences.
        /// </summary>
        protected virtual IEnumerable<BaseReportEntry> AgregateCountable(List<BaseOccurrence> occs)
        {
            BaseOccurrence mainOcc = occs[0];
            LibEntity lEnt = occs[0].GetLibEntity();

            List<BaseReportEntry> repEntries = base.CreateRepEntry(mainOcc);
            // More or fewer than one base entry cannot be mapped to one BOM row, so the group is
            // dropped after the assertion.
            if (repEntries.Count != 1)
            {
                RedPillMod.Assert(false, "jane.doe", "More than one report entry created for row in BOM", false, true, true);
                yield break;
            }

            BaseReportEntry entry = repEntries.First();

            // OrigPartNames keeps every occurrence name in group order, including duplicates.
            entry.OrigPartNames = occs.Select(o => o.Name).ToList();
            entry.Properties["Project"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetProjects(occs)));
            entry.Properties["Variant"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetVariants(occs)));

            // OccName is only the main occurrence's name; ObjectNames lists all names in the
            // group.
            entry.Properties["OccName"] = new Property(UNIT_CLASS.STRING, new ValueHolder(mainOcc.Name));
            entry.Properties["ObjectNames"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetObjectNames(occs)));

            entry.Properties["HarnessID"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetHarnessNames(occs)));
            entry.Properties["WireHarnessErpNumber"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetHarnessErps(occs)));
            entry.Properties["WireHarnessPartNumber"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetHarnessPartNumbers(occs)));
            entry.Properties["WireHarnessDescription"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetHarnessDescriptions(occs)));

            entry.Properties["CableUnitID"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetCableUnitNames(occs)));
            entry.Properties["CableUnitErpNumber"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetCableUnitErps(occs)));
            entry.Properties["CableUnitPartNumber"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetCableUnitPartNumbers(occs)));
            entry.Properties["CableUnitDescription"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetCableUnitDescription(occs)));

            // The type label shown is the LRS lookup in the Studio group, keyed by the main
            // occurrence's type name, which is also passed as the second argument.
            entry.Properties["OccType"] = new Property(UNIT_CLASS.STRING, new ValueHolder(Singleton<LRS>.Instance["Studio", BOMReporter.GetOccurrenceName(mainOcc), BOMReporter.GetOccurrenceName(mainOcc)]));
            entry.Properties["PartNumber"] = new Property(UNIT_CLASS.STRING, new ValueHolder(mainOcc.LibraryName));
            entry.Properties["LibVariant"] = new Property(UNIT_CLASS.STRING, new ValueHolder(mainOcc.LibraryVariant));
            entry.Properties["SupplierNr"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplierNr(occs)));
            entry.Properties["SupplierCompany"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplierCompany(occs)));
            entry.Properties["SupplierCompanyAndNumber"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplierAndNumberBOM(occs)));
            entry.Properties["SupplierID"] = new Property(UNIT_CLASS.COUNT, new ValueHolder(GetSupplierIDBOM(occs)));

            entry.Properties["ManufacturerNr"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturerNr(occs)));
            entry.Properties["ManufacturerCompany"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturerCompany(occs)));
            entry.Properties["ManufacturerCompanyAndNumber"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturerAndNumberBOM(occs)));
            entry.Properties["ManufacturerID"] = new Property(UNIT_CLASS.COUNT, new ValueHolder(GetManufacturerIDBOM(occs)));
            entry.Properties["InternalNr"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetInternalNr(mainOcc).Name));
            entry.Properties["ERPNr"] = new Property(UNIT_CLASS.STRING, new ValueHolder(mainOcc.ERPNumber));
            entry.Properties["ErpNumber"] = new Property(UNIT_CLASS.STRING, new ValueHolder(mainOcc.ERPNumber));
            entry.Properties["LibID"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetLibraryID(mainOcc)));
            entry.Properties["LibVersionInt"] = new Property(UNIT_CLASS.COUNT, new ValueHolder(GetLibraryVersion(mainOcc)));
            // Count and Amount are both the number of grouped occurrences, e.g. 7 identical
            // connectors give 7.
            entry.Properties["Count"] = new Property(UNIT_CLASS.COUNT, new ValueHolder(occs.Count));

            entry.Properties["Amount"] = new Property(UNIT_CLASS.COUNT, new ValueHolder(occs.Count));
            // Only set when requested, so countable rows otherwise carry no Length property from
            // this method.
            if (_zeroForEmptyLength)
            {
                entry.Properties["Length"] = new Property(UNIT_CLASS.LENGTH, new ValueHolder(0d, Settings.GetUnits().Length));
            }

            // Without a library entity the row gets only zero CostItem and WeightItem and none of
            // the order, cost or weight totals.
            if (lEnt != null)
            {
                entry.Properties["LibVersion"] = lEnt.Version.Clone();
                entry.Properties["LeadTime"] = new Property(UNIT_CLASS.TIME, GetBOMLeadTime(occs, mainOcc, lEnt));
                entry.Properties["ManufacturingColor"] = new Property(UNIT_CLASS.STRING, GetBOMManufacturingColor(occs, mainOcc, lEnt));
                entry.Properties["MinimumOrderQuantity"] = new Property(UNIT_CLASS.COUNT, GetBOMMinimumOrderQuantity(occs, mainOcc, lEnt));
                entry.Properties["Temperature"] = new Property(UNIT_CLASS.TEMPERATURE, GetBOMTemperature(occs, mainOcc, lEnt));

                // ToOrder rounds the count up to a whole multiple of the minimum order quantity.
                // TotalCost is based on ToOrder, while TotalCostRaw and TotalWeight are based on
                // the real count.
                double toOrder = GetMinimumOrderQuantity(occs, mainOcc, lEnt);

                entry.Properties["ToOrder"] = new Property(UNIT_CLASS.COUNT, new ValueHolder(toOrder));
                entry.Properties["TotalCost"] = new Property(UNIT_CLASS.MONEY, GetBOMTotalCostCountable(occs, toOrder, mainOcc, lEnt));
                entry.Properties["TotalCostRaw"] = new Property(UNIT_CLASS.MONEY, GetBOMTotalCostCountableRaw(occs, toOrder, mainOcc, lEnt));
                entry.Properties["TotalWeight"] = new Property(UNIT_CLASS.MASS, GetBOMTotalWeightCountable(occs, toOrder, mainOcc, lEnt));
                entry.Properties["CostItem"] = new Property(UNIT_CLASS.MONEY, GetBOMCostItem(occs, mainOcc, lEnt));
                entry.Properties["WeightItem"] = new Property(UNIT_CLASS.MASS, GetBOMWeightItem(occs, mainOcc, lEnt));
            }
            else
            {
                entry.Properties["CostItem"] = new Property(UNIT_CLASS.MONEY, new ValueHolder(0d));
                entry.Properties["WeightItem"] = new Property(UNIT_CLASS.NONE, new ValueHolder(0d));
            }

            yield return entry;
        }

        /// <summary>
        /// Produces one row for a length-priced group, or nothing if the base entry count is not 1.
        /// It follows AgregateCountable field for field, but sets no OrigPartNames,
        /// MinimumOrderQuantity or ToOrder and instead adds the summed Length and FixedLength.
        /// Totals scale with length rather than with a count.
        /// </summary>
        protected virtual IEnumerable<BaseReportEntry> AgregateMaterial(List<BaseOccurrence> occs)
        {
            BaseOccurrence mainOcc = occs[0];
            LibEntity lEnt = mainOcc.GetLibEntity();

            List<BaseReportEntry> repEntries = base.CreateRepEntry(mainOcc);
            if (repEntries.Count != 1)
            {
                RedPillMod.Assert(false, "jane.doe", "More than one report entry created for row in BOM", false, true, true);
                yield break;
            }

            BaseReportEntry entry = repEntries.First();

            entry.Properties["Project"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetProjects(occs)));
            entry.Properties["Variant"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetVariants(occs)));

            entry.Properties["HarnessID"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetHarnessNames(occs)));
            entry.Properties["WireHarnessErpNumber"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetHarnessErps(occs)));
            entry.Properties["WireHarnessPartNumber"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetHarnessPartNumbers(occs)));
            entry.Properties["WireHarnessDescription"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetHarnessDescriptions(occs)));

            entry.Properties["CableUnitID"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetCableUnitNames(occs)));
            entry.Properties["CableUnitErpNumber"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetCableUnitErps(occs)));
            entry.Properties["CableUnitPartNumber"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetCableUnitPartNumbers(occs)));
            entry.Properties["CableUnitDescription"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetCableUnitDescription(occs)));

            entry.Properties["ObjectNames"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetObjectNames(occs)));
            entry.Properties["OccName"] = new Property(UNIT_CLASS.STRING, new ValueHolder(mainOcc.Name));
            entry.Properties["OccType"] = new Property(UNIT_CLASS.STRING, new ValueHolder(Singleton<LRS>.Instance["Studio", BOMReporter.GetOccurrenceName(mainOcc), BOMReporter.GetOccurrenceName(mainOcc)]));
            entry.Properties["PartNumber"] = new Property(UNIT_CLASS.STRING, new ValueHolder(mainOcc.LibraryName));
            entry.Properties["LibVariant"] = new Property(UNIT_CLASS.STRING, new ValueHolder(mainOcc.LibraryVariant));
            entry.Properties["SupplierNr"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplierNr(occs)));
            entry.Properties["SupplierCompany"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplierCompany(occs)));
            entry.Properties["SupplierCompanyAndNumber"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplierAndNumberBOM(occs)));
            entry.Properties["SupplierID"] = new Property(UNIT_CLASS.COUNT, new ValueHolder(GetSupplierIDBOM(occs)));

            entry.Properties["ManufacturerNr"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturerNr(occs)));
            entry.Properties["ManufacturerCompany"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturerCompany(occs)));
            entry.Properties["ManufacturerCompanyAndNumber"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturerAndNumberBOM(occs)));
            entry.Properties["ManufacturerID"] = new Property(UNIT_CLASS.COUNT, new ValueHolder(GetManufacturerIDBOM(occs)));
            entry.Properties["InternalNr"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetInternalNr(mainOcc).Name));
            entry.Properties["ERPNr"] = new Property(UNIT_CLASS.STRING, new ValueHolder(mainOcc.ERPNumber));
            entry.Properties["ErpNumber"] = new Property(UNIT_CLASS.STRING, new ValueHolder(mainOcc.ERPNumber));
            entry.Properties["LibID"] = new Property(UNIT_CLASS.STRING, new ValueHolder(GetLibraryID(mainOcc)));
            entry.Properties["LibVersionInt"] = new Property(UNIT_CLASS.COUNT, new ValueHolder(GetLibraryVersion(mainOcc)));
            entry.Properties["Count"] = new Property(UNIT_CLASS.COUNT, new ValueHolder(occs.Count));

            entry.Properties["Amount"] = new Property(UNIT_CLASS.COUNT, new ValueHolder(occs.Count));

            // Length is the unrounded sum over all occurrences including shrink and braid
            // corrections. Only the stored property is rounded; the cost and weight totals below
            // use the unrounded sum.
            double length = GetMaterialLength(occs);
            entry.Properties["Length"] = GetRoundedLengthProperty(new ValueHolder(length, Settings.GetUnits().Length));
            entry.Properties["FixedLength"] = CreateFixedLengthProperty(mainOcc);

            if (lEnt != null)
            {
                entry.Properties["LibVersion"] = lEnt.Version.Clone();
                entry.Properties["LeadTime"] = new Property(UNIT_CLASS.TIME, GetBOMLeadTime(occs, mainOcc, lEnt));
                entry.Properties["ManufacturingColor"] = new Property(UNIT_CLASS.STRING, GetBOMManufacturingColor(occs, mainOcc, lEnt));
                entry.Properties["Temperature"] = new Property(UNIT_CLASS.TEMPERATURE, GetBOMTemperature(occs, mainOcc, lEnt));

                // TotalCost and TotalCostRaw use the same computation here, since material has no
                // order-quantity rounding.
                entry.Properties["TotalCost"] = new Property(UNIT_CLASS.MONEY, GetBOMTotalCostMaterial(occs, length, mainOcc, lEnt));
                entry.Properties["TotalCostRaw"] = new Property(UNIT_CLASS.MONEY, GetBOMTotalCostMaterial(occs, length, mainOcc, lEnt));
                entry.Properties["TotalWeight"] = new Property(UNIT_CLASS.MASS, GetBOMTotalWeightMaterial(occs, length, mainOcc, lEnt));
                // CostUnit and WeightUnit are per-length values, hence the MASS_PER_LENGTH unit
                // for weight.
                entry.Properties["CostUnit"] = new Property(UNIT_CLASS.MONEY, GetBOMCostUnit(occs, mainOcc, lEnt));
                entry.Properties["WeightUnit"] = new Property(UNIT_CLASS.MASS_PER_LENGTH, GetBOMWeightUnit(occs, mainOcc, lEnt));
            }
            else
            {
                // A group without a library entity gets zero CostItem and WeightItem entries.
                entry.Properties["CostItem"] = new Property(UNIT_CLASS.MONEY, new ValueHolder(0d));
                entry.Properties["WeightItem"] = new Property(UNIT_CLASS.NONE, new ValueHolder(0d));
            }

            yield return entry;
        }

        /// <summary>
        /// Returns the supplier name shared by all occurrences, or "-" as soon as one differs. For
        /// example, names A, A, B give "-". Comparing occs[0] with itself in the first pass always
        /// matches.
        /// </summary>
        private String GetSupplierNr(List<BaseOccurrence> occs)
        {
            string supNr = GetSupplier(occs[0]).Name;
            foreach (var occ in occs)
            {
                if (supNr != GetSupplier(occ).Name)
                {
                    supNr = "-";
                    break;
                }
            }

            return supNr;
        }

        /// <summary>
        /// Same collapse rule as GetSupplierNr, applied to the supplier company.
        /// </summary>
        private string GetSupplierCompany(List<BaseOccurrence> occs)
        {
            string supComp = GetSupplier(occs[0]).Company;
            foreach (var occ in occs)
            {
                if (supComp != GetSupplier(occ).Company)
                {
                    supComp = "-";
                    break;
                }
            }

            return supComp;
        }

        /// <summary>
        /// Same collapse rule, applied to the combined supplier-and-number string.
        /// </summary>
        private string GetSupplierAndNumberBOM(List<BaseOccurrence> occs)
        {
            string supCompNumb = GetSupplierAndNumber(occs[0]);
            foreach (var occ in occs)
            {
                if (supCompNumb != GetSupplierAndNumber(occ))
                {
                    supCompNumb = "-";
                    break;
                }
            }

            return supCompNumb;
        }

        /// <summary>
        /// Numeric version of the collapse rule: a single shared supplier ID, or 0 when IDs differ.
        /// </summary>
        private int GetSupplierIDBOM(List<BaseOccurrence> occs)
        {
            int supID = GetSupplierID(occs[0]);
            foreach (var occ in occs)
            {
                if (supID != GetSupplierID(occ))
                {
                    supID = 0;
                    break;
                }
            }

            return supID;
        }

        /// <summary>
        /// Manufacturer counterpart of GetSupplierNr: a shared name, or "-" when any occurrence
        /// differs.
        /// </summary>
        private String GetManufacturerNr(List<BaseOccurrence> occs)
        {
            string manNr = GetManufacturer(occs[0]).Name;
            foreach (var occ in occs)
            {
                if (manNr != GetManufacturer(occ).Name)
                {
                    manNr = "-";
                    break;
                }
            }
            return manNr;
        }

        /// <summary>
        /// Same collapse rule, applied to the manufacturer company.
        /// </summary>
        private string GetManufacturerCompany(List<BaseOccurrence> occs)
        {
            string manComp = GetManufacturer(occs[0]).Company;
            foreach (var occ in occs)
            {
                if (manComp != GetManufacturer(occ).Company)
                {
                    manComp = "-";
                    break;
                }
            }
            return manComp;
        }

        /// <summary>
        /// Same collapse rule, applied to the combined manufacturer-and-number string.
        /// </summary>
        private string GetManufacturerAndNumberBOM(List<BaseOccurrence> occs)
        {
            string manCompNumb = GetManufacturerAndNumber(occs[0]);
            foreach (var occ in occs)
            {
                if (manCompNumb != GetManufacturerAndNumber(occ))
                {
                    manCompNumb = "-";
                    break;
                }
            }

            return manCompNumb;
        }

        /// <summary>
        /// A single shared manufacturer ID, or 0 when they differ.
        /// </summary>
        private int GetManufacturerIDBOM(List<BaseOccurrence> occs)
        {
            int manID = GetManufacturerID(occs[0]);
            foreach (var occ in occs)
            {
                if (manID != GetManufacturerID(occ))
                {
                    manID = 0;
                    break;
                }
            }

            return manID;
        }

        /// <summary>
        /// Rounds the group count up to the next multiple of the minimum order quantity (MOQ). A
        /// rapid-prototype main occurrence that is not a BaseGraphOccWsp falls back to the library
        /// value.
        /// </summary>
        private double GetMinimumOrderQuantity(List<BaseOccurrence> occs, BaseOccurrence mainOcc, LibEntity lEnt)
        {
            double moq = 0;
            if (mainOcc.RapidPrototype && mainOcc is BaseGraphOccWsp graphOccWsp)
            {
                moq = graphOccWsp.MinimumOrderQuantity_RP.NumVal;
            }
            else
            {
                moq = lEnt.Min_Order_Quantity.ValueHolder.NumVal;
            }

            // An MOQ of zero would divide by zero and is treated as 1, so the result equals the
            // count.
            if (moq.IsCloseToZero())
            {
                moq = 1;
            }

            // Worked example: 7 occurrences with MOQ 5 give 7/5 = 1.4 and 7 % 5 = 2 > 0, so 1 + 1
            // = 2 packs and 10 to order. With 10 occurrences the remainder is 0, giving 2 packs
            // and 10 to order. A fractional MOQ works too: 5 with MOQ 2.5 gives exactly 2 packs,
            // so 5.
            double toOrder = occs.Count / moq;
            if (occs.Count % moq > 0)
            {
                toOrder = Math.Truncate(toOrder) + 1;
            }
            else
            {
                toOrder = Math.Truncate(toOrder);
            }

            return toOrder * moq;
        }

        /// <summary>
        /// Rapid prototype: sums each BaseGraphOccWsp's own per-item cost, and other occurrence
        /// types add nothing. Otherwise, multiplies the rounded ToOrder by the library cost; e.g.
        /// ToOrder 10 at 0.2 gives 2.0 in the configured currency.
        /// </summary>
        private ValueHolder GetBOMTotalCostCountable(List<BaseOccurrence> occs, double toOrder, BaseOccurrence mainOcc, LibEntity lEnt)
        {
            if (mainOcc.RapidPrototype)
            {
                double totalCost = 0;
                foreach (var element in occs.OfType<BaseGraphOccWsp>())
                {
                    totalCost += element.CostPerItem_RP.NumVal;
                }

                return new ValueHolder(totalCost, Settings.GetUnits().Currency);
            }
            else
            {
                return new ValueHolder(toOrder * lEnt.Cost.ValueHolder.NumVal, Settings.GetUnits().Currency);
            }
        }

        /// <summary>
        /// Rapid prototype: each BaseGraphOccWsp contributes its own length (with corrections)
        /// times its own per-unit cost. Otherwise, the group's total length is multiplied by the
        /// library cost.
        /// </summary>
        private ValueHolder GetBOMTotalCostMaterial(List<BaseOccurrence> occs, double length, BaseOccurrence mainOcc, LibEntity lEnt)
        {
            if (mainOcc.RapidPrototype)
            {
                double totalCost = 0;
                foreach (var element in occs.OfType<BaseGraphOccWsp>())
                {
                    double lengthPart = GetMaterialLength(new List<BaseOccurrence> { element });
                    totalCost += lengthPart * element.CostPerUnit_RP.NumVal;
                }

                return new ValueHolder(totalCost, Settings.GetUnits().Currency);
            }
            else
            {
                return new ValueHolder(length * lEnt.Cost.ValueHolder.NumVal, Settings.GetUnits().Currency);
            }
        }

        /// <summary>
        /// Unlike TotalCost, the non-prototype weight uses the actual count rather than ToOrder;
        /// e.g. 7 parts at 3 give 21 even if 10 are ordered.
        /// </summary>
        private ValueHolder GetBOMTotalWeightCountable(List<BaseOccurrence> occs, double toOrder, BaseOccurrence mainOcc, LibEntity lEnt)
        {
            if (mainOcc.RapidPrototype)
            {
                double totalWeight = 0;
                foreach (var element in occs.OfType<BaseGraphOccWsp>())
                {
                    totalWeight += element.WeightPerItem_RP.NumVal;
                }

                return new ValueHolder(totalWeight, Settings.GetUnits().Mass);
            }
            else
            {
                return new ValueHolder(occs.Count * lEnt.Weight.ValueHolder.NumVal, Settings.GetUnits().Mass);
            }
        }

        /// <summary>
        /// Rapid prototype: per-element length times per-element weight per unit. Otherwise, the
        /// summed length times the library weight, multiplied by 1000.
        /// </summary>
        private ValueHolder GetBOMTotalWeightMaterial(List<BaseOccurrence> occs, double length, BaseOccurrence mainOcc, LibEntity lEnt)
        {
            if (mainOcc.RapidPrototype)
            {
                double totalWeight = 0;
                foreach (var element in occs.OfType<BaseGraphOccWsp>())
                {
                    double lengthPart = GetMaterialLength(new List<BaseOccurrence> { element });
                    totalWeight += lengthPart * element.WeightPerUnit_RP.NumVal;
                }

                return new ValueHolder(totalWeight, Settings.GetUnits().Mass);
            }
            else
            {
                return new ValueHolder(length * lEnt.Weight.ValueHolder.NumVal * 1000, Settings.GetUnits().Mass);
            }
        }

        /// <summary>
        /// Same as GetBOMTotalCostCountable except the library branch uses the actual count. For
        /// example, 7 parts at 0.2 give 1.4 raw, against 2.0 for 10 ordered.
        /// </summary>
        private ValueHolder GetBOMTotalCostCountableRaw(List<BaseOccurrence> occs, double toOrder, BaseOccurrence mainOcc, LibEntity lEnt)
        {
            if (mainOcc.RapidPrototype)
            {
                double totalCost = 0;
                foreach (var element in occs.OfType<BaseGraphOccWsp>())
                {
                    totalCost += element.CostPerItem_RP.NumVal;
                }

                return new ValueHolder(totalCost, Settings.GetUnits().Currency);
            }
            else
            {
                return new ValueHolder(occs.Count * lEnt.Cost.ValueHolder.NumVal, Settings.GetUnits().Currency);
            }
        }

        /// <summary>
        /// Gives the per-item cost for the row. Outside rapid prototype it is a copy of the library
        /// cost. In rapid prototype it is the main occurrence's own value only when every graph
        /// occurrence in the group agrees within tolerance. Otherwise it is a zeroed copy of the
        /// library holder, which keeps that holder's unit but drops the value.
        /// </summary>
        private ValueHolder GetBOMCostItem(List<BaseOccurrence> occs, BaseOccurrence mainOcc, LibEntity lEnt)
        {
            if (mainOcc.RapidPrototype)
            {
                if (!(mainOcc is BaseGraphOccWsp mainGraph))
                {
                    var temp = lEnt.Cost.ValueHolder.Clone();
                    temp.NumVal = 0;
                    return temp;
                }

                foreach (var element in occs.OfType<BaseGraphOccWsp>())
                {
                    if (!element.CostPerItem_RP.NumVal.EqualsWithEps(mainGraph.CostPerItem_RP.NumVal))
                    {
                        var temp = lEnt.Cost.ValueHolder.Clone();
                        temp.NumVal = 0;
                        return temp;
                    }
                }

                return mainGraph.CostPerItem_RP.Clone();
            }

            return lEnt.Cost.ValueHolder.Clone();
        }

        /// <summary>
        /// Same agree-or-zero rule as GetBOMCostItem, applied to the per-unit (per-length)
        /// rapid-prototype cost.
        /// </summary>
        private ValueHolder GetBOMCostUnit(List<BaseOccurrence> occs, BaseOccurrence mainOcc, LibEntity lEnt)
        {
            if (mainOcc.RapidPrototype)
            {
                if (!(mainOcc is BaseGraphOccWsp mainGraph))
                {
                    var temp = lEnt.Cost.ValueHolder.Clone();
                    temp.NumVal = 0;
                    return temp;
                }

                foreach (var element in occs.OfType<BaseGraphOccWsp>())
                {
                    if (!element.CostPerUnit_RP.NumVal.EqualsWithEps(mainGraph.CostPerUnit_RP.NumVal))
                    {
                        var temp = lEnt.Cost.ValueHolder.Clone();
                        temp.NumVal = 0;
                        return temp;
                    }
                }

                return mainGraph.CostPerUnit_RP.Clone();
            }

            return lEnt.Cost.ValueHolder.Clone();
        }

        /// <summary>
        /// Same agree-or-zero rule, applied to the per-item weight, falling back to the library
        /// weight holder.
        /// </summary>
        private ValueHolder GetBOMWeightItem(List<BaseOccurrence> occs, BaseOccurrence mainOcc, LibEntity lEnt)
        {
            if (mainOcc.RapidPrototype)
            {
                if (!(mainOcc is BaseGraphOccWsp mainGraph))
                {
                    var temp = lEnt.Weight.ValueHolder.Clone();
                    temp.NumVal = 0;
                    return temp;
                }

                foreach (var element in occs.OfType<BaseGraphOccWsp>())
                {
                    if (!element.WeightPerItem_RP.NumVal.EqualsWithEps(mainGraph.WeightPerItem_RP.NumVal))
                    {
                        var temp = lEnt.Weight.ValueHolder.Clone();
                        temp.NumVal = 0;
                        return temp;
                    }
                }

                return mainGraph.WeightPerItem_RP.Clone();
            }

            return lEnt.Weight.ValueHolder.Clone();
        }

        /// <summary>
        /// Same agree-or-zero rule, applied to weight per unit length.
        /// </summary>
        private ValueHolder GetBOMWeightUnit(List<BaseOccurrence> occs, BaseOccurrence mainOcc, LibEntity lEnt)
        {
            if (mainOcc.RapidPrototype)
            {
                if (!(mainOcc is BaseGraphOccWsp mainGraph))
                {
                    var temp = lEnt.Weight.ValueHolder.Clone();
                    temp.NumVal = 0;
                    return temp;
                }

                foreach (var element in occs.OfType<BaseGraphOccWsp>())
                {
                    if (!element.WeightPerUnit_RP.NumVal.EqualsWithEps(mainGraph.WeightPerUnit_RP.NumVal))
                    {
                        var temp = lEnt.Weight.ValueHolder.Clone();
                        temp.NumVal = 0;
                        return temp;
                    }
                }

                return mainGraph.WeightPerUnit_RP.Clone();
            }

            return lEnt.Weight.ValueHolder.Clone();
        }

        /// <summary>
        /// Same agree-or-zero rule, applied to lead time and based on the library lead-time holder.
        /// </summary>
        private ValueHolder GetBOMLeadTime(List<BaseOccurrence> occs, BaseOccurrence mainOcc, LibEntity lEnt)
        {
            if (mainOcc.RapidPrototype)
            {
                if (!(mainOcc is BaseGraphOccWsp mainGraph))
                {
                    var temp = lEnt.Lead_Time.ValueHolder.Clone();
                    temp.NumVal = 0;
                    return temp;
                }

                foreach (var element in occs.OfType<BaseGraphOccWsp>())
                {
                    if (!element.LeadTime_RP.NumVal.EqualsWithEps(mainGraph.LeadTime_RP.NumVal))
                    {
                        var temp = lEnt.Lead_Time.ValueHolder.Clone();
                        temp.NumVal = 0;
                        return temp;
                    }
                }

                return mainGraph.LeadTime_RP.Clone();
            }

            return lEnt.Lead_Time.ValueHolder.Clone();
        }

        /// <summary>
        /// Same agree-or-zero rule, applied to the displayed minimum order quantity. The ToOrder
        /// calculation reads its own MOQ separately in GetMinimumOrderQuantity.
        /// </summary>
        private ValueHolder GetBOMMinimumOrderQuantity(List<BaseOccurrence> occs, BaseOccurrence mainOcc, LibEntity lEnt)
        {
            if (mainOcc.RapidPrototype)
            {
                if (!(mainOcc is BaseGraphOccWsp mainGraph))
                {
                    var temp = lEnt.Min_Order_Quantity.ValueHolder.Clone();
                    temp.NumVal = 0;
                    return temp;
                }

                foreach (var element in occs.OfType<BaseGraphOccWsp>())
                {
                    if (!element.MinimumOrderQuantity_RP.NumVal.EqualsWithEps(mainGraph.MinimumOrderQuantity_RP.NumVal))
                    {
                        var temp = lEnt.Min_Order_Quantity.ValueHolder.Clone();
                        temp.NumVal = 0;
                        return temp;
                    }
                }

                return mainGraph.MinimumOrderQuantity_RP.Clone();
            }

            return lEnt.Min_Order_Quantity.ValueHolder.Clone();
        }

        /// <summary>
        /// Colours are compared as exact strings rather than with a tolerance. On disagreement,
        /// SetUp(0, string.Empty) clears both the number and the text.
        /// </summary>
        private ValueHolder GetBOMManufacturingColor(List<BaseOccurrence> occs, BaseOccurrence mainOcc, LibEntity lEnt)
        {
            if (mainOcc.RapidPrototype)
            {
                if (!(mainOcc is BaseGraphOccWsp mainGraph))
                {
                    var temp = lEnt.Manufacturing_Color.ValueHolder.Clone();
                    temp.SetUp(0, string.Empty);
                    return temp;
                }

                foreach (var element in occs.OfType<BaseGraphOccWsp>())
                {
                    if (element.ManufacturingColor_RP.StrVal != mainGraph.ManufacturingColor_RP.StrVal)
                    {
                        var temp = lEnt.Manufacturing_Color.ValueHolder.Clone();
                        temp.SetUp(0, string.Empty);
                        return temp;
                    }
                }

                return mainGraph.ManufacturingColor_RP.Clone();
            }

            return lEnt.Manufacturing_Color.ValueHolder.Clone();
        }

        /// <summary>
        /// A temperature is a range, so both the upper value and NumVal_Lower must match within
        /// tolerance for the shared value to be kept.
        /// </summary>
        private ValueHolder GetBOMTemperature(List<BaseOccurrence> occs, BaseOccurrence mainOcc, LibEntity lEnt)
        {
            if (mainOcc.RapidPrototype)
            {
                if (!(mainOcc is BaseGraphOccWsp mainGraph))
                {
                    var temp = lEnt.Temperature.ValueHolder.Clone();
                    temp.NumVal = 0;
                    return temp;
                }

                foreach (var element in occs.OfType<BaseGraphOccWsp>())
                {
                    if (!element.Temperature_RP.NumVal.EqualsWithEps(mainGraph.Temperature_RP.NumVal) ||
                        !element.Temperature_RP.NumVal_Lower.EqualsWithEps(mainGraph.Temperature_RP.NumVal_Lower))
                    {
                        var temp = lEnt.Temperature.ValueHolder.Clone();
                        temp.NumVal = 0;
                        return temp;
                    }
                }

                return mainGraph.Temperature_RP.Clone();
            }

            return lEnt.Temperature.ValueHolder.Clone();
        }

        /// <summary>
        /// Sums the unrounded length of each occurrence; types matching none of the branches add
        /// nothing. IFlexibleLength is checked first, so an item that also derives from a
        /// surface-protection class is counted without any length correction.
        /// </summary>
        private double GetMaterialLength(List<BaseOccurrence> occs)
        {
            double result = 0;
            foreach (var item in occs)
            {
                if (item is IFlexibleLength flexLen)
                {
                    result += flexLen.NonRoundedLength_VH.NumVal;
                }
                else if (item is OccSurfaceProtectionBase occProt)
                {
                    // Shrink tubing and braided sleeves add their own length correction to the
                    // stored length, e.g. 100 plus a correction of 5 counts as 105. Other
                    // protection types add their plain length.
                    if (occProt is OccShrinkTubing shrink)
                    {
                        result += occProt.NonRoundedLength_VH.NumVal + shrink.GetLengthCorrection();
                    }
                    else if (occProt is OccBraidedSleeve braid)
                    {
                        result += occProt.NonRoundedLength_VH.NumVal + braid.GetLengthCorrection();
                    }
                    else
                    {
                        result += occProt.NonRoundedLength_VH.NumVal;
                    }
                }
                else if (item is OccSurfaceProtectionBaseEC occProt2)
                {
                    // The EC protection hierarchy is separate from OccSurfaceProtectionBase and
                    // gets the same treatment.
                    if (occProt2 is OccShrinkTubingEC shrinkEC)
                    {
                        result += occProt2.NonRoundedLength_VH.NumVal + shrinkEC.GetLengthCorrection();
                    }
                    else if (occProt2 is OccBraidedSleeveEC braidEC)
                    {
                        result += occProt2.NonRoundedLength_VH.NumVal + braidEC.GetLengthCorrection();
                    }
                    else
                    {
                        result += occProt2.NonRoundedLength_VH.NumVal;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Maps each occurrence through selector, drops null or empty results and duplicates while
        /// keeping first-seen order, then joins with the export delimiter from studio settings. For
        /// example, H1, null, H1, H2 joined with a comma gives "H1,H2", and a group with no values
        /// gives an empty string.
        /// </summary>
        private string GetOccurenceJoinedData(List<BaseOccurrence> occs, Func<BaseOccurrence, string> selector)
        {
            return string.Join(StudioSettings.Instance.ExportReportValuesDelimiter,
                occs.Select(selector).Where(item => !string.IsNullOrEmpty(item)).Distinct()
                );
        }

        private string GetProjects(List<BaseOccurrence> occs)
        {
            // Unlike the harness and cable-unit selectors, this has no null-conditional, so each
            // occurrence needs a parent organizer with a project.
            return GetOccurenceJoinedData(occs, occ => occ.ParentOrganizer.Project.Name);
        }

        private string GetVariants(List<BaseOccurrence> occs)
        {
            return GetOccurenceJoinedData(occs, occ => occ.ParentOrganizer.Variant.Name);
        }

        /// <summary>
        /// Occurrences without a parent harness yield null and are dropped by the join rather than
        /// adding an empty slot.
        /// </summary>
        private string GetHarnessNames(List<BaseOccurrence> occs)
        {
            return GetOccurenceJoinedData(occs, occ => occ.GetParentHarness()?.Name);
        }

        private string GetHarnessErps(List<BaseOccurrence> occs)
        {
            return GetOccurenceJoinedData(occs, occ => occ.GetParentHarness()?.ERPNumber);
        }

        private string GetHarnessDescriptions(List<BaseOccurrence> occs)
        {
            return GetOccurenceJoinedData(occs, occ => occ.GetParentHarness()?.Description);
        }

        private string GetHarnessPartNumbers(List<BaseOccurrence> occs)
        {
            return GetOccurenceJoinedData(occs, occ => occ.GetParentHarness()?.PartNumber);
        }

        /// <summary>
        /// Unlike GetOccurenceJoinedData, this keeps duplicates and empty names, so the list lines
        /// up one-to-one with the group.
        /// </summary>
        private string GetObjectNames(List<BaseOccurrence> occs)
        {
            return string.Join(StudioSettings.Instance.ExportReportValuesDelimiter, occs.Select(occ => occ.Name));
        }

        /// <summary>
        /// Cable-unit fields follow the same pattern as the harness ones, with null parents
        /// skipped.
        /// </summary>
        private string GetCableUnitNames(List<BaseOccurrence> occs)
        {
            return GetOccurenceJoinedData(occs, occ => occ.GetParentCableUnit()?.Name);
        }

        private string GetCableUnitErps(List<BaseOccurrence> occs)
        {
            return GetOccurenceJoinedData(occs, occ => occ.GetParentCableUnit()?.ERPNumber);
        }

        private string GetCableUnitPartNumbers(List<BaseOccurrence> occs)
        {
            return GetOccurenceJoinedData(occs, occ => occ.GetParentCableUnit()?.PartNumber);
        }

        private string GetCableUnitDescription(List<BaseOccurrence> occs)
        {
            return GetOccurenceJoinedData(occs, occ => occ.GetParentCableUnit()?.Description);
        }

        /// <summary>
        /// The key is the library ID and version as plain string concatenation. When suppliers
        /// count as distinct parts, the supplier-and-number string is appended, so the same part
        /// from two suppliers becomes two rows.
        /// </summary>
        private string GetUniqueKey(BaseOccurrence occ)
        {
            string key = occ.LibID + occ.LibVersion;
            if(HandleDifferentSuppliersAsUniqueParts())
            {
                key += GetSupplierAndNumber(occ);
            }
            return key;
        }

        /// <summary>
        /// Replaces the grouping dictionary before the base reset, so a new run does not add
        /// occurrences to the previous run's groups.
        /// </summary>
        public override void Reset()
        {
            _libPartList = new Dictionary<string, List<BaseOccurrence>>();
            base.Reset();
        }

        /// <summary>
        /// Returns true when the formatter is not a ReportFormaterBOM, which includes a null
        /// formatter, so splitting by supplier is the default.
        /// </summary>
        public bool HandleDifferentSuppliersAsUniqueParts()
        {
            if (!(_formater is ReportFormaterBOM))
            {
                return true;
            }

            return ((ReportFormaterBOM)_formater).HandleDifferentSuppliersAsUniqueParts;
        }

        /// <summary>
        /// Without a parent report the formatter starts from an empty entry list. Otherwise it
        /// receives all of the parent's entries, sorted by name, with this reporter's IsAggregated.
        /// </summary>
        public override ReportFormater GetDefaultFormater()
        {
            if (ParentReport == null)
            {
                return new ReportFormaterBOM(new List<BaseReportEntry>(), ReportFormater.SortingType.ByName,
                    true, IsAggregated);
            }

            return new ReportFormaterBOM(ParentReport.GetAllReportEntries(), ReportFormater.SortingType.ByName,
                true, IsAggregated);
        }

        /// <summary>
        /// Returns the text after the last dot, e.g. "A.B.OccWire" gives "OccWire"; a string
        /// without dots is returned unchanged.
        /// </summary>
        public static string ShortTypeName(string str)
        {
            var split = str.Split('.');
            if (split.Length > 0)
            {
                return split[split.GetUpperBound(0)];
            }

            return "";
        }
    }
}
