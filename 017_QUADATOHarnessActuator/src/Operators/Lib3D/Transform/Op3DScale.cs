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
                Vector3 vView = new Vector3(_View.WorldToWindow(_ptLast), _View.WorldToWindow(_ptNew));
                // Ratio of the move length on screen to its length in world space; zero when the
                // two points are equal, which gives scale factor 1 on every axis.
                float _factor = (vEdit.Length != 0) ? (vView.Length / vEdit.Length) : 0;
                // Example: world move (2,0,0) seen as 100 px gives factor 50 and scale (101,1,1)
                // for that step.
                Vector3 scaleFactor = new Vector3(1 + vEdit.x * _factor, 1 + vEdit.y * _factor, 1 + vEdit.z * _factor);
                //Occ scale is relative to origin of occ.It matches the 3DRender and isn't to be confused by editor's segment origin
                Point3 scaleOriginWUCS = ComputeOrigin();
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
    }
}
