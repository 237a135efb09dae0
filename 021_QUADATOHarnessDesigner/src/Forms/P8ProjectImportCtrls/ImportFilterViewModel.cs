/*
 * Base for the import filter rows, giving each row an include flag. The Reportable attribute
 * places that flag first as an editable, fixed-width column and raises a property-change
 * notification whenever it is set.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Binding;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Designer.Forms.P8ProjectImportCtrls
{
    public abstract class ImportFilterViewModel : NotifyPropertyBase
    {
        private bool _isIncluded;

        [Reportable("Use", "Nailboard", 1, Width = 100, AllowEditing = true, AllowResize = false)]
        public virtual bool IsIncluded
        {
            get { return _isIncluded; }
            set
            {
                // Notifies on every set, even when the value is unchanged.
                _isIncluded = value;
                OnPropertiesChanged(nameof(IsIncluded));
            }
        }

        protected ImportFilterViewModel()
        {
        }
    }
}
