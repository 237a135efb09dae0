/*
 * Holds a progress value pair, the step that finishes loading the project data after
 * deserialization, and two event argument classes about report changes. AfterDeserialize rebuilds
 * each lookup dictionary from its matching _L_ collection, then ensures both display configuration
 * sets exist and hold at least one configuration. ShouldSerialize answers true for every field.
 */
using System;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis;

namespace QUADATO.Harness.ProjectCore
{
    public partial class FlexProject : FlexEntityBase<FlexProject>
    {
        /// <summary>
        /// Pairs a maximum with a current progress value in public fields that stay writable after
        /// construction.
        /// </summary>
        public class ProgressInfo
        {
            public double ProgressMax;
            public double ProgressVal;

            public ProgressInfo(double progressMax, double progressVal)
            {
                ProgressMax = progressMax;
                ProgressVal = progressVal;
            }
        }

        public partial class FlexProjectData : IFlexSerializable, ICustomSerializable, IDisposable
        {
            /// <summary>
            /// Must run after deserialization has filled the _L_ collections, since each dictionary
            /// is rebuilt from them.
            /// </summary>
            public void AfterDeserialize()
            {
                _attachedDocs = _L_attachedDocs.GetDict();
                _nailboards = _L_nailboards.GetDict();
                _reports = _L_reports.GetDict();
                _variants = _L_variants.GetDict();
                _workspaces = _L_workspaces.GetDict();
                _workdesks = _L_workdesks.GetDict();
                _revisions = _L_revisions.GetDict();
                _cableDrawings = _L_cableDrawings.GetDict();

                // Replacing a missing set comes before the count check so that check never
                // dereferences null.
                if (_nailboardDisplayConfigurationSet == null)
                    _nailboardDisplayConfigurationSet = new NailboardDisplayConfigurationSet();

                // A set loaded with zero configurations gets one default configuration, so it ends
                // with a count of one.
                if (_nailboardDisplayConfigurationSet.DisplayConfigurations.Count() == 0)
                    _nailboardDisplayConfigurationSet.AddDisplayConfiguration(new NailboardDisplayConfiguration());

                if (_cableDrawingDisplayConfigurationSet == null)
                    _cableDrawingDisplayConfigurationSet = new CableDrawingDisplayConfigurationSet();

                if (_cableDrawingDisplayConfigurationSet.DisplayConfigurations.Count() == 0)
                    _cableDrawingDisplayConfigurationSet.AddDisplayConfiguration(new CableDrawingDisplayConfiguration());
            }

            /// <summary>
            /// Returns true whatever the field name is, so no field is excluded from serialization.
            /// </summary>
            public bool ShouldSerialize(string fieldName)
            {
                return (true);
            }
        }
    }

    /// <summary>
    /// Carries the report entry whose change raised the event.
    /// </summary>
    public class DocRepChangedEventArg : EventArgs
    {
        public BaseReportEntry ChangedReportEntry;

        public DocRepChangedEventArg(BaseReportEntry changedReportEntry)
        {
            ChangedReportEntry = changedReportEntry;
        }
    }

    public class DocRepUpdateRequiredArg : EventArgs
    {
        public FlexReport FlexReport;

        /// <summary>
        /// FlexReport keeps its default null here and is assigned through the public field.
        /// </summary>
        public DocRepUpdateRequiredArg()
        {
        }
    }
}
