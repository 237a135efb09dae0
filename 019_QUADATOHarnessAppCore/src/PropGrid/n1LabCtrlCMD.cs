using System.Collections.Generic;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.AppCore.PropGrid
{
    /// <summary>
    /// Base of the one-value label editors that turn the edited value into an undoable command
    /// (RendWidthEditor). It keeps the graphics
    /// control the editor was made for; each subclass builds its own command.
    /// </summary>
    public abstract class n1LabCtrlCMD : n1LabCtrl, IPropertyBarControlCMD
    {
        protected IGraphicsControl _graphicsControl;

        protected n1LabCtrlCMD(IGraphicsControl grCtrl)
        {
            _graphicsControl = grCtrl;
        }

        public abstract IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl);
    }
}
