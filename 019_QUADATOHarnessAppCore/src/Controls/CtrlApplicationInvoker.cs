// The base of the application's start views (024 CtrlStructure, 026 CtrlWelcome).
using QUADATO.Harness.AppCore.UIProvider;

namespace QUADATO.Harness.AppCore.Controls
{
    /// <summary>
    /// A view that the docking host activates on its first showing. Derived views override
    /// <see cref="ActivateControlOnce"/>, call the base first and then load their content.
    /// </summary>
    public class CtrlApplicationInvoker : BaseControl
    {
        public CtrlApplicationInvoker()
        {
        }

        /// <summary>The view as the application creates it: its commands run through the UI provider's bars.</summary>
        public CtrlApplicationInvoker(BaseUIProvider uiprov) : base(uiprov)
        {
        }

        private bool _activatedOnce;

        /// <summary>The first activation by the docking host runs <see cref="ActivateControlOnce"/>.</summary>
        protected override void ActivateControl()
        {
            base.ActivateControl();
            if (_activatedOnce)
                return;
            _activatedOnce = true;
            ActivateControlOnce();
        }

        /// <summary>Loads the view's content; called once, on the control's first activation.</summary>
        public virtual void ActivateControlOnce()
        {
        }
    }
}
