/*
 * Global workdesk grid with separate x and y spacing stored in a two-entry length list. Defaults
 * come from project settings. GridSize reports zero while Enabled is false, and AlignToGrid snaps
 * with that size. The renderable is shown only when both the occurrence's visibility and
 * AngleVisible are true. UpdateVisibility sets AngleVisible from how large one grid cell appears
 * in the current view's pixels, and every size change reruns it.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.ProjectCore.Occurrences.Workdesk
{
    [Serializable]
    [SerializedClass("DSKgrid")]
    [ApiClass(ApiName = "GlobalGridStyle", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Default, GenerateUserDefinedProperties = false)]
    public class OccGridGlobal : OccGridBaseGeneric<R3DGridGlobal>
    {
        [Serialized("size")]
        protected ValueHolderList _size_vh;

        /// <summary>
        /// Not serialized and false at start, so the grid stays hidden until UpdateVisibility finds
        /// the cells large enough.
        /// </summary>
        bool _angleVisible;
        public OccGridGlobal()
        {
        }

        public OccGridGlobal(FlexWorkdesk wdsk)
            : base(wdsk)
        {
        }


        /// <summary>
        /// Both entries must exist before base construction continues, because SetDefaults and
        /// every size accessor index [0] and [1].
        /// </summary>
        protected override void Init_VH()
        {
            var def = Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);
            _size_vh = new ValueHolderList();
            _size_vh.Add(new ValueHolder(0, def));
            _size_vh.Add(new ValueHolder(0, def));
            base.Init_VH();
        }


        protected override void SetDefaults(FlexWorkdesk wdsk)
        {
            base.SetDefaults(wdsk);
            // 0.025 on both axes is used when no project settings are reachable. Otherwise the one
            // GlobalGridSize value fills both x and y.
            Point3 sz = new Point3(.025f, .025f, 0);
            if (wdsk != null && wdsk.Project != null && wdsk.Project.Settings != null)
            {
                if (wdsk.Project.Settings.GlobalGridSize != null)
                {
                    sz = new Point3((float)wdsk.Project.Settings.GlobalGridSize.NumVal, (float)wdsk.Project.Settings.GlobalGridSize.NumVal, 0);
                }

                _faceCol = wdsk.Project.Settings.GlobalGridFaceColor;
                _col = wdsk.Project.Settings.GlobalGridLineColor;
            }

            _size_vh[0].NumVal = sz.x;
            _size_vh[1].NumVal = sz.Y;
        }

        [Editable(Name = "pgnSpacing2", Description = "pgdSpacing2", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolderList Size_VH
        {
            get
            {
                R3DGridGlobal g = this.GetRenderable() as R3DGridGlobal;
                if (g != null)
                {
                    var sz = g.GridSize;
                    // Holders are refreshed from the renderable only when its size is valid and
                    // non-zero, so a zero renderable never wipes the stored spacing.
                    if (sz.IsValid() && !sz.IsZero())
                    {
                        _size_vh[0].NumVal = sz.x;
                        _size_vh[1].NumVal = sz.y;
                    }
                }
                return _size_vh;
            }
            set
            {
                // The new list must hold at least two entries; it is applied through
                // GridSizeInner, so the renderable and visibility update too.
                _size_vh = value; 
                GridSizeInner = new Point3((float)_size_vh[0].NumVal, (float)_size_vh[1].NumVal, 0);
            }
        }

        public Point3 GridSize
        {
            get
            {
                // A disabled grid reports Point3.Zero while keeping the stored spacing.
                return Enabled ? GridSizeInner : Point3.Zero;
            }
            set
            {
                GridSizeInner = value;
            }
        }

        private Point3 GridSizeInner
        {
            get
            {
                return new Point3((float)_size_vh[0].NumVal, (float)_size_vh[1].NumVal, 0);
            }
            set
            {
                _size_vh[0].NumVal = value.x;
                _size_vh[1].NumVal = value.y;
                R3DGridGlobal g = this.GetRenderable() as R3DGridGlobal;
                if (g != null)
                    g.GridSize = value;

                // New spacing changes the pixel cell size, so visibility is recomputed before the
                // document is marked dirty.
                UpdateVisibility();
                SetDocumentDirty();
            }
        }

        

        public bool AngleVisible
        {
            get { return _angleVisible; }
            set
            {
                _angleVisible = value;
                // Reapplies the stored visibility so the override below can gate it with the new
                // flag.
                SyncVisibilityToRnd(_visible);
            }
        }

        #region overrides

        protected override void SyncSize(R3DGridGlobal g)
        {
            g.GridSize = new Point3((float)_size_vh[0].NumVal, (float)_size_vh[1].NumVal, 0);
        }       

        public override Point3 AlignToGrid(Point3 pt)
        {
            return Math3D.AlignToGrid(pt, GridSize);
        }

        protected override bool SyncVisibilityToRnd(bool value)
        {
            // Example: _visible true with _angleVisible false hides the renderable.
            value &= _angleVisible;
            return base.SyncVisibilityToRnd(value);
        }

        #endregion

        /// <summary>
        /// Returns whether AngleVisible changed, and false when there is no view. Unit x and y
        /// ticks are projected to pixels. The cross product gives the pixel area of one cell, and
        /// area divided by an edge length gives its extent across that edge. A 20x20-pixel cell has
        /// area 400 &gt; 100 and extents 20 &gt; 6, so it is shown; an 8x8 cell has area 64 and is
        /// hidden.
        /// </summary>
        public bool UpdateVisibility()
        {
            if (_organizer == null || _organizer.CurrentView == null)
                return false;

            var size = GridSizeInner;
            size.z = 0;

            var xIsZero = size.x.IsCloseToZero(1E-05f);
            var yIsZero = size.y.IsCloseToZero(1E-05f);

            var x_tick = _organizer.CurrentView.WorldToPixel(Vector3.UnitX * size.x);
            var y_tick = _organizer.CurrentView.WorldToPixel(Vector3.UnitY * size.y);

            var corner = _organizer.CurrentView.WorldToPixel(size);
            var zero = _organizer.CurrentView.WorldToPixel(Point3.Zero);

            Vector3 x_w = new Vector3(zero, x_tick), y_w = new Vector3(zero, y_tick);
            float area = x_w.CrossProduct(y_w).Length;
            float xAreaprojection = area / x_w.Length;
            float yAreaProjection = area / y_w.Length;

            bool angleVisible;
            // When exactly one axis is zero the area is 0, so instead the non-zero axis must span
            // more than 10 pixels.
            if (xIsZero ^ yIsZero)
            {
                angleVisible = (xIsZero || x_w.Length > 10) && (yIsZero || y_w.Length > 10);
            }
            else
            {
                angleVisible = (area > 100) ;
                angleVisible &= xAreaprojection > 6 && yAreaProjection > 6 ;
            }

            var visibilityChanged = false;
            if (AngleVisible != angleVisible)
            {
                AngleVisible = angleVisible;
                visibilityChanged = true;
            }

            return visibilityChanged;
        }
    }
}
