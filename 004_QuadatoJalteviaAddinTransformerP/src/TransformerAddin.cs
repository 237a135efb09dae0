using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.ApplicationFramework;

namespace Quadato.JalteviaAddin.TransformerPOC
{
    /// <summary>
    /// Add-in entry points; no setup or teardown is needed.
    /// </summary>
    public class TransformerAddin : IJalteviaAddIn
    {
        /// <summary>
        /// Called when the application closes or if Addin will be unload
        /// </summary>
        public bool OnExit()
        {
            return true;
        }//OnExit

        /// <summary>
        /// Called when the application starts or if Addin will be load
        /// </summary>
        public bool OnInit()
        {
            return true;
        }//OnInit

        /// <summary>
        /// Called when add-on should be loaded. 
        /// You can add here your request for UI customize
        /// </summary>
        public bool OnInitGui()
        {
            return true;
        }//OnInitGui


        /// <summary>
        /// Called when the application starts or if Addin will be load and should be set up registration.
        /// Set the bLoadOnStart = true to load add-on automatically when the application starts.
        /// </summary>
        public bool OnRegister(ref bool bLoadOnStart)
        {
            // Loads the add-in at application start so its actions are registered without manual
            // loading.
            bLoadOnStart = true;
            return true;
        }//OnRegister

        /// <summary>
        /// Called when the application closes or if Addin will be unload
        /// </summary>
        public bool OnUnregister()
        {           return true;        }
    }
}
