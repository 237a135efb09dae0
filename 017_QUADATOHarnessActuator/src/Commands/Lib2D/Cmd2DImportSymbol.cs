/*
 * Imports a symbol file into the 2D scene and lets the user place it. Execute runs a
 * Cmd2DImportSymbolWorker synchronously. On success the imported symbol is named after the file,
 * registered, and handed to an Op2DImportSymbol operator whose events feed back into this command,
 * and the X/Y input actions are shown. An Error result is logged and shown to the user. Every
 * outcome other than success ends the command.
 */
namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    using QUADATO.Harness.Actuator.Commands.CommonOcc;
    using QUADATO.Harness.Actuator.Operators.Lib2D;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Actions;
    using Action = QUADATO.Harness.Common.Actions.Action;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Core.Commands;
    using QUADATO.Harness.Core.Commands.Interfaces;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Exchange;
    using QUADATO.Harness.Graphics.GraphicsControls;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib2D;
    using QUADATO.Harness.IO;
    using QUADATO.Harness.Primitives.ActionControls;
    using QUADATO.Harness.Primitives.Forms;
    using System;
    using System.Collections.Generic;

    public class Cmd2DImportSymbol : Base2DDrawCommand
    {
        /// <summary>
        /// Set once an import succeeds. Until then CreateExposedActionList returns an empty list.
        /// </summary>
        private bool _showacts;
        private Action _actlblx;
        private Action _actlbly;
        private Action _acttxtx;
        private Action _acttxty;
        private Action _actbtnok;
        /// <summary>
        /// Passed to the X/Y fields when the actions are created, and overwritten by
        /// ConvertFromPolar when the user confirms.
        /// </summary>
        private float _xval;
        private float _yval;

        public Cmd2DImportSymbol(IGraphicsControl GraphicsControl, IRenderable Parent) : base(GraphicsControl, Parent)
        {
        }

        public override void Execute()
        {
            base.Execute();
            ICommand command = new Cmd2DImportSymbolWorker(_graphicsControl);
            command.Execute();
            // The name is computed before the status check, so both the success path and the error
            // message can use it.
            string fileNameWithoutExt = FlexIOBase.GetFileNameWithoutExt(((Cmd2DImportSymbolWorker)command).Filename);
            // Success needs both a finished-successful status and an Ok exchange result. Any other
            // outcome that is not Error reaches Break with no message.
            if (command.Status == CommandStatus.FINISHED_SUCCESSFUL && ((Cmd2DImportSymbolWorker)command).OperationResult == ExchangeResult.Ok)
            {
                _CreatedEntity = ((Cmd2DImportSymbolWorker)command).ImportedSymbol;
                _CreatedEntity.Name = fileNameWithoutExt;
                _CreatedEntity.Register();
                _showacts = true;
                // The list is reset after _showacts has been set and before DoShowActions, so the
                // shown actions include the coordinate fields.
                ExposedMainActions = null;
                DoShowActions();
                _OpDraw = new Op2DImportSymbol(_graphicsControl, _parentNode);
                ((Op2DImportSymbol)_OpDraw).SetSymbol(_CreatedEntity as R2DImportedSymbol);
                _OpDraw.ObjectCreated += Cmd2DCommand_ObjectCreated;
                _OpDraw.OperatorBreak += Cmd2DCommand_KillMe;
                // Returning here keeps the command alive while the operator waits for placement.
                // The Break at the end runs only when the import did not succeed.
                return;
            }
            else if (((Cmd2DImportSymbolWorker)command).OperationResult == ExchangeResult.Error)
            {
                Log.Error("Cmd2DImportSymbol - Import failed {0}", new object[1] { fileNameWithoutExt });
                MsgBoxWithLog.ShowError(Singleton<LRS>.Instance["Commands", "ioImportFailed", "ioImportFailed"].FormatMe(fileNameWithoutExt), Logger.FileName);
            }
            Break();
        }

        public override object Clone()
        {
            return new Cmd2DImportSymbol(_graphicsControl, _parentNode);
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> list = new List<ActionControlBase>();
            if (_showacts)
            {
                AddPolarActions(list, _actlblx, _acttxtx, _actlbly, _acttxty, _actbtnok);
            }

            return list;
        }

        protected override void SetUpActions()
        {
            CreatePolarActions(ref _actlblx, ref _acttxtx, ref _actlbly, ref _acttxty, _xval, _yval);
            CreateConfirmButton(ref _actbtnok);
            base.SetUpActions();
        }

        protected override string GetLrsKeyForDesc(int stage)
        {
            return "csdSymbol1";
        }

        protected override void ActTxtX_Execute(object sender, EventArgs e)
        {
            TryConvertToDistance(_acttxtx);
        }

        protected override void ActTxtY_Execute(object sender, EventArgs e)
        {
            TryConvertToDistance(_acttxty);
        }

        protected override void ActOK_Execute(object sender, EventArgs e)
        {
            // The symbol moves only when an operator exists and both fields convert. Otherwise the
            // input is ignored.
            if (_OpDraw != null && ConvertFromPolar(_acttxtx, _acttxty, ref _xval, ref _yval))
            {
                ((Op2DImportSymbol)_OpDraw).SetPosition(_EnterPoint);
            }
        }

        private void ProgressRedraw(object sender, float value)
        {
            _graphicsControl.Render();
        }
    }
}
