/*
 * Camera-control operator that calls a caller-supplied action on a right-button press and reports
 * the press as handled.
 */
using System;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl
{
    public class OpInputRMBConfirm : OpInputGrControlCam
    {
        private readonly Action _act;

        public OpInputRMBConfirm(ICommand requestor,
            IGraphicsControl grControl, Action onConfirm)
            : base(requestor, grControl)
        {
            _act = onConfirm;
        }

        public override EventResult OnRMouseDown(object sender, FMouseEventArgs e)
        {
            // With no action supplied, the press is handed to the inherited OnRMouseUp.
            if (_act == null)
                return base.OnRMouseUp(sender, e);

            _act();

            return EventResult.OK;
        }
    }
}
