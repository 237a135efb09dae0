/*
 * Moves selected 2D objects one step back in the drawing order. Execute and Redo apply the move,
 * each inside one batch edit followed by a single render. Undo puts every moved object back
 * between its recorded neighbours.
 */
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using System.Collections.Generic;


namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    public class Cmd2DSendBackward : Cmd2DBaseZOrder
    {
        public Cmd2DSendBackward(IGraphicsControl GraphicsControl, IEnumerable<IRenderable> ZOrderObjects)
            : base(GraphicsControl, ZOrderObjects)
        {
            _UndoName = "ZOrder - SendToBackward";
        }

        public override void Execute()
        {
            base.Execute();
            SendBackward();
            base.Finish();
        }


        /// <summary>
        /// Undo puts each object back between its recorded neighbours, as the other z-order
        /// commands do; an object that was already backmost did not move and stays.
        /// </summary>
        public override void Undo()
        {
            if (_ZOrderObjects != null)
            {
                ((IBatchEditable)_graphicsControl.Scene).BeginEdit();

                // Each element must be a ZOrderItem; the foreach cast throws for any other type.
                foreach (ZOrderItem obj in _ZOrderObjects)
                {
                    if (obj.Previous != null)
                    {
                        ((IGraphicsControl2D)_graphicsControl).ZOrderMng.InsertBetween(obj);
                    }
                }

                ((IBatchEditable)_graphicsControl.Scene).EndEdit();
                _graphicsControl.Render();
            }
        }

        public override void Redo()
        {
            SendBackward();
        }


        private void SendBackward()
        {
            if (_ZOrderObjects != null)
            {
                ((IBatchEditable)_graphicsControl.Scene).BeginEdit();

                // Every object is moved inside one batch edit, and the scene renders once
                // afterwards.
                foreach (ZOrderItem obj in _ZOrderObjects)
                {
                    ((IGraphicsControl2D)_graphicsControl).ZOrderMng.SendBackward(obj);
                }

                ((IBatchEditable)_graphicsControl.Scene).EndEdit();
                _graphicsControl.Render();
            }
        }
    }
}
