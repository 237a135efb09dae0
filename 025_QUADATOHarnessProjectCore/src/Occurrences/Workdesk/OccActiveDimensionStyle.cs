/*
 * Holds the shared look of a designer's active dimensions: one Style with font and colour, a line
 * width, and which value the dimensions display. Property setters either change the shared Style
 * or walk the organizer's dimension occurrences and set each one. With a designer, the constructor
 * builds the style from project settings and registers it in the loading context's style cache. It
 * also registers handlers for the legacy "font", "lnCol" and "stid" fields, capturing the first
 * two into __font and __lineColor. BeforeDeserailizeGraphics can then rebuild a style from those
 * two values and swap in the cached instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.MathLib.Styling;
using FlexFont = QUADATO.Harness.MathLib.Styling.FlexFont;


namespace QUADATO.Harness.ProjectCore.Occurrences.Workdesk
{
    [Serializable]
    [SerializedClass("DSKdimStyle")]
    [ApiClass(ApiName = "ActiveDimensionStyle", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Default, GenerateUserDefinedProperties = false)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] {"Supplier", "Manufacturer", "InBom", "P8Exportable"})]
    public class OccActiveDimensionStyle : BaseOccurrence, IPropertyGridQuery
    {
        // Legacy font captured by the removed-field handler; only read in
        // BeforeDeserailizeGraphics, when no serialized style was loaded.
        protected FlexFont? __font;
        protected FlexColor? __lineColor;

        [Serialized("st")]
        protected Style _dimStyle;

        [Serialized("lnWidth")]
        protected ValueHolder _lineWidth;

        public OccActiveDimensionStyle() : this(null)
        {
        }

        [Serialized("adimVal")]
        protected ActiveDimensionValueType _valType = ActiveDimensionValueType.Absolute;

        // The parameterless constructor passes null here, so only the settings-free defaults run
        // and _dimStyle stays null until BeforeDeserailizeGraphics supplies it.
        public OccActiveDimensionStyle(FlexDesigner designer)
            : base(designer)
        {
            _type = OCC_TYPE.wENVIRONMENT;
            _treeNodeVisible = true;
            _independent = true;

            _disabledActions = GetDefaultDisabledActions();

            // Overrides the Absolute field initializer. Without a designer the value stays
            // Difference; with one, project settings replace it below.
            _valType = ActiveDimensionValueType.Difference;
            if (designer != null)
            {
                // The organizer was set by the base constructor; its loading context owns the
                // style cache that the new style joins.
                var context = ((_organizer as FlexBaseDesigner).LoadingContext);
                var projectSettings = designer.Project.Settings;

                _dimStyle = context.StyleCache.Register(ComposeStyle(
                    projectSettings.ActiveDimFont,
                    projectSettings.ActiveDimLineColor));

                _valType = designer.Project.Settings.ActDimValueType;
            }
            
            // The default width is held in the project's default length unit, not a fixed one, and
            // is not pushed to existing dimensions here.
            _lineWidth = new ValueHolder(0.0003f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));

            // ReSharper disable once InvokeAsExtensionMethod
            Extension.AddRemovedField(this, "font", typeof(FlexFont), (value) => { __font = (FlexFont) value; });
            // ReSharper disable once InvokeAsExtensionMethod
            Extension.AddRemovedField(this, "lnCol", typeof(FlexColor), (value) => { __lineColor = (FlexColor) value; });
            // ReSharper disable once InvokeAsExtensionMethod
            Extension.AddRemovedField(this, "stid", typeof(System.Guid), null);
        }

        public override bool Visible
        {
            get { return _visible; }
            set
            {
                // The early return stops an unchanged value from walking every dimension and
                // marking the document dirty.
                if (_visible == value)
                    return;
                // Each IActiveDimensionable in the organizer gets all of its dimensions set, so
                // one switch hides or shows them all.
                foreach (IActiveDimensionable dimable in _organizer.GetOrganizerOccurrences<IActiveDimensionable, IActiveDimensionable>())
                {
                    foreach (var dim in dimable.GetActiveDimensions())
                        dim.Visible = value;
                }

                SetDocumentDirty();
                _visible = value;
                OnVisibleChanged();
            }
        }

        [Editable(Name = "pgnSelectable", Description = "pgdSelectable", Category = "pgcGeneral")]
        public override bool Selectable
        {
            get
            {
                // No field backs this: the value is derived. It is true only if every dimension is
                // selectable, and true when there are none.
                foreach (OccActiveDimensionBase dim in GetDimensions())
                    if (!dim.Selectable)
                        return false;
                return true;
            }
            set
            {
                foreach (OccActiveDimensionBase dim in GetDimensions())
                    dim.Selectable = value;
            }
        }

        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral")]
        [ApiProperty(ApiName = "Color", PropertyType = "ColorProperty", DataRequest = ApiDataReaderRequest.Color, DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Color/*")]
        public FlexColor Color
        {
            get
            {
                // Turquoise is reported whenever the style carries no line colour.
                if (!_dimStyle.LineColor.HasValue)
                    return FlexColor.Turquoise;
                return new FlexColor(_dimStyle.LineColor.Value, 1);
            }
            set
            {
                // One colour drives both lines and text, so the getter's line colour stands for
                // both.
                _dimStyle.ChangeLineColor(value).ChangeFontColor(value);
            }
        }

        [Editable(Editor= "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Description = "pgdFont", Category = "pgcGeneral")]
        public FlexFont DimensionFont
        {
            get
            {
                var font = _dimStyle.Font;
                // FlexFont.Invalid marks "no font" so callers always get a value.
                if (!font.HasValue)
                    return FlexFont.Invalid;
                return font.Value;
            }
            set { _dimStyle.ChangeFont(value); }
        }

        [Editable(Name = "pgnLineWidth", Description = "pgdLineWidth", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        [ApiProperty(ApiName = "LineThickness", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.Color, DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/LineThickness/*")]
        public ValueHolder LineWidth_VH
        {
            get { return _lineWidth; }
            set
            {
                _lineWidth = value;
                // A null holder is stored as is but leaves the dimensions' widths unchanged. The
                // style still raises "LineWidth" either way.
                float num_val = _lineWidth != null ? (float)_lineWidth.NumVal : 0f;
                if (_lineWidth != null)
                {
                    foreach (OccActiveDimensionBase d in GetDimensions())
                        d.LineWidth = num_val;
                }
                _dimStyle.RaisePropertyChanged("LineWidth");
            }
        }

        [Editable(Name = "pgnADimDisplayedValue", Category = "pgcGeneral", Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlADimValSelector, QUADATO.Harness.Designer")]
        public ActiveDimensionValueType ActDimValueType
        {
            get { return _valType; }
            set
            {
                // NotSet is refused, so a concrete type set here is never replaced by NotSet. Only
                // control-path dimensions receive the new type.
                if (value == _valType || value == ActiveDimensionValueType.NotSet)
                    return;

                _valType = value;

                foreach (OccActiveDimensionControlPath occ in GetDimensions().OfType<OccActiveDimensionControlPath>())
                    occ.DisplayedValueType = _valType;
            }
        }

        internal Style Style
        {
            get
            {
                return _dimStyle;
            }
        }

        IEnumerable<OccActiveDimensionBase> GetDimensions()
        {
            // Lazily evaluated: each enumeration re-queries the organizer, so dimensions added
            // later are included.
            return _organizer.GetOrganizerOccurrences().Where(bo => bo.ObjectIs<OccActiveDimensionBase>()).Cast<OccActiveDimensionBase>();
        }

        IEnumerable<IActiveDimensionable> GetDimensionables()
        {
            return _organizer.GetOrganizerOccurrencesIs<IActiveDimensionable, IActiveDimensionable>();
        }


        public override bool VisibleByUser
        {
            get
            {
                return _visibleByUser;
            }
            set
            {
                _visibleByUser = value;
            }
        }

        public override bool VisibilityEditable()
        {
            return false;
        }

        public override object Clone()
        {
            return null;
        }

        // Only these five properties appear in the grid, and the base class is not consulted; for
        // example, "Name" returns false.
        public override bool ShowProperty(string name)
        {

            if (name == "DimensionFont") return true;
            if (name == "LineWidth_VH") return true;
            if (name == "ActDimValueType") return true;

            if (name == "Color") return true;
            if (name == "Selectable") return true;
            return false;
        }

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // The style object can't be moved, scaled or deleted through the occurrence actions.
            return OccurrenceActionType.Translate | OccurrenceActionType.Rotate | OccurrenceActionType.Scale | OccurrenceActionType.Quality | OccurrenceActionType.Delete;
        }


        #region component API


        public override BaseOccurrence GetCableUnitRepresentative()
        {
            return null;
        }

        public override BaseOccurrence GetComplexEntityRepresentative()
        {
            return null;
        }
        #endregion

        #region serialization
        public override void BeforeDeserailizeGraphics()
        {
            base.BeforeDeserailizeGraphics();

            var offDesigner = _organizer as FlexBaseDesigner;
            var context = offDesigner.LoadingContext;

            // An older file has no "st" style but may have both legacy values. Both must be
            // present: a file with only "font" leaves _dimStyle null and trips the assert below.
            if (_dimStyle == null && __lineColor.HasValue && __font.HasValue)
                _dimStyle = ComposeStyle(__font.Value, __lineColor.Value);

            // The loaded or rebuilt style is exchanged for the cache's matching instance, so every
            // holder of that style shares one object.
            if (_dimStyle != null)
                _dimStyle = context.StyleCache.FindOrCreateStyle(_dimStyle);

            RedPillMod.Assert(_dimStyle != null, "jdoe", "Failed to load Active Dimension Style !");
        }


        // Builds the "ActDims" style with a solid line and the same colour for text and lines. It
        // is flagged as saved and internal.
        static Style ComposeStyle(FlexFont font, FlexColor color)
        {
            var res = new Style("ActDims")
                .ChangeFont(font)
                .ChangeLinePattern(LPattern.Solid)
                .ChangeFontColor(color)
                .ChangeLineColor(color);
            res.IsSaved = true;
            res.IsInternalStyle = true;
            return res;
        }
        #endregion
    }
}
