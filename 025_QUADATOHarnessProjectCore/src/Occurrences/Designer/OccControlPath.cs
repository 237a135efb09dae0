/*
 * Abstract, serializable designer occurrence for a control path. It stores the path's settings
 * (bend highlighting, fixed-length requirement, snapping, tolerance, length annotation, radius and
 * interpolation algorithm) and exposes them as property-grid and API properties. Lengths and
 * radius are read from the polycylinder renderables while graphics are loaded; otherwise the
 * cached fields are returned, and the cached length is refreshed just before serialization.
 * Changes to visibility, user visibility and selectability are pushed down to sub-ordered
 * graphical objects or to slaved control points. Subclasses supply the bend coefficient, ending
 * infos, copying and the minimum-bend update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.EndingInfos;
using QUADATO.Harness.ProjectCore.Organization.Support;
using Style = QUADATO.Harness.Graphics.Geometrics.Style;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.MathLib.Styling;


namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [SerializedClass("o3_conpath")]
    public abstract partial class OccControlPath : BaseMultiGraphOcc, IControlPath
    {
        /// <summary>
        /// Defaults to on; the BendHighlighting setter copies each new value to every polycylinder,
        /// so this field and the renderables stay in step.
        /// </summary>
        [Serialized("bhl")]
        protected bool _bendHighlight = true;

        /// <summary>
        /// Created empty in Init for every new path and persisted under "cpidx".
        /// </summary>
        [Serialized("cpidx")]
        protected ControlPointIndexer __cpi;

        [Serialized("hasbo")]
        protected bool _hasBendOver;

        /// <summary>
        /// Holds the last summed polycylinder length so that a path without loaded graphics can
        /// still report a length; ComputePartialLength and BeforeSerialize keep it current.
        /// </summary>
        [Serialized("calen")]
        protected float _cachedLength;

        [Serialized("hasFixedLength")]
        protected bool _hasFixedLength;

        /// <summary>
        /// Init sets this to 0, but the RequiredFixedLength setter rejects non-positive values, so
        /// 0 can only come from Init or deserialization.
        /// </summary>
        [Serialized("fixedLength")]
        protected ValueHolder _requiredFixedLength;

        [Serialized("hasSnap")]
        protected bool _hasSnap;

        [Serialized("hasCustomTolerance")]
        protected bool _hasCustomFixedLengthTolerance;

        /// <summary>
        /// Seeded in Init by cloning the current project's default tolerance, or set to a new
        /// ToleranceSettings when no project is open.
        /// </summary>
        [Serialized("fixedLengthTolerance")]
        protected ToleranceSettings _fixedLengthTolerance;

        [Serialized("hasLengthAnnotation")]
        protected bool _lengthAnnotation;

        /// <summary>
        /// Not persisted; every instance starts with the library's default color.
        /// </summary>
        [NonSerialized]
        protected FlexColor _cylinderColor = LibrarySettings.Instance.DefaultColor;

        /// <summary>
        /// Starts as FlexMultiColor.Invalid until a color is assigned.
        /// </summary>
        [Serialized("mCol")]
        protected FlexMultiColor _color = FlexMultiColor.Invalid;

        [NonSerialized] 
        protected R3DPolycylinderHighlight _hlCyl;

        /// <summary>
        /// Persisted fallback for Radius; the getter overwrites it from the first polycylinder
        /// whenever graphics are loaded.
        /// </summary>
        [Serialized("carad")]
        protected float _cachedRadius;

        [Serialized("inrad")]
        protected float _intRad;

        /// <summary>
        /// Persisted fallback for Algorithm; the getter overwrites it from the first polycylinder
        /// while AlgorithmVisible() is true.
        /// </summary>
        [Serialized("iAlg")]
        protected PathInterpolationAlg _algorithm;

        [NonSerialized]
        private Style _cylinderStyle;

        /// <summary>
        /// Created lazily by PathInterpolationRadius_VH and then reused, with its NumVal rewritten
        /// on every get.
        /// </summary>
        private ValueHolder _intRadVH;

        public OccControlPath()
        {
            Init();
        }

        public OccControlPath(FlexBaseOrganizer workspace) : base(workspace)
        {
            Init();
        }

        /// <summary>
        /// Shared by both constructors. Project-dependent defaults fall back to fixed values when
        /// no current project exists: snapping on, a new ToleranceSettings, and NonFixed annotation
        /// visibility.
        /// </summary>
        private void Init()
        {
            _independent = true;
            __cpi = new ControlPointIndexer();
            _disabledActions = GetDefaultDisabledActions();
            _requiredFixedLength = new ValueHolder(0, Settings.GetUnits().Length);
            // The null-coalescing chain yields true when FlexProject.CurrentProject is null.
            _hasSnap = FlexProject.CurrentProject?.Settings.FixedLengthSnapping ?? true;
            _fixedLengthTolerance = FlexProject.CurrentProject?.Settings.DefaultFixedLengthTolerance.Clone() ?? new ToleranceSettings();
            // GetLibEntity() as Cable is null for any library entity that is not a Cable, and
            // GetLengthAnnotation receives that null.
            _lengthAnnotation = GetLengthAnnotation(FlexProject.CurrentProject?.Settings.LengthAnnotationsVisibility ?? LengthAnnotationsVisibility.NonFixed, GetLibEntity() as Cable);
        }

        /// <summary>
        /// Only Transform is disabled by default; Init stores this in _disabledActions.
        /// </summary>
        public override OccurrenceActionType GetDefaultDisabledActions() 
            => OccurrenceActionType.Transform;

        public override bool IsExportable => true;

        /// <summary>
        /// Decides by property name whether a grid entry is shown; any name not matched here is
        /// passed to the base implementation.
        /// </summary>
        public override bool ShowProperty(string name)
        {
            if("Translation_VH" == name)
                return false;
            if("Rotation_VH" == name)
                return false;

            // Shown only in the DesignerExcel runtime environment, and hidden when there is no
            // parent organizer.
            if("ActiveDimensionsRegen" == name)
                return ParentOrganizer?.IsRuntimeEnvironment(CmdRunEnv.DesignerExcel) ?? false;

            if("Algorithm" == name)
                return AlgorithmVisible();
            // The radius editor appears only for the Rounded algorithm, and only while the
            // algorithm itself is visible.
            if("PathInterpolationRadius_VH" == name)
                return (Algorithm == PathInterpolationAlg.Rounded && AlgorithmVisible());

            // Exactly one of PG_Color and PG_Color_RO is shown, depending on ColorIsReadOnly.
            if("PG_Color" == name)
                return !ColorIsReadOnly;
            else if("PG_Color_RO" == name)
                return ColorIsReadOnly;
            else if("PG_StripColor" == name)
                return !RapidPrototype && Color_Minor.IsValid();

            // These diagnostic lists are shown only while RedPillMod.IsActive is set.
            if(name == "AllControlPoints" || name == "LenBetweenPts")
                return QUADATO.Harness.Common.RedPillMod.IsActive;

            // Fixed Length
            if("RequiredFixedLength" == name)
                return HasFixedLength;
            // The snap, custom-tolerance and required-length entries are shown only while
            // HasFixedLength is set; FixedLengthTolerance also needs
            // HasCustomFixedLengthTolerance.
            if("HasSnap" == name)
                return HasFixedLength;
            if("HasCustomFixedLengthTolerance" == name)
                return HasFixedLength;
            if("FixedLengthTolerance" == name)
                return HasFixedLength && HasCustomFixedLengthTolerance;

            return base.ShowProperty(name);

        }
        

        public override bool Visible
        {
            set
            {
                // A request to show a path that the Designer does not count as part of the
                // configuration is ignored, while hiding always proceeds and is then propagated to
                // the sub-ordered objects.
                if(!this.Designer.IsPartOfConfiguration(this) && value)
                    return;
                base.Visible = value;
                PropagateVisibility(GetAllGraphicalSuborderedObjects(), value);
            }
            get => base.Visible;
        }

        public override bool VisibleByUser
        {
            set
            {
                base.VisibleByUser = value;
                PropagateVisibleByUser(GetAllGraphicalSuborderedObjects(), value);
            }
            get => base.VisibleByUser;
        }

        /// <summary>
        /// Compares each sub-ordered object with the path's own base visibility. For example, a
        /// visible path with one hidden sub-object gives NotSpecified; if all match, or there are
        /// none, the path's own state is returned.
        /// </summary>
        public override BaseOccurrence.VisibilityType CheckVisibilityComplex()
        {
            var iv = base.Visible;
            foreach(var o in GetAllGraphicalSuborderedObjects())
                if(o.Visible != iv)
                    return BaseOccurrence.VisibilityType.NotSpecified;
            return iv ? BaseOccurrence.VisibilityType.Visible : BaseOccurrence.VisibilityType.NotVisible;
        }

        public override void BeforeSerialize()
        {
            // Refreshes _cachedLength before the base serializes it. Without loaded graphics,
            // ComputePartialLength returns the existing cache, so the stored value stays the same.
            _cachedLength = ComputePartialLength();
            base.BeforeSerialize();
        }

        public override void AfterRenumber(Dictionary<string, string> oldNewIDs)
        {
            // Remaps the control-point IDs held by the indexer using the old-to-new ID map.
            Indexer.Renumber(oldNewIDs);
        }

        public override SortedOccurrences GetStructure()
        {
            // Builds the structure tree node from the owned control points and the active
            // dimensions.
            return new SortedOccsControlPath
            {
                Occurrence = this,
                ControlPoints = GetControlPointsStructure(),
                Dimensions = GetActiveDimensions().Select(ad => (SortedOccurrences) ad).ToList(),
            };
        }

        protected List<SortedOccurrences> GetControlPointsStructure()
        {
            // Resolves each control-point entry to an occurrence, drops unresolved ones, and keeps
            // only those this path owns before taking their structures.
            return GetAllControlPoints().Select(SelfControler<BaseOccurrence>.FindInstance).WhereNotNull()
                .Where(IsOwnedPoint).Select(cp => cp.GetStructure()).ToList();
        }

        /// <summary>
        /// A point is owned when it is a dependent OccControlPoint and either this path is its only
        /// master (virtual group masters excluded), or every master is one of its paths and its
        /// only top path is this one.
        /// </summary>
        public bool IsOwnedPoint(BaseOccurrence occ)
        {
            if(!(occ is OccControlPoint cp) || cp.Independent)
                return false;

            // non-circular cp has single slave
            var slaves = _organizer.GetMasterOccs(cp).WhereNotIsType(typeof(IDesignerVirtualOccGroupMaster)).ToList();
            // Identity comparison; the single remaining master must be this exact instance.
            var isSingleSlave = slaves.Count == 1 && ReferenceEquals(slaves[0], this);

            // and is assigned to single control path
            var cps = cp.GetAllPaths().ToList();
            // True when every entry in slaves also appears among the point's paths, and also true
            // when slaves is empty.
            var hasSingleSlave = slaves.Except(cps.OfType<BaseOccurrence>()).IsEmpty();
            var assignedToSinglePath = cp.GetTopPath_All().ToList();
            // For example, a point shared by two paths has two masters, so isSingleSlave is false;
            // even if both masters are its paths, two top paths make hasSinglePath false, so
            // neither path owns it.
            var hasSinglePath = assignedToSinglePath.Count == 1 && ReferenceEquals(assignedToSinglePath[0], this);

            return isSingleSlave || (hasSingleSlave && hasSinglePath);
        }

        [Editable(Name = "pgnSelectable", Description = "pgdSelectable", Category = "pgcGeneral")]
        public override bool Selectable
        {
            get => base.Selectable;
            set
            {
                // Sets the path first, then its slaved non-oriented control points, end points and
                // shared points.
                base.Selectable = value;
                PropagateSelectability(_organizer.GetSlavedOccs<OccNonOrientedControlPoint, BaseOccurrence>(this), value);
                PropagateSelectability(_organizer.GetSlavedOccs<OccEndPoint, BaseOccurrence>(this), value);
                PropagateSelectability(_organizer.GetSlavedOccs<OccSharedPoint, BaseOccurrence>(this), value);
                if(value)
                    PropagateSelectability(_organizer.GetSlavedOccs<OccSharedPoint, BaseOccurrence>(this), value);
            }
        }

        [Editable(
             Name = "pgnHarness",
             Description = "pgdHarness",
             Category = "pgcGeneral",
             Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddToHarness, QUADATO.Harness.Designer"
         )]
        public override BaseOccurrence PG_Harness
        {
            get => base.PG_Harness;
            set
            {
                // Collects the slaved control points that move into the new harness; pins, super
                // pins, splices and end points are excluded.
                var slaveOccurrences = new List<BaseOccurrence>();
                foreach(var cp in _organizer.GetSlavedOccsIs<OccControlPoint>(this))
                {
                    // The end-point test compares exact types, so a subclass of OccEndPoint is not
                    // skipped by it.
                    if(cp.Type == OCC_TYPE.wPIN || cp.Type == OCC_TYPE.wSUPER_PIN || cp.Type == OCC_TYPE.wSPLICE || cp.GetType() == typeof(OccEndPoint))
                        continue;
                    slaveOccurrences.Add(cp);
                }
                // value as OccHarness is null for any value that is not a harness, and that null
                // is passed to the relation constructor. The base assignment runs after the
                // relations are created.
                RelationsContructor.CreateHarnessRelation(slaveOccurrences, value as OccHarness);
                base.PG_Harness = value;
            }
        }

        /// <summary>
        /// Control path length without attached equipments and jackets
        /// </summary>
        [ApiProperty(ApiName = "Length", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Length/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnLength", Description = "pgdLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public virtual ValueHolder Length_VH => Utils.RoundLengthProperty((float) NonRoundedLength_VH.NumVal, FlexProject.CurrentProject?.Settings).ValueHolder;

        /// <summary>
        /// Control path length without attached equipment and jackets and without rounding
        /// </summary>
        public virtual ValueHolder NonRoundedLength_VH
        {
            get
            {
                // The full length is cached under "Length" and computed through ComputeFullLength
                // only on a cache miss; each call returns a new ValueHolder, so editing the result
                // does not change the cached number.
                if(!this.Cache_TryGetValueAs("Length", out double val))
                {
                    val = ComputeFullLength();
                    Cache_Put("Length", val);
                }

                return new ValueHolder(val, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
            }
        }
        
        /// <summary>
        /// Control path length with res. length of attached equipment and jackets
        /// </summary>
        [ApiProperty(ApiName = "RawLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/RawLength/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnRawLength", Description = "pgdRawLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public virtual ValueHolder RawLength_VH
        {
            get
            {
                if (!this.Cache_TryGetValueAs("RawLen", out double val))
                {
                    // Raw length is this path's own polycylinder length plus the raw length of
                    // every IFlexibleLength master, with a null RawLength_VH counting as 0. For
                    // example, 120 plus masters of 30 and null gives 150. The sum is cached under
                    // "RawLen".
                    val = ComputePartialLength();
                    foreach (var fLenSlave in Designer.GetMasterOccsIs<IFlexibleLength, IFlexibleLength>(this))
                        val += fLenSlave.RawLength_VH?.NumVal ?? 0.0;

                    Cache_Put("RawLen", val);
                }

                return new ValueHolder(val, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
            }
        }

        [ApiProperty(ApiName = "BendingRadiiCheck", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/BendingRadiiCheck/*", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnBendHighlighting", Description = "pgdBendHighlighting", Category = "pgcAdvanced")]
        public bool BendHighlighting
        {
            get => _bendHighlight;
            set
            {
                _bendHighlight = value;
                // Pushes the flag to every polycylinder so the renderables match the stored value.
                GetPolycylinders().ForEach(cyl => cyl.BendHighlighting = value);
            }
        }

        /// <summary>
        /// Diameter is twice Radius, so a radius of 2.5 reports 5 in the default length unit.
        /// </summary>
        [ApiProperty(ApiName = "OutsideDiameter", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/OutsideDiameter/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public virtual ValueHolder OutsideDiameter => new ValueHolder(Radius * 2d, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));

        [ApiProperty(ApiName = "Interpolation", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Interpolation/*", PropertyType = "ApiPathInterpolationAlgorithm", IsReadOnly = false, Style = PropertyStyle.ReadOnly, DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnPathInterpolationAlg", Description = "pgdPathInterpolationAlg", Category = "pgcAdvanced")]
        [ForceLoad]
        public PathInterpolationAlg Algorithm
        {
            get
            {
                // While visible, the first polycylinder's algorithm wins and is written back to
                // _algorithm; with no polycylinders the stored value is kept.
                if(AlgorithmVisible())
                    _algorithm = GetPolycylinders()?.FirstOrDefault()?.Algorithm ?? _algorithm;
                return _algorithm;
            }
            // Setting goes through SetInterpolationAlg with false as its second argument.
            set => SetInterpolationAlg(value, false);
        }

        [ApiProperty(ApiName = "BendingRadius", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/BendingRadius/*", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnPathInterpolationRadius", Description = "pgdPathInterpolationRadius", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder PathInterpolationRadius_VH
        {
            get
            {
                if(_intRadVH == null)
                    _intRadVH = new ValueHolder(InterpolationRadius, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
                // Refreshed on every get so the reused holder always reflects InterpolationRadius,
                // even after that property is set directly.
                _intRadVH.NumVal = InterpolationRadius;
                return _intRadVH;
            }
            set
            {
                _intRadVH = value;
                // Routing the value through InterpolationRadius applies it to every control point
                // and updates dimensions.
                InterpolationRadius = (float) value.NumVal;
            }
        }

        [Editable(Editor = "QUADATO.Harness.Workdesk.Controls.PropEditors.ctrlRegenerateADimensions, QUADATO.Harness.Workdesk", Name = "pgnActDimRegen", Description = "pgdActDimRegen", Category = "pgcAdvanced")]
        public IActiveDimensionable ActiveDimensionsRegen => this;

        [ApiProperty(ApiName = "FixedLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/FixedLength/*", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.AllProperties, Style = PropertyStyle.Default | PropertyStyle.ReadOnly)]
        [Editable(Name = "pgnHasFixedLength", Description = "pgdHasFixedLength", Category = "pgcGeneral")]
        [ForceLoad]
        public virtual bool HasFixedLength
        {
            get => _hasFixedLength;
            set
            {
                // Each flag setter below marks the document dirty so the change is saved.
                _hasFixedLength = value;
                SetDocumentDirty();
            }
        }
            
        [Editable(Name = "pgnHasFixedLength", Description = "pgdHasFixedLength", Category = "pgcGeneral")]
        [ForceLoad]
        public virtual bool HasFixedLength_RO => HasFixedLength;

        [ApiProperty(ApiName = "RequiredLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/RequiredLength/*", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.AllProperties, Style = PropertyStyle.Default | PropertyStyle.ReadOnly)]
        [Editable(Name = "pgnRequiredFixedLength", Description = "pgdRequiredFixedLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        [ForceRefresh]
        public virtual ValueHolder RequiredFixedLength
        {
            get => _requiredFixedLength;
            set
            {
                //only positive lengths are allowed
                if (value.NumVal <= 0) return; 

                _requiredFixedLength = value;
                SetDocumentDirty();
            }
        }
        
        [ApiProperty(ApiName = "SnapToRequiredLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/SnapToRequiredLength/*", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnFixedLengthSnap", Description = "pgnFixedLengthDefaultSnapping",Category = "pgcGeneral")]
        [ForceLoad]
        public bool HasSnap
        {
            get => _hasSnap;
            set
            {
                _hasSnap = value;
                SetDocumentDirty();
            }
        }

        [Editable(Name = "pgnHasCustomFixedLengthTolerance", Description = "pgdHasCustomFixedLengthTolerance", Category = "pgcGeneral")]
        [ForceLoad]
        public bool HasCustomFixedLengthTolerance
        {
            get => _hasCustomFixedLengthTolerance;
            set
            {
                _hasCustomFixedLengthTolerance = value;
                SetDocumentDirty();
            }
        }

        [Editable(Name = "pgnFixedLengthTolerance", Description = "pgdFixedLengthTolerance", Category = "pgcGeneral"
            , Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ToleranceEditor"
        )]
        [ForceRefresh]
        public ToleranceSettings FixedLengthTolerance
        {
            get
            {
                // Recomputes the derived half of the tolerance from the current required length
                // before returning it.
                UpdateFixedLengthTolerance();
                return _fixedLengthTolerance;
            }
            set
            {
                _fixedLengthTolerance = value;
                SetDocumentDirty();
            }
        }

        [ApiProperty(ApiName = "LengthAnnotationVisibility", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LengthAnnotationVisibility/*", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnLengthAnnotation", Description = "pgdLengthAnnotation", Category = "pgcGeneral")]
        public bool HasLengthAnnotation
        {
            get => _lengthAnnotation;
            set
            {
                _lengthAnnotation = value;
                SetDocumentDirty();
            }
        }
        /// <summary>
        /// Keeps the two tolerance forms consistent, treating the relative value as a percentage.
        /// With Absolute, an absolute value of 2 and a required length of 200 give a relative value
        /// of 1. Otherwise, 5 percent of 200 gives an absolute value of 10.
        /// </summary>
        private void UpdateFixedLengthTolerance()
        {
            if(_fixedLengthTolerance.ToleranceType == ToleranceTypeEnum.Absolute)
            {
                _fixedLengthTolerance.RelativeTolerance =
                    new ValueHolder(
                        (RequiredFixedLength.NumVal.EqualsWithEps(0, 0) ? 0 : 100 * _fixedLengthTolerance.AbsoluteTolerance.NumVal / RequiredFixedLength.NumVal),
                    _fixedLengthTolerance.RelativeTolerance.UNIT);
                return;
            }

            _fixedLengthTolerance.AbsoluteTolerance = new ValueHolder(0.01 * _fixedLengthTolerance.RelativeTolerance.NumVal * RequiredFixedLength.NumVal, _fixedLengthTolerance.AbsoluteTolerance.UNIT);
        }

        public virtual float Radius
        {
            set
            {
                _cachedRadius = value;
                // The value is only cached when there is no organizer or graphics are not loaded;
                // otherwise bend-checking polycylinders get the new radius and dimensions are
                // updated.
                if (_organizer == null || !_graphicLoaded)
                    return;

                foreach (var obj in GetSpecialRenderables())
                {
                    if (obj is R3DPolycylinderBendChecking)
                        (obj as R3DPolycylinderBendChecking).Radius = value;
                }

                UpdateDimensions();
            }
            get
            {
                // Refreshes the cache from the first polycylinder only when the organizer exists,
                // graphics are loaded and at least one polycylinder exists.
                if(_organizer != null && _graphicLoaded && GetPolycylinders().Any())
                    _cachedRadius = GetPolycylinders().First().Radius;
                return _cachedRadius;
            }
        }

        /// <summary>
        /// Alias that reads and writes Radius.
        /// </summary>
        public virtual float Radius_Construction
        { 
            set => Radius = value;
            get => Radius;
        }
        
        public virtual float InterpolationRadius
        {
            get => _intRad;
            set
            {
                // Values equal within epsilon are ignored, so per-point radii and dimensions are
                // not recomputed needlessly.
                if (_intRad.EqualsWithEps(value))
                    return;
                _intRad = value;
                // Applies the new radius at every indexed point; with a null Indexer, no point is
                // updated but dimensions still are.
                Indexer?.GetAllPoints().ForEach(cpid =>
                {
                    SetRadiusAtPoint(cpid, value);
                });
                UpdateDimensions();
            }
        }

        /// <summary>
        /// Coefficient times diameter; for example, a coefficient of 4 with a radius of 3 gives 24.
        /// </summary>
        public float MinBendRadiusLen => MinBendCoeficient * (Radius * 2f);

        public abstract float MinBendCoeficient { get; }
        public abstract bool IsPartofCable { get; }

        public float ComputePartialLength()
        {
            var l = 0.0;
            // Without loaded graphics, the previous cache is returned unchanged; otherwise the
            // polycylinder lengths are summed, giving 0 when there are none, and the sum is
            // stored.
            if(!_graphicLoaded)
                return _cachedLength;
            foreach(var cyl in GetPolycylinders())
                l += cyl.Length;

            _cachedLength = (float) l;
            return (float) l;
        }

        /// <summary>
        /// Each call passes a new empty dictionary to RecurseLength, so no entries carry over
        /// between calls.
        /// </summary>
        public float ComputeFullLength() => RecurseLength(this, new Dictionary<string, BaseOccurrence>());

        public abstract IEnumerable<ControlPathEndingInfo> GetEndingInfos();
        
        public abstract OccControlPath CreateCopy();

        public abstract void UpdateMinBendRadius();
    }
}
