/*
 * Reports keyboard input on the graphics control as input values: key down raises a continuous
 * value and key up confirms one, each carrying only the key code.
 */
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using System.Windows.Forms;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl
{
    public class OpInputGrControlKeys : OpInputGrControlKeysBase
    {
        #region Public Constructors

        public OpInputGrControlKeys(ICommand requestor, IGraphicsControl grControl)
            : base(requestor, grControl)
        { }
        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        /// Both handlers always return OK, so no key event reaches the base class's handling.
        /// </summary>
        protected override EventResult OnKeyDown(object sender, FKeyEventArg E)
        {
            RaiseContinuousValue(new KeyInput(E.KeyCode));
            return EventResult.OK;
        }

        protected override EventResult OnKeyUp(object sender, FKeyEventArg E)
        {
            RaiseValueConfirmed(new KeyInput(E.KeyCode));
            return EventResult.OK;
        }

        #endregion Protected Methods
    }
}
