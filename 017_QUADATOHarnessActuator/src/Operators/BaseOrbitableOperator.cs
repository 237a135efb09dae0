/*
 * Drives camera orbiting and mouse-point snapping for a graphics view. BeginOrbit records the
 * starting mouse pixel and world positions and chooses a pivot. The pivot is the centre of the
 * first picked object that is not a centre plane and has no ancestor named "VolumesWYSIWYG".
 * Failing that, it is the combined bounds of the selection, then of the scene's top-level objects,
 * then the origin. Each Orbit call then turns the pixel delta since the previous call into two
 * rotations of the camera about that pivot, so BeginOrbit must run first. ComputeMousePosition is
 * independent: it flattens and grid-snaps mouse points in 2D environments.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Operators
{
    /// <summary>
    /// This class provide the computation of orbit, a common operation in 3D graphics consisting of rotating the camera 
    /// around a point.
    /// 
    /// The orbit point is taken from
    /// - the BoundingSphere of the object under the mouse, if there is one
    /// - otherwise the BoundingSphere of the selected objects
    /// - otherwise the BoundingSphere of the top objects of the scene
    /// </summary>
    public class BaseOrbitableOperator : BaseOperator
    {
        /// <summary>
        /// Radians of rotation per pixel of mouse movement; Orbit applies the same 0.005 factor.
        /// </summary>
        private const float ErgnonomicConstant = 0.005f;
        private Point3 _lastMousePosition = Point3.Zero;
        private Point3 _orbitPoint = Point3.Zero;
        /// <summary>
        /// Sign (+1 or -1) applied to horizontal drags in Orbit; DetermineAzimuthDirection sets it
        /// to -1 when the camera is upside down.
        /// </summary>
        private int _azimuthRotationDirection = 1;
        /// <summary>
        /// World position of the mouse when the orbit began, kept for derived operators.
        /// </summary>
        protected Point3 _ptRealFirst = Point3.Zero;

        public BaseOrbitableOperator(IGraphicsControl view, bool handlemoveAlways, IPropertyReflectionEditor propertyEditor = null) 
            : base(view, handlemoveAlways, propertyEditor)
        {
        }

        protected void BeginOrbit(FMouseEventArgs e)
        {
            _ptRealFirst = e.WorldLoc;
            _lastMousePosition = e.PixelLoc;
            // Centre planes are skipped so the pivot comes from real content behind them rather
            // than from the helper planes.
            IRenderable renderable2 = _View.SelectByMouse(_View.Scene, e.WindowLoc).FirstOrDefault(r => !(r is R3DCenterPlanes) && !(r is CenterPlane));
            if (renderable2 != null && !IsWysiwyg(renderable2))
            {
                Sphere boundingSphere2 = renderable2.BoundingSphere;
                if (boundingSphere2.center.IsValid())
                {
                    _orbitPoint = renderable2.BoundingSphere.center;
                    return;
                }
            }
            // A null SelectedItem skips the selection and falls through to the scene's top-level
            // objects.
            if (_View.SelectSet.SelectedItem != null && CalculateOrbitPoint(_View.SelectSet, onlySceneTopObjects: false, out var orbitPoint))
            {
                _orbitPoint = orbitPoint;
            }
            else if (CalculateOrbitPoint(_View.Scene.ChildrenFlat<IRenderable>(), onlySceneTopObjects: true, out orbitPoint))
            {
                _orbitPoint = orbitPoint;
            }
            else
            {
                // With nothing in the scene that has valid bounds, the orbit pivots around the
                // world origin.
                _orbitPoint = Point3.Zero;
            }
        }

        /// <summary>
        /// Walks from the renderable up through every ancestor, so anything nested under a
        /// "VolumesWYSIWYG" node matches.
        /// </summary>
        private bool IsWysiwyg(IRenderable rnd)
        {
            for (IRenderable renderable = rnd; renderable != null; renderable = renderable.Parent)
            {
                if (renderable.Name != null && renderable.Name.Equals("VolumesWYSIWYG"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes camera roll so the camera's right vector lies level in the XY plane. When
        /// looking straight along Z the cross product is zero, and nothing is changed or refreshed.
        /// </summary>
        private void RepairCameraTilt()
        {
            Camera camera = _View.Camera;
            Vector3 viewDirection = camera.Target - camera.Position;
            viewDirection.Normalize();
            Vector3 horizontalRight = Vector3.Cross(Vector3.UnitZ, viewDirection);
            if (!MathUtils.IsZero(horizontalRight.Length))
            {
                float roll = AngleUtils.CalculateSignedAngle(Vector3.Cross(camera.Up, viewDirection), horizontalRight, -viewDirection);
                // A roll of about 0 or π is left alone. For other values, |roll| below π/2 rolls
                // back to level, for example 0.2 rad gives Roll(-11.46°). Larger values level the
                // camera upside down instead, for example 3.0 gives Roll(+8.1°).
                if (!MathUtils.IsZero(roll) && !MathUtils.IsZero(roll - 3.1415927f))
                {
                    if (Math.Abs(roll) < Math.PI / 2.0)
                    {
                        camera.Roll(-AngleUtils.RadiansToDegrees(roll));
                    }
                    else
                    {
                        camera.Roll(-AngleUtils.RadiansToDegrees(roll - 3.1415927f));
                    }
                }
                camera.Synchronize();
                camera.Update(false, true);
            }
        }

        /// <summary>
        /// Measures the angle between world +Z and the camera up vector around the horizontal axis.
        /// Above 90° means the view is upside down, so horizontal drags are inverted to keep them
        /// feeling consistent.
        /// </summary>
        private void DetermineAzimuthDirection()
        {
            Camera camera = _View.Camera;
            Vector3 viewDirection = camera.Target - camera.Position;
            viewDirection.Normalize();
            Vector3 axis = Vector3.Cross(Vector3.UnitZ, viewDirection);
            double upAngle = Math.Abs(AngleUtils.CalculateSignedAngle(Vector3.UnitZ, camera.Up, -axis));
            if (upAngle > Math.PI / 2.0)
            {
                _azimuthRotationDirection = -1;
            }
            else
            {
                _azimuthRotationDirection = 1;
            }
        }

        /// <summary>
        /// Grows an initially invalid sphere with each counted valid bounding sphere and returns
        /// its centre. When onlySceneTopObjects is set, only direct children of the scene count. It
        /// returns false when nothing was counted or the centre is invalid.
        /// </summary>
        private bool CalculateOrbitPoint(IEnumerable<IRenderable> renderables, bool onlySceneTopObjects, out Point3 orbitPoint)
        {
            orbitPoint = Point3.Zero;
            bool result = false;
            Sphere invalid = Sphere.Invalid;
            foreach (IRenderable renderable in renderables)
            {
                if (renderable != null)
                {
                    bool counted = true;
                    if (onlySceneTopObjects)
                    {
                        counted = renderable?.Parent != null && renderable.Parent.Equals(_View.Scene);
                    }
                    if (counted && renderable.BoundingSphere.IsValid())
                    {
                        invalid.Add(renderable.BoundingSphere);
                        result = true;
                    }
                }
            }
            orbitPoint = invalid.center;
            if (result && orbitPoint.IsValid())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts the pixel delta into angles. A 100-pixel drag to the right gives 0.5 rad about
        /// the camera up vector, negated and multiplied by the azimuth sign. Vertical drag rotates
        /// about the axis perpendicular to up and the view direction.
        /// </summary>
        protected void Orbit(FMouseEventArgs e)
        {
            Point3 point = (e.PixelLoc - _lastMousePosition) * 0.005f;
            // Storing the new position here makes every call rotate only by the movement since the
            // previous call.
            _lastMousePosition = e.PixelLoc;
            Camera camera = _View.Camera;
            Vector3 axis = Vector3.Cross(camera.Up, camera.Target - camera.Position);
            axis.Normalize();
            Quaternion quaternion = Quaternion.CreateFromAxisAngle(camera.Up, (0f - point.X) * _azimuthRotationDirection) * Quaternion.CreateFromAxisAngle(axis, point.Y);
            // Moves the pivot to the origin, rotates, and then moves back. Rotating without the
            // shift would spin the camera about the world origin instead of the pivot.
            camera.Target -= _orbitPoint;
            camera.Position -= _orbitPoint;
            camera.Position = (Point3)Vector3.Transform((Vector3)camera.Position, quaternion);
            camera.Target = (Point3)Vector3.Transform((Vector3)camera.Target, quaternion);
            // Up is rotated with the same quaternion, keeping it consistent with the new view
            // direction.
            camera.Up = Vector3.Transform(camera.Up, quaternion);
            camera.Target += _orbitPoint;
            camera.Position += _orbitPoint;
            camera.Synchronize();
            camera.Update(false, true);
        }

        protected virtual Point3 ComputePoint(FMouseEventArgs E)
        {
            return ComputeMousePosition(E, null, base.View);
        }

        /// <summary>
        /// In Layouter2D, Drawing or Schematic environments, uses ClipLoc when it is valid and
        /// otherwise forces z to 0. It then snaps to the grid if the grid size is valid and
        /// non-zero. Other environments return WorldLoc unchanged.
        /// </summary>
        internal static Point3 ComputeMousePosition(FMouseEventArgs E, FlexBaseOrganizer org = null, IGraphicsControl grControl = null)
        {
            Point3 worldLoc = E.WorldLoc;
            Point3 p = Point3.Invalid;
            CmdRunEnv cmdRunEnv = GuessEnvironment(org, grControl);
            if (cmdRunEnv == CmdRunEnv.Layouter2D || cmdRunEnv == CmdRunEnv.Drawing || cmdRunEnv == CmdRunEnv.Schematic)
            {
                if (E.ClipLoc.IsValid())
                {
                    worldLoc = E.ClipLoc;
                }
                else
                {
                    worldLoc.z = 0f;
                }
                p = GetGridSize(org, grControl);
            }
            if (p.IsValid() && !p.IsZero())
            {
                worldLoc = Math3D.AlignToGrid(worldLoc, p);
            }
            return worldLoc;
        }

        /// <summary>
        /// An organizer's reported environment takes precedence. Without one, the control's
        /// interface type decides, and an unknown control yields LayouterAny, which gets no
        /// snapping.
        /// </summary>
        private static CmdRunEnv GuessEnvironment(FlexBaseOrganizer org = null, IGraphicsControl grControl = null)
        {
            if (org != null)
            {
                return org.GetRuntimeEnvironment();
            }
            if (grControl is IGraphicsControl2D)
            {
                return CmdRunEnv.Layouter2D;
            }
            if (grControl is IGraphicsControl3D)
            {
                return CmdRunEnv.Layouter3D;
            }
            return CmdRunEnv.LayouterAny;
        }

        /// <summary>
        /// A workdesk grid comes first, then a 2D control's global grid. An invalid result makes
        /// ComputeMousePosition skip snapping.
        /// </summary>
        private static Point3 GetGridSize(FlexBaseOrganizer org, IGraphicsControl ctrl)
        {
            if (org is FlexWorkdesk flexWorkdesk)
            {
                return flexWorkdesk.GetGridSize();
            }
            if (ctrl is IGraphicsControl2D graphicsControl2D && graphicsControl2D.GlobalGrid != null)
            {
                return (Point3)graphicsControl2D.GlobalGrid.Size;
            }
            return Point3.Invalid;
        }
    }
}
