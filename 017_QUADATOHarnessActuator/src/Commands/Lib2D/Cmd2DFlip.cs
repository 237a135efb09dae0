/*
 * Mirrors the selected 2D objects vertically or horizontally, each about the center of its own
 * bounding box. Execute first kills other running and suspended commands. It then records each
 * selected BaseTransform2DVHSyncRenderable with its bounding-box center, flips, runs the optional
 * _multiCmd, renders and finishes. Finish and Break both wake the suspended commands again. Undo
 * and Redo call Flip(false) about the same stored centers, so the change is reversed or reapplied.
 * _multiCmd is undone before the flip and redone after it, the reverse of each other's order. The
 * two subclasses differ only in the FlipMethod they pass.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    public abstract class Cmd2DFlips : BasePointCommand
    {
        /// <summary>
        /// Key is the object to flip and value is its bounding-box center, captured once in
        /// StoreFlipObjects. Undo and redo therefore pass the same pivot as Execute.
        /// </summary>
        protected Dictionary<BaseTransform2DLayerRenderable, Point3> _flipObjects;
        /// <summary>
        /// Optional extra command run after the flip and undone before it. This class never assigns
        /// it.
        /// </summary>
        protected BaseMultiCmdHandlerCmd _multiCmd;
        protected abstract void Flip(bool exeFlip);

        public Cmd2DFlips(IGraphicsControl graphicsControl)
            : base(graphicsControl, null)
        {
            _repeatable = true;
            RequiresWaitCursor = true;
        }

        #region Overrides
        public override void Dispose()
        {
            // _flipObjects is only made by StoreFlipObjects; before that there is nothing to clear.
            _flipObjects?.Clear();
            _flipObjects = null;
            _multiCmd = null;
            base.Dispose();
        }

        public override void Execute()
        {
            // Runs before base.Execute so that no other command is active while the selection is
            // read and changed.
            _invoker.KillAllRunningAndSuspendedCommands(this);
            base.Execute();

            StoreFlipObjects();
            Flip(true);
            if (_multiCmd != null)
                _multiCmd.Execute();

            _graphicsControl.Render();
            Finish();
        }

        public override void Finish()
        {
            base.Finish();
            // The suspended commands are woken after the base finish. Break wakes them before the
            // base break.
            this._invoker.AwakeSuspendCommands(this);
        }

        public override void Break()
        {
            this._invoker.AwakeSuspendCommands(this);
            base.Break();
        }

        public override void Undo()
        {
            if (_multiCmd != null)
                _multiCmd.Undo();

            Flip(false);
            _graphicsControl.Render();
        }

        public override void Redo()
        {
            // Redo uses the same call as Undo and relies on the stored centers to reapply the
            // flip.
            Flip(false);
            if (_multiCmd != null)
                _multiCmd.Redo();

            _graphicsControl.Render();
        }

        #endregion

        protected virtual void StoreFlipObjects()
        {
            var res = new List<BaseTransform2DVHSyncRenderable>();

            foreach (IRenderable renderable in _graphicsControl.SelectSet)
            {
                // Only objects of this type are collected from the selection. Other selected items
                // are ignored.
                if (renderable is BaseTransform2DVHSyncRenderable)
                    res.Add((BaseTransform2DVHSyncRenderable)renderable);
            }
            FillFlipRenderables(res);
        }

        protected void FillFlipRenderables(IEnumerable<BaseTransform2DLayerRenderable> flipRndrs)
        {
            // A new dictionary on each call, so a repeated Execute works on the current selection
            // only.
            _flipObjects = new Dictionary<BaseTransform2DLayerRenderable, Point3>();

            foreach (var item in flipRndrs)
            {
                // Nulls and duplicates are skipped. Duplicates would otherwise make Add throw.
                if (item != null && !_flipObjects.ContainsKey(item))
                {
                    _flipObjects.Add(item, item.BoundingBox.Center);
                }
            }
        }
    }

    public class Cmd2DFlipVertical : Cmd2DFlips
	{
        public Cmd2DFlipVertical(IGraphicsControl graphControl)
            : base(graphControl)
        {
            _UndoName = "Flip Vertical";
        }

		protected override void Flip(bool exeFlip)
		{
			foreach (var item in _flipObjects)
			{
                // Only keys of this type are flipped. exeFlip does not change the direction of the
                // flip.
                if (item.Key is BaseTransform2DVHSyncRenderable)
				    ((BaseTransform2DVHSyncRenderable)item.Key).FlipPoints(FlipMethod.Vertical, item.Value);
			}
		}

        #region Overrides

        public override object Clone()
        {
            return new Cmd2DFlipVertical(_graphicsControl);
        }

        #endregion
	}

    public class Cmd2DFlipHorizontal : Cmd2DFlips
	{
        public Cmd2DFlipHorizontal(IGraphicsControl graphControl)
            : base(graphControl)
        {
            _UndoName = "Flip Horizontal";
        }

		protected override void Flip(bool exeFlip)
		{
			foreach (var item in _flipObjects)
			{
                if (item.Key is BaseTransform2DVHSyncRenderable)
				    ((BaseTransform2DVHSyncRenderable)item.Key).FlipPoints(FlipMethod.Horizontal, item.Value);
			}

			// This subclass also renders inside Flip, in addition to the renders made by Execute,
			// Undo and Redo.
			_graphicsControl.Render();
		}

		#region Overrides

		public override object Clone()
		{
			return new Cmd2DFlipHorizontal(_graphicsControl);
		}
		#endregion
	}
}
