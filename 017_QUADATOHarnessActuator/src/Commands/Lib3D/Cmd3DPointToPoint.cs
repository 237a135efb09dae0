/*
 * A 3D library command moves a chosen object by the translation its point-to-point operator
 * reports, with undo and redo. Execute builds a fresh operator and subscribes to its selection
 * filter and stage events. Once the stage reaches 2, the handler stores the object and translation
 * and applies them through Redo before finishing.
 */
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public class Cmd3DPointToPoint : BaseActionCmd3D
    {
        private IRenderable _object;
        private Matrix4 _transform;
        private Op3DPointToPoint _op;

        public Cmd3DPointToPoint(IGraphicsControl graphicsControl) :
            base(graphicsControl, graphicsControl.Scene, CmdRunEnv.Library3D, Base3DConstructWithHelpers.HelperTypes.KeyPoint)
        {
            _hideHelpers = true;
            UndoName = "Cmd3DPointToPoint";
        }

        public override Operators.Lib3D.Base3DConstructWithHelpers Operator
        {
            get { return _op; }
            // The cast yields null when the value is not an Op3DPointToPoint.
            set { _op = value as Op3DPointToPoint; }
        }

        public override void Execute()
        {
            base.Execute();
            _op = new Op3DPointToPoint(_graphicsControl);
            _op.ObjectSelecting += Op_ObjectSelecting;
            _op.StageFinished += Op_Finished;
        }

        public override object Clone()
        {
            // The clone carries no captured object or transform.
            return new Cmd3DPointToPoint(_graphicsControl);
        }

        public override void Undo()
        {
            base.Undo();
            // Before stage 2 nothing is captured, so Undo only re-renders.
            if (_object != null && _transform.IsValid())
            {
                _object.TransformBy(_transform.Inverse());
            }
            _graphicsControl.Render();
        }

        public override void Redo()
        {
            base.Redo();
            if (_object != null && _transform.IsValid())
            {
                _object.TransformBy(_transform);
            }
            _graphicsControl.Render();
        }

        protected override string LrsKeyBase
        {
            get { return "csdKpt2Ktp"; }
        }

        private bool Op_ObjectSelecting(object sender, IRenderable obj)
        {
            // Only non-null objects that allow translation can be picked.
            return null != obj && obj.TranslateEnabled;
        }

        private void Op_Finished(object sender, OpStageEventArgs e)
        {
            Stage = e.StageID;
            // Earlier stages only record progress.
            if (e.StageID < 2)
            {
                return;
            }
            _object = _op.Object;
            _transform = _op.Translation;

            // Reusing Redo makes the first move identical to later redos.
            Redo();

            Finish();
        }
    }
}
