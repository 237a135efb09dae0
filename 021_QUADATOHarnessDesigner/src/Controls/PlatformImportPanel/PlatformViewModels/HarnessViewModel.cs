/*
 * Represents a harness function line, which cannot be ignored, deleted or replaced. The only
 * children it offers for placing are its own direct accessory rows.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    public class HarnessViewModel : FunctionViewModelBase
    {
        #region Constructors

        public HarnessViewModel()
        {
        }

        public HarnessViewModel(FunctionLine dataModel) : base(dataModel)
        {
        }

        #endregion

        #region Public Properties

        public override bool IsIgnorable => false;

        public override bool IsDeleteable => false;

        #endregion

        #region Public Methods

        public override IEnumerable<DeviceGridViewModelBase> GetAllActiveChildrenForPlace()
        {
            // Filters the base result to children whose Parent is this harness and which are
            // AccessoryViewModel; deeper descendants and other row types are dropped.
            return base.GetAllActiveChildrenForPlace()
                    .Where(child => child.Parent == this)
                    .Where(child => child is AccessoryViewModel);
        }

        public override void UpdateReplaceFlag(BaseOccurrence occ)
        {
            // Ignores the occurrence and always clears ForReplace, so IsForReplace never holds for
            // a harness row.
            Flags.ForReplace = false;
        }

        #endregion
    }
}
