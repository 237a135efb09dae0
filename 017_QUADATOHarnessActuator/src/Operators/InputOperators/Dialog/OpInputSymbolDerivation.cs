/*
 * Connects a symbol derivation dialog, obtained from the IoC container, to a Derivator for live
 * editing. The dialog starts with the derivator's current 3D model and 2D symbol. Each dialog data
 * change converts the dialog's input into SymbolDerivationData, stores it on the derivator and
 * recomputes. The derivator's filter and compute events in turn refresh the dialog's 3D and 2D
 * previews. When the form closes, its symbol is written back to the derivator. OnDetach removes
 * all four handlers, disposes the dialog and stops the computation.
 */
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using System;
using System.Windows.Forms;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Common.IoC;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.Dialog
{
    public class OpInputSymbolDerivation : OpInputDialogBase
    {
        private readonly Derivator _derivator;
        private readonly ISymbolDerivation _dialog;

        public OpInputSymbolDerivation(ICommand requestor, Derivator derivator)
            : base(requestor)
        {
            _derivator = derivator;
            _dialog = SimpleIoCContainer.GetInstance<ISymbolDerivation>();
            _dialog.Set3DModel(_derivator.Current3DModel);
            _dialog.Set2DSymbol(_derivator.Current2DSymbol);
            _dialog.DataChanged += _dialog_DataChanged;
            _dialog.FormClosed += _dialog_FormClosed;
            _derivator.AfterFilter += _derivator_AfterFilter;
            _derivator.AfterCompute += _derivator_AfterCompute;
        }

        protected override DialogResult ShowDialog()
        {
            // Computation is started before the modal dialog opens, so the previews can be
            // refreshed while the dialog is shown.
            _derivator.StartComputationProcess();
            return _dialog.ShowDialog();
        }

        protected override Input GetSelectedInput()
        {
            return _dialog.GetInputData();
        }

        protected override void OnDetach()
        {
            if (_dialog != null)
            {
                _dialog.DataChanged -= _dialog_DataChanged;
                _dialog.FormClosed -= _dialog_FormClosed;
                // The handlers are removed before disposing, so later derivator events cannot
                // reach a disposed dialog.
                _dialog.Dispose();
            }
            if (_derivator != null)
            {
                _derivator.StopComputation();
                _derivator.AfterFilter -= _derivator_AfterFilter;
                _derivator.AfterCompute -= _derivator_AfterCompute;
            }
            base.OnDetach();
        }

        #region Eventhandler
        private void _dialog_DataChanged(object sender, EventArgs e)
        {
            // The cast assumes the converted dialog input is a SymbolDerivationData.
            var data = (SymbolDerivationData)InputConvertor.ToObject(GetSelectedInput(), true);
            _derivator.InputData = data;
            _derivator.Compute();
        }

        private void _dialog_FormClosed(object sender, EventArgs e)
        {
            // Carries the symbol edited in the dialog back to the derivator.
            _derivator.Current2DSymbol = _dialog.GetSymbol();
        }

        private void _derivator_AfterFilter(object sender, EventArgs e)
        {
            _dialog.Refresh3DPreview();
        }

        private void _derivator_AfterCompute(object sender, EventArgs e)
        {
            _dialog.Refresh2DPreview();
        }
        #endregion
    }
}
