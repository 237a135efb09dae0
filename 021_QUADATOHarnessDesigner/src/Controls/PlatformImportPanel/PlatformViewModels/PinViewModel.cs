/*
 * Represents a single pin. Its visibility follows the pins-with-accessories setting, its state
 * comes from the parent check and the Placed flag, and its deletion mark is read from its parent.
 */
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Common.Binding;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels.Enums;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.PlatformCore.DataModels.Interfaces;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    public class PinViewModel : DeviceGridViewModelBase
    {
        public override string OriginalPartNumber => string.Empty;

        public override bool IsRapid => false;

        public override bool IsIgnorable => false;

        public override bool IsDeleteable => false;

        [ReportableVisible]
        public override bool IsVisible
        {
            // With StudioSettings.Instance.ShowOnlyPinsWithAccessories on, a pin without children
            // is hidden; with it off, only base.IsVisible decides.
            get { return base.IsVisible && (Children.Any() || !StudioSettings.Instance.ShowOnlyPinsWithAccessories); }

            set { base.IsVisible = value; }
        }

        public override void UpdateState(FlexDesigner org)
        {
            // The parent check comes first, so an invalid parent gives Missing even when the
            // Placed flag is set.
            if (!IsParentValid())
            {
                State = ModelState.Missing;
                return;
            }

            if (Flags.Placed)
            {
                State = ModelState.Placed;
                return;
            }

            State = ModelState.Missing;
        }

        public override bool MarkedForDeletion
        {
            // Returns the parent's mark, so a value set here is not what this getter reports;
            // Parent must not be null.
            get { return Parent.MarkedForDeletion; }

            set
            {
                ((IDeleteable)DataModel).MarkedForDeletion = value;

                OnPropertiesChanged("MarkedForDeletion", "Style", "Action", DirtyPropertyName);
            }
        }

        protected override void InitFlags()
        {
            // Uses the same flags type as PinParentViewModel.
            Flags = new PinViewModelFlags();
        }
    }
}
