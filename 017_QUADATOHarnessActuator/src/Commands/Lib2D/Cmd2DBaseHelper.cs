/*
 * Shared base for commands that switch the 2D drawing helper mode. These commands cannot be
 * repeated, do not change which command panel is selected, and have empty Undo and Redo. Each
 * subclass runs Execute, calls SetEnvObjects to show or hide the global grid, sets the control's
 * helper type, then calls Break at once.
 */
namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    using QUADATO.Harness.Actuator.Commands.BaseCommands;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Graphics.GraphicsControls;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib2D;

    public abstract class Cmd2DBaseHelper : BasePointCommand
    {
        public Cmd2DBaseHelper(IGraphicsControl GraphicsControl) : base(GraphicsControl, null)
        {
            _repeatable = false;
            SelectCommandPanelOnStart = false;
            SelectLastPanelOnFinish = false;
        }

        public override object Clone()
        {
            return null;
        }

        public override void Undo()
        {
        }

        public override void Redo()
        {
        }

        /// <summary>
        /// Only the first R2DGlobalGrid among the environment children is changed. If there is
        /// none, the control is still re-rendered.
        /// </summary>
        protected virtual void SetEnvObjects(bool gridVisible)
        {
            foreach (IRenderable child in ((IParentOf<IRenderable>)_graphicsControl.EnvironmentObjects).Children)
            {
                if (child is R2DGlobalGrid r2DGlobalGrid)
                {
                    r2DGlobalGrid.Visible = gridVisible;
                    break;
                }
            }

            _graphicsControl.Render();
        }
    }
}
