/*
 * Lets the user align one coordinate system onto another with two left clicks. While the mouse
 * moves, only objects of type R3DCoordinateSystemBase can be highlighted. The first click stores
 * the net matrix of the picked system in _m0 and reports it through RaiseObjectCreated. The second
 * click stores the target system's matrix in _m1. If one axis flag is null, _m1 may be turned half
 * a turn to negate the other two axes. It then calls RaiseStageFinished, after which Transform can
 * be read.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using System;
using System.Collections.Generic;
using QUADATO.Harness.Graphics.Geometrics;

namespace QUADATO.Harness.Actuator.Operators.Lib3D
{
    /// <summary>
    /// Align a coordinate system onto another coordinate system
    /// </summary>
    public class Op3DCS2CS : Base3DConstructWithHelpers
    {
        /// <summary> negiert X-Achse? </summary>
        public bool? NegX;
        /// <summary> negiert Y-Achse? </summary>
        public bool? NegY = false;
        /// <summary> negiert Z-Achse? </summary>
        public bool? NegZ = false;

        /// <summary>Zähler</summary>
        private int _step;

        /// <summary>
        /// Transformation Coordinate System 0
        /// </summary>
        private Matrix4 _m0;

        /// <summary>
        /// Transformation Coordinate System 1
        /// </summary>
        private Matrix4 _m1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="graphicsControl">Graphics Control</param>
        public Op3DCS2CS(IGraphicsControl graphicsControl)
            : base(graphicsControl, graphicsControl.Scene, HelperTypes.Nothing) { }

        /// <summary>
        /// Transform
        /// </summary>
        public Matrix4 Transform
        {
            // Built from the inverse of the first system's matrix and the second system's matrix,
            // including any half turn applied to _m1. It is only meaningful after the second click
            // has set _m1.
            get { return _m1 * _m0.Inverse(); }
        }

        /// <summary>
        /// OnMouse Move handler
        /// </summary>
        /// <param name="sender">Absender</param>
        /// <param name="E">Event Argumente</param>
        /// <returns>Eventcode</returns>
        public override EventResult On_MouseMove(object sender, FMouseEventArgs E) {
            // The type filter limits highlighting to coordinate systems, so a click can only
            // select one of them. The base mouse-move handling is not called here.
            _View.HighLightSet.FilterType = SelectionFilterType.Type;
            _View.HighLightSet.FilterTypeList = new List<Type> { typeof(R3DCoordinateSystemBase) };
            _View.HighLightByMouse(E.WindowLoc);
            return EventResult.OK;
        }

        /// <summary>
        /// OnMouseLeftButtonDown Eventhandler (2 Coordinate Systems selecting in eached other)
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="E">Eventargumente</param>
        /// <returns>Eventcode</returns>
        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E) {
            // A click with no highlighted coordinate system is consumed without advancing _step.
            R3DCoordinateSystemBase org = _View.HighLightSet.SelectedItem as R3DCoordinateSystemBase;
            if (org == null)
                return EventResult.OK;

            SceneNode n = org.Node;
            // The comparison uses the value before the increment, so only the very first valid
            // click takes this branch; every later click goes to the target branch and sets _m1
            // again.
            if (_step++ == 0) {
                _m0 = n.GetNetMatrixWithoutScale();
                RaiseObjectCreated(org); // Lib-Operator braucht das Renderable zum Setzen des Foams
            } else {
                _m1 = n.GetNetMatrixWithoutScale();
                // The axis whose flag is null is the free one: a half turn about an axis negates
                // the other two. NegY and NegZ must both have values here, because reading .Value
                // on a null nullable throws InvalidOperationException. If both are false, _m1 is
                // left unrotated.
                if (!NegX.HasValue)
                {
                    if (NegY.Value && NegZ.Value)
                    {
                        // Example: NegY and NegZ both true means a half turn about X, which flips
                        // Y and Z together.
                        _m1 *= Matrix4.FromRotation((float)Math.PI, Vector3.UnitX);
                    }
                    else if(NegY.Value && !NegZ.Value)
                    {
                        // Negating Y alone: a half turn about Z flips Y, and the free X axis takes
                        // the other sign change.
                        _m1 *= Matrix4.FromRotation((float)Math.PI, Vector3.UnitZ);
                    }
                    else if (!NegY.Value && NegZ.Value)
                    {
                        _m1 *= Matrix4.FromRotation((float)Math.PI, Vector3.UnitY);
                    }
                }
                else if (!NegY.HasValue)
                {
                    if (NegX.Value && NegZ.Value)
                    {
                        _m1 *= Matrix4.FromRotation((float)Math.PI, Vector3.UnitY);
                    }
                    else if (NegX.Value && !NegZ.Value)
                    {
                        _m1 *= Matrix4.FromRotation((float)Math.PI, Vector3.UnitZ);
                    }
                    else if (!NegX.Value && NegZ.Value)
                    {
                        _m1 *= Matrix4.FromRotation((float)Math.PI, Vector3.UnitX);
                    }
                }
                else if(!NegZ.HasValue)
                {
                    if (NegX.Value && NegY.Value)
                    {
                        _m1 *= Matrix4.FromRotation((float)Math.PI, Vector3.UnitZ);
                    }
                    else if (NegX.Value && !NegY.Value)
                    {
                        _m1 *= Matrix4.FromRotation((float)Math.PI, Vector3.UnitY);
                    }
                    else if (!NegX.Value && NegY.Value)
                    {
                        _m1 *= Matrix4.FromRotation((float)Math.PI, Vector3.UnitX);
                    }
                }
                RaiseStageFinished(); // beendet Operator; Transformation ist gesetzt und auslesbar
            }
            return EventResult.OK;
        }

    }
}
