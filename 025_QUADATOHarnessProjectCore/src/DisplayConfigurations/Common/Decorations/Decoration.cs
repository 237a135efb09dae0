/*
 * Holds the persisted settings for one decoration drawn on an occurrence: a static text, a
 * property-value text driven by a formula, or a library symbol, plus its styling, placement and
 * display condition. Every construction path runs Init, which fills in defaults from the current
 * unit settings and the LRS text table. Callers read and write the fields through plain
 * properties. Clone builds a new instance from the current field values so a decoration set can be
 * duplicated. The parent DecorationSet link is kept beside the persisted fields.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations
{
    [SerializedClass("nbDecoration")]
    public class Decoration : ICloneable
    {
        [Serialized("name")]
        private string _name;

        [Serialized("decorationType")]
        private DecorationType _decorationType;      

        [Serialized("uvpFormula")]
        private string _uvpFormula;

        [Serialized("libSymbol")]
        private ViewReference _librarySymbol;

        [Serialized("staticText")]
        private string _staticText;

        [Serialized("displayCondition")]
        private bool _displayCondition;

        [Serialized("displayConditionUvpFormula")]
        private string _displayConditionUvpFormula;

        [Serialized("decorationPosition")]
        private DecorationPosition _decorationPosition;

        [Serialized("priority")] 
        private int _priority;

        [Serialized("font")]
        private FlexFont _font = new FlexFont(FlexFont.Default);

        [Serialized("color")]
        private FlexColor _color = new FlexColor(FlexColor.Black.ToArgb());

        [Serialized("textAlign")]
        private FlexLocation _textLocation;

        [Serialized("rotation")]
        private ValueHolderLight _rotation;

        [Serialized("margin")]
        private ValueHolderLight _margin;

        /// <summary>
        /// Back-reference to the owning set; unlike the fields above it carries no Serialized
        /// attribute, so it is set by the two-argument constructor or through the DecorationSet
        /// property.
        /// </summary>
        protected DecorationSet _parentDecorationSet;

        #region ctor

        public Decoration()
        {
            // Defaults are applied here so that both constructors, and Clone through object
            // initialisation, start from the same state.
            Init();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so Init's defaults are in place before
        /// the name and parent are assigned.
        /// </summary>
        public Decoration(string name, DecorationSet parent):this()
        {
            _name = name;
            _parentDecorationSet = parent;
        }

        private void Init()
        {
            // Margin defaults to 1 and Rotation to 0, each expressed in whatever unit the current
            // settings report as default for length and angle respectively.
            Margin = ValueHolderLight.FromUnit(1f, UNIT_CLASS.LENGTH, (UNIT)Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
            Rotation = ValueHolderLight.FromUnit(0.0f, UNIT_CLASS.ANGLE, (UNIT)Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.ANGLE));
            _textLocation = new FlexLocation(TxtHLocation.Left, TxtVLocation.Center);
            // A new decoration starts as static text with priority 1, left and vertically centred,
            // showing the LRS-localised default text.
            _decorationType = DecorationType.Statictext;

            _priority = 1;

            _staticText = Singleton<LRS>.Instance[@"Studio", "Decoration", "Decoration"];
        }
        #endregion

        #region Properties

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public DecorationType DecorationType
        {
            get => _decorationType;
            set => _decorationType = value;
        }

        public string UVPFormula
        {
            get => _uvpFormula;
            set => _uvpFormula = value;
        }

        public ViewReference LibrarySymbol
        {
            get => _librarySymbol;
            set => _librarySymbol = value;
        }

        public string StaticText
        {
            get => _staticText;
            set => _staticText = value;
        }

        public bool DisplayCondition
        {
            get => _displayCondition;
            set => _displayCondition = value;
        }

        public string DisplayConditionUVPFormula
        {
            get => _displayConditionUvpFormula;
            set => _displayConditionUvpFormula = value;
        }

        public DecorationPosition DecorationPosition
        {
            get => _decorationPosition;
            set => _decorationPosition = value;
        }

        public int Priority
        {
            get => _priority;
            set => _priority = value;
        }

        public FlexFont Font
        {
            get => _font;
            set => _font = value;
        }

        public FlexColor Color
        {
            get => _color;
            set => _color = value;
        }

        public FlexLocation TextLocation
        {
            get => _textLocation;
            set => _textLocation = value;
        }

        public ValueHolderLight Rotation
        {
            get => _rotation;
            set => _rotation = value;
        }

        public ValueHolderLight Margin
        {
            get => _margin;
            set => _margin = value;
        }

        public DecorationSet DecorationSet
        {
            get => _parentDecorationSet;
            set => _parentDecorationSet = value;
        }

        #endregion

        #region Clone

        /// <summary>
        /// Built through the parameterless constructor, so Init runs and its defaults are then
        /// overwritten by the initialiser. Rotation goes through its own Clone and therefore must
        /// not be null here; every other member is assigned directly from the field.
        /// </summary>
        public object Clone() =>
            new Decoration
            {
                Name = _name,
                DecorationType = _decorationType,
                UVPFormula = _uvpFormula,
                LibrarySymbol = _librarySymbol,
                StaticText = _staticText,
                DisplayCondition = _displayCondition,
                DisplayConditionUVPFormula = _displayConditionUvpFormula,
                DecorationPosition = _decorationPosition,
                Priority = _priority,
                Font = _font,
                Color = _color,
                TextLocation = _textLocation,
                Margin = _margin,
                Rotation = Rotation.Clone(),
                DecorationSet = _parentDecorationSet
            };
        #endregion

        /// <summary>
        /// Returns the name, which is null for an instance made by the parameterless constructor
        /// until Name is set.
        /// </summary>
        public override string ToString() => Name;
    }
}
