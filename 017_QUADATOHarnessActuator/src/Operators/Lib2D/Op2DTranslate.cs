/*
 * Moves the filtered selection in the 2D view, from mouse drags or from arrow keys routed through
 * the base class's PerformTransformation. Each arrow press becomes a fixed step of 4 screen pixels
 * converted to world units, so the step looks the same at any zoom. DoTransform takes the vector
 * between the last and the new point, drops an axis when the options restrict it, applies it to
 * every selected renderable and moves the manipulator along before advancing _ptLast, so movement
 * builds up in increments. A single renderable with Translate disabled makes the whole selection
 * invalid for this operator.
 */
using System;
using System.Linq;

using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
    /// <summary>
    /// A simple translate transform operator. Has no Undo/Redo/DataModel stuff.
    /// </summary>
    public class Op2DTranslate : Op2DBaseTransform
    {
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="view">The view to be connected to</param>
        /// <param name="filterRndrs"></param>
        /// <param name="propEditor"></param>
        public Op2DTranslate(IGraphicsControl view, System.Predicate<IRenderable> filterRndrs, IPropertyReflectionEditor propEditor)
            : base(view, filterRndrs, propEditor)
        {
        }

        /// <summary>
        /// Prepares the transformation based on the number of steps of the camera zoom level
        /// </summary>
        /// <param name="manOpt"></param>
        /// <returns></returns>
        protected override Vector3 PrepareTransformation(System.Windows.Forms.Keys manOpt)
        {
            // Keyboard moves started outside a drag go in both axes; during a drag the options
            // chosen at mouse-down remain.
            if (!_transforming)
                _manOptions = Manipulator2DOptions.TranslateAll;
            // World length of 4 screen pixels; it is 0 when nothing is selected.
            var distance = PixelsToDistance(4);

            // Up is positive Y and Left negative X; any other key gives Invalid, which
            // PerformTransformation ignores.
            switch (manOpt)
            {
                case System.Windows.Forms.Keys.Up:
                    return new Vector3(0, distance, 0);
                case System.Windows.Forms.Keys.Down:
                    return new Vector3(0, -distance, 0);
                case System.Windows.Forms.Keys.Left:
                    return new Vector3(-distance, 0, 0);
                case System.Windows.Forms.Keys.Right:
                    return new Vector3(distance, 0, 0);
            }

            return Vector3.Invalid;
        }

        protected override void BeginTransform()
        {
            base.BeginTransform();

            // Places the manipulator at the current selection origin before any movement.
            ShowCurrentManipulator(true);

            //No Option? then make translateall
            if (_manOptions == Manipulator2DOptions.None)
                _manOptions = Manipulator2DOptions.TranslateAll;
        }

        /// <summary>
        /// Determine the transform based on the mouse position and the options
        /// </summary>
        /// <param name="worldLoc"></param>
        protected override void DoTransform(Point3 worldLoc)
        {
            //Keep a reference to those renderables that can be transformed.
            var transHVyncRndrs = new System.Collections.Generic.List<BaseTransform2DVHSyncRenderable>();

            _ptNew = worldLoc;
            //prepared the translation vector.
            if (_ptLast.IsValid() && _ptNew.IsValid())
            {
                // Drag vector between the last and the new point; e.g. (3,7) becomes (3,0) under
                // TranslateX and (0,7) under TranslateY, while TranslateAll or any other option
                // keeps both parts.
                var opVector = new Vector3(_ptLast, _ptNew);
                switch (_manOptions)
                {
                    case Manipulator2DOptions.TranslateX:
                        opVector.Y = 0;
                        break;
                    case Manipulator2DOptions.TranslateY:
                        opVector.X = 0;
                        break;
                    case Manipulator2DOptions.TranslateAll:
                        break;
                }


                // The type test lets the per-item cast in the foreach succeed and also skips null
                // entries.
                foreach (BaseTransform2DVHSyncRenderable rndr in _selRndrs.Where(r => r is BaseTransform2DVHSyncRenderable))
                {
                    if (rndr != null)
                    {
                        rndr.TranslateBy(opVector);
                        transHVyncRndrs.Add(rndr);
                        _transformed = true;
                    }
                }

                // Raises ObjectTransforming after the move, then shows the manipulator at the new
                // origin without rendering, since the caller renders.
                base.DoTransform(worldLoc);
                ShowCurrentManipulator(false);//update the manipulator..
                // Advancing _ptLast means each call moves only by the latest increment.
                _ptLast = _ptNew;
            }
        }

        protected override void EndTransform()
        {
            // Base fills the undo list and raises ObjectTransformed only if something moved.
            base.EndTransform();
        }

        protected override bool ValidAction()
        {
            foreach (BaseTransform2DLayerRenderable br in _selRndrs)
            {
                // Bitmask test: one renderable with Translate disabled blocks the whole selection;
                // an empty selection is valid.
                if ((br.DisabledActions & RenderableActionType.Translate) == RenderableActionType.Translate) { return false; }
            }

            return true;
        }

        protected override void OnSettingsChanged(object sender, EPEventArg e)
        {
            // Swaps in the view's translate manipulator only when one is already set; the property
            // setter shows it.
            if (_manipulator != null)
                CurrentManipulator = ((IGraphicsControl2D)_View).Translate2DManipulator;
        }
    }
}
