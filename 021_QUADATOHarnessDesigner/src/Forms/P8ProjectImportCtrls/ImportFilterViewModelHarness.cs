/*
 * Filter row for one harness: adds the harness name as a read-only second column beside the
 * inherited include flag, and this auto-property raises no change notification.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Binding;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Designer.Forms.P8ProjectImportCtrls
{
    public class ImportFilterViewModelHarness : ImportFilterViewModel
    {
        [Reportable("Harness", "Nailboard", 2, Width = 200, AllowEditing = false, AllowResize = false)]
        public virtual string Harness { get; set; }

        public ImportFilterViewModelHarness()
        {
        }
    }
}
