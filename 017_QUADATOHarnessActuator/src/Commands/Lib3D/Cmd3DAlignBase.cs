/*
 * Runs an interactive align step on a 3D scene node and makes the result undoable. Execute hooks
 * three events on the align operator. The selection filter admits only objects that can be both
 * translated and rotated. The selection handler saves the node's current transform and moves the
 * command to stage 1. The finish handler takes the operator's new rotation and translation,
 * applies them through Redo and finishes the command.
 */
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public abstract class Cmd3DAlignBase: Base3DConstructCommand
    {
        /// <summary>
        /// Set when an object is selected. Until then it is null, so Undo and Redo do nothing.
        /// </summary>
        SceneNode _node;
        MathLib.Vector3 _transBefore, _transAfter;
        MathLib.Vector3 _rotBefore, _rotAfter;
        MathLib.Vector3 _scaleBefore, _scaleAfter;

        protected Cmd3DAlignBase(IGraphicsControl graphicsControl, Base3DConstructWithHelpers.HelperTypes helper) :
                   base(graphicsControl, graphicsControl.Scene, helper, true)
        {


        }

        /// <summary>
        /// Execute dereferences this right after base.Execute, so the base must already hold an
        /// Op3DAlignBase operator.
        /// </summary>
        protected Op3DAlignBase OperatorAlign => _opConstruct as Op3DAlignBase;

        public override void Execute()
        {
            base.Execute();
            OperatorAlign.ObjectSelecting += new OpObjectSelectingEventHandler(Op_ObjectSelecting);
            OperatorAlign.ObjectCreated += new OpCreateObjectEventHandler(Op_ObjectSelected);
            OperatorAlign.StageFinished += Op_Finished;
        }
        public override void Undo()
        {
            SetTransform(_node, _transBefore, _rotBefore, _scaleBefore);
            _graphicsControl.Render();
        }
        public override void Redo()
        {
            SetTransform(_node, _transAfter, _rotAfter, _scaleAfter);
            _graphicsControl.Render();
        }

        /// <summary>
        /// Clears the operator's created object before the base cancels the command.
        /// </summary>
        public override void Break()
        {
            if (_opConstruct != null)
            {
                _opConstruct.CreatedObject = null;
            }
            base.Break();
        }


        private bool Op_ObjectSelecting(object sender, IRenderable obj)
        {
            return (obj != null && obj.TranslateEnabled && obj.RotateEnabled);

        }
        private void Op_ObjectSelected(object sender, OpCreateEventArgs<IRenderable> e)
        {

            // Expects the selected renderable to be a BaseTransformRenderable_New. Its node's
            // current transform becomes the Undo state.
            BaseTransformRenderable_New rend = e.CreatedObject as BaseTransformRenderable_New;
            _node = rend.Node;
            _scaleBefore = _node.Scale;
            _transBefore = _node.Translation;
            _rotBefore = _node.Orientation;

            Stage = 1;
        }
        private void Op_Finished(object sender, OpStageEventArgs e)
        {
            _rotAfter = OperatorAlign.RotationNew;
            _transAfter = OperatorAlign.TranslationNew;
            // Aligning changes only position and rotation, so the scale is carried over unchanged.
            _scaleAfter = _scaleBefore;

            Redo();
            Finish();
        }

        void SetTransform(SceneNode n, MathLib.Vector3 translation, MathLib.Vector3 rotation, MathLib.Vector3 scale)
        {
            // Returns without changes when there is no node, when any vector is invalid, or when
            // every scale component is near zero.
            if (n == null || !translation.IsValid() || !rotation.IsValid() || !scale.IsValid() || scale.AllCloseToZero())
                return;

            n.SetMatrix(translation, rotation, scale);
        }
    }
}
