/*
 * Models a bend point on control paths. It holds a requested bending radius, pushes that radius to
 * each control path through the point, and reports back the radius the path interpolation actually
 * produced. The radius lives both in the inherited float value and in a cached ValueHolder that
 * the property grid edits. Reading the holder refreshes it from the float. Writing it updates the
 * float, then the paths, then the associated dimensions, and last the overridable
 * UpdateDependentPosition hook. Because ShouldIntersectPoint returns false, paths round this point
 * with its radius instead of passing through it.
 */
using System;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Graphics.Renderables.Lib3D;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [ApiClass(ApiName = "OccWsContinuousControlPoint", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project)]
    [ApiClass(ApiName = "OccWdContinuousControlPoint", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Selectable", "Color" })]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "InBom", "P8Exportable", "PathInterpolationRadiusReal_VH", "PathInterpolationRadius_VH", "Supplier", "Manufacturer" }
        , InheritThisAttribute = false)]
    [ApiPropertyRedefine(ApiName = "QuadatoExport", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/QuadatoExport/*", DataRequest = ApiDataReaderRequest.None, 
        HpdName = "P8Exportable", PropertyType = "BooleanProperty", IsRpEnabled = GenerateRpProperty.None)]
    [SerializedClass("o3_ncpt")]
    public class OccNonOrientedControlPoint : OccControlPoint, ITypedGraphOcc<R3DNonOrientedControlPoint>
    {
        #region private fields

        // Created lazily with the default length unit at that moment. Its NumVal is overwritten
        // from PathInterpolationRadius on every read of PathInterpolationRadius_VH, so between
        // reads it only keeps its unit and identity.
        private ValueHolder _interpolationRadius;

        #endregion private fields
        #region constructors

        public OccNonOrientedControlPoint()
            : base()
        {
            // The parameterless and organizer constructors mark the occurrence type as a middle
            // point.
            _type = OCC_TYPE.wMIDDLE_POINT;
        }

        public OccNonOrientedControlPoint(FlexBaseOrganizer workspace)
            : base(workspace)
        {
            _type = OCC_TYPE.wMIDDLE_POINT;
        }

        public OccNonOrientedControlPoint(FlexBaseOrganizer organizer, String libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
        }

        #endregion constructors


        #region public properties

        [ApiProperty(ApiName = "BendingRadius", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/BendingRadius/*",
            PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.None,
               DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
        [Editable(Name = "pgnPathInterpolationRadius", Description = "pgdPathInterpolationRadius", Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        [ForceRefresh]
        public ValueHolder PathInterpolationRadius_VH
        {
            get
            {
                if (_interpolationRadius == null)
                {
                    _interpolationRadius = new ValueHolder(0, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
                }
                // The holder is re-synced on every get, so it reflects PathInterpolationRadius
                // even when that value changed without going through this setter.
                _interpolationRadius.NumVal = PathInterpolationRadius;
                return _interpolationRadius;
            }
            set
            {
                // Negative radii are clamped to zero on the incoming holder itself, so the
                // caller's object changes too. For example, -3 becomes 0 before any path sees it.
                if (value.NumVal < 0)
                    value.NumVal = 0;
                _interpolationRadius = value;
                _pathInterpRad = (float)value.NumVal;
                // Each OccControlPath containing this point gets the new radius, keyed by this
                // point's ID. Paths of any other type are skipped.
                foreach (OccControlPath path in this.GetAllPaths().OfType<OccControlPath>())
                {
                    path.SetRadiusAtPoint(ID, _pathInterpRad);
                }
                // Dimensions are refreshed only after every path has the new radius, so they see
                // the updated paths. The dependent-position hook runs after them.
                foreach (var dim in GetAssociatedDimensions())
                    dim.UpdateDimension();
                UpdateDependentPosition();
            }
        }

        [ApiProperty(ApiName = "ActualBendingRadius", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ActualBendingRadius/*",
            PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.None,
                DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
        [Editable(Name = "pgnPathInterpolationRadiusReal", Description = "pgdPathInterpolationRadiusReal", Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder PathInterpolationRadiusReal_VH
        {
            get
            {
                if (PathInterpolationRadius_VH == null)
                    return null;
                // Cloning keeps the unit of the editable radius without touching the cached
                // holder. The value is then replaced by the rounded-or-achieved radius and clamped
                // at zero.
                ValueHolder hold = PathInterpolationRadius_VH.Clone();
                hold.NumVal = GetInterpolationRadiusRounded();
                if (hold.NumVal < 0) 
                    hold.NumVal = 0;
                return hold;
            }
        }

        public float PathInterpolationRadius_NB
        {
            get
            {
                return GetInterpolationRadiusRounded();
            }
        }

        // Asks the first top-level path for the radius it really produced at this point. Only an
        // OccControlPath using the CatmullRomEnh algorithm can answer; every other case yields
        // NaN.
        private float GetInterpolationRadiusReal()
        {
            OccControlPath outP = GetTopPath_First() as OccControlPath;
            if (outP != null && outP.Algorithm == PathInterpolationAlg.CatmullRomEnh)
            {
                return outP.GetRadiusAtPointReal(this.ID);
            }
            return float.NaN;
        }

        // Returns the requested radius unless it differs from the achieved one after both are
        // rounded to the units' valid digits (4 when no units are set); in that case the achieved
        // radius wins. Example: requesting 10 where the path only fits 7.5 gives 7.5, while
        // requesting 10 with 10.00001 achieved rounds alike and gives 10.
        private float GetInterpolationRadiusRounded()
        {
            ValueHolder prop = PathInterpolationRadius_VH;
            if (prop == null)
                return 0;
            int digits = 4;
            if (Settings.GetUnits() != null)
            {
                digits = Settings.GetUnits().ValidDigits;
            }
            Single val = (Single)prop.NumVal;
            var reall = GetInterpolationRadiusReal();
            if (!Utils.SmartRound(val, digits).EqualsWithEps(Utils.SmartRound(reall, digits)))
                val = reall;
            return val;
        }

        #endregion public properties

        #region R3DConnectionPoint

        public R3DNonOrientedControlPoint ToTypedRenderable()
        {
            return GetRenderable() as R3DNonOrientedControlPoint;
        }

        #endregion R3DConnectionPoint

        #region control point

        public override bool IsExportable
        {
            get
            {
                // Only instances of exactly this class are exportable; any subclass reports false.
                return this.GetType() == typeof(OccNonOrientedControlPoint);
            }
        }

        // Order matters here. Anchored and Exportable3D can be shown before the base check runs,
        // so the base cannot hide them in those cases. Every other name must first pass the base.
        public override bool ShowProperty(string name)
        {
            if ("Anchored" == name && !IsAssemblySubpart())
                return true;
            if (name == "Exportable3D" && IsExportable)
            {
                if (_organizer as FlexDesigner != null && (_organizer as FlexDesigner).Settings.ExportControlPoints)
                {
                    return true;
                }
            }
            if (!base.ShowProperty(name))
                return false;
            // Rotation is offered only when the point also implements IFlatPoint.
            if (name == "Rotation_VH")
                return Utils.ObjectIs<IFlatPoint>(this);
            if ( name == "Selectable")
                return false;
            // With ShouldIntersectPoint false here, both radius properties stay visible; an
            // override returning true would hide them.
            if ( ( name == "PathInterpolationRadius_VH" || name == "PathInterpolationRadiusReal_VH" )
                  && ShouldIntersectPoint( null ))
                return false;
            return true;
        }

        /// <summary>
        /// A non-oriented point is a bend: the paths through it are interpolated with its bending
        /// radius instead of passing through the point itself.
        /// </summary>
        public override bool ShouldIntersectPoint(OccControlPath controlPath = null)
        {
            return false;
        }

        public override void SetVisibility(bool visible, object caller)
        {
            // The requested visibility is kept only when a designer exists and its
            // ShowControlPoints setting is on. Otherwise the point is forced hidden.
            if (visible && Designer != null && Designer.Settings.ShowControlPoints)
                visible = true;
            else
                visible = false;
            base.SetVisibility(visible, caller);
        }

        #endregion control point
        #region shared control point abstract methods

        protected override R3DControlPoint CreateRenderable(Point3 center, float radius)
        {
            // New renderables start with the common default color.
            return new R3DNonOrientedControlPoint(center, radius, RndParams)
            {
                Color = Settings.Common.DefaultColor
            };
        }

        public override void AfterDeserialize()
        {
            base.AfterDeserialize();
            // Set after base loading, so a loaded point is never independent, whatever the base
            // restored.
            Independent = false;
        }

        #endregion shared control point abstract methods
        #region standard point abstract methods

        // Delegates to the first top-level path, so the point's cable unit is that path's. With no
        // path there is no representative.
        public override BaseOccurrence GetCableUnitRepresentative()
        {
            if (GetTopPath_First() == null)
                return null;
            return ((BaseOccurrence)GetTopPath_First()).GetCableUnitRepresentative();
        }

        // Hook called at the end of the radius setter. It does nothing here, and subclasses may
        // override it to react to the new radius.
        protected virtual void UpdateDependentPosition()
        {
            return;
        }

        #endregion standard point abstract methods
    }
}
