using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Transform
{
    /// <summary>
    /// Scales selected parts by how far the scale handle is dragged; works only while the
    /// manipulator is in Scale mode.
    /// </summary>
    public class Op3DScale : Op3DBaseTransform
    {
        public Op3DScale(IGraphicsControl graphicsControl, IPropertyReflectionEditor propertyEditor)
            : base(graphicsControl, propertyEditor)
        {
        }

        protected override R3DManipulator FindManipulatorRenderable()
        {
            return View3D?.Scale3DManipulator;
        }

        protected override void BeginTransform(FMouseEventArgs E)
        {
            // Begin, Do and End all return early outside Scale mode, so a drag in any other mode
            // changes nothing.
            if(_manip.Options !=Manipulator3DOptions.Scale)
                return;
            _ptLast = _ptNew= _clipPoint;
            base.BeginTransform(E);
        }

        protected override void DoTransform(FMouseEventArgs E)
        {
            if (_manip.Options != Manipulator3DOptions.Scale)
                return;
            _ptNew = _clipPoint;
            if (_ptLast.IsValid() && _ptNew.IsValid())
            {
                Vector3 vEdit = new Vector3(_ptLast, _ptNew);
                //Occ scale is relative to origin of occ.It matches the 3DRender and isn't to be confused by editor's segment origin
                Point3 scaleOriginWUCS = ComputeOrigin();
                // Inverse of the world distance from the scale origin to the last point; zero when
                // that distance is zero, which gives scale factor 1 on every axis.
                float _refLength = new Vector3(scaleOriginWUCS, _ptLast).Length;
                float _factor = (_refLength != 0) ? (1 / _refLength) : 0;
                // Example: world move (2,0,0) at distance 10 from the origin gives scale (1.2,1,1)
                // for that step; the opposite move gives (1/1.2,1,1).
                Vector3 scaleFactor = new Vector3(ScaleStep(vEdit.x * _factor), ScaleStep(vEdit.y * _factor), ScaleStep(vEdit.z * _factor));
                // Only selected objects that can be transformed are scaled; others are skipped.
                foreach (ITransformRenderable rend in SelectedObjects.OfType<ITransformRenderable>())
                    rend.ScaleBy(scaleFactor,scaleOriginWUCS);
            }
            // Updated even when a point was invalid, so the next step starts from the new clip
            // point.
            _ptLastCached = _ptLast;
            _ptLast = _ptNew;
            base.DoTransform(E);
        }

        protected override void EndTransform(FMouseEventArgs E)
        {
            if (_manip.Options != Manipulator3DOptions.Scale)
                return;
            base.EndTransform(E);
        }

        public override string GetName()
        {
            return "OpScale";
        }

        private static float ScaleStep(float d)
        {
            return d >= 0 ? 1 + d : 1 / (1 - d);
        }
    }
}
