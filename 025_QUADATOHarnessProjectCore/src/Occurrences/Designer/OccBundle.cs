/*
 * Represents a wire bundle: a control path that other paths are routed through. Its radius comes
 * from the radii of the routed paths, combined by the designer's bundle-diameter algorithm, and is
 * then widened by an attached surface protection. Most protection-related properties look up that
 * protection on every read, as the first slaved occurrence of that type in the organizer, and
 * return zero or empty when none is attached. Appearance comes from one of three sources: an
 * override material, a stored original material id, or the protection's library material.
 * SetMaterialToRenderables writes all of these onto the polycylinder scene nodes. SendSignal and
 * Filter turn relation events into dynamic commands and remove duplicate commands; Update runs
 * surface, color and control-point refresh in that order.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Algorithms;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.EndingInfos;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [ApiClass(ApiName = "OccWsBundle", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing)]
    [ApiClass(ApiName = "OccWdBundle", DocumentSelection = ApiAttribute.DocumentSelectionFlags.API | ApiAttribute.DocumentSelectionFlags.API)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new [] { nameof(BaseGraphOccWsp.Supplier), nameof(BaseGraphOccWsp.Manufacturer), nameof(InBom), "P8Exportable", nameof(OutsideDiameter), nameof(PG_Color), nameof(PG_StripColor) })]
    [SerializedClass("o3_bundle")]
    public class OccBundle : OccControlPath, IOccBundle
    {
        // Cache written on each read of MinBendCoeficient while an organizer is set. It is not
        // serialized, so after loading it stays zero until it is first computed.
        [NonSerialized]
        private float _minBendCoeficient;
        ///<summary>
        /// Original react as color loaded from file
        ///</summary>
        [Serialized("col")]
        protected FlexColor _origColor;
        // Electrical class text, starting empty. The ElClass setter marks the document dirty and
        // refreshes the tree-view name.
        [Serialized("elclass")]
        protected string _elClass = string.Empty;
#pragma warning disable S101
        ///<summary>
        /// Original react as radius loaded from file
        ///</summary>
        [Serialized("oRad")]
        protected float _origRadius;
        // User-chosen radius. UpdateRadius falls back to it when the routed paths give a radius of
        // 0.00001 or less. It is written by the OutsideDiameter_Editable and Radius_Construction
        // setters and copied by CreateCopy.
        [Serialized("cRad")]
        protected float _customRadius;
        // When false, UpdateMasterBundleRadius returns at once, so radius changes are not pushed
        // to enclosing bundles. SetRadiusPropagationEnabled toggles it and returns the old value,
        // so callers can restore it.
        [NonSerialized]
        protected bool _propagateRadChange = true;
        ///<summary>
        /// Material assigned in cable configurator
        ///</summary>
        [Serialized("material_override")]
        [SuppressMessage("Minor Code Smell", "S3459:Unassigned members should be removed", Justification = "Usage in WsDataExchange.")]
        protected Material _overridenMaterial;
        ///<summary>
        /// Material defined by SurfaceProtection or as fallback the preselected material
        ///</summary>
        [Serialized("material_orig")]
        [SuppressMessage("Minor Code Smell", "S3459:Unassigned members should be removed", Justification = "Usage in WsDataExchange.")]
        protected GUIDVer _originalMaterialId;
        ///<summary>
        /// Style used by material
        ///</summary>
        [Serialized("material_style_id")]
        protected Guid? _styleId;
#pragma warning restore S101

        // Parameterless constructor, used by CreateNewInstance. It only stamps the occurrence type
        // as a bundle.
        public OccBundle()
        {
            _type = OCC_TYPE.wBUNDLE;
        }

        // Same type stamp as the parameterless constructor, but the workspace is handed to the
        // base control path.
        public OccBundle(FlexBaseOrganizer workspace) : base(workspace)
        {
            _type = OCC_TYPE.wBUNDLE;
        }

        #region Properties

        #region SurfaceProtection based
        // Zero when no surface protection is attached. Otherwise the designer computes the ratio
        // from the protection and this bundle's designer.
        [Editable(Name = "pgnFillRatio", Description = "pgdFillRatio", UnitClass = UNIT_CLASS.NONE, Category = "pgcGeneral")]
        public virtual ValueHolder FillRatio
        {
            get
            {
                if(SurfaceProtection == null)
                {
                    return new ValueHolder(0.0);
                }
                return new ValueHolder(FlexDesigner.GetFillRatio(SurfaceProtection, Designer));
            }
        }

        // Only wrap tape and loom carry a thickness. Every other protection type, or none, yields
        // a zero holder.
        [Editable(Name = "pgnThickness", Description = "pgdThickness", UnitClass = UNIT_CLASS.LENGTH, Category = "pgcGeneral")]
        public ValueHolder Thickness_VH
        {
            get
            {
                if(SurfaceProtection is OccWrapTape wrapTape)
                {
                    return wrapTape.Thickness_VH;
                }
                if(!(SurfaceProtection is OccLoom loom))
                {
                    return new ValueHolder(0.0);
                }
                return loom.Thickness_VH;
            }
        }

        // Read through from flex tubing. A zero holder is returned for any other protection or for
        // none.
        [Editable(Name = "pgnInnerDiameter", Description = "pgdInnerDiameter", UnitClass = UNIT_CLASS.LENGTH, Category = "pgcGeneral")]
        public ValueHolder InnerDiameter_VH
        {
            get
            {
                if(!(SurfaceProtection is OccFlexTubing))
                {
                    return new ValueHolder(0.0);
                }
                return ((OccFlexTubing)SurfaceProtection).InnerDiameter_VH;
            }
        }

        // Forwards the flex tubing's minimum bend radius, and zero otherwise. ShowProperty shows
        // this row only for flex tubing.
        [Editable(Name = "pgnMaxBendRadius", Description = "pgdMaxBendRadius", UnitClass = UNIT_CLASS.LENGTH, Category = "pgcAdvanced")]
        public ValueHolder MinBendRadius_VH
        {
            get
            {
                if(!(SurfaceProtection is OccFlexTubing))
                {
                    return new ValueHolder(0.0);
                }
                return ((OccFlexTubing)SurfaceProtection).MinBendRadius_VH;
            }
        }

        // The getter reads from flex tubing. The setter writes through to the tubing and silently
        // ignores the value for any other protection type. ForceRefresh makes the grid re-read
        // dependent rows.
        [Editable(Name = "pgnFillRatioMax", Description = "pgdFillRatioMax", UnitClass = UNIT_CLASS.NONE, Category = "pgcGeneral"), ForceRefresh]
        public ValueHolder FillRatioMax_VH
        {
            get
            {
                if(!(SurfaceProtection is OccFlexTubing))
                {
                    return new ValueHolder(0.0);
                }
                return ((OccFlexTubing)SurfaceProtection).FillRatioMax_VH;
            }
            set
            {
                if(!(SurfaceProtection is OccFlexTubing))
                {
                    return;
                }
                ((OccFlexTubing)SurfaceProtection).FillRatioMax_VH = value;
            }
        }

        // Shrink-tubing values: this and ShrinkDiameter give zero unless the attached protection
        // is shrink tubing.
        [Editable(Name = "pgnBeforeShrink", Description = "pgdBeforeShrink", UnitClass = UNIT_CLASS.LENGTH, Category = "pgcGeneral")]
        public ValueHolder BeforeShrink
        {
            get
            {
                if(!(SurfaceProtection is OccShrinkTubing))
                {
                    return new ValueHolder(0.0);
                }
                return ((OccShrinkTubing)SurfaceProtection).BeforeShrink;
            }
        }

        [Editable(Name = "pgnShrinkDiameter", Description = "pgdShrinkDiameter", UnitClass = UNIT_CLASS.LENGTH, Category = "pgcGeneral")]
        public ValueHolder ShrinkDiameter
        {
            get
            {
                if(!(SurfaceProtection is OccShrinkTubing))
                {
                    return new ValueHolder(0.0);
                }
                return ((OccShrinkTubing)SurfaceProtection).ShrinkDiameter;
            }
        }

        // Braided-sleeve values: DiameterInterval, Density and Crossing all give zero unless the
        // attached protection is a braided sleeve.
        [Editable(Name = "pgnDiameterInterval", Description = "pgdDiameterInterval", UnitClass = UNIT_CLASS.LENGTH, Category = "pgcGeneral")]
        public ValueHolder DiameterInterval
        {
            get
            {
                if(!(SurfaceProtection is OccBraidedSleeve))
                {
                    return new ValueHolder(0.0);
                }
                return ((OccBraidedSleeve)SurfaceProtection).DiameterInterval;
            }
        }

        [Editable(Name = "pgnDensity", Description = "pgdDensity", UnitClass = UNIT_CLASS.NUMBER, Category = "pgcGeneral")]
        public ValueHolder Density
        {
            get
            {
                if(!(SurfaceProtection is OccBraidedSleeve))
                {
                    return new ValueHolder(0.0);
                }
                return ((OccBraidedSleeve)SurfaceProtection).Density;
            }
        }

        [Editable(Name = "pgnCrossing", Description = "pgdCrossing", UnitClass = UNIT_CLASS.NUMBER, Category = "pgcGeneral")]
        public ValueHolder Crossing
        {
            get
            {
                if(!(SurfaceProtection is OccBraidedSleeve))
                {
                    return new ValueHolder(0.0);
                }
                return ((OccBraidedSleeve)SurfaceProtection).Crossing;
            }
        }

        /// <summary>
        /// This property now works only w/ tape
        /// </summary>
        [Editable(Name = "pgnWidth", Description = "pgdWidth", UnitClass = UNIT_CLASS.LENGTH, Category = "pgcGeneral")]
        public ValueHolder Width_VH
        {
            get
            {
                if(!(SurfaceProtection is OccWrapTape))
                {
                    return new ValueHolder(0.0);
                }
                return ((OccWrapTape)SurfaceProtection).Width_VH;
            }
        }
        // The overlap length passes through to the wrap tape in both directions. Writes are
        // dropped when the protection is not wrap tape.
        [Editable(Name = "pgnOverlapLength", Description = "pgdOverlapLength", UnitClass = UNIT_CLASS.LENGTH, Category = "pgcGeneral"), ForceRefresh]
        public ValueHolder OverlapL_VH
        {
            get
            {
                if(!(SurfaceProtection is OccWrapTape))
                {
                    return new ValueHolder(0.0);
                }
                return ((OccWrapTape)SurfaceProtection).OverlapL_VH;
            }
            set
            {
                if(!(SurfaceProtection is OccWrapTape))
                {
                    return;
                }
                ((OccWrapTape)SurfaceProtection).OverlapL_VH = value;
            }
        }

        // The overlap ratio follows the same pass-through rule as the overlap length: read and
        // written on wrap tape only.
        [Editable(Name = "pgnOverlapRatio", Description = "pgdOverlapRatio", UnitClass = UNIT_CLASS.NONE, Category = "pgcGeneral"), ForceRefresh]
        public ValueHolder OverlapP_VH
        {
            get
            {
                if(!(SurfaceProtection is OccWrapTape))
                {
                    return new ValueHolder(0.0);
                }
                return ((OccWrapTape)SurfaceProtection).OverlapP_VH;
            }
            set
            {
                if(!(SurfaceProtection is OccWrapTape))
                {
                    return;
                }
                ((OccWrapTape)SurfaceProtection).OverlapP_VH = value;
            }
        }
        // The loom's own outside diameter. This differs from OutsideDiameter_Editable, which is
        // derived from the bundle radius.
        [Editable(Name = "pgnMaxDiameter", Description = "pgdMaxDiameter", UnitClass = UNIT_CLASS.LENGTH, Category = "pgcGeneral")]
        public ValueHolder OutsideDiameter_VH
        {
            get
            {
                if(!(SurfaceProtection is OccLoom))
                {
                    return new ValueHolder(0.0);
                }
                return ((OccLoom)SurfaceProtection).OutsideDiameter_VH;
            }
        }
        #endregion SurfaceProtection based

        // The color stored for use when no surface protection supplies one; see Color_Major and
        // UpdateSurface.
        public FlexColor OriginalColor
        {
            get { return _origColor; }
        }

        // Cost comes from the library entity behind the surface protection. It is zero when there
        // is no protection or the protection has no library entity.
        [Editable(Name = "pgnCostPerUnit", Description = "pgdCostPerUnit", UnitClass = UNIT_CLASS.MONEY, Category = "pgcAdvanced")]
        public override ValueHolder CostPerUnit
        {
            get
            {
                if(SurfaceProtection == null)
                {
                    return new ValueHolder(0.0);
                }
                LibEntity ge = SurfaceProtection.GetLibEntity();
                if(ge == null)
                {
                    return new ValueHolder(0.0);
                }
                return ge.Cost.ValueHolder;
            }
        }

        // Weight per unit follows the same lookup as CostPerUnit: the protection's library entity,
        // or zero.
        [Editable(Name = "pgnWeightPerUnit", Description = "pgdWeightPerUnit", UnitClass = UNIT_CLASS.MASS_PER_LENGTH, Category = "pgcAdvanced")]
        public override ValueHolder WeightPerUnit
        {
            get
            {
                if(SurfaceProtection == null)
                {
                    return new ValueHolder(0.0);
                }
                LibEntity ge = SurfaceProtection.GetLibEntity();
                if(ge == null)
                {
                    return new ValueHolder(0.0);
                }
                return ge.Weight.ValueHolder;
            }
        }

        // Electrical class text. Setting it marks the document dirty and rebuilds the tree-view
        // name, so the displayed label picks up the new class.
        [Editable(Name = "pgnClass", Description = "pgdClass", Category = "pgcAdvanced")]
        [ApiProperty(
            ApiName = "ElectricalClass",
            PropertyType = "TextProperty",
            DataRequest = ApiDataReaderRequest.Read,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = @"docs/members[@name='Properties']/ElClass/*")]
        public virtual string ElClass
        {
            get
            {
                return _elClass;
            }
            set
            {
                _elClass = value;
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        // The ERP number belongs to the surface protection. A bundle without one reports an empty
        // string.
        [Editable(Name = "pgnERPNumber", Description = "pgdERPNumber", UnitClass = UNIT_CLASS.NUMBER, Category = "pgcGeneral")]
        public override string ERPNumber => SurfaceProtection == null ? string.Empty : SurfaceProtection.ERPNumber;

        // Reading prefers the protection's color. A write is dropped when the color is read-only.
        // Otherwise it is kept in _origColor as well, so UpdateSurface can restore it after a
        // protection is removed.
        protected override FlexColor Color_Major
        {
            set
            {
                if(ColorIsReadOnly)
                {
                    return;
                }
                _origColor = value;
                base.Color_Major = value;
            }
            get
            {
                return SurfaceProtection != null ? SurfaceProtection.Color : _origColor;
            }
        }

        // The color is read-only only when a protection is attached, the parent is a FlexDesigner,
        // and that designer counts the protection as part of the active configuration.
        protected override bool ColorIsReadOnly => SurfaceProtection != null && ParentOrganizer is FlexDesigner && ((FlexDesigner)ParentOrganizer).IsPartOfConfiguration(SurfaceProtection);

        // While the color is editable, every change also records the new major color as the
        // original color, so the two stay in step.
        protected override void OnColorChanged()
        {
            if(!ColorIsReadOnly)
            {
                _origColor = _color.Major;
            }
            base.OnColorChanged();
        }
        // Result is the largest ratio of a routed path's minimum bend length to this bundle's
        // diameter. Example: radius 5 gives diameter 10; paths with MinBendRadiusLen 30 and 45
        // give 3 and 4.5, so the result is 4.5. Prepend(0) keeps Max from throwing on an empty
        // sequence and keeps the result at zero or above. Without an organizer the last cached
        // value is returned.
        public override float MinBendCoeficient
        {
            get
            {
                if(_organizer != null)
                {
                    float diam = 2 * Radius;
                    _minBendCoeficient = GetRoutedPaths().OfType<OccControlPath>()
                        .Select(path => path.MinBendRadiusLen / diam)
                        .Prepend(0)
                        .Max();
                }
                return _minBendCoeficient;
            }
        }

        // Looked up on every access, never stored. It is null when the bundle has no organizer or
        // no slaved surface protection.
        public OccSurfaceProtectionBase SurfaceProtection { get => (_organizer != null) ? _organizer.GetSlavedOccsFirstIs<OccSurfaceProtectionBase>(this) as OccSurfaceProtectionBase : null; }
        // Radius before any surface protection is added; UpdateRadius writes it.
        public virtual float RadiusOrig { get => _origRadius; }

        // The getter shows the base outside diameter. The setter halves the input: entering 12
        // sets Radius to 6, which writes the cylinders and propagates to enclosing bundles, and
        // also stores 6 as the custom radius. UpdateRadius falls back to that value when no routed
        // paths give a size.
        [Editable(Name = "pgnOutsideDiameter", Description = "pgnOutsideDiameter", UnitClass = UNIT_CLASS.LENGTH, Category = "pgcGeneral")]
        [ApiProperty(
           ApiName = "OutsideDiameter",
           Style = PropertyStyle.ReadOnly,
           PropertyType = "LengthProperty",
           DataRequest = ApiDataReaderRequest.Read,
           DocumentationFile = "../../Documentation/docsOccProperties.xml",
           DocumentationPath = @"docs/members[@name='Properties']/OutsideDiameterBundle/*")]
        public virtual ValueHolder OutsideDiameter_Editable
        {
            get
            {
                return base.OutsideDiameter;
            }
            set
            {
                Radius = (float)value.NumVal / 2f;
                _customRadius = (float)value.NumVal / 2f;
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        #endregion

        #region Methods

        // Handles two relation cases here and passes everything else to the base class. An
        // invalidation coming from a surface protection queues a bundle-radius update for both
        // redo and undo. An invalidation from a control path with no data, where that path is not
        // a master of this bundle, marks the relation invalid and queues CHANGE_ENDPOINT. In that
        // case the signal continues as TRANSFER, carrying an empty change list.
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            List<DynamicCommandItem> sgnlList = new List<DynamicCommandItem>();
            List<ChangedItem> chilst = new List<ChangedItem>();
            // The out parameters get neutral defaults because every branch must assign them. Only
            // the base branch overwrites them.
            outData = null;
            outAction = RelationAction.Nothing;
            outContinue = false;
            outForcedInvoker = null;

            // A surface-protection change alters the outer radius. Both directions are queued so
            // undo also recomputes the radius.
            if(action == RelationAction.Invalidation && prevInvoker is OccSurfaceProtectionBase)
            {
                sgnlList.Add(new DynamicCommandItem(this, DynamicCommands.CmdUpdateBundleRad, DoUpdateOn.Redo));
                sgnlList.Add(new DynamicCommandItem(this, DynamicCommands.CmdUpdateBundleRad, DoUpdateOn.Undo));
            }
            else if (action == RelationAction.Invalidation && 
                     prevInvoker is OccControlPath && 
                     data == null && 
                     !_organizer.GetMasterOccsIs<OccControlPath>(this).Contains<BaseOccurrence>(prevInvoker as BaseOccurrence))
            {
                // The relation to the invalidated path is marked invalid before the endpoint
                // change is queued. Invalid relations are excluded from GetRoutedPathsElConfig and
                // from the valid-only cylinder queries.
                _organizer.SetRelationsValidity(this, prevInvoker as BaseOccurrence, false);
                sgnlList.Add(new DynamicCommandItem(this, DynamicCommands.CHANGE_ENDPOINT, null));
                outContinue = true;
                outAction = RelationAction.TRANSFER;
                outData = chilst;
            }
            else
            {
                sgnlList.AddRange(base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot));
            }

            return sgnlList;
        }

        // For each cylinder that contains the given control point, checks whether the point lies
        // near either end of that cylinder's point list. If so, it may queue CP_FIND_DIRECTION for
        // the cylinder's start or end point so that its direction is recomputed. Non-control-point
        // invokers, and points not on the path, give an empty list.
        public static List<DynamicCommandItem> SendSignalEndPointRotation(OccControlPath path, object prevInvoker, RelationAction action, ref bool outContinue, bool onlyValid)
        {
            var commandItems = new List<DynamicCommandItem>();
            if(prevInvoker is OccControlPoint cpPre && path.HasControlPoint(cpPre.ID))
            {
                foreach(KeyValuePair<string, int> ci in path.Indexer.GetCylsOfPoint(cpPre.ID, onlyValid))
                {
                    int position = ci.Value;
                    List<string> pointIDs = path.Indexer.GetPointsOfCyl(ci.Key, onlyValid);

                    // Positions 1, 2, Count-3 and Count-2 count as near an end. With 8 points that
                    // means positions 1, 2, 5 and 6.
                    if(position == 2 || position == 1 || position == (pointIDs.Count - 3) || position == (pointIDs.Count - 2))
                    {
                        // UPDATE_TERM and Invalidation always go on. VALIDATE skips the cylinder
                        // when the path is the master bundle on that point. Any other action skips
                        // it, and continue inside this switch moves to the next cylinder.
                        switch(action)
                        {
                            case RelationAction.UPDATE_TERM:
                            case RelationAction.Invalidation:
                                break;
                            case RelationAction.VALIDATE:
                                if (path.IsMasterBundleOnPoint(prevInvoker as OccControlPoint))
                                {
                                    continue;
                                }
                                break;
                            default:
                                continue;
                        }

                        // The cylinder's first and last point IDs are resolved through the global
                        // instance registry. The cast yields null when an ID is not a control
                        // point, and the null checks below then skip that end.
                        var cpS = SelfControler<BaseOccurrence>.FindInstance(pointIDs[0]) as OccControlPoint;
                        var cpE = SelfControler<BaseOccurrence>.FindInstance(pointIDs[pointIDs.Count - 1]) as OccControlPoint;
                        // Thresholds for which end to refresh. Start from 2 and Count-3; Linear
                        // interpolation widens each by one, and VALIDATE widens again. Example
                        // with 8 points: spline UPDATE_TERM gives min 2 and max 5, so position 2
                        // refreshes the start. With Linear, min is 1 and max is 6, so position 2
                        // refreshes neither end.
                        int min = 2;
                        int max = pointIDs.Count - 3;
                        
                        if (path.Algorithm == PathInterpolationAlg.Linear)
                        {
                            min--;
                            max++;
                        }
                        if(action == RelationAction.VALIDATE)
                        {
                            min--;
                            max++;
                        }
                        // Leading-part end points are never redirected, and a point is only
                        // redirected when this path is the master bundle on it.
                        if(position <= min && cpS != null && !cpS.ObjectIs<OccEndPointLeadingPart>() && path.IsMasterBundleOnPoint(cpS))
                        {
                            commandItems.Add(new DynamicCommandItem(cpS, DynamicCommands.CP_FIND_DIRECTION, RelationAction.VALIDATE));
                        }
                        if(position >= max && cpE != null && !cpE.ObjectIs<OccEndPointLeadingPart>() && path.IsMasterBundleOnPoint(cpE))
                        {
                            commandItems.Add(new DynamicCommandItem(cpE, DynamicCommands.CP_FIND_DIRECTION, RelationAction.VALIDATE));
                        }
                        // Set whenever the position qualifies and the action passes the switch,
                        // even if no command was added.
                        outContinue = true;
                    }
                }
            }

            return commandItems;
        }

        // True only when both occurrences resolve to the same leading part. Two occurrences
        // without a leading part compare as false.
        private static bool ArePartOfSameLP(BaseOccurrence occA, BaseOccurrence occB)
        {
            OccLeadingPart lp1 = GetParentLeadingPart(occA);
            OccLeadingPart lp2 = GetParentLeadingPart(occB);
            return lp1 == lp2 && lp1 != null;
        }

        // Null for a null occurrence or one without an organizer. Otherwise returns the first
        // master that is a leading part, which may itself be null.
        private static OccLeadingPart GetParentLeadingPart(BaseOccurrence occ)
        {
            return (occ == null || occ.ParentOrganizer == null) ? null : occ.ParentOrganizer.GetMasterOccsFirstIs<OccLeadingPart>(occ) as OccLeadingPart;
        }

        // A bundle is never reported as part of a cable.
        public override bool IsPartofCable { get => false; }

        // Exports only the end or shared points that are one of the bundle's two real end points.
        // Intermediate control points, and end points that are not the real ends, are left out.
        public override IEnumerable<BaseGraphOccWsp> GetExportableChildren()
        {
            List<BaseGraphOccWsp> oneWay = new List<BaseGraphOccWsp>();
            foreach(OccControlPoint cp in _organizer.GetSlavedOccsIs<OccControlPoint>(this))
            {
                if(cp is OccEndPoint || cp is OccSharedPoint)
                {
                    GetRealEndPoints(out OccOrientedControlPoint cpa, out OccOrientedControlPoint cpb);
                    if(cpa == cp || cpb == cp)
                    {
                        oneWay.Add(cp);
                    }
                }
            }
            return oneWay;
        }

        // Setting the harness moves this bundle's control points and bundle content to the chosen
        // harness in one call. End points that are not real end points are skipped; all other
        // slaved control points are included. A value that is not an OccHarness is passed on as
        // null.
        [Editable(Name = "pgnHarness", Description = "pgdHarness", Category = "pgcGeneral", Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddToHarness, QUADATO.Harness.Designer")]
        public override BaseOccurrence PG_Harness
        {
            get
            {
                return base.PG_Harness;
            }
            set
            {
                List<BaseOccurrence> occsToSwitch = new List<BaseOccurrence>();
                foreach(OccControlPoint cp in _organizer.GetSlavedOccsIs<OccControlPoint>(this))
                {
                    if(cp is OccEndPoint endPoint)
                    {
                        GetRealEndPoints(out OccOrientedControlPoint cp1, out OccOrientedControlPoint cp2);
                        if(cp1 != endPoint && cp2 != endPoint)
                        {
                            continue;
                        }
                    }
                    occsToSwitch.Add(cp);
                }
                foreach(BaseOccurrence bundle in GetBundleContent())
                {
                    occsToSwitch.Add(bundle);
                }
                RelationsContructor.CreateHarnessRelation(occsToSwitch, value as OccHarness);
            }
        }

        // When the designer's auto-propagation setting is on, new electrical options are pushed
        // first to the bundle content, then to the surface protection, then up the bundle
        // hierarchy. They are always stored on this bundle last.
        [Editable(Name = "pgnElOptions", Description = "pgdElOptions", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions", Category = "pgcAdvanced")]
        public override ExchElOptions ElOptions
        {
            get
            {
                return base.ElOptions;
            }
            set
            {
                if(Designer.Settings.AutoPropagetElOptions)
                {
                    PropagateElOptions(GetBundleContent().Cast<BaseOccurrence>(), value);
                    if(SurfaceProtection != null && Designer.Settings.AutoPropagetElOptions)
                    {
                        PropagateElOptions(new[] { SurfaceProtection }, value);
                    }
                    PropagateElOptionInBundlesHierarchy(value);
                }
                base.ElOptions = value;
            }
        }

        // ManufacturingColor, MinimumOrderQuantity, LeadTime and Temperature all come from the
        // surface protection when one is attached, and from the base occurrence otherwise.
        [Editable(Name = "pgnManufacturingColor", Description = "pgdManufacturingColor", UnitClass = UNIT_CLASS.COLOR, Category = "pgcAdvanced")]
        public override ValueHolder ManufacturingColor
        {
            get
            {
                if(SurfaceProtection != null)
                {
                    return SurfaceProtection.ManufacturingColor;
                }
                return base.ManufacturingColor;
            }
        }

        [Editable(Name = "pgnMinimumOrderQuantity", Description = "pgdMinimumOrderQuantity", Category = "pgcAdvanced")]
        public override ValueHolder MinimumOrderQuantity
        {
            get
            {
                if(SurfaceProtection != null)
                {
                    return SurfaceProtection.MinimumOrderQuantity;
                }
                return base.MinimumOrderQuantity;
            }
        }

        [Editable(Name = "pgnLeadTime", Description = "pgdLeadTime", UnitClass = UNIT_CLASS.TIME, Category = "pgcAdvanced")]
        public override ValueHolder LeadTime
        {
            get
            {
                if(SurfaceProtection != null)
                {
                    return SurfaceProtection.LeadTime;
                }
                return base.LeadTime;
            }
        }

        [Editable(Name = "pgnTemperature", Description = "pgdTemperature", UnitClass = UNIT_CLASS.TEMPERATURE, Category = "pgcAdvanced")]
        public override ValueHolder Temperature
        {
            get
            {
                if(SurfaceProtection != null)
                {
                    return SurfaceProtection.Temperature;
                }
                return base.Temperature;
            }
        }
        // BOM inclusion belongs to the surface protection. Without one the bundle reports false
        // and the setter does nothing.
        [Editable(Name = "pgnBom", Description = "pgdIncludedInBom", Category = "pgcAdvanced")]
        public override bool InBom
        {
            get
            {
                return SurfaceProtection != null && SurfaceProtection.InBom;
            }
            set
            {
                if(SurfaceProtection != null)
                {
                    SurfaceProtection.InBom = value;
                }
            }
        }

        // The grid shows the protection's supplier data through this property. The setter is
        // empty, so assignments here have no effect on the bundle.
        [Editable(Name = "pgnSupplierID", Description = "pgdSupplierID", Category = "pgcAdvanced", Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlSupplierNr, QUADATO.Harness.Designer")]
        public override BaseOccurrence PG_SupplierID
        {
            get
            {
                return SurfaceProtection;
            }
            set { }
        }

        // Like PG_SupplierID, this exposes the protection. Setting it does nothing.
        [Editable(Name = "pgnManufacturerID", Description = "pgdManufacturerID", Category = "pgcAdvanced", Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlManufacturerNr, QUADATO.Harness.Designer")]
        public override BaseOccurrence PG_ManufacturerID
        {
            get
            {
                return SurfaceProtection;
            }
            set { }
        }

        // LibraryName and LibraryVariant come from the protection's library record, or are empty
        // strings without one.
        [Editable(Name = "pgnLibraryName", Description = "pgdLibraryName", Category = "pgcGeneral", ReadOnly = true)]
        public override string LibraryName
        {
            get
            {
                return SurfaceProtection?.LibraryName ?? string.Empty;
            }
        }
        [Editable(Name = "pgnLibraryVariant", Description = "pgdLibraryVariant", Category = "pgcGeneral", ReadOnly = true)]
        public override string LibraryVariant
        {
            get
            {
                return SurfaceProtection?.LibraryVariant ?? string.Empty;
            }
        }
        // Without a surface protection the bundle is never a variant.
        public override bool IsVariant => SurfaceProtection?.IsVariant ?? false;

        ///<summary>
        /// Diameter of the path
        ///</summary>
        public override float Radius
        {
            // Prefers the live polycylinder radius. When graphics are not loaded or no
            // polycylinder exists, Radius_Cylinder reads 0, and the cached radius is returned
            // instead.
            get
            {
                if(Radius_Cylinder > 0.00001f)
                {
                    return Radius_Cylinder;
                }

                return _cachedRadius;
            }
            // Writes the cylinders (a no-op until graphics load) and the cache, then propagates to
            // enclosing bundles unless propagation is disabled.
            set
            {
                Radius_Cylinder = value;
                _cachedRadius = value;
                UpdateMasterBundleRadius();
            }
        }

        // Needs loaded graphics. The coefficient is computed once and the same value is assigned
        // to every polycylinder, which avoids re-walking the routed paths for each one.
        public override void UpdateMinBendRadius()
        {
            if(!GraphicLoaded)
            {
                return;
            }
            float min = MinBendCoeficient;
            GetPolycylinders().ForEach(pcyl => pcyl.MinBendRadiusRequired = min);
        }

        // Ratio from settings times the diameter. Example: ratio 1.5 and radius 4 give 1.5 × 8 =
        // 12. A missing Designer or Settings makes the product null, and the base value is used.
        public override float DefaultInterpBendRadius { get => Designer?.Settings?.DefaultBundleInterpolatioRadiusRatio * Radius * 2 ?? base.DefaultInterpBendRadius ; }

        // Factory hook, so CreateCopy builds an instance of the same bundle type in subclasses
        // that override it.
        protected virtual OccBundle CreateNewInstance()
        {
            return new OccBundle();
        }

        // Copies only size, organizer, color, fixed-length and interpolation settings; relations
        // and control points are not copied by this method. The tolerance is cloned so the copy
        // gets its own instance.
        public override OccControlPath CreateCopy()
        {
            OccBundle cp = CreateNewInstance();
            cp._customRadius = _customRadius;
            cp.Radius = Radius;
            cp.ParentOrganizer = ParentOrganizer;
            cp.Color = Color;
            cp._origColor = _origColor;
            cp.HasFixedLength = HasFixedLength;
            cp.RequiredFixedLength = RequiredFixedLength;
            cp.HasCustomFixedLengthTolerance = HasCustomFixedLengthTolerance;
            cp.FixedLengthTolerance = FixedLengthTolerance.Clone();
            cp.Algorithm = Algorithm;
            cp.InterpolationRadius = InterpolationRadius;

            return cp;
        }

        // Decides which grid rows appear. Per-item cost and weight rows are always hidden. A
        // protection outside the active configuration is treated as absent. Type-specific rows
        // appear only for the matching protection type. Rows that pass the first switch still need
        // the base class's approval. Finally, library and supplier rows require a protection.
        public override bool ShowProperty(string name)
        {
            #region Ignored props
            if("CostPerItem" == name)
            {
                return false;
            }
            if("WeightPerItem" == name)
            {
                return false;
            }
            if("CostPerItem_RP" == name)
            {
                return false;
            }
            if("WeightPerItem_RP" == name)
            {
                return false;
            }
            #endregion Ignored props
            // sprot becomes null for a protection that is not part of the configuration, so its
            // rows are hidden as if none were attached. The cast assumes the parent organizer is a
            // FlexDesigner.
            OccSurfaceProtectionBase sprot = SurfaceProtection;
            if(SurfaceProtection != null && !((FlexDesigner)ParentOrganizer).IsPartOfConfiguration(SurfaceProtection))
            {
                sprot = null;
            }
            switch(name)
            {
                case "FillRatio":
                    if(sprot is OccShrinkTubing || sprot is OccLoom || sprot is OccFlexTubing || sprot is OccBraidedSleeve)
                    {
                        return true;
                    }
                    return false;
                case "MinBendRadius_VH":
                    if(sprot is OccFlexTubing)
                    {
                        return true;
                    }
                    return false;
                case "InnerDiameter_VH":
                    if(sprot is OccFlexTubing)
                    {
                        return true;
                    }
                    return false;
                case "BeforeShrink":
                    if(sprot is OccShrinkTubing)
                    {
                        return true;
                    }
                    return false;
                case "ShrinkDiameter":
                    if(sprot is OccShrinkTubing)
                    {
                        return true;
                    }
                    return false;
                case "Density":
                    if(sprot is OccBraidedSleeve)
                    {
                        return true;
                    }
                    return false;
                case "Crossing":
                    if(sprot is OccBraidedSleeve)
                    {
                        return true;
                    }
                    return false;
                case "DiameterInterval":
                    if(sprot is OccBraidedSleeve)
                    {
                        return true;
                    }
                    return false;
                case "Thickness_VH":
                    if(sprot is OccWrapTape || sprot is OccLoom)
                    {
                        return true;
                    }
                    return false;
                case "Width_VH":
                    if(sprot is OccWrapTape)
                    {
                        return true;
                    }
                    return false;
                case "OverlapL_VH":
                    if(sprot is OccWrapTape)
                    {
                        return true;
                    }
                    return false;
                case "OverlapP_VH":
                    if(sprot is OccWrapTape)
                    {
                        return true;
                    }
                    return false;
                case "OutsideDiameter_VH":
                    if(sprot is OccLoom)
                    {
                        return true;
                    }
                    return false;
                case "FillRatioMax_VH":
                    if(sprot is OccFlexTubing)
                    {
                        return true;
                    }
                    return false;
                case "CostPerUnit":
                    if(sprot == null)
                    {
                        return false;
                    }
                    return true;
                case "WeightPerUnit":
                    if(sprot == null)
                    {
                        return false;
                    }
                    return true;
                // The editable and read-only outside diameters are mutually exclusive. Only a
                // bundle with no routed paths and no protection lets the user type a diameter; all
                // others show the computed one.
                case nameof(OutsideDiameter_Editable):
                    if(!_organizer.GetSlavedOccsIs<OccControlPath>(this).Any() && sprot == null)
                    {
                        return true;
                    }
                    return false;
                case nameof(OutsideDiameter):
                    if(!_organizer.GetSlavedOccsIs<OccControlPath>(this).Any() && sprot == null)
                    {
                        return false;
                    }
                    return true;
                case "Material_UI":
                    return sprot == null;
                case "Material_UI_RO":
                    return sprot != null;
                case "PG_Color_RO":
                    return false;
                case nameof(PG_Color):
                    return false;
                case nameof(Color):
                    return false;
                // When the bundle is not exportable or the designer's bundle-export setting is
                // off, the row falls through to the base check instead of being hidden outright.
                case "Exportable3D":
                    if(IsExportable && (_organizer as FlexDesigner)?.Settings.ExportBundles == true)
                    {
                        return true;
                    }
                    break;
                case nameof(HasFixedLength_RO):
                    return false;

            }
            // Rows not settled by the first switch must also pass the base visibility rules.
            if(!base.ShowProperty(name))
            {
                return false;
            }

            // These rows describe the protection's library part, so they are shown only when a
            // configured protection exists.
            switch(name)
            {
                case nameof(InBom):
                case nameof(LibraryName):
                case nameof(LibraryVariant):
                case nameof(ERPNumber):
                case nameof(PG_SupplierID):
                case nameof(PG_ManufacturerID):
                case nameof(LeadTime):
                case nameof(ManufacturingColor):
                case nameof(Temperature):
                case nameof(MinimumOrderQuantity):
                    return sprot != null;
            }

            return true;
        }

        // Documents come only from a surface protection that belongs to the active configuration;
        // otherwise the answer is false.
        public override bool HasAttachedDocuments()
        {
            OccSurfaceProtectionBase sprot = SurfaceProtection;
            if(SurfaceProtection != null && !((FlexDesigner)ParentOrganizer).IsPartOfConfiguration(SurfaceProtection))
            {
                return false;
            }
            return sprot == null ? false : sprot.HasAttachedDocuments();
        }

        // Same configuration rule as HasAttachedDocuments: null unless a configured protection
        // supplies a library entity.
        [Editable(Name = "pgnAttachedDocs", Description = "pgdAttachedDocs", Category = "pgcAttached", Editor = "QUADATO.Harness.AppCore.Controls.PEAttachedDocsView, QUADATO.Harness.AppCore", Maximize = true)]
        public override LibEntity PG_AttachedDocuments
        {
            get
            {
                OccSurfaceProtectionBase sprot = SurfaceProtection;
                if(SurfaceProtection != null && !((FlexDesigner)ParentOrganizer).IsPartOfConfiguration(SurfaceProtection))
                {
                    return null;
                }
                return sprot == null ? null : sprot.PG_AttachedDocuments;
            }
        }

        // Ending infos are built from control points where this bundle is the master. The assert
        // flags counts other than two but does not stop the method, which still returns one info
        // per point found, built lazily.
        public override IEnumerable<ControlPathEndingInfo> GetEndingInfos()
        {
            OccOrientedControlPoint[] controlPoints = _organizer
                .GetSlavedOccsIs<OccOrientedControlPoint>(this)
                .Where(cp => IsMasterBundleOnPoint(cp))
                .ToArray();
            RedPillMod.Assert(controlPoints.Length == 2, "dev.owner", "GetEndingInfos: path '{0}' has suspicious End Point count".FormatMe(NameWithParent), true, false, false);
            return controlPoints.Select(ep => new ControlPathEndingInfo(this, ep));
        }

        // Base loading runs first, so the snap and length annotation correction works on fully
        // loaded state.
        public override void AfterFullLoaded(bool graphicsLoaded)
        {
            base.AfterFullLoaded(graphicsLoaded);
            this.CorrectSnapAndLengthAnnotation();
        }

        // Only the bundles slaved to this one, without their contents.
        public IEnumerable<OccBundle> GetSubBundles()
        {
            return _organizer.GetSlavedOccsIs<OccBundle, OccBundle>(this);
        }

        // Paths directly routed in this bundle. An empty list is returned when there is no
        // organizer.
        public IEnumerable<BaseOccurrence> GetRoutedPaths()
        {
            return _organizer?.GetSlavedOccsIs<IControlPath, BaseOccurrence>(this) ?? new List<BaseOccurrence>();
        }

        /// <summary>
        /// Gets paths routed over this bundle.
        /// "Over" means all connected paths.
        /// </summary>
        /// <returns>Collection of connected paths.</returns>
        public IEnumerable<BaseOccurrence> GetAllRoutedPaths()
        {
            return this.IBundleGetAllRoutedPaths();
        }

        /// <summary>
        /// Gets paths routed over this bundle.
        /// "Over" means all connected paths.
        /// </summary>
        /// <returns>Collection of connected paths.</returns>
        public List<OccControlPath> GetAllRoutedControlPaths()
        {
            // Breadth-first walk through nested bundles. Each nested bundle appears in the result
            // and its own routed paths follow. Example: if A holds bundle B and wire w1, and B
            // holds w2, the result is B, w1, w2.
            var cpaths = new List<OccControlPath>();
            Queue<OccBundle> toLook = new Queue<OccBundle>();
            toLook.Enqueue(this);

            while(toLook.Count > 0)
            {
                List<OccControlPath> slaved = toLook.Dequeue().GetRoutedPaths().OfType<OccControlPath>().ToList();
                cpaths.AddRange(slaved);
                slaved.OfType<OccBundle>().ForEach(bundle => toLook.Enqueue(bundle));
            }

            return cpaths;
        }

        /// <summary>
        /// Gets paths routed in this bundle by a valid OccRelation relation
        /// that are part of the electrical configuration.
        /// </summary>
        /// <returns>Collection of validly connected paths.</returns>
        public IEnumerable<OccControlPath> GetRoutedPathsElConfig()
        {
            // Only valid OccRelation relations to paths in the active configuration count toward the
            // radius.
            return _organizer
                .GetSlaveRelationsOcc(ID, false)
                .Where(rel => rel.IsValid && rel.Type == RelationType.OccRelation)
                .Select(rel => _organizer.GetOccurrenceByRel(rel))
                .OfType<OccControlPath>()
                .Where(cpath => ((FlexDesigner)_organizer).IsPartOfConfiguration(cpath));
        }

        // Instance shortcut for the static overload below, using this bundle as the path.
        public Vector3 GetOrientation(OccControlPoint cp)
        {
            return GetOrientation(this, cp);
        }

        // Uses the first valid cylinder that contains the point. If the point starts the cylinder,
        // the normalized start vector is returned; if it ends it, the end vector. An interior
        // point gives Vector3.Invalid.
        public static Vector3 GetOrientation(OccControlPath cpath, OccControlPoint cp)
        {
            R3DPolycylinderBendChecking cyl = RenderableConfig.Find(GetFirstPair(cpath.Indexer.GetCylsOfPoint(cp.ID, true)).Key) as R3DPolycylinderBendChecking;
            List<string> pointIDs = cpath.Indexer.GetPointsOfCyl(cyl.ID, true);
            if(pointIDs[0] == cp.ID)
            {
                return cyl.StartVectorPhys.ToNormalized();
            }
            if(pointIDs[pointIDs.Count - 1] == cp.ID)
            {
                return cyl.EndVectorPhys.ToNormalized();
            }
            return Vector3.Invalid;
        }

        // Combines the radii of validly related paths in the active configuration. If that gives
        // 0.00001 or less (for example no routed paths), the custom radius is used. Example:
        // custom radius 3 with no paths gives 3, stored as _origRadius. Wrap tape 0.5 thick then
        // makes the returned value 3.5. The cylinders are written and enclosing bundles updated
        // only when setvalue is true.
        public virtual float UpdateRadius(bool setvalue, OccSurfaceProtectionBase sf)
        {
            var listRad = GetRoutedPathsElConfig().Select(cpath => cpath.Radius).ToList();
            float minRad = 0.0f;
            // An empty path list yields zero, which sends the method to the custom-radius fallback
            // below.
            if(listRad.Count == 0)
            {
                minRad = 0.0f;
            }
            else
            {
                minRad = GetBundleRad(listRad.ToArray());
            }

            if(minRad <= 0.00001f)
            {
                minRad = _customRadius;
            }

            // The radius is stored before the protection is added, so _origRadius always holds the
            // bare wire-bundle radius.
            _origRadius = minRad;
            if(sf != null)
            {
                minRad = ComputeSurfaceRadius(minRad, sf);
            }
            if(setvalue)
            {
                Radius_Cylinder = minRad;
                UpdateMasterBundleRadius();
            }
            return minRad;
        }

        // Convenience overload that uses the currently attached protection and writes the result
        // by default.
        public float UpdateRadius(bool setvalue = true)
        {
            return UpdateRadius(setvalue, SurfaceProtection);
        }

        public float GetBundleRad(float[] radii)
        {
            return GetBundleRad((FlexDesigner)_organizer, radii);
        }

        // The algorithm comes from the designer settings, so every bundle in one designer is sized
        // the same way.
        public static float GetBundleRad(FlexDesigner wsp, float[] radii)
        {
            return BundleDiameter.GetBundleRadius(wsp.Settings.BundleDiameterAlg, radii);
        }

        // After the surface and radius are refreshed, the loops are rebuilt, so loops drawn around
        // the bundle follow the new size.
        public void UpdateSurface(bool recomputeRad = true)
        {
            UpdateSurface(SurfaceProtection, recomputeRad);
            UpdateLoops(true, true);
        }

        // With recompute, the bare radius is recalculated without writing the cylinders, which
        // also refreshes _origRadius. Without it, the last stored bare radius is reused.
        public void UpdateSurface(OccSurfaceProtectionBase sp, bool recomputeRad)
        {
            if(recomputeRad)
            {
                UpdateSurface(UpdateRadius(false, null), sp);
            }
            else
            {
                UpdateSurface(_origRadius, sp);
            }
        }

        // Chooses the appearance and the final radius. A protection with a library material pushes
        // that material and supplies no color. A protection without one supplies its color. With
        // no protection, the original color is used unless it is invalid or fully transparent, in
        // which case the designer default is used. Radius_Cylinder is written directly, so
        // enclosing bundles are not updated from here.
        private void UpdateSurface(float rad, OccSurfaceProtectionBase sp)
        {
            FlexColor? color = null;
            if(sp != null)
            {
                if(sp.LibraryMaterialGuidVer.HasValue)
                {
                    SetMaterialToRenderables();
                }
                else
                {
                    color = sp.Color;
                }
                rad = ComputeSurfaceRadius(rad, sp);
            }
            else
            {
                color = _origColor == FlexColor.Invalid || _origColor.A == 0 ?
                            Designer.Settings.DefaultBundleColor :
                            _origColor;
            }
            // Any material present wins over a plain color.
            if(color != null && !HasMaterial)
            {
                Color = color.Value;
            }
            Radius_Cylinder = rad;
        }

        // For each control path slaved to this bundle, resets its start and end vectors and then
        // its dimensions. Without an organizer it does nothing.
        public void UpdateSlaveVectors()
        {
            if(_organizer == null)
            {
                return;
            }
            foreach(OccControlPath path in _organizer.GetSlavedOccsIs<OccControlPath, OccControlPath>(this))
            {
                path.SetStartEndVectors(true);
                path.UpdateDimensions(null);
            }
        }

        // Flex tubing replaces the radius with half its outer diameter, whatever the wires need:
        // outer diameter 20 gives 10. Wrap tape and loom add their thickness once to the radius: 4
        // + 0.3 gives 4.3. Other protection types, or none, leave the radius unchanged.
        public static float ComputeSurfaceRadius(float wireRadius, OccSurfaceProtectionBase sp)
        {
            float rad = wireRadius;
            if(sp != null)
            {
                if(sp is OccFlexTubing)
                {
                    rad = (float)((sp as OccFlexTubing).OuterDiameter.ValueHolder.NumVal / 2.0);
                }
                else if(sp is OccWrapTape)
                {
                    rad += (float)(sp as OccWrapTape).Thickness.ValueHolder.NumVal;
                }
                else if(sp is OccLoom)
                {
                    rad += (float)(sp as OccLoom).Thickness.ValueHolder.NumVal;
                }
            }
            return rad;
        }

        /// <summary>
        /// Gets all the bundles connected to endpoints of this one.
        /// </summary>
        /// <returns>Next bundles sharing terminal points with this bundle.</returns>
        public List<BaseOccurrence> GetNeighbourBundles()
        {
            // Collects bundles attached at either real end point. Bundles that this bundle is
            // routed through are excluded, duplicates from the second end are skipped, and finally
            // this bundle itself is removed.
            var neighbourBundles = new List<BaseOccurrence>();
            var masterRels = _organizer.GetMasterOccs(this, RelationType.OccRelation);
            GetRealEndPoints(out OccOrientedControlPoint ep1, out OccOrientedControlPoint ep2);

            foreach(BaseOccurrence bundle in _organizer.GetMasterOccsIs<IOccBundle>(ep1))
            {
                if(!masterRels.Contains(bundle))
                {
                    neighbourBundles.Add(bundle);
                }
            }

            foreach(BaseOccurrence bundle in _organizer.GetMasterOccsIs<IOccBundle>(ep2))
            {
                if(!masterRels.Contains(bundle) && !neighbourBundles.Contains(bundle))
                {
                    neighbourBundles.Add(bundle);
                }
            }

            neighbourBundles.Remove(this);
            return neighbourBundles;
        }

        /// <summary>
        /// Gets all the bundles connected to the endpoint given.
        /// </summary>
        /// <param name="endpoint">Bundle's endpoint we want to get the other ones connected to.</param>
        /// <returns>Next bundles sharing the terminal point with this bundle.</returns>
        public List<BaseOccurrence> GetNeighbourBundles(OccOrientedControlPoint endpoint)
        {
            // Single-end version. Enclosing bundles and this bundle are excluded as the bundles
            // are gathered.
            var neighbourBundles = new List<BaseOccurrence>();
            var masterRels = _organizer.GetMasterOccs(this, RelationType.OccRelation);

            foreach(BaseOccurrence bundle in _organizer.GetMasterOccsIs<IOccBundle>(endpoint))
            {
                if(!masterRels.Contains(bundle) && bundle != this)
                {
                    neighbourBundles.Add(bundle);
                }
            }

            return neighbourBundles;
        }

        // Follows a chain of bundles across special-component points, recursing from the far end
        // of each next bundle. Example: A–S1–B–S2–C, started from A at S1, gives B then C. The
        // stopper check ends the walk when it comes back to the starting bundle. It is ignored on
        // the first step, where fromBundle is the stopper. Only the first other bundle at each
        // point is followed.
        public static List<OccControlPath> GetBundlesOverSplice(OccControlPath fromBundle, OccControlPoint endPoint, OccControlPath stopper)
        {
            var cpsToFinish = new List<OccControlPath>();
            if(!endPoint.ObjectIs<OccSpecialComponentBase>() || endPoint.ParentOrganizer == null)
            {
                return cpsToFinish;
            }

            OccControlPath nextBundle = null;
            var neighbourBundles = endPoint.ParentOrganizer.GetMasterOccsIs<OccBundle, OccControlPath>(endPoint);
            if (neighbourBundles.Contains(stopper) && fromBundle != stopper)
            {
                return cpsToFinish;
            }

            foreach(var bundle in neighbourBundles)
            {
                if(bundle != fromBundle)
                {
                    nextBundle = bundle;
                    break;
                }
            }
            if(nextBundle == null)
            {
                return cpsToFinish;
            }

            cpsToFinish.Add(nextBundle);
            nextBundle.GetRealEndPoints(out OccOrientedControlPoint theOther, out OccOrientedControlPoint end);
            // Continue from whichever real end of the next bundle is not the point just crossed.
            var cpToCheck = (theOther == endPoint) ? end : theOther;
            cpsToFinish.AddRange(GetBundlesOverSplice(nextBundle, cpToCheck, stopper));

            return cpsToFinish;
        }

        // Builds the whole chain in order. The walk from the first end is reversed so the list
        // runs from the far end of that side toward this bundle. Example: a walk giving P then Q
        // becomes Q, P, then this bundle, then the walk from the second end. Paths that are not
        // bundles return only themselves.
        public static List<OccControlPath> GetBundlesOverSplice(OccControlPath fromBundle)
        {
            var cpsToFinish = new List<OccControlPath>();
            if(fromBundle.ObjectIs<IOccBundle>())
            {
                fromBundle.GetRealEndPoints(out OccOrientedControlPoint end1, out OccOrientedControlPoint end2);
                cpsToFinish.AddRange(GetBundlesOverSplice(fromBundle, end1, fromBundle).AsEnumerable().Reverse());
                cpsToFinish.Add(fromBundle);
                cpsToFinish.AddRange(GetBundlesOverSplice(fromBundle, end2, fromBundle));
            }
            else
            {
                cpsToFinish.Add(fromBundle);
            }

            return cpsToFinish;
        }

        // Creates the protection relation and then recomputes the surface, so the radius and color
        // include the new protection.
        public void AddSurfaceProt(OccSurfaceProtectionBase sfp)
        {
            _origRadius = Radius;
            RelationsContructor.AddSurfaceProtection(_organizer, this, sfp.Enumerate());
            UpdateSurface();
        }

        // Without a protection this does nothing. Otherwise the relations are removed before the
        // surface refresh, so the refresh sees no protection and restores the bare radius and
        // original color.
        public void RemoveSurfaceProt()
        {
            if(SurfaceProtection == null)
            {
                return;
            }
            _organizer.RemoveOccRelations(this, SurfaceProtection);
            UpdateSurface();
        }

        // Returns the previous setting so a caller can disable propagation around a batch of
        // changes and restore it afterwards.
        public bool SetRadiusPropagationEnabled(bool val)
        {
            bool orig = _propagateRadChange;
            _propagateRadChange = val;
            return orig;
        }

        // Mergeable only with another bundle that shares exactly one control point, and that point
        // must be the one given.
        public bool CanBeMergedWith(BaseOccurrence path, OccControlPoint onPoint)
        {
            if(!path.IsTypeof<OccBundle>())
            {
                return false;
            }

            var interesting = GetAllControlPoints().Intersect(((OccBundle)path).GetAllControlPoints());
            return interesting.CountIs(1) && interesting.Contains(onPoint.ID);
        }

        // A material is reapplied as a whole. Otherwise the major and minor colors are recombined
        // into a multi-color. Control points and loops are refreshed afterwards.
        public void UpdateColor(bool updateControlPoints = true)
        {
            if(HasMaterial)
            {
                SetMaterialToRenderables();
            }
            else
            {
                Color = new FlexMultiColor(Color_Major, Color_Minor);
            }
            if(updateControlPoints)
            {
                UpdateControlPoints(false);
            }
            UpdateLoops(true, false);
        }

        // Enclosing-bundle updates are skipped while radius propagation is disabled.
        protected override void UpdateMasterBundleRadius()
        {
            if(!_propagateRadChange)
            {
                return;
            }
            base.UpdateMasterBundleRadius();
        }

        // Reads the first polycylinder's radius, or 0 when there is none. Writes are ignored until
        // graphics load; then every polycylinder is resized and the dimensions are updated. Unlike
        // the Radius setter, this never touches the cache or enclosing bundles.
        private float Radius_Cylinder
        {
            get
            {
                var cyl = GetPolycylinders().FirstOrDefault();
                if(cyl != null)
                {
                    return cyl.Radius;
                }
                return 0;
            }
            set
            {
                if(!GraphicLoaded)
                {
                    return;
                }

                foreach(R3DPolycylinderBendChecking pb in GetPolycylinders())
                {
                    pb.Radius = value;
                }
                UpdateDimensions(null);
            }
        }

        // A construction radius also becomes the custom radius, so it survives UpdateRadius when
        // no routed paths exist.
        public override float Radius_Construction
        {
            get => base.Radius_Construction;
            set
            {
                base.Radius_Construction = value;
                _customRadius = value;
            }
        }
        #region FILTER

        // Post-processes the base-filtered command list. It keeps at most one merge per splice and
        // turns a merge involving a deleted bundle into SURROUND_OFF commands. It also removes
        // repeated endpoint, reconnect and surround commands per item. When this bundle is
        // deleted, it removes the reconnects and surround removals for the bundle that are no
        // longer meaningful. The surviving commands keep their original order.
        public override List<DynamicCommandItem> Filter(List<DynamicCommandItem> cmdList, List<string> occsToRemove)
        {
            var remOcc = new List<BaseOccurrence>();
            var cmdDict = new Dictionary<BaseOccurrence, List<DynamicCommandItem>>();
            var mergeCmds = new Dictionary<string, DynamicCommandItem>();
            var delCmds = new List<object>();
            var confSurCmds = new List<object>();

            var sumMergeCmds = new List<DynamicCommandItem>();
            // The base class filters first; this loop only refines what it kept.
            foreach(DynamicCommandItem dci in base.Filter(cmdList, occsToRemove))
            {
                // Removes IDs of bundles being deleted. If exactly one partner bundle remains,
                // each path routed in it gets a SURROUND_OFF command built from that bundle's real
                // end points. Otherwise only the first merge per splice is recorded, and continue
                // leaves it out of the per-item dictionary.
                if(dci.Command == DynamicCommands.SURROUND_MERGE)
                {
                    var data = (MergeSPData)dci.Data;
                    var otherBndlIDs = new List<string> { data.BundleID_1, data.BundleID_2 };
                    otherBndlIDs.RemoveAll(s => occsToRemove.Contains(s));
                    if(otherBndlIDs.Count == 1)
                    {
                        var otherOccs = _organizer.GetSlavedOccsIs<OccControlPath, OccControlPath>(SelfControler<BaseOccurrence>.FindInstance(otherBndlIDs[0]));
                        var otherBundle = (OccBundle)SelfControler<BaseOccurrence>.FindInstance(otherBndlIDs[0]);
                        otherBundle.GetRealEndPoints(out OccOrientedControlPoint ep1, out OccOrientedControlPoint ep2);
                        foreach(OccControlPath oc in otherOccs)
                        {
                            TransferOutData td = new TransferOutData(otherBundle, oc, ep1.ID, ep2.ID);
                            var ncmd = new DynamicCommandItem(oc, DynamicCommands.SURROUND_OFF, td);
                            AddToCMDDict(cmdDict, ncmd);
                            sumMergeCmds.Add(ncmd);
                        }
                    }
                    else if(!mergeCmds.ContainsKey(data.SpliceID))
                    {
                        mergeCmds.Add(data.SpliceID, dci);
                        continue;
                    }
                }

                BaseOccurrence occ = (BaseOccurrence)dci.Item;
                switch(dci.Command)
                {
                    // The first CHANGE_ENDPOINT per item is always kept. A later one is kept only
                    // if, against every command already stored for that item, one data is null and
                    // the other is not, or both are skip actions with different values. Example:
                    // null then OnUndo are both kept, but a second null is dropped.
                    case DynamicCommands.CHANGE_ENDPOINT:
                        bool add = !delCmds.Contains(dci.Item);
                        if(!add)
                        {
                            bool added = true;
                            foreach(DynamicCommandItem o in cmdDict[(BaseOccurrence)dci.Item])
                            {
                                added &= (dci.Data == null) != (o.Data == null) ||
                                         (dci.Data is CommandSkipAction && o.Data is CommandSkipAction && (CommandSkipAction)dci.Data != (CommandSkipAction)o.Data);
                            }
                            add |= added;
                        }
                        if(add)
                        {
                            AddToCMDDict(cmdDict, dci);
                            delCmds.Add(dci.Item);
                        }
                        break;
                    // Only one SURROUND_RECONNECT per item survives.
                    case DynamicCommands.SURROUND_RECONNECT:
                        if(!confSurCmds.Contains(dci.Item))
                        {
                            AddToCMDDict(cmdDict, dci);
                            confSurCmds.Add(dci.Item);
                        }
                        break;
                    // A stored UPDATE_SURROUND_SIZE counts as a duplicate when its bundle list has
                    // the same count and contains every incoming bundle, in any order. A stored
                    // SURROUND_OFF counts as a duplicate when it names the same bundle and the
                    // same item. Duplicates are dropped.
                    case DynamicCommands.SURROUND_OFF:
                    case DynamicCommands.UPDATE_SURROUND_SIZE:
                        List<DynamicCommandItem> cmdAlreadyAdded = null;
                        if(cmdDict.ContainsKey(occ))
                        {
                            cmdAlreadyAdded = cmdDict[occ].FindAll(comm =>
                            {
                                if(comm.Command == dci.Command && comm.Command == DynamicCommands.UPDATE_SURROUND_SIZE)
                                {
                                    var datain = (Tuple<string, List<IOccBundle>>)dci.Data;
                                    var dataout = (Tuple<string, List<IOccBundle>>)comm.Data;
                                    if(datain.Item2.Count != dataout.Item2.Count)
                                    {
                                        return false;
                                    }

                                    // ReSharper disable once LoopCanBeConvertedToQuery
                                    foreach(IOccBundle bo in datain.Item2)
                                    {
                                        if(!dataout.Item2.Contains(bo))
                                        {
                                            return false;
                                        }
                                    }

                                    return true;
                                }
                                else if(comm.Command == dci.Command && comm.Command == DynamicCommands.SURROUND_OFF)
                                {
                                    var datain = (TransferOutData)comm.Data;
                                    var dataout = (TransferOutData)dci.Data;
                                    if(!datain!.Bundle.Equals(dataout!.Bundle))
                                    {
                                        return false;
                                    }
                                    return ((BaseOccurrence)comm.Item).Equals(dci.Item);
                                }
                                return false;
                            });
                        }
                        if(cmdAlreadyAdded == null || cmdAlreadyAdded.Count == 0)
                        {
                            AddToCMDDict(cmdDict, dci);
                        }
                        break;
                    default:
                        AddToCMDDict(cmdDict, dci);
                        break;
                }

                // Deleted occurrences are remembered so that merges and reconnects involving them
                // can be dropped below.
                if(dci.Command == DynamicCommands.CmdDeleteOcc)
                {
                    remOcc.Add(occ);
                }
            }

            // When this bundle itself is deleted, reconnect commands for paths routed in it are
            // dropped when an end is missing or both ends lie on this bundle's own control points.
            // Forked cables are matched through their top cable entity. The bundle's own
            // SURROUND_OFF commands, and its REMOVE_RELATION commands on itself, are also removed.
            if(remOcc.Contains(this))
            {
                List<BaseOccurrence> myCp = _organizer.GetSlavedOccsIs<OccControlPoint, BaseOccurrence>(this);
                var innerbl = new List<BaseOccurrence>();
                foreach(BaseOccurrence cp in _organizer.GetSlavedOccsIs<OccControlPath, BaseOccurrence>(this))
                {
                    if(cp.ObjectIs<OccCableForked>())
                    {
                        innerbl.Add(((OccCableForked)cp).GetTopCableEntity());
                    }
                    else
                    {
                        innerbl.Add(cp);
                    }
                }

                foreach(KeyValuePair<BaseOccurrence, List<DynamicCommandItem>> kvp in cmdDict)
                {
                    if(innerbl.Contains(kvp.Key))
                    {
                        kvp.Value.RemoveAll(dci =>
                        {
                            if(dci.Command == DynamicCommands.CmdReconnectPath)
                            {
                                var data = (OccControlPath.ReconnectData)dci.Data;
                                return data.PointIDFrom == null || data.PointIDTo == null || (myCp.Contains(SelfControler<BaseOccurrence>.FindInstance(data.PointIDFrom)) && myCp.Contains(SelfControler<BaseOccurrence>.FindInstance(data.PointIDTo)));
                            }
                            return false;
                        });
                    }
                }

                //SP may not be removed while removing this bundle after SP not to break relations, but needs to be filtered out
                cmdDict[this]
                    .RemoveAll(dci => dci.Command == DynamicCommands.SURROUND_OFF || dci.Command == DynamicCommands.REMOVE_RELATION && ((BaseOccurrence)dci.Item).ID == ID);
            }
            // The generated SURROUND_OFF commands are appended to the input list. They are already
            // in the dictionary, so the final membership test keeps them.
            cmdList.AddRange(sumMergeCmds);
            // A merge survives only if it is the one chosen for its splice and neither of its
            // bundles is being deleted. Every other command survives only if it is still stored
            // under its item.
            return cmdList.FindAll(dci => dci.Command == DynamicCommands.SURROUND_MERGE ? (mergeCmds.ContainsKey(((MergeSPData)dci.Data).SpliceID) && mergeCmds[((MergeSPData)dci.Data).SpliceID] == dci && !remOcc.Contains(SelfControler<BaseOccurrence>.FindInstance(((MergeSPData)dci.Data).BundleID_1)) && !remOcc.Contains(SelfControler<BaseOccurrence>.FindInstance(((MergeSPData)dci.Data).BundleID_2))) :
                                                        (cmdDict.ContainsKey((BaseOccurrence)dci.Item) && cmdDict[(BaseOccurrence)dci.Item].Contains(dci)));
        }
        #endregion FILTER

        // Order matters: the surface sets the radius and base color before the color pass and the
        // control-point color and radius refresh read them.
        public void Update()
        {
            UpdateSurface();
            UpdateColor();
            UpdateCPColorRadius();
        }

        // Priority: the protection's grid color, then the diffuse color of any material, then the
        // current major color, and finally the stored original color when the major color is
        // invalid.
        public FlexColor GetColor()
        {
            if(SurfaceProtection != null)
            {
                return SurfaceProtection.PG_Color;
            }
            Material material = GetMaterial();
            if(material != null)
            {
                if(material.Diffuse.HasValue)
                {
                    return material.Diffuse.Value;
                }
            }
            // ReSharper disable once ConditionIsAlwaysTrueOrFalseAccordingToNullableAPIContract
            return _color.Major != FlexColor.Invalid ? _color.Major : _origColor;
        }

        // Copies the material selection when a material exists, and otherwise only the plain
        // color.
        public void CopyMaterialTo(OccBundle b)
        {
            if(GetMaterial() != null)
            {
                b.Material_UI = Material_UI;
            }
            else
            {
                b.Color = Color;
            }
        }

        // True when any of the three material sources is present: the protection's library
        // material, an override, or a stored original id.
        public virtual bool HasMaterial => (SurfaceProtection != null && SurfaceProtection.LibraryMaterialGuidVer.HasValue) || _overridenMaterial != null || !_originalMaterialId.isEmpty();

        // The getter reports the original material only while no override exists, and returns the
        // override as a copy, so edits by the caller do not change the stored material.
        [Editable(Name = "pgnMaterial", Description = "pgdMaterial", Category = "pgcGeneral", Editor = "QUADATO.Harness.AppCore.PropGrid.PIMaterialSelectorStudio")]
        [ApiProperty(
            ApiName = "Material",
            Style = PropertyStyle.ReadOnly,
            NullCheckEnabled = false,
            PropertyType = "MaterialInfo",
            DataRequest = ApiDataReaderRequest.Read,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = @"docs/members[@name='Properties']/Material/*")]
        public virtual AppearanceEditData Material_UI
        {
            get
            {
                return new AppearanceEditData
                {
                    Original = _overridenMaterial == null ? GetOriginalMaterial() : null,
                    Override = _overridenMaterial != null ? _overridenMaterial.Copy() : null
                };
            }
            // An Original value drops any override, registers non-predefined materials with the
            // library pool and stores their id. An Override value replaces and disposes the
            // previous override, tags the polycylinders with its id and clears the original id. An
            // empty value clears both. The renderables are then refreshed from the new state.
            set
            {
                if(value.Original != null)
                {
                    if(_overridenMaterial != null)
                    {
                        _overridenMaterial.Dispose();
                    }
                    _overridenMaterial = null;
                    if(!value.Original.Predefined)
                    {
                        LibraryPool.RegisterMaterial(value.Original as Material);
                    }
                    _originalMaterialId = new GUIDVer(value.Original.Id, value.Original.Version);
                }
                else if(value.Override != null)
                {
                    if(_overridenMaterial != null)
                    {
                        _overridenMaterial.Dispose();
                        _overridenMaterial = null;
                    }
                    _overridenMaterial = value.Override as Material;
                    if(_overridenMaterial != null)
                    {
                        GetPolycylinders().ForEach(pcyl => pcyl.Node.SetData(_overridenMaterial.Id, SceneNodeDataType.STYLE_KEY));
                    }
                    _originalMaterialId = GUIDVer.Empty;
                }
                else
                {
                    _originalMaterialId = GUIDVer.Empty;
                    if(_overridenMaterial != null)
                    {
                        _overridenMaterial.Dispose();
                        _overridenMaterial = null;
                    }
                }
                SetMaterialToRenderables();
            }
        }

        // Read-only twin of Material_UI. ShowProperty shows it instead of the editable one
        // whenever a configured protection supplies the material.
        [Editable(Name = "pgnMaterial", Description = "pgdMaterial", Category = "pgcGeneral", Editor = "QUADATO.Harness.AppCore.PropGrid.PIMaterialSelectorStudio")]
        public virtual AppearanceEditData Material_UI_RO
        {
            get
            {
                return Material_UI;
            }
        }

        public Material OverridenMaterial { get => _overridenMaterial; }

        // The override takes precedence over the original or protection material.
        public virtual Material GetMaterial()
        {
            return _overridenMaterial ?? GetOriginalMaterial();
        }

        // When a material exists, it is applied and base color initialization is skipped entirely.
        public override void InitColor(bool forceReset)
        {
            if(HasMaterial)
            {
                SetMaterialToRenderables();
                return;
            }
            base.InitColor(forceReset);
        }

        // The original material id is reported as a used library object only while no override
        // replaces it.
        public override List<GUIDVerClass> GetUsedLibObjects()
        {
            List<GUIDVerClass> base_lgv = base.GetUsedLibObjects();

            if(_overridenMaterial == null && !_originalMaterialId.isEmpty())
            {
                base_lgv.Add(new GUIDVerClass(_originalMaterialId));
            }

            return base_lgv;
        }

        /// <summary>
        /// Gets Id of material associated - from SP, from original or empty.
        /// </summary>
        private GUIDVer GetOriginalMaterialGV()
        {
            // A protection's library material takes precedence over the bundle's stored original
            // id.
            if(SurfaceProtection?.LibraryMaterialGuidVer != null)
            {
                return SurfaceProtection.LibraryMaterialGuidVer.Value;
            }
            return _originalMaterialId;
        }

        /// <summary>
        /// Sets material due to material id and variant given. Uses the original or override one.
        /// </summary>
        private void SetMaterialToRenderables()
        {
            // Writes the material keys to every polycylinder node and then chooses the style.
            // Without an override, both the extended and plain style keys come from the original
            // id, or are cleared when it is empty. With an override, the plain key holds its id
            // and the extended key is cleared. Loops are refreshed at the end.
            var originalMatId = GetOriginalMaterialGV();

            if(_overridenMaterial == null)
            {
                // ReSharper disable once InconsistentNaming
                bool noMaterial = originalMatId.isEmpty();
                GUIDVer orig = originalMatId;
                Guid guid = noMaterial ? Guid.Empty : Guid.Parse(orig.GUID);
                GetPolycylinders().ForEach(pcyl =>
                {
                    pcyl.Node.SetData(noMaterial ? null : orig, SceneNodeDataType.ESTYLE_KEY);
                    pcyl.Node.SetData(noMaterial ? null : guid, SceneNodeDataType.STYLE_KEY);
                });
            }
            else
            {
                GetPolycylinders().ForEach(pcyl =>
                {
                    pcyl.Node.SetData(_overridenMaterial.Id, SceneNodeDataType.STYLE_KEY);
                    pcyl.Node.SetData(null, SceneNodeDataType.ESTYLE_KEY);
                });
            }
            // Style choice: an original id is resolved through the loading context's material
            // resolver, giving null if any link is missing. With no material at all, the
            // designer's default bundle color style is used and its color copied to the bundle.
            // Otherwise the style is built from the override material.
            Style style = null;
            // ReSharper disable ConditionalAccessQualifierIsNonNullableAccordingToAPIContract
            if(!originalMatId.isEmpty())
            {
#pragma warning disable CS8604 // Possible null reference argument.
                style = (Designer?.LoadingContext?.InstanceMaterialResolver as OccurrenceMaterialResolver)?.GetMaterialStyleGV(originalMatId);
#pragma warning restore CS8604 // Possible null reference argument.
            }
            else if(GetMaterial() == null)
            {
                if(_organizer is FlexDesigner wsp)
                {
                    style = RndParams.LoadingContext.StyleCache.FindOrCreateStyle(wsp.Settings.DefaultBundleColor);
                    if(style.Color.HasValue)
                    {
                        Color = new FlexColor(style.Color.Value.R, style.Color.Value.G, style.Color.Value.B);
                    }
                }
            }
            else
            {
                style = OccurrenceMaterialResolver.GetMaterialStyle(GetMaterial(), RndParams.LoadingContext);
            }
            Style = style;
            // ReSharper restore ConditionalAccessQualifierIsNonNullableAccordingToAPIContract
            UpdateLoops(true, false);
        }

        /// <summary>
        /// Gets originally associated material.
        /// </summary>
        private Material? GetOriginalMaterial()
        {
            // Empty id gives null. The organizer's library pool is tried first, then the
            // predefined materials keyed by the parsed GUID; null results when neither has it.
            var orig = GetOriginalMaterialGV();
            if(orig.isEmpty())
            {
                return null;
            }
            // ReSharper disable once ConditionalAccessQualifierIsNonNullableAccordingToAPIContract
            var mmat = _organizer?.LibraryPool?.GetMaterial(orig);
            if(mmat != null)
            {
                return mmat;
            }
            var def = Material.GetPredefinedMaterialsDict().TryGet(Guid.Parse(orig.GUID));
            // ReSharper restore ConditionalAccessQualifierIsNonNullableAccordingToAPIContract
            return def;
        }

        // Payload of SURROUND_OFF commands: the bundle, the routed wire, and the bundle's two real
        // end-point IDs.
        public class TransferOutData : IEquatable<TransferOutData>
        {
            public IOccBundle Bundle;
            public OccControlPath Wire;
            public string Ocp1ID;
            public string Ocp2ID;

            public TransferOutData(IOccBundle bundle, OccControlPath wire, string ocp1ID, string ocp2ID)
            {
                Bundle = bundle;
                Wire = wire;
                Ocp1ID = ocp1ID;
                Ocp2ID = ocp2ID;
            }

            /// <summary>
            /// Equality compares only the bundle and wire IDs; the end-point IDs are ignored.
            /// </summary>
            public bool Equals(TransferOutData o2)
            {
                return o2 != null && (Bundle as BaseOccurrence).ID == (o2.Bundle as BaseOccurrence).ID && Wire.ID == o2.Wire.ID;
            }

            /// <summary>
            /// The end-point IDs are taken from the bundle's real end points at the time of
            /// creation.
            /// </summary>
            public static TransferOutData Create(IOccBundle b, OccControlPath w)
            {
                b.GetRealEndPoints(out OccOrientedControlPoint shc1, out OccOrientedControlPoint shc2);
                return new TransferOutData(b, w, shc1.ID, shc2.ID);
            }
        }

        ///<summary>
        /// Command that doesn't execute(add into undo execution queue) means to skip command after specific action.
        ///</summary>
        public enum CommandSkipAction
        {
            /// <summary>
            /// Filter treats two CHANGE_ENDPOINT commands for the same item as distinct when their
            /// skip actions differ.
            /// </summary>
            Never,
            OnRedo,
            OnUndo,
            Everytime,
            /// <summary>Flag of a command to run with the graphics updates (017's multi-command handler runs it in group 4).</summary>
            Gfx = 4
        }

        // Data of a SURROUND_MERGE command. Filter keeps at most one merge per SpliceID and drops
        // it when either bundle ID belongs to a deleted occurrence.
        public struct MergeSPData
        {
            public string SpliceID;
            public string BundleID_1;
            public string BundleID_2;
        }
        #endregion
    }
}
