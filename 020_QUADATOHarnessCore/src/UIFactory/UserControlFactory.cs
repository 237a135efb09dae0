using System;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.UIFactory
{
    /// <summary>
    /// Makes the dialogs and controls a command or operator asks its graphics control for by kind (UIObject),
    /// so that the parts below the user interface need not know the forms. A document's user interface
    /// derives it for the kinds it makes; the base makes none.
    /// </summary>
    public abstract class UserControlFactory : IDisposable
    {
        /// <summary>The control of the kind, made with the given arguments; null for a kind this factory does not make.</summary>
        public virtual IFlexDynamicControl CreateUIControl(UIObject requestedType, params object[] ctorParams)
        {
            return null;
        }

        public virtual void Dispose()
        {
        }
    }
}
