/*
 * A grouping row above pin rows. It is visible only while one of its children is visible, counts
 * as placed only when every valid pin under it is placed, and reads its deletion mark from its
 * parent.
 */
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common.Binding;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels.Enums;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.PlatformCore.DataModels.Interfaces;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    public class PinParentViewModel : DeviceGridViewModelBase
    {
        public override string OriginalPartNumber => string.Empty;

        public override bool IsRapid => false;

        public override bool IsIgnorable => false;

        public override bool IsDeleteable => false;

        [ReportableVisible]
        public override bool IsVisible
        {
            // Hidden when it has no children or none of them is visible, even if base.IsVisible is
            // true.
            get { return base.IsVisible && Children.Any(vm => vm.IsVisible); }

            set { base.IsVisible = value; }
        }

        public override void UpdateState(FlexDesigner org)
        {
            // An empty pin set gives Missing, not Placed: All returns true on no items, so the Any
            // check comes first. Example: three pins, one of them Missing, gives Missing.
            var allPins = this.GetAllValidChildren().OfType<PinViewModel>();
            if (allPins.Any())
            {
                if (allPins.All(pvm => pvm.State == ModelState.Placed))
                {
                    State = ModelState.Placed;
                    return;
                }
            }

            State = ModelState.Missing;
        }

        public override bool MarkedForDeletion
        {
            // Reads the parent's mark, while the setter writes this row's own data model. Parent
            // must not be null, and DataModel must implement IDeleteable.
            get { return Parent.MarkedForDeletion; }

            set
            {
                ((IDeleteable)DataModel).MarkedForDeletion = value;

                // Raises change notifications for the dependent display properties and the dirty
                // marker.
                OnPropertiesChanged("MarkedForDeletion", "Style", "Action", DirtyPropertyName);
            }
        }

        protected override void InitFlags()
        {
            Flags = new PinViewModelFlags();
        }
    }
}
