/*
 * Scales the selected 2D renderables around a fixed origin, driven by mouse drags or by the
 * Up/Down keys through the base transform flow. BeginTransform takes the origin from the
 * manipulator, and DoTransform turns each pointer step into a factor and applies it. EndTransform
 * then clears the origin so the next transform picks it again. ValidAction blocks the operation
 * when any selected item disables scaling.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
    public class Op2DScale : Op2DBaseTransform
    {
        /// <summary>
        /// Scaling centre; Invalid means not chosen yet, in which case DoTransform computes it once
        /// from the selection.
        /// </summary>
        private Point3 _origin = Point3.Invalid;

        public Op2DScale(IGraphicsControl view, Predicate<IRenderable> filterRndrs, IPropertyReflectionEditor propEditor)
            : base(view, filterRndrs, propEditor) {}

        /// <summary>
        /// Outside a drag, this resets the tracked points and sets the manipulator options to three
        /// corner handles. Up returns a step of 4 pixels, converted to world units, on X and Y, and
        /// Down returns the same step negated; other keys, or no manipulator, give Vector3.Invalid.
        /// </summary>
        protected override Vector3 PrepareTransformation(Keys manOpt)
        {
            if (_manipulator != null)
            {
                if (!_transforming)
                {
                    _ptFirst = _ptLast = _ptNew = Point3.Zero;
                    _manOptions = Manipulator2DOptions.SCALE_LEFT_TOP |
                                Manipulator2DOptions.SCALE_LEFT_BOTTOM |
                                Manipulator2DOptions.SCALE_RIGHT_BOTTOM;
                }

                float d = PixelsToDistance(4);

                switch (manOpt)
                {
                    case Keys.Up:
                        return new Vector3(d, d, 0);

                    case Keys.Down:
                        return new Vector3(-d, -d, 0);
                }
            }

            return Vector3.Invalid;
        }

        protected override void BeginTransform()
        {
            base.BeginTransform();

            if (_manipulator != null)
            {
                ShowCurrentManipulator(true);
                _origin = _manipulator.Origin;
            }
        }

        /// <summary>
        /// Each call scales relative to the previous pointer position (_ptLast), not the drag
        /// start, so the factors compound over a drag.
        /// </summary>
        protected override void DoTransform(Point3 worldLoc)
        {
            var transSelected = new List<BaseTransform2DVHSyncRenderable>();

            bool valid = true;

            _ptNew = worldLoc;

            if (_ptLast.IsValid() && _ptNew.IsValid())
            {
                var scale = new Vector3(1f, 1f, 1f);
                // World distance moved since the last mouse event; if it is zero, the factor
                // below is 0 and the scale stays 1.
                var normDist = (_ptNew - _ptLast).ToVector3().Length;

                if (_selRndrs.Count > 0)
                {
                    var wd = _selRndrs[0];

                    // Window-space length of the same step, measured against the first selected
                    // renderable; normFactor is therefore window units per world unit.
                    var normDistW = new Vector3(GraphicsLibrary.Instance.WorldToWindow(wd, _ptLast),
                                                GraphicsLibrary.Instance.WorldToWindow(wd, _ptNew));

                    float normFactor = normDist > 0 ? normDistW.Length/normDist : 0f;

                    switch (_manOptions)
                    {
                            //error condition
                        case 0:
                            valid = false;
                            break;

                        case Manipulator2DOptions.ALL_MASK:
                            int sign = _ptNew.X > _ptLast.X ? 1 : -1;
                            // normDist*normFactor equals the window distance, so a step of 3
                            // window units to the right gives 1 + 3 = 4 and one to the left gives
                            // 1 - 3 = -2; the scalar is cast to a Vector3.
                            scale = (Vector3) (1 + sign*normDist*normFactor);
                            break;
                    }
                }

                // When the options are 0, nothing is scaled and the base is not called, but
                // _ptLast still advances.
                if (valid)
                {
                    if (!_origin.IsValid())
                    {
                        _origin = ComputeOrigin(new List<IRenderable>(_selRndrs));
                    }

                    // The foreach casts each entry, so every selected item must be a
                    // BaseTransform2DVHSyncRenderable; _transformed is set only if at least one
                    // node was scaled.
                    foreach (BaseTransform2DVHSyncRenderable node in _selRndrs)
                    {
                        if (node != null)
                        {
                            node.ScaleBy(scale, _origin);
                            transSelected.Add(node);

                            base._transformed = valid;
                        }
                    }

                    base.DoTransform(worldLoc);
                }

                _ptLast = _ptNew;
            }
        }

        protected override void EndTransform()
        {
            base.EndTransform();

            // Forgets the origin so the next BeginTransform takes it from the manipulator again.
            _origin = Point3.Invalid;
        }

        /// <summary>
        /// An empty selection passes, while a single item with Scale among its DisabledActions
        /// blocks the whole action.
        /// </summary>
        protected override bool ValidAction()
        {
            foreach (var node in _selRndrs)
            {
                if (((BaseTransform2DVHSyncRenderable) node).DisabledActions.HasFlag(RenderableActionType.Scale))
                {
                    return false;
                }
            }
            return true;
        }

        protected override void OnSettingsChanged(object sender, EPEventArg e)
        {
            if (_manipulator != null)
            {
                // Swaps in the view's scale manipulator, which requires the view to be an
                // IGraphicsControl2D.
                CurrentManipulator = ((IGraphicsControl2D) _View).Scale2DManipulator;
            }
        }
    }
}
