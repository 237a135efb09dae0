/*
 * Concrete highlight operator that marks the found point with a sphere on polycylinder paths and
 * with an oriented box on flat paths. Both markers start hidden. They are created together when
 * the base attaches them to the view and are switched on and off by the show and hide methods.
 * Each is sized from the path radius or branch size scaled by GetCPRadiusRatio and colored from
 * the occurrence on every move. On left mouse up, the center of whichever marker is visible
 * becomes the clicked location.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public class OpD3DHighlightPathSegmentPoint : OpD3DHighlightPathBase
    {
        /// <summary>
        /// Sphere marker; null until the sequence from CreateHighlightingObjects is enumerated.
        /// </summary>
        protected R3DNonOrientedControlPoint _hlcp;

        protected R3DFlatPoint _hlfp;


        public OpD3DHighlightPathSegmentPoint(FlexDesigner wsp, HighlightOcc showPointOnOcc, bool acceptFlatPath) : base(wsp, showPointOnOcc, acceptFlatPath)
        {
            // With control points off, non-path occurrences reset the hit info instead of getting
            // a marker.
            this.HighlightControlPoints = false;
        }

        protected override Point3 GetPointPosition()
        {
            // The sphere wins if both markers are visible; with neither visible the result is
            // Point3.Invalid.
            if (this._hlcp.Visible)
            {
                return this._hlcp.Center;
            }
            if (this._hlfp.Visible)
            {
                return this._hlfp.Center;
            }
            return Point3.Invalid;
        }

        /// <summary>
        /// No pre-highlighting, so the base mouse-move search always proceeds.
        /// </summary>
        protected override void HighlightOnMouse(FMouseEventArgs E)
        {
        }

        protected override void ShowHighlight4Cylinder()
        {
            this.ShowHighlightingSphere(this.Cylinder.Radius, this.PointPosition);
        }

        protected override void ShowHighlight4Flatpath()
        {
            float w;
            float h;
            // Gets the width and height of the hit branch; ShowHighlightingBox scales them down to
            // marker size.
            this.FlatPath.GetBranchSize(this.FlatBranch, out w, out h);
            this.ShowHighlightingBox(new FlatPoint(this.PointPosition, this.FlatPointOrientation, w, h));
        }

        protected override void HideHighlightingObjects()
        {
            this.HideHighlightingObjectsInner();
        }

        public void HideHighlightingObjectsInner()
        {
            if (this._hlcp != null && this._hlcp.Visible)
            {
                this._hlcp.Visible = false;
            }
            if (this._hlfp != null && this._hlfp.Visible)
            {
                this._hlfp.Visible = false;
            }
        }

        protected override IEnumerable<IRenderable> CreateHighlightingObjects()
        {
            // As an iterator, this assigns the fields only when the sequence is enumerated, as the
            // base Attach does through AddRange.
            this._hlcp = base.CreateHighlightPoint();
            this._hlfp = base.CreateHighlightFlatPoint();
            yield return this._hlcp;
            yield return this._hlfp;
            yield break;
        }

        protected override void DestroyHighlightingObjects()
        {
            this.DestroyPoint(this._hlcp);
            this.DestroyPoint(this._hlfp);
            // The view is re-rendered so that removed markers disappear immediately.
            if (this._View != null)
            {
                this._View.Render();
            }
        }

        protected override void SyncColorOfHighlight(BaseOccurrence path)
        {
            // Both markers share one color, with the 0.5 alpha set by GetHLColorFromOcc.
            this._hlcp.Color = (this._hlfp.Color = base.GetHLColorFromOcc(path));
        }

        protected override void HandleIndependentOccHighlight(BaseOccurrence occ)
        {
            this.HideHighlightingObjects();
            // With control points enabled, a flat point gets the box and other occurrences get the
            // sphere; otherwise the hit info is reset, and a null occurrence also clears the view
            // highlight set.
            if (this.HighlightControlPoints && occ != null)
            {
                if (Utils.ObjectIs<ProjectCore.IFlatPoint>(occ))
                {
                    if (Utils.ObjectIs<OccFlatPoint>(occ))
                    {
                        this.ShowHighlightingBox((FlatPoint)(occ as OccFlatPoint));
                        return;
                    }
                }
                else
                {
                    this.ShowHighlightingSphere((occ as OccControlPoint).Radius, (occ as OccControlPoint).Center);
                    return;
                }
            }
            else
            {
                this.ResetHLinfo();
                if (occ == null)
                {
                    this.Designer.CurrentView.HighLightSet.Clear();
                }
            }
            
        }

        protected void ShowHighlightingSphere(float baseRadius, Point3 position)
        {
            this._hlcp.Visible = true;
            // Example: a base radius of 5 with a ratio of 0.12 gives a sphere radius of 0.6.
            this._hlcp.Radius = base.GetCPRadiusRatio() * baseRadius;
            this._hlcp.Center = position;
        }

        protected void ShowHighlightingBox(FlatPoint flatPoint)
        {
            this._hlfp.Visible = true;
            this._hlfp.Center = flatPoint.Coordinates;
            this._hlfp.Orientation_V3Pair = flatPoint.Orientation;
            // Width and height are scaled by the same ratio that is used for the sphere radius.
            this._hlfp.Width = flatPoint.Width * base.GetCPRadiusRatio();
            this._hlfp.Height = flatPoint.Height * base.GetCPRadiusRatio();
        }

        private void DestroyPoint(R3DBaseTransformRenderable cp)
        {
            if (cp == null)
            {
                return;
            }
            // The marker is detached from its parent before disposal; a null marker is skipped.
            if (cp.Parent != null)
            {
                cp.Parent.Remove(cp);
            }
            cp.Dispose();
        }
    }
}
