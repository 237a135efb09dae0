/*
 * Abstract base for an occurrence that draws a measured distance between two points supplied by
 * subclasses through DimensionStartPoint and DimensionEndPoint. CreateRenderable adds a single
 * R3DActiveDimension as a special renderable. UpdateDimension then fills it: it recomputes the
 * length holder, sets the two points (swapped when flipped), the text, the text distance and the
 * line width, and applies the style of the organizer's first OccActiveDimensionStyle. The
 * serialized fields _len_VH, _textDist_VH, _flip and _anchorStart hold the state that these steps
 * read. ToTypedRenderable is the single way the code reaches the drawn dimension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Workdesk
{
    [Serializable]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Exportable3D", "Selectable", "Supplier", "Manufacturer", "InBom", "P8Exportable" })]
    [SerializedClass("o3_actDimBase")]
    public abstract class OccActiveDimensionBase : BaseMultiGraphOcc, ITypedGraphOcc<R3DActiveDimension>, IConditionalDelete
    {
        public const int RELATION_ORDER_START = 1;
        public const int RELATION_ORDER_END = 2;
        // Used by LineWidth when the workdesk has no active dimension style occurrence or that
        // occurrence has no line width holder.
        public const float DEFAULT_LINE_WIDTH = 0.0003f;

        // Rewritten by UpdateVHLength; its string form is what GetDisplayedText returns as the
        // dimension text.
        [Serialized("lenVH")]
        protected ValueHolder _len_VH;

        // When true, UpdateDimension passes the end point as PointA and the start point as PointB.
        [Serialized("flip")]
        protected bool _flip = false;

        [Serialized("anch")]
        protected bool _anchorStart = true;

        // Stores only the extra spacing; GetTextDistance adds Dimensions.DIM_TEXT_PADDING on top
        // of it.
        [Serialized("tdist")]
        protected ValueHolder _textDist_VH;
        
        public OccActiveDimensionBase()
        {
            Init();
        }

        public OccActiveDimensionBase(FlexBaseOrganizer workspace)
            : base(workspace)
        {
            Init();
        }

        // Called from both constructors, so an override runs before any derived constructor body.
        // Both holders start at 0 in the default length unit.
        protected virtual void Init()
        {
            _treeNodeVisible = false;
            _type = OCC_TYPE.dACTIVE_DIMENSION;
            _disabledActions = GetDefaultDisabledActions();
            _len_VH = new ValueHolder(0.0, Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
            _textDist_VH = new ValueHolder(0.0, Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
        }

        [ApiProperty(DocumentationFile = "../../Documentation/docsOccProperties.xml",
                     DocumentationPath = "docs/members[@name='Properties']/AdditionalSpace/*",
                     ApiName = "AdditionalSpace",
                     PropertyType = "LengthProperty",
                     DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnAditionalSpacing",
                 Description = "pgdAditionalSpacing",
                 Category = "pgcGeneral",
                 UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder AditionalSpacing
        {
            get { return _textDist_VH; }
            // Assigning redraws at once through UpdateDimension.
            set { _textDist_VH = value; UpdateDimension(); }
        }

        [ApiProperty(DocumentationFile = "../../Documentation/docsOccProperties.xml",
                     DocumentationPath = "docs/members[@name='Properties']/Flipped/*",
                     ApiName = "Flipped",
                     PropertyType = "BooleanProperty",
                     DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnFlip",
                 Description = "pgdFlip",
                 Category = "pgcGeneral")]
        [ForceRefresh]
        public bool FlipSides
        {
            get
            {
                return _flip;
            }
            set
            {
                // Assigning the current value does nothing. A real change also inverts
                // _anchorStart, so flipping true and back to false restores the original anchor
                // flag.
                if (_flip != value)
                {
                    _anchorStart = !_anchorStart;
                    _flip = value;
                    UpdateDimension();
                }
            }
        }

        [ApiProperty(DocumentationFile = "../../Documentation/docsOccProperties.xml",
                     DocumentationPath = "docs/members[@name='Properties']/AnchorPointAtStart/*",
                     ApiName = "AnchorPointAtStart",
                     PropertyType = "BooleanProperty",
                     DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnAnchor",
                       Description = "pgdAnchor",
                       Category = "pgcGeneral",
                       Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.wdskActiveDimensionAnchor")]

        public bool AnchorAtStartPoint
        {
            get
            {
                return _anchorStart;
            }
            set
            {
                // Unlike FlipSides, this setter does not redraw the dimension.
                _anchorStart = value;
            }
        }

        protected abstract Point3 DimensionStartPoint { get; }
        protected abstract Point3 DimensionEndPoint { get; }

        protected ValueHolder DimLength_VH
        {
            get { return _len_VH; }
            set { _len_VH = value; }
        }

        public float LineWidth
        {
            get
            {
                float lineWidth = DEFAULT_LINE_WIDTH;

                if (Workdesk != null && Workdesk.ActiveDimensionStyleOcc != null && Workdesk.ActiveDimensionStyleOcc.LineWidth_VH != null)
                    lineWidth = (float)Workdesk.ActiveDimensionStyleOcc.LineWidth_VH.NumVal;

                // Reading the width also pushes it into the renderable through the setter, so
                // every read syncs the drawn line with the style.
                LineWidth = lineWidth;
                return lineWidth;
            }
            set
            {
                // With no dimension renderable yet, the value is dropped.
                if (ToTypedRenderable() is R3DActiveDimension r3DActiveDimension)
                    r3DActiveDimension.LineWidth = value;
            }
        }

        public void CreateRenderable(IRenderable parent)
        {
            // A second call is a no-op once a dimension renderable exists.
            if (ToTypedRenderable() != null)
                return;
            // Built with invalid points and placeholder text. UpdateDimension returns early until
            // the subclass supplies valid points.
            R3DActiveDimension active_dimension = new R3DActiveDimension(Point3.Invalid, Point3.Invalid, Point3.Invalid, "EMPTY", RndParams);
            _graphicLoaded = true;
            if (Root == null)
                CreateRoot(parent);
            AddSpecialRenderable(active_dimension);
            UpdateDimension();
        }

        public void UpdateDimension()
        {
            UpdateDimension(false);
        }

        // Only recalculates when both points are valid; otherwise the previous value stays. Points
        // (0,0,0) and (3,4,0) give NumVal 5, after which StrVal is refreshed for the length unit.
        protected virtual void UpdateVHLength()
        {
            if (_len_VH != null)
            {
                if (DimensionStartPoint.IsValid())
                {
                    if (DimensionEndPoint.IsValid())
                    {
                        _len_VH.NumVal = Math3D.Distance(DimensionStartPoint, DimensionEndPoint);
                        _len_VH.ConvertToStrVal(UNIT_CLASS.LENGTH);
                    }
                }
            }
        }
        
        // Returns silently without a renderable or a style occurrence.
        public void UpdateDimensionStyle()
        {
            R3DActiveDimension activeDim = ToTypedRenderable();
            if (activeDim == null)
                return;
            Style style = GetDimensionStyle();
            if (style == null)
                return;
            // Going through the loading context's style cache means an equal existing style is
            // reused and its ID assigned.
            style = activeDim.Node.LoadingContext.StyleCache.FindOrCreateStyle(style);
            activeDim.Node.SetStyleId(style.ID);
        }

        protected virtual float GetTextDistance()
        {
            // For example, spacing 0.002 yields 0.002 plus the padding constant.
            return (float)AditionalSpacing.NumVal + Dimensions.DIM_TEXT_PADDING;
        }
        protected virtual string GetDisplayedText()
        {
            return DimLength_VH.StrVal;
        }

        // Exits if there is no renderable or if either endpoint is invalid.
        protected void UpdateDimension(bool inBatch)
        {
            R3DActiveDimension activeDim = ToTypedRenderable();
            if (activeDim == null || !DimensionStartPoint.IsValid() ||  !DimensionEndPoint.IsValid())
                return;

            // Must run before GetDisplayedText, which reads the holder's string value.
            UpdateVHLength();

            if (_flip)
            {
                activeDim.PointA = DimensionEndPoint;
                activeDim.PointB = DimensionStartPoint;
            }
            else
            {
                activeDim.PointA = DimensionStartPoint;
                activeDim.PointB = DimensionEndPoint;
            }
            activeDim.DimensionText = GetDisplayedText();
            activeDim.TextDistance = GetTextDistance();
            activeDim.LineWidth = LineWidth;
            UpdateDimensionStyle();
        }
        
        // Takes the first style occurrence the organizer lists; returns null when there is none.
        protected Style GetDimensionStyle()
        {
            OccActiveDimensionStyle styleOcc = _organizer.GetOrganizerOccurrences<OccActiveDimensionStyle, OccActiveDimensionStyle>().FirstOrDefault();
            return styleOcc?.Style;
        }
        

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // Transform is the default disabled action for dimensions.
            return OccurrenceActionType.Transform;
        }

        public override List<string> ElOptionsIDs
        {
            get
            {
                if (_organizer != null)
                {
                    // Options are borrowed from the first master occurrence that implements
                    // IFlexibleLength.
                    BaseOccurrence masterOcc = _organizer.GetMasterOccsFirstIs<IFlexibleLength>(this);
                    if (masterOcc != null)
                        return masterOcc.ElOptionsIDs;
                }
                // A fresh empty list is returned without an organizer or a matching master.
                return new List<string>();
            }
            set
            {
                base.ElOptionsIDs = value;
            }
        }

        public override void AfterAddToGraphicControl()
        {
            base.AfterAddToGraphicControl();
            // Applies the style once the occurrence reaches the graphic control, since the style
            // is kept on the node rather than on the occurrence.
            UpdateDimensionStyle();
        }

        public override bool ShowProperty(string name)
        {
            // Only these four property names are shown; all others are hidden.
            return name == "DimLength_VHL" ||
                   name == "AnchorAtStartPoint" ||
                   name == "AditionalSpacing" ||
                   name == "FlipSides";
        }
        
        // A dimension has no cable unit representative.
        public override BaseOccurrence GetCableUnitRepresentative()
        {
            return null;
        }

        // A dimension has no complex entity representative either.
        public override BaseOccurrence GetComplexEntityRepresentative()
        {
            return null;
        }

        public R3DActiveDimension ToTypedRenderable()
        {
            // If the dimension is registered as the main renderable, it is moved into the special
            // renderables. Callers therefore always find it in that list. The method returns the
            // first match, or null.
            if (GetRenderable() is R3DActiveDimension activeDim)
            {
                RemoveRenderable(activeDim);
                AddSpecialRenderable(activeDim);
            }
            return GetSpecialRenderables().OfType<R3DActiveDimension>().FirstOrDefault();
        }

        public virtual bool PostDeleteSwitch()
        {
            // Returns true by default; subclasses may override.
            return true;
        }
    }
}
