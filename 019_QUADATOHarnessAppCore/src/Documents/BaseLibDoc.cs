/*
 * Sets up library documents: both constructors set the LRS namespace to "Library", and control
 * creation sets the language resource control class to "LibraryDoc" and then lets the base class
 * build the controls.
 */
using System.Windows.Forms;
using QUADATO.Harness.AppCore.UIProvider;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.AppCore.Documents
{
    public class BaseLibDoc : BaseDoc
    {
        /// <summary>
        /// Constructor for LRS and special functions
        /// </summary>
        public BaseLibDoc()
        {
            _lrs_Namespace = "Library";
        }

        /// <summary>
        ///  Constructor
        /// </summary>
        public BaseLibDoc(BaseUIProvider uiProv, bool isnewDoc) : base(uiProv, isnewDoc)
        {
            _lrs_Namespace = "Library";
        }

        protected override void OnDI_CreateControls()
        {
            // Assigned before the base call so the value is already in place while the base builds
            // the controls.
            langRes1.ControlClass = "LibraryDoc";
            base.OnDI_CreateControls();
        }
    }
}
