using System;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Geometrics;

namespace QUADATO.Harness.Actuator.Operators.Lib3D
{
    /// <summary>
    /// Set Component at the new position on 3D View with optional orientation 
    /// </summary>
    public class Op3DAssembly : Base3DConstructWithHelpers
    {
        /// <summary>Position</summary>
        private Point3 _Center;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="graphicsControl">Edit Control</param>
        /// <param name="parentNode">Fest vorgegebener Parent (wenn vorhanden ansonsten = null)</param>
        /// <param name="helperType">Helper type</param>
        public Op3DAssembly(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType)
            : base(graphicsControl, parentNode, helperType) { }

        /// <summary>
        /// Operator name
        /// </summary>
        /// <returns>Name of Operator</returns>
        public override string GetName() {
            return GetType().ToString();
        }

        /// <summary>
        /// Position
        /// </summary>
        public Point3 Center {
            get { return _Center; }
            // The setter does not simply store the value: it runs the full stage-0 placement,
            // including creating an object, and does nothing for an invalid point.
            set { HandleClick_Stage0(value); }
        }

        /// <summary>
        /// OnMouse Move handler
        /// </summary>
        /// <param name="sender">Absender</param>
        /// <param name="E">Event Argumente</param>
        /// <returns>Eventcode</returns>
        public override EventResult On_MouseMove(object sender, FMouseEventArgs E) {
            // Planes highlight only until one has been chosen.
            if (!_bPlaneSelected && HelperType == HelperTypes.Plane) {
                HighLightPlane(E.WindowLoc);
            }
            if (HelperType == HelperTypes.KeyPoint)
                _helperSelected = false;
            return base.On_MouseMove(sender, E);
        }

        /// <summary>
        /// Mouse Down Event
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="E">pick information</param>
        /// <returns>Event Code</returns>
        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E) {
            // This key-point check does not stop the branch below from running, which still places
            // the point on the same click.
            if (HelperTypes.KeyPoint == HelperType && !_helperSelected) {
                SelectKeyPoint(E.WindowLoc);
            }
            if (HelperType == HelperTypes.Plane && !_bPlaneSelected) {
                SelectPlane(E.WindowLoc);
            } else if (HelperType == HelperTypes.Face && !_bPlaneSelected) {
                SelectPlaneByFace(E.WindowLoc);
            } else {
                HandleClick_Stage0(ComputePoint(E));
            }
            return base.OnLMouseDown(sender, E);
        }

        /// <summary>
        /// first input point (Stepcounter _nInsertStep == 0)
        /// </summary>
        /// <param name="pt">mount location</param>
        protected void HandleClick_Stage0(Point3 pt) {
            // An invalid point, for example a failed pick, creates nothing.
            if (!pt.IsValid()) {
                return;
            }
            _Center = pt;
            // A flattened point node with highlighting off marks the placement position.
            SceneNode tmp = SceneNode.CreateNewNode(_View.LoadingContext);
            tmp.RenderableType = RENDERABLE_TYPE.rtPOINT3D;
            tmp.Flags |= SceneNodeFlags.FLATTEN | SceneNodeFlags.HIGHLIGHTABLE_OFF;
            CreatedObject = tmp.Renderable;
            RaiseObjectCreated(tmp.Renderable);
        }
    }
}
