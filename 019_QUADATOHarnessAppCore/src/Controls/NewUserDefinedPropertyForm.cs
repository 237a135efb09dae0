using QUADATO.Harness.AppCore.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.AppCore.Controls
{
    /// <summary>
    /// Asks for the name of a new user-defined property (the table-column editor's "add").
    /// OK is enabled only for a name that is not blank; the name
    /// is given without surrounding spaces.
    /// </summary>
    public class NewUserDefinedPropertyForm : InputDialog
    {
        public NewUserDefinedPropertyForm()
            : base(Singleton<LRS>.Instance["Controls", "newUserDefinedProperty", "New user-defined property"], name => !string.IsNullOrWhiteSpace(name))
        {
        }

        /// <summary>The name entered.</summary>
        public string PropertyName => TxtInput.Trim();
    }
}
