// Written for the build: the base of the application's start views (024 CtrlStructure, 026 CtrlWelcome) names this
// class, which no file declared; worked out from those callers.
namespace QUADATO.Harness.AppCore.Controls
{
    /// <summary>
    /// A view that the docking host activates on its first showing. Derived views override
    /// <see cref="ActivateControlOnce"/>, call the base first and then load their content.
    /// </summary>
    public class CtrlApplicationInvoker : BaseControl
    {
        /// <summary>Activates the control; called once, when the host first shows it.</summary>
        public virtual void ActivateControlOnce()
        {
            Activate(true);
        }
    }
}
