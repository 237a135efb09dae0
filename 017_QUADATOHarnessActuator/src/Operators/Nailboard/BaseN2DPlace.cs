using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    /// <summary>
    /// Base Operation for create segment control point
    /// </summary>
    public abstract class BaseN2DPlace : BaseN2DDrawWithHelpers
    {
        /// <summary>
        /// current process stage
        /// </summary>
        protected int _Stage;

        public BaseN2DPlace(Flex2DDrawing drawing, IRenderable parentNode) : 
                base(drawing, parentNode)
        {
        }

        /// <summary>
        /// set vh symbol to insert point and render, and move vh symbol at current position
        /// </summary>
        /// <param name="placedDrawing"> symbol drawing</param>
        public void SetSymbol(BaseTransform2DVHSyncRenderable placedDrawing)
        {
            _CreatedObject = placedDrawing;
            _CreatedObject.TreeNodeVisible = true;

            // The symbol is placed at the current cursor position right away, with no wait for a
            // mouse move.
            Point pt = _ViewC.PointToClient(Control.MousePosition);
            Point3 loc = new Point3(pt.X, pt.Y, 0.0f);
            Point3 ws = GraphicsLibrary.Instance.PixelToWorld(_ParentNode, loc);

            // Occurrence content is updated before the first placement so the decorations see
            // current data.
            UpdateOccContent();

            InnerStep(ws);
        }

        public void SetPosition(Point3 symbolPosition)
        {
            NextStep(symbolPosition);
        }

        /// <summary>
        /// move symbol at position
        /// </summary>
        /// <param name="lp">position</param>
        /// <remarks>drawing not modified</remarks>
        protected virtual void InnerStep(Point3 lp)
        {
            // Symbols that do not support transforms are not moved, decorated or redrawn.
            if (_CreatedObject is ITransformRenderable transform)
            {
                transform.Translation = lp.ToVector3();

                UpdateDecorations();

                _View.Render();
            }
        }

        /// <summary>
        /// update drawing
        /// </summary>
        protected void UpdateOccContent()
        {
            IDecorableOccurrence occ = GetDecorableOcc();
            if (occ == null)
            {
                return;
            }

            occ.UpdateContent(true);
        }

        /// <summary>
        /// update decoration for drawing
        /// </summary>
        protected void UpdateDecorations()
        {
            IDecorableOccurrenceExtension.OnShapePositionChanged(GetDecorableOcc());
        }

        /// <summary>
        /// create new segment control point
        /// </summary>
        /// <param name="lp">position</param>
        abstract protected void NextStep(Point3 lp);

        private IDecorableOccurrence GetDecorableOcc()
        {
            // Because & binds tighter than ||, this returns null when both drawings are null or
            // when no object has been created yet.
            if (_Nailboard == null &
                Drawing == null ||
                _CreatedObject == null)
            {
                return null;
            }

            // The nailboard lookup takes precedence over the general drawing when both are set.
            if (_Nailboard != null)
            {
                return _Nailboard.GetOccurrenceByRndr(_CreatedObject) as IDecorableOccurrence;
            }

            return Drawing.GetOccurrenceByRndr(_CreatedObject) as IDecorableOccurrence;
        }

        /// <summary>
        /// stop actions
        /// </summary>
        public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
        {
            return EventResult.NOT_HANDLED;
        }
    }
}
