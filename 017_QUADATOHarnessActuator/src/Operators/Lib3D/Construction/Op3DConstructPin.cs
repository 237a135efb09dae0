/*
 * Places one pin-like object in the 3D view, from a left click or from the Point setter. Without a
 * selected plane, each click builds a clip plane through the point using the camera vector as its
 * normal. The pin's rotation turns the Z axis onto that plane normal, flipped toward the camera.
 * After creation the pin is coloured, added to the parent node, stored as CreatedObject and
 * reported through ObjectCreated. Subclasses override only CreatePin to build super pins, flat
 * super pins or connection pins.
 */
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using System;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    public class Op3DConstructPin : Op3DConstructLibBase
    {
        protected R3DPinBase _pin;
        protected float _pinRad = 0.1f;
        protected FlexColor _pinColor;
        protected PinType _pinType;

        public Op3DConstructPin(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType, FlexColor pinColor, PinType pinType) : base(graphicsControl, parentNode, helperType)
        {
            _pinColor = pinColor;
            _pinType = pinType;
        }

        public Point3 Point
        {
            set { HandleClick_Stage0(value); }
        }

        public float PinRadius 
        {
            // Before a pin exists, the stored radius is returned instead.
            get { return _pin?.Radius ?? _pinRad; } 
            set
            {
                // Stored so that a pin created later uses this radius.
                _pinRad = value;
                if (_pin == null)
                    return;
                _pin.Radius = value;
                _View.Render();
            }
        }

        public override Core.EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            // Planes are highlighted only until one has been selected.
            if (!_bPlaneSelected && HelperType == HelperTypes.Plane)
                HighLightPlane(E.WindowLoc);
            if (HelperType == HelperTypes.KeyPoint)
            {
                HighLightKeyPoint(E.WindowLoc);
                // Each move with the key point helper clears the previous key point choice.
                _helperSelected = false;
            }
            return base.On_MouseMove(sender, E);
        }

        public override Core.EventResult OnLMouseDown(object sender, FMouseEventArgs E)// lmb == left mouse button
        {
            // A disposed operator cancels the click instead of creating a pin.
            if (_Disposed)
                return Core.EventResult.CANCEL;
            // With the plane or face helper, the first click only selects the plane, and the pin
            // is placed by a later click.
            if (HelperType == HelperTypes.Plane && !_bPlaneSelected)
            {
                SelectPlane(E.WindowLoc);
                return Core.EventResult.OK;
            }
            else if (HelperType == HelperTypes.Face && !_bPlaneSelected)
            {
                SelectPlaneByFace(E.WindowLoc);
                return Core.EventResult.OK;
            }
            if (!_helperSelected && HelperType == HelperTypes.KeyPoint)
                SelectKeyPoint(E.WindowLoc);
            HandleClick_Stage0(ComputePoint(E));
            return base.OnLMouseUp(sender, E);
        }

        private void HandleClick_Stage0(Point3 Point2Add)
        {
            if (!Point2Add.IsValid())
                return;
            // The vector between camera target and position is the fallback plane normal and the
            // reference for facing the camera.
            var norm = new Vector3(_View.Camera.Target, _View.Camera.Position);
            if (!_bPlaneSelected)
            {
                // Naive plane creation, using the view direction as normal
                _clipPlane = new Plane(Point2Add, norm);
            }
            CreatePin(Point2Add, norm);
            _pin.SetColorSpec(_pinColor);
            _parentNode.Add(_pin);
            CreatedObject = _pin;
            RaiseObjectCreated(_pin);
        }

        protected virtual void CreatePin(Point3 Point2Add, Vector3 norm)
        {
            // Here we need rotation around Z axis (no support)
            _pin = new R3DPin(Point2Add, _pinRad, GetRotation(norm), _View, _pinType);
        }

        protected Vector3 GetRotation(Vector3 norm)
        {
            // The plane normal is flipped so it points the same way as the camera vector. For
            // example, a normal of (0,0,1) with a dot product of -3 becomes (0,0,-1).
            var newNorm = System.Math.Sign(_clipPlane.Normal.DotProduct(norm)) * _clipPlane.Normal;
            // Takes the rotation part of a matrix that turns the unit Z axis onto the adjusted
            // normal, so the pin's Z axis follows the plane normal.
            return Matrix4.FromRotation(Vector3.UnitZ, newNorm).Rotation;
        }
    }

    public abstract class Op3DConstructVirtualMasterPin : Op3DConstructPin
    {
        protected int _pinCount;
        /// <summary>
        /// _pinCount is passed through to the pin types built by subclasses.
        /// </summary>
        protected Op3DConstructVirtualMasterPin(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType, FlexColor pinColor, PinType pinType, int pinCount) 
            : base(graphicsControl, parentNode, helperType, pinColor, pinType)
        {
            _pinCount = pinCount;
        }
    }
    public class Op3DConstructSuperPin : Op3DConstructVirtualMasterPin
    {      
        public Op3DConstructSuperPin(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType, FlexColor pinColor, PinType pinType, int pinCount = 2) : 
            base(graphicsControl, parentNode, helperType, pinColor, pinType, pinCount)
        {
        }

        protected override void CreatePin(Point3 point2Add, Vector3 norm)
        {
            _pin = new R3DSuperPin(point2Add, _pinRad, GetRotation(norm), _View, _pinType, _pinCount);
        }
    }

    public class Op3DConstructFlatSuperPin : Op3DConstructVirtualMasterPin
    {
        /// <summary>
        /// Stays a zero vector until PinSize is set; the flat super pin is built from this size
        /// instead of a radius.
        /// </summary>
        private Vector3 _size;
        public Op3DConstructFlatSuperPin(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType, FlexColor pinColor, PinType pinType, int pinCount = 2) :
            base(graphicsControl, parentNode, helperType, pinColor, pinType, pinCount)
        {
        }

        protected override void CreatePin(Point3 point2Add, Vector3 norm)
        {
            _pin = new R3DFlatSuperPin(point2Add, _size, GetRotation(norm), _View, _pinType, _pinCount);
        }

        public Vector3 PinSize
        {
            get { return _size; }
            set { _size = value; }
        }
    }
    public class Op3DConstructConnectionPt : Op3DConstructPin
    {
        /// <summary>
        /// The pin type is fixed to Connection, so callers cannot choose it.
        /// </summary>
        public Op3DConstructConnectionPt(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType, FlexColor pinColor) : 
            base(graphicsControl, parentNode, helperType, pinColor, PinType.Connection)
        {
        }

        protected override void CreatePin(Point3 Point2Add, Vector3 norm)
        {
            _pin = new R3DConnectionPin(Point2Add, _pinRad, GetRotation(norm), _View);
        }
    }
}
