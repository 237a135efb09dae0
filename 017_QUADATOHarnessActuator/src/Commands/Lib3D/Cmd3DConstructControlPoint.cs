using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.Lib3D.Construction;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    /// <summary>
    /// Command to create new control point for <see cref="R3DLeadingPath"/>
    /// </summary>
    public class Cmd3DConstructControlPoint : BaseActionCmd3D
    {
        private R3DLeadingPath _leadp;
        private Int32 _index;
        private Op3DConstructControlPoint _op;
        private IRenderable _point;

        /// <summary>
        /// Initializes a new instance of the <see cref="Cmd3DConstructControlPoint"/> class.
        /// </summary>
        /// <param name="graphicsControl"></param>
        /// <param name="parent">Renderable property of <see cref="R3DLeadingPath"/> type which receives newly created control point.</param>
        /// <param name="helperType">Type of helper</param>
        /// <param name="runtimeEnvironment">The current runtime environment</param>
        public Cmd3DConstructControlPoint(IGraphicsControl graphicsControl,
                                          IRenderable parent,
                                          Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes helperType,
                                          Core.CmdRunEnv runtimeEnvironment)
            : base(graphicsControl, parent, runtimeEnvironment, helperType)
        {
            _hideHelpers = true;
            _op = new Op3DConstructControlPoint(_graphicsControl, _parentNode, HelperType);
            // Subscribes through the Operator property, which returns the same instance as _op.
            Operator.ObjectCreated += _opConstruct_ObjectCreated;
            // The operator is built here but stays inactive until Execute attaches it, so
            // constructing or cloning the command has no effect on the view.
            _op.Detach(); // operator will not be activated after commad execution
        }

        public override Operators.Lib3D.Base3DConstructWithHelpers Operator
        {
            get => _op;
            // A value that is not an Op3DConstructControlPoint leaves _op null.
            set => _op = value as Op3DConstructControlPoint;
        }

        /// <summary>
        /// Method called by Commad's framework to execute the command. It should contain code of command execution
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            _op.Attach();
        }

        /// <summary>
        /// Creates clone of command
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new Cmd3DConstructControlPoint(_graphicsControl, _parentNode, HelperType, RuntimeEnvironment);
        }

        /// <summary>
        /// Method called by Commad's framework to undo the command. It should contain code of command undo
        /// </summary>
        public override void Undo()
        {
            // Nothing was created if the operator never raised ObjectCreated, so there is nothing
            // to remove or restore.
            if (_leadp == null)
                return;
            
            base.Undo();
            // Remove the point from the path's control-point list before detaching it from the
            // parent node, so the path never refers to a point that is gone from the scene.
            _leadp.OnCPDelete(_point.ID);
            _parentNode.Remove(_point);
            _graphicsControl.Render();
        }

        /// <summary>
        /// Method called by Commad's framework to redo the command. It should contain code of command redo
        /// </summary>
        public override void Redo()
        {
            if (_leadp == null)
                return;
            base.Redo();

            // A point already reattached elsewhere is not added twice; only a detached point goes
            // back under the parent node.
            if (_point.Parent == null)
                _parentNode.Add(_point);
            // Reinserts at the index recorded when the point was first created, so undo followed
            // by redo restores the same position in the path.
            _leadp.InsertControlPoint(_index, _point.ID, 0, true);
            _graphicsControl.Render();
        }

        protected virtual void HandleOperator(R3DNonOrientedControlPointLib controlPoint, R3DLeadingPath polycylinder, Int32 index)
        {
            _leadp = polycylinder;
            _index = index;
            _point = controlPoint;
            // The first insertion reuses Redo, so creation and redo follow one code path.
            Redo();
        }

        protected override string GetLrsKeyForDesc(Int32 stage)
        {
            return "csdInsertCP";
        }

        private void _opConstruct_ObjectCreated(Object sender, OpCreateEventArgs<IRenderable> e)
        {
            // Path and index are read from the operator before it finishes, while they still
            // describe this insertion.
            HandleOperator(e.CreatedObject as R3DNonOrientedControlPointLib, _op.Polycylinder, _op.PointIndex);
            _op.Finish();

            // The operator is finished first, then the command, so the command completes only
            // after creation has been handled once.
            Finish();
        }
    }

    public class Cmd3DConstructClipPoint : Cmd3DConstructSphere
    {
        public Cmd3DConstructClipPoint(IGraphicsControl graphicsControl,
                                       IRenderable parent,
                                       Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes helperType)
            : base(graphicsControl, parent, helperType)
        {
        }

        protected override void CreateOp()
        {
            _opConstruct = new Op3DConstructSupport(_graphicsControl, _parentNode, HelperType);
        }

        public override object Clone()
        {
            return new Cmd3DConstructClipPoint(_graphicsControl, _parentNode, HelperType);
        }

        protected override string LrsKeyBase
        {
            get { return "csdSupport"; }
        }

        protected override void CmdConstruct_ObjectCreated(Object sender, OpCreateEventArgs<IRenderable> e)
        {
            var clip = e.CreatedObject as R3DLeadingClip;
            // Maximum diameter is derived from the radius: a radius of 5 gives 10, stored in the
            // current length units.
            clip.MaxDiameter_VH = new ValueHolder(clip.Radius_VH.NumVal * 2, Settings.GetUnits().Length);
            // The diameter is set before the base handler runs, so the base sees a fully sized
            // clip.
            base.CmdConstruct_ObjectCreated(sender, e);
        }
    }
}
