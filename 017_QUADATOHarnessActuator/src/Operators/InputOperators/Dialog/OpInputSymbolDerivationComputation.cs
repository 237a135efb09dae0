/*
 * Runs a symbol derivation computation behind a cancellable progress form that serves as the
 * dialog. If the derivator's input does not ask for computation, the operator reports OK at once.
 * Otherwise it starts the process, blocks for one second and calls Compute before showing the
 * progress form modally. When the derivator signals AfterCompute, the current 2D symbol is
 * replaced by a clone of its first child and the form closes with OK. The real result lives on the
 * derivator; GetSelectedInput only returns a DummyInput.
 */
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Primitives.Forms;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.Dialog
{
    public class OpInputSymbolDerivationComputation : OpInputDialogBase
    {
        private readonly Derivator _derivator;
        private ProgressFormNew _progressBarForm;

        public OpInputSymbolDerivationComputation(ICommand requestor, Derivator derivator)
            : base(requestor)
        {
            _progressBarForm = new ProgressFormNew(true);
            _progressBarForm.Text = LRS.Instance["Library", "frmSymbolDerivation", "Symbol derivation"];
            _progressBarForm.Cancellable = true;
            _progressBarForm.ProgressFormClosed += _progressBarForm_ProgressFormClosed;
            _derivator = derivator;
            _derivator.AfterCompute += _derivator_AfterCompute;
        }

        protected override DialogResult ShowDialog()
        {
            if (_derivator.InputData.Compute == false)
                return DialogResult.OK;
            _derivator.StartComputationProcess();
            // Blocks the calling thread for one second before Compute is called.
            Thread.Sleep(1000);
            _derivator.Compute();
            // The returned result comes from _derivator_AfterCompute (OK) or the close handler
            // (Cancel).
            return _progressBarForm.ShowDialog();
        }

        protected override Input GetSelectedInput()
        {
            // The result is carried by the derivator, not by this input.
            return new DummyInput(false);
        }

        protected override void OnDetach()
        {
            if (_derivator != null)
            {
                _derivator.StopComputation();
                _derivator.AfterCompute -= _derivator_AfterCompute;
            }
            if (_progressBarForm != null)
            {
                _progressBarForm.ProgressFormClosed -= _progressBarForm_ProgressFormClosed;
                _progressBarForm.Dispose();
            }
            base.OnDetach();
        }

        private void _progressBarForm_ProgressFormClosed(object sender, FormClosedEventArgs e)
        {
            // A close reason of None keeps the result already set, such as OK from compute; any
            // other reason, such as the user closing the form, turns it into Cancel.
            if (e.CloseReason != CloseReason.None)
                _progressBarForm.DialogResult = DialogResult.Cancel;
        }

        private void _derivator_AfterCompute(object sender, EventArgs e)
        {
            var oldIRen = _derivator.Current2DSymbol;
            // The clone is taken before the old symbol is disposed; First throws if the symbol has
            // no children.
            var clone = oldIRen.Children.First().Clone(out _);
            oldIRen.Dispose();
            _derivator.Current2DSymbol = clone;
            // Assigning DialogResult on the modal progress form ends its ShowDialog call with OK.
            _progressBarForm.DialogResult = DialogResult.OK;
        }
    }
}
