/*
 * Designer operator that forwards mouse input to its current view. Moving highlights under the
 * cursor, left release selects there with the Ctrl state passed along, and right release goes only
 * to MouseClick_R subscribers. Each handler returns NOT_HANDLED, leaving the event open to further
 * processing.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using System;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public class OpD3DSelectEntities : BaseOccOperator
    {

        #region Events

        /// <summary>
        /// Raised on right mouse release with the original mouse arguments; that button triggers no
        /// selection.
        /// </summary>
        public event EventHandler<FMouseEventArgs> MouseClick_R;

        #endregion Events

        #region Core // Dispose, Ctor




        public OpD3DSelectEntities(FlexDesigner wsp)
            : base(wsp, true)
        {
        }

        #endregion Core // Dispose, Ctor

        #region OperatorEvents

        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            _designer.CurrentView.HighLightByMouse(E.WindowLoc);
            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
        {
            _designer.CurrentView.SelectByMouse(E.WindowLoc, E.CTRL, false);
            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnRMouseUp(object sender, FMouseEventArgs E)
        {
            if (this.MouseClick_R != null)
            {
                MouseClick_R(this, E);
            }

            return EventResult.NOT_HANDLED;
        }
        #endregion OperatorEvents
    }
}
