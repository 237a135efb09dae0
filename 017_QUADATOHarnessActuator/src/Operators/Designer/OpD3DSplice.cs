/*
 * Operator that lets the user pick a point on a bend-checking polycylinder and reports it through
 * OpSpliceFinished. The constructor saves the view's selection and highlight settings, narrows
 * both to R3DPolycylinderBendChecking renderables and adds a hidden red sphere as a marker.
 * Dispose removes the sphere and restores the saved settings. Mouse moves highlight under the
 * cursor and place the marker on the nearest segment. A left button release reads the current
 * highlight and raises the event with position, cylinder and segment index.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public class OpD3DSplice : BaseOccOperator
    {
        /// <summary>
        /// Carries the picked position, the cylinder that was highlighted (null if none) and the
        /// nearest-segment index, which is -1 when no cylinder was highlighted.
        /// </summary>
        public class SpliceEventArgs : EventArgs
        {
            public int Index;
            public R3DPolycylinderBendChecking Cylinder;
            public Point3 Position;
            public SpliceEventArgs(Point3 position, R3DPolycylinderBendChecking cylinder, int index)
            {
                Index = index;
                Position = position;
                Cylinder = cylinder;
            }
        }
        #region Members

        protected R3DSphere _nPoint;

        #endregion
        
        #region events
        public event EventHandler<SpliceEventArgs> OpSpliceFinished;
        #endregion
        #region ctor, dtor, etc. and Extended
        public OpD3DSplice(FlexDesigner org) : base(org, true) 
        {
            _View.SelectSet.PushSettings();
            _View.SelectSet.FilterType = SelectionFilterType.Type;
            _View.SelectSet.FilterTypeList = new List<Type>(){typeof(R3DPolycylinderBendChecking)};
            _View.HighLightSet.PushSettings();
            _View.HighLightSet.FilterType = SelectionFilterType.Type;
            _View.HighLightSet.FilterTypeList = new List<Type>(){typeof(R3DPolycylinderBendChecking)};
            // The marker starts with zero radius and is kept out of the tree view; On_MouseMove
            // sizes, places and shows it.
            _nPoint = new R3DSphere(Point3.Zero, 0, false, _View);
            _nPoint.Color = FlexColor.Red;
            _nPoint.Visible = false;
            _nPoint.TreeNodeVisible = false;
            _View.Scene.Add(_nPoint);
        }
        public override void Dispose()
        {
            if (_nPoint != null)
            {
                _nPoint.Parent.Remove(_nPoint);
                _nPoint.Dispose();
                _nPoint = null;
            }
            // PopSettings undoes the PushSettings calls in the constructor, so each push must keep
            // its matching pop.
            _View.SelectSet.PopSettings();
            _View.HighLightSet.PopSettings();
            base.Dispose();
        }
        #endregion
        #region On-Event Methods

        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            _View.HighLightByMouse(E.WindowLoc, true);
            R3DPolycylinderBendChecking pc = _View.HighLightSet.SelectedItem as R3DPolycylinderBendChecking;
            var ps = _designer.GetOccurrenceByRndr(pc) as OccControlPath;
            // The marker shows only for cylinders whose occurrence type is exactly OccBundle or
            // OccWire; derived types fail the GetType comparison and count as no hit.
            if (ps==null || (ps.GetType() != typeof (OccBundle) &&  ps.GetType() != typeof(OccWire)))
                pc = null;

            _nPoint.Visible = pc != null;
            Point3 loc = default(Point3);
            if (pc != null)
            {
                int index = pc.GetNearestSegment(E.PixelLoc, ref loc, WindowToPixel, WindowToWorld, WorldToPixel, PixelToWorld);
                // A negative index means no segment was found, which hides the marker even over an
                // accepted cylinder.
                _nPoint.Visible &= index >= 0;
                if (index >= 0)
                {
                    // The marker radius scales with the cylinder: a radius of 10 and a ratio of 5
                    // give 10*0.01*5 = 0.5.
                    _nPoint.Radius = pc.Radius*0.01f*_designer.Settings.ControlPointSizeRatio;
                    _nPoint.Center = loc;    
                }
            }
            _View.Render();
            return EventResult.NOT_HANDLED;
        }

        public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
        {
            var index = -1;
            var pos = Point3.Invalid;
            // This uses the highlight left by the last mouse move rather than a new hit test. With
            // nothing highlighted, the event still fires with the mouse world location, a null
            // cylinder and index -1.
            var bl = _View.HighLightSet.SelectedItem as R3DPolycylinderBendChecking;
            if (bl != null)
                index = bl.GetNearestSegment(E.PixelLoc, ref pos, WindowToPixel, WindowToWorld, WorldToPixel, PixelToWorld);
            else 
                pos = E.WorldLoc;
            RaiseOpFinished(pos, bl, index);
            return EventResult.NOT_HANDLED;
        }

        protected void RaiseOpFinished(Point3 pos, R3DPolycylinderBendChecking br, int index)
        {
            if (OpSpliceFinished != null)
                OpSpliceFinished(this, new SpliceEventArgs(pos, br, index));
        }
        #endregion
    }
}
