/*
 * Builds report rows for assemblies and devices, together with the subparts they contain and their
 * accessories. The constructor sets a type filter limited to four occurrence types. The generic
 * CreateRepEntry picks a path by exact runtime type: either the assembly overload or a minimal row
 * for the EC assembly variants. The assembly overload takes the first base entry as the header and
 * fills in supplier, manufacturer and number properties that are missing. It then reports each
 * child through ReportSubObjects, sums the children's weights into TotalWeight, and links every
 * child row to the header in the shared report with a ContainedIn relation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Properties;

namespace QUADATO.Harness.ProjectCore.Report
{
    /// <summary>
    ///     Reports assemblies to the <see cref="QUADATO.Harness.Core.IReport" />.
    /// </summary>
    /// <see cref="BaseReporter" />
    [Serializable]
    [SerializedClass("asmrep")]
    [ExposeReport(true)]
    public class AssemblyReporter : BaseReporter
    {
        /// <summary>
        ///     The serialized value of this class.
        /// </summary>
        public static readonly string TypeName = "asmrep";

        /// <summary>
        ///     Gets the type name of the reporter.
        /// </summary>
        /// <value>
        ///     The type name of the reporter.
        /// </value>
        public override string ReporterTypeName
        {
            get { return TypeName; }
        }

        /// <summary>
        ///     Constructs a new instance of the <see cref="AssemblyReporter" /> that reports only
        ///     assemblies and assemblies from an erp system which also have this type
        /// </summary>
        public AssemblyReporter()
        {
            _dataReaderRequest = DataReaderRequest.Full;
            _repFilter = new ReportFilter();
            // With PositivFilter set to true, the four types added below form the list of types
            // this reporter accepts, as the constructor summary states.
            _repFilter.PositivFilter = true;
            _repFilter.FilteredTypes.Add(typeof(OccAssembly));
            _repFilter.FilteredTypes.Add(typeof(OccDevice));
            _repFilter.FilteredTypes.Add(typeof(OccAssemblyEC));
            _repFilter.FilteredTypes.Add(typeof(OccDeviceEC));
        }

        /// <summary>
        ///     Creates the report entry for an occurrence.
        /// </summary>
        /// <param name="occ">The occurrence.</param>
        /// <returns></returns>
        protected override List<BaseReportEntry> CreateRepEntry(BaseOccurrence occ)
        {
            var baseRepEntries = new List<BaseReportEntry>();

            // The match is on the exact runtime type. The EC variants are no BaseAssemblyOcc, so
            // they are reported as assembly rows with the common properties only.
            var allowedOccTypes = new List<Type>
            {
                typeof(OccAssembly),
                typeof(OccDevice)
            };
            // A subclass of OccAssembly or OccDevice fails this exact-type check. An occurrence
            // that matches neither branch returns an empty list.
            if (allowedOccTypes.Contains(occ.GetType()))
                baseRepEntries.AddRange(CreateRepEntry((BaseAssemblyOcc) occ));
            else if (occ is OccAssemblyBaseEC)
            {
                // The EC row starts from the common base properties, is forced to the Assembly
                // type, and carries only the occurrence name as AssemblyName.
                BaseReportEntry re = CreateBaseEntryFromOcc(occ);
                re.Type = ReportType.Assembly;
                re.Properties.Add("AssemblyName", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
                baseRepEntries.Add(re);
            }

            return baseRepEntries;
        }

        /// <summary>
        ///     Reports a single assembly.
        /// </summary>
        /// <param name="occ">The occ.</param>
        /// <returns></returns>
        protected override List<BaseReportEntry> CreateRepEntry(BaseAssemblyOcc occ)
        {
            var baseRepEntries = new List<BaseReportEntry>();

            baseRepEntries.AddRange(base.CreateRepEntry(occ));

            var baseSubReportEntries = new List<BaseReportEntry>();

            // Index 0 of the base result is treated as the header row for the whole assembly.
            var header = baseRepEntries[0];
            header.IsHeader = true;

            // Add properties to the header
            if (header != null)
            {
                // Adding properties
                if (!header.Properties.ContainsKey("SupplierNr"))
                    header.Properties.Add("SupplierNr",
                        new Property(UNIT_CLASS.NONE, new ValueHolder(GetSupplier(occ).Name)));
                // Each key is added only when the base entry lacks it, so values the base reporter
                // already set take precedence over these lookups. This applies to every key in
                // this block.
                if (!header.Properties.ContainsKey("SupplierCompany"))
                    header.Properties.Add("SupplierCompany",
                        new Property(UNIT_CLASS.NONE, new ValueHolder(GetSupplier(occ).Company)));
                if (!header.Properties.ContainsKey("SupplierCompanyAndNumber"))
                    header.Properties.Add("SupplierCompanyAndNumber",
                        new Property(UNIT_CLASS.NONE, new ValueHolder(GetSupplierAndNumber(occ))));
                if (!header.Properties.ContainsKey("ManufacturerNr"))
                    header.Properties.Add("ManufacturerNr",
                        new Property(UNIT_CLASS.NONE, new ValueHolder(GetManufacturer(occ).Name)));
                if (!header.Properties.ContainsKey("ManufacturerCompany"))
                    header.Properties.Add("ManufacturerCompany",
                        new Property(UNIT_CLASS.NONE, new ValueHolder(GetManufacturer(occ).Company)));
                if (!header.Properties.ContainsKey("ManufacturerCompanyAndNumber"))
                    header.Properties.Add("ManufacturerCompanyAndNumber",
                        new Property(UNIT_CLASS.NONE, new ValueHolder(GetManufacturerAndNumber(occ))));
                if (!header.Properties.ContainsKey("InternalNr"))
                    header.Properties.Add("InternalNr",
                        new Property(UNIT_CLASS.NONE, new ValueHolder(GetInternalNr(occ).Name)));
                // ERPNr is read straight from the occurrence rather than through a lookup helper.
                if (!header.Properties.ContainsKey("ERPNr"))
                    header.Properties.Add("ERPNr", new Property(UNIT_CLASS.NONE, new ValueHolder(occ.ERPNumber)));
            }


            // The occurrence name and the per-unit cost and weight are dropped from the assembly
            // header only. Child rows keep their weight keys, which the weight loop below reads.
            if (header.Properties.ContainsKey("OccName"))
                header.Properties.Remove("OccName");
            if (header.Properties.ContainsKey("CostUnit"))
                header.Properties.Remove("CostUnit");
            if (header.Properties.ContainsKey("WeightUnit"))
                header.Properties.Remove("WeightUnit");

            // Reporting all subparts
            foreach (var sp in occ.ParentOrganizer.GetSlavedOccs(occ, RelationType.ContainedIn))
                baseSubReportEntries.AddRange(ReportSubObjects(sp, ReportType.AssemblySubpart));

            // Reporting all accessories
            foreach (var accessory in occ.GetAllAccessories())
                baseSubReportEntries.AddRange(ReportSubObjects(accessory, ReportType.AttachedPart));
            
            //Compute total Weight
            var weightUnit = Settings.GetUnits().Mass;
            // Each child row adds either its WeightItem or the product of WeightUnit and Length. A
            // row with neither adds nothing.
            double totalWeight = 0;

            foreach (var entry in baseSubReportEntries)
                if (entry.Properties.TryGetValue("WeightItem", out var property))
                {
                    totalWeight += property.ValueHolder.NumVal;
                }
                else
                {
                    // The non-short-circuit & runs both lookups, so both out variables are always
                    // assigned. The row contributes only when both keys exist.
                    if (entry.Properties.TryGetValue("WeightUnit", out var weightPerMeter) &
                        entry.Properties.TryGetValue("Length", out var length))
                    {
                        var weight = weightPerMeter.ValueHolder.NumVal * length.ValueHolder.NumVal;
                        // The product is treated as grams and converted into the mass unit class.
                        // For example, WeightUnit 0.5 with Length 2 gives 1.0, which is converted
                        // as 1.0 gram.
                        weight = UNIT_CLASS.MASS.ToUnitClass().ValueFromUnit(weight, UNIT.GRAM);
                        totalWeight += weight;
                    }
                }

            // The indexer overwrites any TotalWeight the base entry already had, and the value is
            // tagged with the mass unit from the settings.
            header.Properties["TotalWeight"] =
                new Property(UNIT_CLASS.MASS, new ValueHolder(totalWeight, weightUnit));

            // Adding connections in form of relations
            foreach (var sp in baseSubReportEntries)
                _report.AddRepRepRelation(header, sp, RelationType.ContainedIn, 0);

            // The result is ordered with the assembly's own entries first, then every sub entry in
            // the order it was reported.
            baseRepEntries.AddRange(baseSubReportEntries);

            return baseRepEntries;
        }

        /// <summary>
        ///     Reports the sub objects.
        /// </summary>
        /// <param name="sp">The sp.</param>
        /// <returns>The occurrence as report entry</returns>
        protected List<BaseReportEntry> ReportSubObjects(BaseOccurrence sp, ReportType type)
        {
            var baseRepEntries = new List<BaseReportEntry>();

            // Connection pins produce no rows, so they add no weight and no relation to the
            // assembly.
            if (sp is OccConnectionPin)
                return baseRepEntries;

            // The typed dispatch in GetReportForOccurrence makes each EC cable or covering type
            // use its own base overload.
            var baseRepEntry = GetReportForOccurrence(sp);

            // The first entry becomes the header. All remaining entries are passed on unchanged.
            var header = baseRepEntry[0];
            baseRepEntries.AddRange(baseRepEntry);

            // The caller's type (AssemblySubpart or AttachedPart) replaces whatever type the base
            // entry set.
            header.Type = type;
            // OccType is the LRS "Studio" lookup for the occurrence's name, with that name passed
            // as both the second and the third argument.
            if (!header.Properties.ContainsKey("OccType"))
                header.Properties.Add("OccType",
                    new Property(UNIT_CLASS.NONE,
                        new ValueHolder(
                            Singleton<LRS>.Instance["Studio",
                                GetOccurrenceName(sp),
                                GetOccurrenceName(sp)])));
            // Add properties to the header
            if (header != null)
            {
                // Unlike the assembly path, subparts use the string getters for supplier and
                // manufacturer. As before, keys already present are kept.
                if (!header.Properties.ContainsKey("SupplierNr"))
                    header.Properties.Add("SupplierNr",
                        new Property(UNIT_CLASS.NONE, new ValueHolder(GetSupplierNr(sp))));
                if (!header.Properties.ContainsKey("SupplierCompany"))
                    header.Properties.Add("SupplierCompany",
                        new Property(UNIT_CLASS.NONE, new ValueHolder(GetSupplierName(sp))));
                if (!header.Properties.ContainsKey("SupplierCompanyAndNumber"))
                    header.Properties.Add("SupplierCompanyAndNumber",
                        new Property(UNIT_CLASS.NONE, new ValueHolder(GetSupplierAndNumber(sp))));
                if (!header.Properties.ContainsKey("ManufacturerNr"))
                    header.Properties.Add("ManufacturerNr",
                        new Property(UNIT_CLASS.NONE, new ValueHolder(GetManufacturerNr(sp))));
                if (!header.Properties.ContainsKey("ManufacturerCompany"))
                    header.Properties.Add("ManufacturerCompany",
                        new Property(UNIT_CLASS.NONE, new ValueHolder(GetManufacturerName(sp))));
                if (!header.Properties.ContainsKey("ManufacturerCompanyAndNumber"))
                    header.Properties.Add("ManufacturerCompanyAndNumber",
                        new Property(UNIT_CLASS.NONE, new ValueHolder(GetManufacturerAndNumber(sp))));
                if (!header.Properties.ContainsKey("InternalNr"))
                    header.Properties.Add("InternalNr",
                        new Property(UNIT_CLASS.NONE, new ValueHolder(GetInternalNr(sp).Name)));
                if (!header.Properties.ContainsKey("ERPNr"))
                    header.Properties.Add("ERPNr", new Property(UNIT_CLASS.NONE, new ValueHolder(sp.ERPNumber)));
                // PartOf names the nearest enclosing assembly, found by GetNameOfMasterAssembly.
                if (!header.Properties.ContainsKey("PartOf"))
                    header.Properties.Add("PartOf",
                        new Property(UNIT_CLASS.NONE, new ValueHolder(GetNameOfMasterAssembly(sp))));
            }

            // The header keeps one weight and cost form. If CostPerUnit is shown, the per-item
            // keys go and WeightUnit times Length drives the assembly total. Otherwise the
            // per-unit keys go and WeightItem is used. An occurrence that does not implement
            // IPropertyGridQuery keeps both, and the total then prefers WeightItem.
            if (sp is IPropertyGridQuery propertyGrid && header != null)
                if (propertyGrid.ShowProperty("CostPerUnit"))
                {
                    if (header.Properties.ContainsKey("CostItem"))
                        header.Properties.Remove("CostItem");
                    if (header.Properties.ContainsKey("WeightItem"))
                        header.Properties.Remove("WeightItem");
                }
                else
                {
                    if (header.Properties.ContainsKey("CostUnit"))
                        header.Properties.Remove("CostUnit");
                    if (header.Properties.ContainsKey("WeightUnit"))
                        header.Properties.Remove("WeightUnit");
                }

            return baseRepEntries;
        }

        public override Image GetReportPreview()
        {
            // The preview image comes from the project resources.
            return Resources.ReportAssembly;
        }

        /// <summary>
        ///     Gets the report for an occurrence.
        /// </summary>
        /// <param name="occ">The occurrence.</param>
        /// <returns>The <see cref="BaseReportEntry" /> that contains the report of the occurrence data.</returns>
        private List<BaseReportEntry> GetReportForOccurrence(BaseOccurrence occ)
        {
            // Every branch below replaces this initial list.
            var repList = new List<BaseReportEntry>();

            // Pattern matching casts to the concrete EC type so that the matching base overload is
            // chosen at compile time. Any other type falls through to the general overload.
            if (occ is OccWireEC occWire)
                repList = base.CreateRepEntry(occWire);
            else if (occ is OccCableForkedEC occCableForked)
                repList = base.CreateRepEntry(occCableForked);
            else if (occ is OccBraidedSleeveEC occBraidedSleeve)
                repList = base.CreateRepEntry(occBraidedSleeve);
            else if (occ is OccFlatCableEC occFlatCable)
                repList = base.CreateRepEntry(occFlatCable);
            else if (occ is OccFlexTubingEC occFlexTubing)
                repList = base.CreateRepEntry(occFlexTubing);
            else if (occ is OccLoomEC occLoom)
                repList = base.CreateRepEntry(occLoom);
            else if (occ is OccShrinkTubingEC occShrinkTubing)
                repList = base.CreateRepEntry(occShrinkTubing);
            else if (occ is OccSurfaceProtectionEC occSurfaceProtection)
                repList = base.CreateRepEntry(occSurfaceProtection);
            else
                repList = base.CreateRepEntry(occ);
            return repList;
        }

        /// Returns the name of the nearest parent assembly
        /// e.g. With the given structure
        /// Cabinet -> Box 1 -> Radio
        /// returns Box1
        private string GetNameOfMasterAssembly(BaseOccurrence occ)
        {
            // Parent IDs already seen are recorded so that a parent shared by several paths, or a
            // cycle in the parent graph, is not visited again.
            var occsAlreadyTraversed = new HashSet<string>();
            // Harness and cable unit parents are excluded at this first level only. Later levels
            // are not filtered by type.
            var parentSearchList = occ.Parents.Where(par => !(par is OccHarness || par is OccCableUnit)).ToList(10);
            occsAlreadyTraversed.AddRange(parentSearchList.Select(prnt => prnt.ID));

            // The search goes level by level. Each round returns the first BaseAssemblyOcc in the
            // current level; otherwise it moves on to the unseen parents of every entry. For
            // example, for Radio under a plain group under Box 1, the second round returns "Box
            // 1".
            while (parentSearchList.Any())
            {
                var masterOcc = parentSearchList.OfType<BaseAssemblyOcc>().FirstOrDefault();
                if (masterOcc != null) return masterOcc.Name;
                parentSearchList = parentSearchList.SelectMany(parent => parent.Parents)
                    .WhereNot(parent => occsAlreadyTraversed.Contains(parent.ID)).ToList(50);
                occsAlreadyTraversed.AddRange(parentSearchList.Select(prnt => prnt.ID));
            }

            // When no ancestor is an assembly, the occurrence's own name is returned.
            return occ.Name;
        }

        public override ReportFormater GetDefaultFormater()
        {
            // Without a parent report, the formatter gets an empty entry list instead of the
            // report's entries.
            if (ParentReport == null)
                return new ReportFormaterAssembly(new List<BaseReportEntry>(),
                    ReportFormater.SortingType.ParentGroupingSeparated, false);

            return new ReportFormaterAssembly(ParentReport.GetAllReportEntries(),
                ReportFormater.SortingType.ParentGroupingSeparated, false);
        }

        /// <summary>
        /// Any null link in the chain yields an empty path rather than an exception.
        /// </summary>
        public override string XsltPath =>
            ParentReport?.Project?.Settings?.StylesheetAssembly ?? string.Empty;
    }
}
