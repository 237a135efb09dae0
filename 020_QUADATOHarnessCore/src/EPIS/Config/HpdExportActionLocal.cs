/*
 * Local export action that adds the output-documents dialog switch and its Specified flag to the
 * base action data.
 */
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.EPIS.Base;

namespace QUADATO.Harness.Core.EPIS.Config
{
    [IoCRegister(typeof(IHpDExportActionLocal), LifeDefinition.Transient)]
    public class HpdExportActionLocal : HpdExportActionBase, IHpDExportActionLocal
    {
        public HpdExportActionLocal(EPISInfo episInfo, object cfgObject)
               : base(episInfo, cfgObject)
        {

        }

        #region Existing Code
        /// <summary>
        /// Reads the key "ShowDialog" rather than the property name, and reads the Specified flag
        /// from "ShowDialogSpecified".
        /// </summary>
        public bool ShowOutputDocumentsDialog
        {
            get { return GetProperty<bool>("ShowDialog"); }
        }

        public bool ShowOutputDocumentsDialogSpecified
        {
            get { return GetProperty<bool>("ShowDialogSpecified"); }
        }
        #endregion
    }
}
