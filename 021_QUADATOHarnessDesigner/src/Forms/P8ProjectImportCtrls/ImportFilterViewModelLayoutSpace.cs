/*
 * Filter row for one layout space: adds its name as a read-only second column beside the inherited
 * include flag, and this auto-property raises no change notification.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Binding;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Designer.Forms.P8ProjectImportCtrls
{
    public class ImportFilterViewModelLayoutSpace : ImportFilterViewModel
    {
        [Reportable("LayoutSpace", "Nailboard", 2, Width = 200, AllowEditing = false, AllowResize = false)]
        public virtual string LayoutSpace { get; set; }

        public ImportFilterViewModelLayoutSpace()
        {
        }
    }
}
