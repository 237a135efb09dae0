/*
 * Implements the host's add-in lifecycle callbacks as no-ops that all report success. Registration
 * also sets the ref flag so the host loads the add-in at startup.
 */
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.ApplicationFramework;

namespace Quadato.DorvaLix.RemoteServer
{

    public class AddInModule : IJalteviaAddIn
    {

        #region IJalteviaAddIn Members

        public bool OnRegister(ref bool bLoadOnStart)
        {
            bLoadOnStart = true;
            return true;
        }

        public bool OnUnregister()
        {
            return true;
        }

        public bool OnInit()
        {
            return true;
        }

        public bool OnInitGui()
        {
            return true;
        }

        public bool OnExit()
        {
            return true;
        }
        #endregion

    }
}
