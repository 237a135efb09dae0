/*
 * Builds a leading path in a 3D view one point at a time. The first point creates the
 * R3DLeadingPath and an end point, each later point adds a non-oriented middle control point, and
 * Finish replaces the last control point with an end point. Points come from mouse clicks through
 * GetPoint, or from code through NewControlPoint and CreatePointMacro. Each new path and control
 * point goes into both _createdEntities and the parent node, and Step_ObjectCreated fires for each
 * point. A right click or Finish with fewer than two control points breaks the operator instead of
 * completing it.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    public class Op3DConstructLeadingPath : Op3DConstructLibBase
    {
        protected float _radius;
        protected FlexColor _color;
        protected R3DLeadingPath _controlPath;
        private float _faceOffset;
        private R3DControlPoint _lastCP;
        public event OpCreateObjectEventHandler Step_ObjectCreated;
        public event OpCreateObjectEventHandler BeforeFinish;

        public Op3DConstructLeadingPath(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType, float radius, FlexColor color) : base(graphicsControl, parentNode, helperType)
        {
            // The face offset starts equal to the radius, so a point picked on a face sits one
            // radius away from it until FaceOffset is changed.
            _faceOffset = _radius = radius;
            _color = color;
        }

        /// <summary>
        /// Holds the path and its control points in creation order; CreatedObjects lists the path
        /// first and removes the duplicate left by concatenating the whole list.
        /// </summary>
        private readonly List<IRenderable> _createdEntities = new List<IRenderable>();

        // ReSharper disable once SuggestBaseTypeForParameter
        public IEnumerable<IRenderable> CreatedObjects =>
            _createdEntities.OfType<R3DLeadingPath>().Concat(_createdEntities).Distinct();

        public float MinimalBendRadius
        {
            get
            {
                // Before the first point exists there is no path, and the getter reports
                // float.MaxValue.
                return _controlPath == null ? float.MaxValue : _controlPath.MinBendRadiusPhysical;
            }
            set
            {
                // Cached so that a value set before the path exists is still applied when
                // CreateControlPath builds it.
                _cachedMinBend = value;
                if (_controlPath == null)
                    return;
                _controlPath.MinBendRadiusRequired = _cachedMinBend;
            }
        }

        /// <summary>
        /// The value -1 means no required minimum; CreateControlPath applies only positive values.
        /// </summary>
        private float _cachedMinBend = -1;

        public float Radius
        {
            get { return _radius; }
            set
            {
                _radius = value;
                if (_controlPath == null)
                    return;
                _controlPath.Radius = value;
                // Control points take the path radius scaled by R3DControlPoint.RadiusRatio, the
                // same scaling used when they are created.
                value *= R3DControlPoint.RadiusRatio;
                foreach (var cp in _createdEntities.OfType<R3DControlPoint>())
                    cp.Radius = value;
            }
        }
        public float FaceOffset
        {
            get { return _faceOffset; }
            set { _faceOffset = value; }
        }

        public Point3 NewControlPoint
        {
            set
            {
                // Invalid points are ignored, leaving the path unchanged.
                if (!value.IsValid())
                    return;
                // Unlike CreatePointMacro, this setter does not check for a highlighted end point;
                // it always adds a new point.
                if (_controlPath == null)
                {
                    CreateControlPath(Radius);
                    SetupControlPoint(CreateEndPoint(value, Radius * R3DControlPoint.RadiusRatio));
                }
                else
                    SetupControlPoint(CreateMiddlePoint(value, Radius * R3DControlPoint.RadiusRatio));
                _View.Render();
            }
        }

        public R3DLeadingPath LeadingPath => _controlPath;

        public override Core.EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            // With the face helper, only highlighting is done on move, so GetPoint can read the
            // highlighted face on the next click.
            if (HelperType != HelperTypes.Face)
                return base.On_MouseMove(sender, E);
            _View.HighLightByMouse(E.WindowLoc);
            return Core.EventResult.OK;
        }

        public override Core.EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            // Selecting under the mouse comes first, so SelectEndPoint and GetPoint see the
            // current highlight; the selection is cleared once the point is placed.
            _View.SelectByMouse(E.WindowLoc, false, false);
            CreatePointMacro(GetPoint(E));
            _View?.SelectSet.Clear();
            _View?.Render();
            // Clears the key point choice so the next click picks a key point again.
            if (HelperType == HelperTypes.KeyPoint)
                _helperSelected = false;
            return Core.EventResult.OK;
        }

        public override Core.EventResult OnRMouseDown(object sender, FMouseEventArgs E)
        {
            // Allow Polyline without cycles (at least 2 CPs)
            if (_controlPath == null || _controlPath.Count < 2)
            {
                RaiseOperatorBreak();
                return Core.EventResult.OK;
            }
            // Finish repeats the two-point check, so calling it directly is guarded too.
            Finish();
            return Core.EventResult.OK;
        }

        private R3DLeadingPath CreateControlPath(float radius)
        {
            // The path is flagged as Constructing while this operator builds it.
            _controlPath = new R3DLeadingPath(radius, _View) {Color = _color, Constructing = true};
            _createdEntities.Add(_controlPath);
            _parentNode.Add(_controlPath);
            // Applies a minimum bend radius set through MinimalBendRadius before the path existed.
            if (_cachedMinBend > 0)
                _controlPath.MinBendRadiusRequired = _cachedMinBend;
            return _controlPath;
        }

        private R3DEndPointLib CreateEndPoint(Point3 center, float radius)
        {
            return new R3DEndPointLib(center, radius,_View)
            {
                Color = LibrarySettings.Instance.DefaultEndPointColor
            };
        }


        private R3DNonOrientedControlPointLib CreateMiddlePoint(Point3 center, float radius)
        {
            return new R3DNonOrientedControlPointLib(center, radius, _View)
            {
                Color = _color
            };
        }

        private void SetupControlPoint(R3DControlPoint cp)
        {
            // _lastCP always tracks the newest point, which Finish later turns into an end point.
            _lastCP = cp;
            _createdEntities.Add(cp);
            _parentNode.Add(cp);
            RaiseStep_ObjectCreated(cp);
        }

        private R3DEndPointLib SelectEndPoint()
        {
            R3DEndPointLib selectedItem = _View.HighLightSet.SelectedItem as R3DEndPointLib;
            // Accepts only a highlighted end point whose centre is not already one of this path's
            // control points; the accepted point is reported but not added to _createdEntities or
            // the parent node.
            if (selectedItem == null || _controlPath.ControlPoints.Contains(selectedItem.Center))
                return null;
            RaiseStep_ObjectCreated(selectedItem);
            return selectedItem;
        }

        private R3DEndPointLib ModifyLastCPtoEndPoint(R3DControlPoint cp)
        {
            // The replacement keeps the centre and radius of the old point and is registered
            // before the old point is removed, so _lastCP ends on the new end point.
            R3DEndPointLib endPoint = CreateEndPoint(cp.Center, cp.Radius);
            SetupControlPoint(endPoint);
            _createdEntities.Remove(cp);
            _parentNode.Remove(cp);
            return endPoint;
        }

        private Point3 GetPoint(FMouseEventArgs E)
        {
            if (_View != null && _View.HighLightSet != null)
            {
                if (!_helperSelected)
                {
                    // With the face helper, a point on the highlighted face replaces the computed
                    // point.
                    if (HelperType == HelperTypes.Face)
                    {
                        if (_View.HighLightSet.Count > 0)
                        {
                            var normal = _View.HighLightSet.SelectedItem.SubEntity.Plane.Normal;
                            if (!normal.IsValid())
                                return _View.HighLightSet.SelectedItem.SubEntity.Center;
                            var p = new Vector3(_View.Camera.Target, _View.Camera.Position);
                            // turning around - inversion of normal in cameraPosition direction

                            normal *= System.Math.Sign(p.DotProduct(normal));
                            
                            // The normal is flipped when its dot product with the camera vector is
                            // negative, so the offset points toward the camera side. For example,
                            // a face normal of (0,0,1), a dot product of -5 and an offset of 2 put
                            // the point 2 units along (0,0,-1) from the face centre.
                            return _View.HighLightSet.SelectedItem.SubEntity.Center + normal.ToNormalized().ToPoint3() * _faceOffset;
                        }
                    }
                    else if (HelperType == HelperTypes.KeyPoint)
                        SelectKeyPoint(E.WindowLoc);
                }
            }
            // Reached when nothing is highlighted on a face or another helper is in use; key point
            // picking above only prepares ComputePoint.
            return ComputePoint(E);
        }

        private bool RaiseStep_ObjectCreated(IRenderable CreatedObject)
        {
            if (Step_ObjectCreated == null)
                return false;
            Step_ObjectCreated(this, new OpCreateEventArgs<IRenderable>(CreatedObject));
            return true;
        }

        private bool RaiseBeforeFinish(IRenderable CPtoDestroy)
        {
            if (BeforeFinish == null)
                return false;
            BeforeFinish(this, new OpCreateEventArgs<IRenderable>(CPtoDestroy));
            return true;
        }

        public void CreatePointMacro(Point3 cpPoint)
        {
            if (!cpPoint.IsValid())
                return;
            if (_controlPath != null)
            {
                // Clicking an end point not on this path reports the path as created and adds no
                // middle point.
                if (SelectEndPoint() != null)
                    RaiseObjectCreated(_controlPath);
                else
                    SetupControlPoint(CreateMiddlePoint(cpPoint, Radius * R3DControlPoint.RadiusRatio));
            }

            else
            {
                CreateControlPath(Radius);
                // For the first point, a highlighted end point is used as the start; otherwise a
                // new end point is created at the clicked position.
                if (SelectEndPoint() == null)
                    SetupControlPoint(CreateEndPoint(cpPoint, Radius * R3DControlPoint.RadiusRatio));
            }
        }

        public void Finish()
        {
            // Allow Polyline without cycles (at least 2 CPs)
            if (_controlPath == null || _controlPath.Count < 2)
            {
                RaiseOperatorBreak();
                return;
            }
            // Handlers get the last control point before it is replaced and removed.
            RaiseBeforeFinish(_lastCP);
            ModifyLastCPtoEndPoint(_lastCP);
            RaiseObjectCreated(_controlPath);
        }


    }
}
