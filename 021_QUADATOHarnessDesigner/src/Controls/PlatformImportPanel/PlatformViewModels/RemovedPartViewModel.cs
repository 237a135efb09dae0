/*
 * Grid row for a part that has ceased in the platform data. Its original part number is always
 * empty, and it always reports false for IsRapid and IsSkipped. Its state depends only on
 * OccExists.
 */
using System;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.PlatformCore.DataModels;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    public class RemovedPartViewModel : ConnectionGridViewModelBase
    {
        public RemovedPartViewModel() { }
        public RemovedPartViewModel(CeasedLine dataModel)
            : base(dataModel) { }

        public override string OriginalPartNumber => String.Empty;

        public override void UpdateState(FlexDesigner org)
        {
            // If the matching occurrence still exists in the design the row is NeedDelete,
            // otherwise Deleted.
            State = (OccExists) ? ModelState.NeedDelete : ModelState.Deleted;
        }

        /// <summary>
        /// Left empty, so removed rows never have their flags recalculated.
        /// </summary>
        public override void UpdateFlags(FlexDesigner org, BaseOccurrence occ, PlatformDataSearcher searcher) { }

        /// <summary>
        /// The setter discards the value, so assignments have no effect and the getter stays false.
        /// </summary>
        public override bool IsRapid
        {
            get { return false; }
            set { }
        }

        public override bool IsSkipped
        {
            get { return false; }
            set { }
        }
    }
}
