/*
 * Builds the surface-protection report. The constructor admits a fixed set of occurrence types
 * through a positive filter. CreateRepEntry turns each occurrence it receives into report entries
 * by choosing an overload from the occurrence's runtime type. The other members supply the preview
 * image, a default formatter and the stylesheet path. The formatter's entries and the stylesheet
 * both come from ParentReport, so they depend on whether the reporter is attached to a report and
 * on that report's project settings.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace QUADATO.Harness.ProjectCore.Report
{
    [Serializable]
    [SerializedClass("surfrep")]
    [ExposeReport(true)]
    public class SurfaceProtectionReporter : BaseReporter
    {
        #region Static member variables
        /// <summary>
        /// The serialization key given in the SerializedClass attribute is this same string, and
        /// ReporterTypeName returns it, so a change here must be made in both places.
        /// </summary>
        public static readonly string TypeName = "surfrep";
        #endregion

        #region Constructors
        public SurfaceProtectionReporter() : base()
        {
            // The reader request is set here, before the filter is built, so every new instance
            // starts with a full data request.
            _dataReaderRequest = DataReaderRequest.Full;
            _repFilter = new ReportFilter();
            // PositivFilter is set to true, so FilteredTypes below is used as the positive list of
            // occurrence types that this reporter handles.
            _repFilter.PositivFilter = true;
            _repFilter.FilteredTypes.Add(typeof(OccLeadingPart));
            _repFilter.FilteredTypes.Add(typeof(OccLeadingPartEC));
            _repFilter.FilteredTypes.Add(typeof(OccClip));
            _repFilter.FilteredTypes.Add(typeof(OccClipEC));
            _repFilter.FilteredTypes.Add(typeof(OccGrommet));
            _repFilter.FilteredTypes.Add(typeof(OccGrommetEC));
            _repFilter.FilteredTypes.Add(typeof(OccSurfaceProtection));
            _repFilter.FilteredTypes.Add(typeof(OccSurfaceProtectionEC));
            _repFilter.FilteredTypes.Add(typeof(OccWrapTape));
            _repFilter.FilteredTypes.Add(typeof(OccWrapTapeEC));
            _repFilter.FilteredTypes.Add(typeof(OccLoom));
            _repFilter.FilteredTypes.Add(typeof(OccLoomEC));
            _repFilter.FilteredTypes.Add(typeof(OccFlexTubing));
            _repFilter.FilteredTypes.Add(typeof(OccFlexTubingEC));
            _repFilter.FilteredTypes.Add(typeof(OccBraidedSleeve));
            _repFilter.FilteredTypes.Add(typeof(OccBraidedSleeveEC));
            _repFilter.FilteredTypes.Add(typeof(OccShrinkTubing));
            _repFilter.FilteredTypes.Add(typeof(OccShrinkTubingEC));
            _repFilter.FilteredTypes.Add(typeof(OccTie));
            _repFilter.FilteredTypes.Add(typeof(OccTieEC));
            _repFilter.FilteredTypes.Add(typeof(OccTieFlat));
        }
        #endregion

        #region Public override members
        /// <summary>
        /// This returns the static key rather than a per-instance value, so every
        /// SurfaceProtectionReporter reports the same type name.
        /// </summary>
        public override string ReporterTypeName => TypeName;

        #endregion

        #region Protected methods
        /// <summary>
        /// A new list is built on each call. An occurrence whose type matches none of the branches
        /// below gives back an empty list, not null.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(BaseOccurrence occ)
        {
            List<BaseReportEntry> repEntries = new List<BaseReportEntry>();

            // Leading parts, grommets and clips share this first branch, which is tested with
            // Utils.IsTypeof and handled by the OccLeadingPart overload. Each later branch
            // compares the exact runtime type, so it matches only that class and never a subclass.
            // Because this branch is tested first, it is checked before any of the exact-type
            // branches.
            if (Utils.IsTypeof<OccLeadingPart>(occ) ||
                Utils.IsTypeof<OccGrommet>(occ) ||
                Utils.IsTypeof<OccClip>(occ))
                repEntries.AddRange(CreateRepEntry((OccLeadingPart)occ));
            else if (occ.GetType() == typeof(OccLeadingPartEC))
                repEntries.AddRange(CreateRepEntry((OccLeadingPartEC)occ));
            else if (occ.GetType() == typeof(OccGrommetEC))
                repEntries.AddRange(CreateRepEntry((OccGrommetEC)occ));
            else if (occ.GetType() == typeof(OccClipEC))
                repEntries.AddRange(CreateRepEntry((OccClipEC)occ));
            else if (occ.GetType() == typeof(OccSurfaceProtection))
                repEntries.AddRange(CreateRepEntry((OccSurfaceProtection)occ));
            else if (occ.GetType() == typeof(OccSurfaceProtectionEC))
                repEntries.AddRange(CreateRepEntry((OccSurfaceProtectionEC)occ));
            else if (occ.GetType() == typeof(OccLoom))
                repEntries.AddRange(CreateRepEntry((OccLoom)occ));
            else if (occ.GetType() == typeof(OccLoomEC))
                repEntries.AddRange(CreateRepEntry((OccLoomEC)occ));
            else if (occ.GetType() == typeof(OccWrapTape))
                repEntries.AddRange(CreateRepEntry((OccWrapTape)occ));
            else if (occ.GetType() == typeof(OccWrapTapeEC))
                repEntries.AddRange(CreateRepEntry((OccWrapTapeEC)occ));
            else if (occ.GetType() == typeof(OccFlexTubing))
                repEntries.AddRange(CreateRepEntry((OccFlexTubing)occ));
            else if (occ.GetType() == typeof(OccFlexTubingEC))
                repEntries.AddRange(CreateRepEntry((OccFlexTubingEC)occ));
            else if (occ.GetType() == typeof(OccBraidedSleeve))
                repEntries.AddRange(CreateRepEntry((OccBraidedSleeve)occ));
            else if (occ.GetType() == typeof(OccBraidedSleeveEC))
                repEntries.AddRange(CreateRepEntry((OccBraidedSleeveEC)occ));
            else if (occ.GetType() == typeof(OccShrinkTubing))
                repEntries.AddRange(CreateRepEntry((OccShrinkTubing)occ));
            else if (occ.GetType() == typeof(OccShrinkTubingEC))
                repEntries.AddRange(CreateRepEntry((OccShrinkTubingEC)occ));
            else if (occ.GetType() == typeof(OccTie))
                repEntries.AddRange(CreateRepEntry((OccTie)occ));
            else if (occ.GetType() == typeof(OccTieEC))
                repEntries.AddRange(CreateRepEntry((OccTieEC)occ));
            else if (occ.GetType() == typeof(OccTieFlat))
                repEntries.AddRange(CreateRepEntry((OccTieFlat)occ));

            return repEntries;
        }
        #endregion

        #region Image loader
        public override Image GetReportPreview()
        {
            return Resources.ReportSurfaceProtection;
        }

        public override ReportFormater GetDefaultFormater()
        {
            // Without a parent report there is nothing to draw entries from, so the formatter
            // starts with an empty list.
            if (ParentReport == null)
            {
                return new Reports.Formaters.ReportFormaterSurfProt(
                    new List<BaseReportEntry>(),
                    ReportFormater.SortingType.ParentGroupingSeparated,
                    true);
            }
            else
            {
                // When attached, the formatter gets ParentReport.GetAllReportEntries(). Both
                // branches use ParentGroupingSeparated sorting and pass the same final flag.
                return new Reports.Formaters.ReportFormaterSurfProt(
                    ParentReport.GetAllReportEntries(),
                    ReportFormater.SortingType.ParentGroupingSeparated,
                    true);
            }
        }

        #endregion
        #region Public override members
        /// <summary>
        /// If ParentReport, Project or Settings is null, the chain gives an empty string instead of
        /// throwing.
        /// </summary>
        public override string XsltPath => ParentReport?.Project?.Settings?.StylesheetSurfProt ?? string.Empty;
        #endregion
    }
}
