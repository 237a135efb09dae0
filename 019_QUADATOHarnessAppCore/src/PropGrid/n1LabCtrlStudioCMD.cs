using System.Collections.Generic;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.AppCore.PropGrid
{
    /// <summary>
    /// Base of the one-value label editors of a studio document that turn the edited value into an
    /// undoable command (wdskActiveDimensionLengthEditor).
    /// It keeps the designer the editor was made for (null from the parameterless
    /// constructors); each subclass builds its own command.
    /// </summary>
    public abstract class n1LabCtrlStudioCMD : n1LabCtrl, IPropertyBarControlCMD
    {
        protected FlexDesigner _designer;

        protected n1LabCtrlStudioCMD(FlexDesigner designer)
        {
            _designer = designer;
        }

        public abstract IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl);
    }
}
