/*
 * Holds the settings of a radial workdesk grid, made of wedges around a center and rings spaced
 * either by a fixed distance or by a fixed count, and keeps its R3DGridRadial renderable in step.
 * Fields are persisted under short keys, and each property setter pushes its change to the
 * renderable and marks the document dirty. UpdateGridAndAlign recomputes spacing and ring count
 * from a center, a reference point and the mouse, then snaps the mouse to the grid. AlignToGrid
 * snaps later points against the spacing the renderable now holds.
 */
using System;

using ValueHolder = QUADATO.Harness.Core.Props.ValueHolder;
using ApiClassAttribute = QUADATO.Harness.CodeGenAttributes.ApiClassAttribute;
using ApiAttribute = QUADATO.Harness.CodeGenAttributes.ApiAttribute;
using ApiPropertyAttribute = QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute;
using ApiDataReaderRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest;
using EditableAttribute = QUADATO.Harness.Core.Attributes.EditableAttribute;
using ForceLoadAttribute = QUADATO.Harness.Core.Attributes.ForceLoadAttribute;
using SerializedClassAttribute = QUADATO.Harness.Common.Persistence.SerializedClassAttribute;
using SerializedAttribute = QUADATO.Harness.Common.Persistence.SerializedAttribute;
using UNIT_CLASS = QUADATO.Harness.Common.UNIT_CLASS;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.Workdesk;

namespace QUADATO.Harness.ProjectCore.Occurrences.Workdesk
{
    [ApiClass(ApiName = "RadialGridStyle", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Default,
      GenerateUserDefinedProperties = false)]
    [Serializable]
    [SerializedClass("DSKgridR")]
    public class OccGridRadial : OccGridBaseGeneric<R3DGridRadial>
    {
        /// <summary>
        /// Rings drawn beyond the farthest one reached by the reference or the mouse point.
        /// </summary>
        public const int ADDITIONAL_CICR_COUNT = 2;

        [Serialized("wc")]
        protected int _wedgeCount;
        [Serialized("mode")]
        protected WdskRadialGridMode _mode;
        [Serialized("cCnt")]
        protected int _circCount;
        [Serialized("cDst")]
        protected ValueHolder _circDistance;

        [NonSerialized]
        Point3 _refPt = Point3.Invalid;
        [NonSerialized]
        Point3 _mousePt = Point3.Invalid;
        #region ctor

        public OccGridRadial() : base() { }
        public OccGridRadial(FlexWorkdesk wdsk) : base(wdsk) { }
        protected override void Init_VH()
        {
            //ReSharper disable once UnusedVariable
            var supportedUnits = QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);

            base.Init_VH();
        }
        /// <summary>
        /// 16 wedges and 4 rings apply when the workdesk has no project settings. Otherwise every
        /// grid value, colors included, comes from those settings, and _circDistance is assigned
        /// only in that branch.
        /// </summary>
        protected override void SetDefaults(FlexWorkdesk wdsk)
        {
            base.SetDefaults(wdsk);
            _wedgeCount = 16;
            _circCount = 4;
            if (wdsk?.Project?.Settings != null)
            {
                _wedgeCount = wdsk.Project.Settings.LocalRadialGridWedgeCnt;
                _circCount = wdsk.Project.Settings.LocalRadialCircCount;
                _faceCol = wdsk.Project.Settings.LocalRadialGridFaceColor;
                _col = wdsk.Project.Settings.LocalRadialGridLineColor;
                _mode = wdsk.Project.Settings.LocalRadialMode;
                _circDistance = wdsk.Project.Settings.LocalRadialCircDist.Clone();
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Spacing uses this count in every mode other than FixedDistance, though ShowProperty
        /// shows it only in FixedCount mode.
        /// </summary>
        [Editable(Name = "pgnRadialGridCircCount", Description="pgdRadialGridCircCount", Category = "pgcGeneral")]
        public int CircsCount
        {
            get => _circCount;
            set
            {
                _circCount = value;
                SyncToRnd();
                SetDocumentDirty();
            }
        }

        [Editable(Name = "pgnRadialGridCircDist", Description="pgdRadialGridCircDist", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        [ApiProperty(ApiName = "FixedNumberOfCircles", DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/FixedNumberOfCircles/*", PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.Ui)]
        public ValueHolder CircsDistance
        {
            get => _circDistance;
            set
            {
                _circDistance = value;
                SyncToRnd();
                SetDocumentDirty();
            }
        }

        [Editable(Name = "pgnRadialGridWedgeCnt", Description="pgdRadialGridWedgeCnt", Category = "pgcGeneral")]
        public int WedgeCount
        {
            get => _wedgeCount;
            set
            {
                _wedgeCount = value;
                SyncToRnd();
                SetDocumentDirty();
            }
        }
        [Editable(Name = "pgnRadialGridCircMode", Description="pgdRadialGridCircMode", Category = "pgcGeneral")]
        [ForceLoad]
        public WdskRadialGridMode Mode
        {
            get => _mode;
            set
            {
                _mode = value;
                SyncToRnd();
                SetDocumentDirty();
            }
        }
        public Point3 GridCenter
        {
            get => Grid == null ? Point3.Invalid : Grid.Center;
            set
            {
                if (Grid != null)
                {
                    Grid.Center = value;
                }
            }
        }
        public Point3 GridRefPoint => Grid == null ? Point3.Invalid : Grid.RefPoint;

		/// <summary>
		/// Returns Point3.Invalid when any of the three points is invalid or no renderable exists.
		/// In FixedDistance mode the ring spacing is the stored distance. In any other mode the
		/// center-to-reference length is split into _circCount rings, so a length of 100 with 4
		/// rings gives a spacing of 25.
		/// </summary>
		public Point3 UpdateGridAndAlign(Point3 center, Point3 refpoint, Point3 mousePoint)
        {
            var g = Grid;
            if (!center.IsValid() || !refpoint.IsValid() || !mousePoint.IsValid() || g == null)
            {
                return Point3.Invalid;
            }

            Point3 pt;
            Vector3 vec = new Vector3(center, refpoint);
            float dist;

            if (Mode == WdskRadialGridMode.FixedDistance)
            {
                dist= (float)_circDistance.NumVal; 
            }
            else
            {
                float length = vec.Length;
                dist = length / _circCount;
            }


            // Ring level reached by whichever of the reference and mouse points is farther out.
            // With spacing 25, a mouse 130 from the center gives round(5.2) = 5, so 5 + 2 = 7
            // rings are drawn.
            int nLevel = (int)QUADATO.Harness.MathLib.Utils.MathUtils.Round(Math.Max(Math3D.Distance(center, refpoint),
                Math3D.Distance(center, mousePoint))/ dist);

            g.WedgeCount = _wedgeCount;
            g.Center = center;
            // The wedge origin is the angle of the center-to-reference direction, measured from
            // the X axis.
            g.RefAngle = Math2D.GetAngleFromXAxis(Point3.Zero, vec.ToNormalized().ToPoint3());
            g.CircleDistance = dist;
            g.CircsTotal = nLevel + ADDITIONAL_CICR_COUNT;
            // Snaps with the wedge count and spacing just written to the renderable, so the
            // returned point matches the grid as now drawn.
            pt = Math2D.SnapToRadialGrid(center, g.RefPoint, g.WedgeCount, 
                 mousePoint, dist);
            return pt;
        }
        /// <summary>
        /// No size to sync here, since ring spacing and ring count are written by
        /// UpdateGridAndAlign.
        /// </summary>
        protected override void SyncSize(R3DGridRadial g)
        {
        }
        protected override void SyncColor(R3DGridRadial g)
        {
            base.SyncColor(g);
            g.LineColor = LineColor;
        }

        /// <summary>
        /// At most one of the two spacing properties shows, matching the current mode. In a mode
        /// other than these two, neither shows.
        /// </summary>
        public override bool ShowProperty(string name)
        {
            if (name == "CircsDistance")
            {
                return _mode == WdskRadialGridMode.FixedDistance;

            }
            else if (name == "CircsCount")
            {
                return _mode == WdskRadialGridMode.FixedCount;
            }
            return base.ShowProperty(name);
        }

		/// <summary>
		/// Snaps against the center, reference point and ring spacing stored on the renderable, but
		/// takes the wedge count from _wedgeCount. A WedgeCount edit therefore applies here before
		/// UpdateGridAndAlign runs again.
		/// </summary>
		public override Point3 AlignToGrid(Point3 pt)
        {
            var pos = Math2D.SnapToRadialGrid(GridCenter, Grid.RefPoint, _wedgeCount, pt, Grid.CircleDistance);
            return pos;
        }

        #endregion
    }
}
