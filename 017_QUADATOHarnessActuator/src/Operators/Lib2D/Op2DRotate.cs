/*
 * Rotates the filtered selection about the manipulator origin, driven either by mouse drags or by
 * Left/Right arrow keys through the base class's PerformTransformation. A key press is turned into
 * a target point on a circle of 32 screen pixels around the origin, stepped 5 degrees per press,
 * so keys and mouse both reach DoTransform as a world point. Each DoTransform call rotates by the
 * angle between the previous and the new point as seen from the origin, then advances _ptLast, so
 * the rotation builds up in increments. The manipulator is cast to R2DRotateManipulator: its
 * clocks are reset when a transform begins and ends, and set after each step.
 */
using System;

using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
    /// <summary>
    /// A simple Rotate transform operator. Has no Undo/Redo/DataModel stuff.
    /// </summary>
    public class Op2DRotate : Op2DBaseTransform
    {
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="view"></param>
        /// <param name="filterRndrs"></param>
        /// <param name="propEditor"></param>
        public Op2DRotate(IGraphicsControl view, System.Predicate<IRenderable> filterRndrs, IPropertyReflectionEditor propEditor)
            : base(view, filterRndrs, propEditor)
        {
        }

        /// <summary>
        /// Prepares the rotation
        /// </summary>
        /// <param name="manOpt"></param>
        /// <returns></returns>
        protected override Vector3 PrepareTransformation(System.Windows.Forms.Keys manOpt)
        {
            if (_manipulator != null)
            {
                // World length of 32 screen pixels, used as the radius of the circle the
                // key-driven point travels on; it is 0 when nothing is selected.
                float distance = PixelsToDistance(32);
                float radian = (float)Math.PI / 36; //rotate every 5 degree..

                // Only on the first key press of a transform: the point starts on the circle to
                // the right of the origin, and SelectionSet makes DoTransform actually rotate.
                if (!_transforming)
                {
                    _ptFirst = _ptLast = _ptNew = _manipulator.Origin + new Point3(distance, 0, 0);
                    _manOptions = Manipulator2DOptions.SelectionSet;
                }

                // Angle of the current point; Left adds and Right subtracts 5 degrees, and other
                // keys leave it unchanged. E.g. on a first Left press the angle goes from 0 to
                // PI/36, and the returned delta takes _ptLast to the point at that angle and
                // radius, which PerformTransformation passes to DoTransform as _ptLast plus the
                // delta.
                float angle = Math2D.GetAngleFromXAxis(_manipulator.Origin, _ptLast);
                switch (manOpt)
                {
                    case System.Windows.Forms.Keys.Left:
                        angle += radian;
                        break;
                    case System.Windows.Forms.Keys.Right:
                        angle -= radian;
                        break;
                }

                //returns the delta between starting point and target high light point.
                return Math2D.GetRelativePoint(_manipulator.Origin, distance, angle) - _ptLast;
            }

            return Vector3.Invalid;
        }

        protected override void BeginTransform()
        {
            // Base refreshes the selection cache and records undo state first; the clocks then
            // start from the start point.
            base.BeginTransform();

            //Used for measuring the "cumulative rotation" between the two points.
            ((R2DRotateManipulator)_manipulator).ResetClocks(_ptFirst);

            ShowCurrentManipulator(true);
        }

        /// <summary>
        /// do Rotate as per the rotate options
        /// </summary>
        /// <param name="worldLoc"></param>
        protected override void DoTransform(Point3 worldLoc)
        {
            //Keep a reference to those renderables that can be transformed.
            var transHVyncRndrs = new System.Collections.Generic.List<BaseTransform2DVHSyncRenderable>();

            bool doTransform = true;
            _ptNew = worldLoc;
            if (_ptLast.IsValid() && _ptNew.IsValid())
            {
                Vector3 rotation = Vector3.Zero;

                // None leaves the objects untouched; SelectionSet rotates by the angle about Z
                // that turns the origin-to-_ptLast vector onto the origin-to-_ptNew vector; any
                // other option keeps the zero rotation.
                switch (_manOptions)
                {
                    case Manipulator2DOptions.None:
                        doTransform = false;
                        break;
                    case Manipulator2DOptions.SelectionSet:
                        rotation = Matrix4.FromRotation(Vector3.UnitZ, _ptLast - _manipulator.Origin, Vector3.UnitZ, _ptNew - _manipulator.Origin).Rotation;
                        break;
                }

                if (doTransform)
                {
                    // Every selected renderable turns about the same manipulator origin, so a
                    // multi-selection rotates as a group rather than each about its own centre.
                    foreach (BaseTransform2DVHSyncRenderable rndr in _selRndrs)
                    {
                        if (rndr != null)
                        {
                            rndr.RotateBy(rotation, _manipulator.Origin);
                            transHVyncRndrs.Add(rndr);
                            _transformed = doTransform;
                        }
                    }
                    // Raises ObjectTransforming after the renderables have been rotated, so
                    // handlers see the new state.
                    base.DoTransform(worldLoc);
                    ((R2DRotateManipulator)_manipulator).SetClocks(_ptNew);
                }

                // Advancing _ptLast makes the next call rotate only by the new increment; it also
                // advances when the option is None.
                _ptLast = _ptNew;
            }
        }

        protected override void EndTransform()
        {
            // Base records the final undo state and raises ObjectTransformed only if something
            // rotated; the clocks are then reset to the origin.
            base.EndTransform();

            ((R2DRotateManipulator)_manipulator).ResetClocks(_manipulator.Origin);
        }

        protected override bool ValidAction()
        {
            // One renderable with Rotate disabled blocks the whole selection; an empty selection
            // counts as valid.
            foreach (BaseTransform2DLayerRenderable br in _selRndrs)
            {
                if (((BaseTransform2DVHSyncRenderable)br).DisabledActions.HasFlag(RenderableActionType.Rotate)) { return false; }
            }

            return true;
        }

        protected override void OnSettingsChanged(object sender, EPEventArg e)
        {
            // Replaces the manipulator only if one is already set; the property setter shows it at
            // the selection origin.
            if (_manipulator != null)
                CurrentManipulator = ((IGraphicsControl2D)_View).Rotation2DManipulator;
        }
    }
}
