using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Transform
{
    public class Op3DTranslate : Op3DBaseTransform
    {
        /// <summary>
        /// Gets or sets the clamp to ground.
        /// </summary>
        /// <value>
        /// The clamp to ground.
        /// </value>
        public bool ClampToGround { get; set; }

        /// <summary>
        /// Callback through which the grid size is supplied.
        /// </summary>
        public delegate Point3 GetGridSizeFromOrg();

        public GetGridSizeFromOrg GetGridSize_callback;

        /// <summary>
        /// Zero when no callback is set.
        /// </summary>
        private Point3 GridSize
        {
            get
            {
                if(GetGridSize_callback!=null)
                    return GetGridSize_callback();
                return Point3.Zero;
            }
        }

        /// <summary>
        /// Gets or sets the snap to grid.
        /// </summary>
        /// <value>
        /// The snap to grid.
        /// </value>
        public  bool SnapToGrid { get; set; }


        #region ctor

        /// <summary>
        /// Ceates and initializes an instance of Op3DTranslate.   
        /// </summary>
        /// <param name="graphicsControl">The graphics in use.</param>
        /// <param name="propertyEditor"></param>
        public Op3DTranslate(IGraphicsControl graphicsControl, IPropertyReflectionEditor propertyEditor)
            : base(graphicsControl, propertyEditor)
        {
        }

        /// <summary>
        /// overriden to find and initialize a 3d translate manipulator from the view
        /// </summary>
        protected override R3DManipulator FindManipulatorRenderable()
        {
            return View3D?.Translate3DManipulator;
        }

        protected override void BeginTransform(FMouseEventArgs E)
        {
            _ptLast = _ptNew = _clipPoint;
            base.BeginTransform(E);
        }

        /// <summary>
        /// Performs the continue transform function. Computes the increment traveled and does the transformation.
        /// </summary>
        /// <param name="E">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        protected override void DoTransform(FMouseEventArgs E)
        {
            
            _ptNew = _clipPoint;
                if (SnapToGrid)
                    _ptNew = (_ptNew - _ptLast).AlignToGrid(GridSize) + _ptLast;
           

            if (_ptLast.IsValid() && _ptNew.IsValid())
            {
                Vector3 dT = new Vector3(_ptLast, _ptNew); 
                if (ClampToGround)
                {
                    // Clamping drops only the vertical part of this step, so parts slide on their
                    // current height.
                    dT.z=0;
                }
                // A zero move returns before _ptLast advances, so small snapped moves keep adding
                // up from the same last point until they reach a grid step.
                if (dT.VectorEqual(Vector3.Zero))
                {
                     return;
                }

                    foreach (ITransformRenderable rnd in SelectedObjects.OfType<ITransformRenderable>()) //can be used via multi selection
                        TranslateRend(rnd, dT);
            }
            _ptLastCached = _ptLast;
            _ptLast = _ptNew;
            base.DoTransform(E);
        }

        /// <summary>
        /// Performs clean-up actions at the end of the transform.
        /// </summary>
        /// <param name="E">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        protected override void EndTransform(FMouseEventArgs E)
        {
            base.EndTransform(E);
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string GetName()
        {
            return "OpTranslate";
        }

        /// <summary>
        /// Moves a renderable <see cref="Graphics.Renderables.Common.IRenderable"/> in 3D world by the specified <see cref="wTrans"/>
        /// </summary>
        /// <param name="rnd">The <see cref="IRenderable"/> instance.</param>
        /// <param name="wTrans">The <see cref="Vector3"/> world translation vector.</param>
        private void TranslateRend(ITransformRenderable rnd, Vector3 wTrans)
        {
            Matrix4 m = rnd.Parent.GetNetTransform();
            // The world move is converted into the parent's local frame, because TranslateBy takes
            // a local translation.
            Matrix4 lTrans = ComputeLocalTransformation(Matrix4.FromTranslation(wTrans), m);
            rnd.TranslateBy(lTrans.Translation);
        }
     
        #endregion
    }
}
