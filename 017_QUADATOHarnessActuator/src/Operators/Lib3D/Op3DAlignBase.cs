using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics;

namespace QUADATO.Harness.Actuator.Operators.Lib3D {
    /// <summary>
    /// Basisklasse für das ausrichttn von Objekten genutz von Edge und Facce zu  anderen Faces und Edges
    /// </summary>
    public abstract class Op3DAlignBase : Base3DConstructWithHelpers {

        /// <summary>
        /// Ergebnis: Translation
        /// </summary>
        protected Vector3 _trans;

        /// <summary>
        /// Ergebnis: Rotation
        /// </summary>
        protected Vector3 _rot;

        /// <summary>Zu manipulierende Node</summary>
        protected SceneNode _transformedNode;
        /// <summary>
        /// Interner Schritt
        /// </summary>
        protected int _step;

        /// <summary>
        /// Erster Zielpunkt
        /// </summary>
        protected Point3 _p0;

        /// <summary>
        /// Zweiter Zielpunkt
        /// </summary>
        protected Point3 _p1;

        /// <summary>
        /// Ereignis vor selektieren eines selektierten Objekts
        /// </summary>
        public event OpObjectSelectingEventHandler ObjectSelecting;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="graphicsControl">Graphics Control</param>
        /// <param name="helper">Helper Typ</param>
        public Op3DAlignBase(IGraphicsControl graphicsControl, HelperTypes helper) : base(graphicsControl, graphicsControl.Scene, helper) { }

        /// <summary>
        /// Ergebnis: Translation
        /// </summary>
        public Vector3 TranslationNew {
            get { return _trans; }
        }

        /// <summary>
        /// Ergebnis: Rotation
        /// </summary>
        public Vector3 RotationNew {
            get { return _rot; }
        }

        /// <summary>
        /// Flächenhighlight 
        /// </summary>
        protected override bool HighlightPlaneAsFace {
            get { return true; }
        }

        /// <summary>
        /// OnMouse Move handler
        /// </summary>
        /// <param name="sender">Absender</param>
        /// <param name="E">Event Argumente</param>
        /// <returns>Eventcode</returns>
        public override EventResult On_MouseMove(object sender, FMouseEventArgs E) {
            // Plane highlighting is allowed only after the first pick and is restored afterwards,
            // so the view's setting is unchanged outside this call.
            bool oldHighLight = ((IGraphicsControl3D)_View).Planes.Highlightable;
            ((IGraphicsControl3D)_View).Planes.Highlightable = _step != 0;

            base.On_MouseMove(sender, E);

            ((IGraphicsControl3D)_View).Planes.Highlightable = oldHighLight;
            return EventResult.OK;
        }

        /// <summary>
        /// On Mouse Left Button Down Event
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="E">Event-Argumente</param>
        /// <returns>Eventcode</returns>
        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E) {
            IRenderable rend = _View.HighLightSet.SelectedItem;
            // A click on empty space is swallowed and the step does not advance.
            if (rend == null)
                return EventResult.OK; // nur Selektierte zulässig

            if (_step == 0) {
                if (ObjectSelecting != null) {
                    // A handler returning false cancels the first pick; _step stays 0 and the base
                    // handles the click.
                    if (!ObjectSelecting(this, rend))
                        return base.OnLMouseDown(sender, E); // Abbruch der Behandlung

                }
                // in Subrenderable suchen, dass das Event raised ax. bevor OpEnd gesetzt wird 
                if (!ComputeValsBefore(E, rend.SubEntity))
                    return EventResult.OK;


                // Walks up to the direct child of the scene, so the whole top-level object is
                // moved, not the picked sub-part.
                while (rend.Parent != _View.Scene)
                    rend = rend.Parent;

                _transformedNode = rend.Node;

                RaiseObjectCreated(rend); // Lib-Operator braucht das Renderable zum Setzen des foamen
            } else {
                // The operator finishes only if the second pick gave valid values.
                if (!ComputeValsAfter(E, rend.SubEntity))
                    return EventResult.OK;

                RaiseStageFinished(); // beendet Operator; Rotation und Translation sind gesetzt und auslesbar
            }

            // Step 0 is the source pick and any later step is the target pick.
            _step++;
            return EventResult.OK;
        }

        /// <summary>
        /// Computes:
        /// Übergebenes Node muss im ParentChain des SceneRoot liegen
        /// </summary>
        /// <param name="node">Node</param>
        /// <param name="directionFrom">Richtung Von </param>
        /// <param name="directionTo"> Richtung Nach </param>
        /// <param name="positionFrom"> Position Von</param>
        /// <param name="positionTo"> Position Nach</param>
        /// <param name="rotation"> Rotation  </param>
        /// <param name="translation">Translation</param>
        protected static void ComputeTransformation(SceneNode node, Vector3 directionFrom, Vector3 directionTo,
                                                    Vector3 positionFrom, Vector3 positionTo,
                                                    out Vector3 rotation, out Vector3 translation) {
            // This rotation turns the source direction onto the target direction and is applied on
            // top of the node's current orientation.
            Matrix4 addRotMat = Matrix4.FromRotation(directionFrom, directionTo); // Wie muss ich die Pläne zu einander drehen?
            Matrix4 rotMat = Matrix4.FromRotation(node.Orientation);
            Matrix4 finalRotMat = addRotMat * rotMat;
            rotation = finalRotMat.Rotation;

            // heraufinden, wohin diese Node zu transportieren ist
            // mit Zeichnungskoordinaten arbeiten.
            // Die Punkte gegen die Nodematrix transformieren
            Matrix4 parentNodeMatrix = node.Parent.NetMatrix;
            // Combines the parent and local matrices to give the node's full world matrix.
            Matrix4 transformed = parentNodeMatrix * node.Matrix;

            Matrix4 sm = Matrix4.FromScale(node.Scale); // WPFS benötigt die Nodeskalierung beim Inverten
            // The target goes into parent space; the source point goes back into node space, then
            // through the new rotation and the scale. Their difference is the new local
            // translation.
            translation = parentNodeMatrix.Inverse() * positionTo - finalRotMat * sm * transformed.Inverse() * positionFrom;
          }

        /// <summary>
        /// Compute the reference point 
        /// </summary>
        /// <param name="E">Mouse Event Argument</param>
        /// <param name="subRend">Sub Rendering</param>
        /// <returns>Succeeded or not</returns>
        protected abstract bool ComputeValsBefore(FMouseEventArgs E, RenderableSubEntity subRend);

        /// <summary>
        /// Compute the distination point
        /// </summary>
        /// <param name="E">Mouse Event Argument</param>
        /// <param name="subRend">Sub Rendering</param>
        /// <returns>Succeeded or not</returns>
        protected abstract bool ComputeValsAfter(FMouseEventArgs E, RenderableSubEntity subRend);
    }
}
