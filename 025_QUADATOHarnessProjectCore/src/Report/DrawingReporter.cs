/*
 * Bundles one shared FlexReport with seven reporters (aggregated BOM, accessory, assembly, wire
 * list, surface protection, cable units and harnesses), so one set of report sources yields every
 * list stored on a 2D drawing. Callers add sources through AddReportSource, may record
 * user-defined BOM numbers from an earlier BOM, and then call CreateAndStoreReport for a cable
 * drawing or a nailboard. Both overloads fill the common lists first and then the list for that
 * drawing type, all against the shared Report. Dispose tears down only that shared report.
 */
namespace QUADATO.Harness.ProjectCore.Report
{
    using System;
    using System.Collections.Generic;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.IO;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.Organization;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
    using OccCAttachedPart = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCAttachedPart;

    using QUADATO.Harness.ProjectCore.Reports.Reporters;

    public class DrawingReporter : IDisposable
    {
        /// <summary>
        /// Maps each library key to the user-defined BOM number from an earlier BOM, and is passed
        /// on when the new BOM is stored. It stays null until StorePreviousBOMNrNames gets a
        /// non-null list.
        /// </summary>
        private Dictionary<string, string> _previousBOMNrNames;

        /// <summary>
        /// Each reporter gets its own empty source list and has progress display off.
        /// AddReportSource relies on those lists being non-null.
        /// </summary>
        public DrawingReporter()
        {
            this.Report = new FlexReport();

            BomReporter = new AggregatedBOMReporter()
            {
                ReportSources = new List<ReportSource>(),
                ShowProgress = false,
            };
            AccessoryReporter = new AccessoryReporter()
            {
                ReportSources = new List<ReportSource>(),
                ShowProgress = false,
            };
            this.AssemblyReporter = new AssemblyReporter
            {
                ReportSources = new List<ReportSource>(),
                ShowProgress = false,
            };
            this.WireListReporter = new WireListReporter
            {
                ReportSources = new List<ReportSource>(),
                ShowProgress = false,
            };
            SurfaceProtectionReport = new SurfaceProtectionReporter
            {
                ReportSources = new List<ReportSource>(),
                ShowProgress = false,
            };
            CableUnitReporter = new CableUnitsReporter
            {
                ReportSources = new List<ReportSource>(),
                ShowProgress = false,
            };
            this.HarnessesReporter = new HarnessesReporter()
            {
                ReportSources = new List<ReportSource>(),
                ShowProgress = false
            };
        }

        public FlexReport Report { get; }
        public BOMReporter BomReporter { get; }
        public AccessoryReporter AccessoryReporter { get; }
        public AssemblyReporter AssemblyReporter { get; }
        public WireListReporter WireListReporter { get; }
        public SurfaceProtectionReporter SurfaceProtectionReport { get; }
        public CableUnitsReporter CableUnitReporter { get; }
        public HarnessesReporter HarnessesReporter { get; }

        /// <summary>
        /// A null list returns early and leaves any previously stored map untouched. A non-null
        /// list replaces the map, even with an empty one.
        /// </summary>
        public void StorePreviousBOMNrNames(ReportEntryLightList BOMReportData)
        {
            if (BOMReportData == null)
            {
                return;
            }

            _previousBOMNrNames = new Dictionary<string, string>();
            foreach (var reportEntryLight in BOMReportData)
            {
                QUADATO.Harness.Core.Props.Property property;
                // TryGetValue leaves property null when the entry has no "BomNoUserDefined"
                // property, so such entries are skipped.
                reportEntryLight.Properties.TryGetValue("BomNoUserDefined", out property);
                if (property != null)
                {
                    // Dictionary.Add throws if two entries have the same library key, so this
                    // needs at most one entry with that property per key.
                    _previousBOMNrNames.Add(reportEntryLight.GetLibKey(), property.ValueHolder.StrVal);
                }
            }
        }

        /// <summary>
        /// The same source goes to all seven reporters, so each list produced later covers the same
        /// occurrences.
        /// </summary>
        public void AddReportSource(ReportSource reportSource)
        {
            this.BomReporter.ReportSources.Add(reportSource);
            this.AccessoryReporter.ReportSources.Add(reportSource);
            this.AssemblyReporter.ReportSources.Add(reportSource);
            this.WireListReporter.ReportSources.Add(reportSource);
            this.SurfaceProtectionReport.ReportSources.Add(reportSource);
            this.CableUnitReporter.ReportSources.Add(reportSource);
            this.HarnessesReporter.ReportSources.Add(reportSource);
        }

        /// <summary>
        /// Only the BOM, wire-run and surface-protection lists are cleared. Each is skipped when
        /// absent, but organizer itself must be non-null.
        /// </summary>
        public void ClearReport(Flex2DDrawing organizer)
        {
            if (organizer.BOMReport != null)
            {
                organizer.BOMReport.Clear();
            }

            if (organizer.WireRunReport != null)
            {
                organizer.WireRunReport.Clear();
            }

            if (organizer.SurfProtReport != null)
            {
                organizer.SurfProtReport.Clear();
            }
        }

        /// <summary>
        /// The cable-unit list is created and stored after the common lists.
        /// </summary>
        public void CreateAndStoreReport(FlexCableDrawing cableDrawing)
        {
            CreateAndStoreCommonReports(cableDrawing);
            cableDrawing.StoreCableUnitsList(CableUnitReporter.CreateReport(Report));
        }

        /// <summary>
        /// A nailboard gets a harness list instead of a cable-unit list.
        /// </summary>
        public void CreateAndStoreReport(FlexNailboard nailboard)
        {
            CreateAndStoreCommonReports(nailboard);
            nailboard.StoreHarnessList(this.HarnessesReporter.CreateReport(Report));
        }

        public void CreateAndStoreCommonReports(Flex2DDrawing drawing2D)
        {
            List<BaseReportEntry> bomReportData = BomReporter.CreateReport(this.Report);
            List<BaseReportEntry> accessoryReportData = AccessoryReporter.CreateReport(this.Report);
            // The BOM and accessory results are stored together with the remembered BOM numbers,
            // which may be null if none were stored.
            drawing2D.StoreBOMAndAccessoryReport(bomReportData, accessoryReportData, _previousBOMNrNames);

            // The flag is set on every run, so the wire-run list always leaves out cable entities,
            // whatever an earlier caller set.
            this.WireListReporter.ReportCableEntities = false;
            drawing2D.StoreWireRunList(this.WireListReporter.CreateReport(Report));

            drawing2D.StoreSurfProtList(this.SurfaceProtectionReport.CreateReport(Report));

            drawing2D.StoreAssemblyList(this.AssemblyReporter.CreateReport(Report));
        }

        /// <summary>
        /// Entries are reset, then the data is disposed, then the report itself. Any exception from
        /// these steps is swallowed, so Dispose never throws.
        /// </summary>
        public void Dispose()
        {
            if (this.Report != null)
            {
                try
                {
                    this.Report.ResetReportEntries();
                    this.Report.DisposeData();
                    this.Report.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
