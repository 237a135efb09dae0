/*
 * Models a wire library entity whose geometry, electrical ratings, colours, imprint and class are
 * each held as a Property created from a definition in InitClass. ImportGenericPart fills the same
 * fields by key, ExportGenericPart appends them after the base data, and FillSupportedProperties
 * lists the same thirteen keys, so a new property has to be added in all four places. Static
 * helpers convert between outer diameter and core cross-section with the circle-area formula.
 * String and FlexColor accessors read or replace the value holders of the underlying properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.LibEntities
{
    public class Wire : LibEntity, ILibWire
    {
        #region Properties
        /// <summary>
        /// _coreDiameter backs CoreSize and is stored under CORE_DIAMETER; the static helpers treat
        /// a core size as a cross-section area.
        /// </summary>
        private Property _coreDiameter;
        private Property _insulation;
        private Property _strands;

        public Property Insulation { get { return _insulation; } set { _insulation = value; } }
        public Property Strands { get { return _strands; } set { _strands = value; } }

        /// <summary>
        /// Reads and writes the string value on the current Strands property, so it needs Strands
        /// to be non-null.
        /// </summary>
        public string Strands_str
        {
            get { return this.Strands.ValueHolder.StrVal; }
            set { this.Strands.ValueHolder.StrVal = value; }
        }
        
        /// <summary>
        /// Core size property
        /// </summary>
        public Property CoreSize
        {
            get { return _coreDiameter; }
            set { _coreDiameter = value; }
        }

        /// <summary>
        /// Stored under OUTSIDE_DIAMETER and, together with CORE_DIAMETER, one of the two
        /// properties this entity marks as needed.
        /// </summary>
        private Property _outsideDiameter;
        /// <summary>
        /// Outside diameter
        /// </summary>
        public Property OutsideDiameter
        {
            get { return _outsideDiameter; }
            set { _outsideDiameter = value; }
        }

        /// <summary>
        /// Check if outer diameter is big enough for core size
        /// </summary>
        /// <param name="coreSize">Core size</param>
        /// <param name="outerDiameter">Outer diameter</param>
        /// <param name="maximalCoreSize">Maximal core size for given outerDiameter</param>
        /// <returns></returns>
        public static bool CheckOuterDiameterVSCoreSize(double coreSize, double outerDiameter,out double maximalCoreSize)
        {
            // Example: coreSize 2.5 with outerDiameter 2.0 gives maximalCoreSize 3.1416; the
            // diameter for 2.5 is about 1.784, which is not above 2.0, so the result is true.
            maximalCoreSize = ConvertDiameterToCoreSize(outerDiameter);
            return ConvertCoreSizeToDiameter(coreSize).DoubleLessOrEqual(outerDiameter);
        }

        public static double ConvertDiameterToCoreSize(double outerDiameter)
        {
            // Circle area from diameter, π/4·d²: a diameter of 2.0 gives about 3.1416.
            return 0.7853981633974483 * outerDiameter * outerDiameter;
        }

        public static double ConvertCoreSizeToDiameter(double coreSize)
        {
            // Inverse of ConvertDiameterToCoreSize, d = 2·√(A/π): 3.1416 gives 2.0, and 1.0 gives
            // about 1.128.
            return Math.Sqrt(coreSize / 3.141592653589793) * 2.0;
        }

        /// <summary>
        /// Exposed as MaxBendRadius, created under BEND_RADIUS with a starting value of 1.
        /// </summary>
        private Property _minBendRadius;
        /// <summary>
        /// Min bend radius
        /// </summary>
        public Property MaxBendRadius
        {
            get { return _minBendRadius; }
            set { _minBendRadius = value; }
        }

        private Property _resistivity;
        /// <summary>
        /// Resistivity property
        /// </summary>
        public Property Resistivity
        {
            get { return _resistivity; }
            set { _resistivity = value; }
        }

        private Property _voltage;
        /// <summary>
        /// Voltage property
        /// </summary>
        public Property Voltage
        {
            get { return _voltage; }
            set { _voltage = value; }
        }

        private Property _current;
        /// <summary>
        /// Current property
        /// </summary>
        public Property Current
        {
            get { return _current; }
            set { _current = value; }
        }

        private Property _materialCode;
        /// <summary>
        /// Material code
        /// </summary>
        public Property MaterialCode
        {
            get { return _materialCode; }
            set { _materialCode = value; }
        }

        /// <summary>
        /// Like Strands_str, this passes through to the StrVal of the property's current value
        /// holder.
        /// </summary>
        public string MaterialCode_str
        {
            get { return this.MaterialCode.ValueHolder.StrVal; }
            set { this.MaterialCode.ValueHolder.StrVal = value; }
        }

        private Property _color;
        public Property Color
        {
            get { return _color; }
            set { _color = value; }
        }
        /// <summary>
        /// The getter converts the whole Property to FlexColor; the setter keeps the Property
        /// object and replaces only its value holder.
        /// </summary>
        public FlexColor Color_FC { get { return (FlexColor)this.Color; } set { this.Color.ValueHolder = new ValueHolder(value); } }

        private Property _stripcolor;
        public Property StripColor { get { return _stripcolor; } set { _stripcolor = value; } }

        public FlexColor StripeColor_FC
        {
            // A numeric value of 0 means no stripe colour and reads as FlexColor.Invalid; the
            // setter stores any invalid colour as 0 with text "0", so setting Invalid and reading
            // it back gives Invalid.
            get { return this.StripColor.ValueHolder.NumVal != 0 ? (FlexColor)this.StripColor : FlexColor.Invalid; }
            set { this.StripColor.ValueHolder = value.IsValid() ? new ValueHolder( value) : new ValueHolder(0d, "0"); }
        }

        private Property _imprint;
        public Property Imprint
        {
            get { return _imprint; }
            set { _imprint = value; }
        }

        public string Imprint_str
        {
            get { return this.Imprint.ValueHolder.StrVal; }
            set { this.Imprint.ValueHolder.StrVal = value; }
        }

        private Property _elClass;
        public Property ElClass
        {
            get { return _elClass; }
            set { _elClass = value; }
        }

        public override CategoryType CategoryType
        {
            get { return CategoryType.Wire; }
        }

        #endregion

        /// <summary>
        /// base.InitClass runs first; bend radius starts at 1 and insulation at true through
        /// explicit value holders, while the other properties are built with true as the second
        /// argument.
        /// </summary>
        protected override void InitClass()
        {
            base.InitClass();
            _coreDiameter = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.CORE_DIAMETER), true);
            _outsideDiameter = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.OUTSIDE_DIAMETER), true);
            _minBendRadius = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.BEND_RADIUS), new ValueHolder(1d));
            _resistivity = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.MAX_RESISTANCE), true);

            _voltage = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.MAX_VOLTAGE), true);
            _current = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.MAX_CURRENT), true);
            _materialCode = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.MATERIAL_CODE), true);
            // The default colour is read from LibrarySettings each time InitClass runs, so a
            // changed setting only affects entities initialised afterwards.
            _color = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.COLOR), new ValueHolder( LibrarySettings.Instance.DefaultWireColor));
            _imprint = new Property(PropDefArray.Instance.GetProperty( FLEX_PROPERTY.IMPRINT), true);
            _elClass = new Property(PropDefArray.Instance.GetProperty( FLEX_PROPERTY.EL_CLASS), true);
            _stripcolor = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.STRIP_COLOR), true);
            _strands = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.WIRE_STRANDS), true);
            _insulation = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.WIRE_INSULATION), new ValueHolder( true));

        }

        public override void ImportGenericPart(GenericPart part)
        {
            base.ImportGenericPart(part);

            // Each call looks up its key in part.Properties and, being passed by ref, may replace
            // the field; the keys match those used in InitClass.
            SetUpProperty(ref _coreDiameter, FLEX_PROPERTY.CORE_DIAMETER, part.Properties);
            SetUpProperty(ref _outsideDiameter, FLEX_PROPERTY.OUTSIDE_DIAMETER, part.Properties);
            SetUpProperty(ref _minBendRadius, FLEX_PROPERTY.BEND_RADIUS, part.Properties);


            SetUpProperty(ref _materialCode, FLEX_PROPERTY.MATERIAL_CODE, part.Properties);

            SetUpProperty(ref _resistivity, FLEX_PROPERTY.MAX_RESISTANCE, part.Properties);
            SetUpProperty(ref _voltage, FLEX_PROPERTY.MAX_VOLTAGE, part.Properties);
            SetUpProperty(ref _current, FLEX_PROPERTY.MAX_CURRENT, part.Properties);

            SetUpProperty(ref _color, FLEX_PROPERTY.COLOR, part.Properties);

            SetUpProperty(ref _imprint, FLEX_PROPERTY.IMPRINT, part.Properties);
            SetUpProperty(ref _elClass, FLEX_PROPERTY.EL_CLASS, part.Properties);
            SetUpProperty(ref _strands, FLEX_PROPERTY.WIRE_STRANDS, part.Properties);

            SetUpProperty(ref _insulation, FLEX_PROPERTY.WIRE_INSULATION, part.Properties);
            // STRIP_COLOR is imported into the field that StripeColor_FC reads, where a NumVal of
            // 0 means no stripe.
            SetUpProperty(ref _stripcolor, FLEX_PROPERTY.STRIP_COLOR, part.Properties);

        }

        public override GenericPart ExportGenericPart()
        {
            GenericPart part = base.ExportGenericPart();

            // Appends the same thirteen properties that ImportGenericPart reads, after the base
            // properties, though in a different order from FillSupportedProperties.
            part.Properties.Add(_coreDiameter);
            part.Properties.Add(_outsideDiameter);
            part.Properties.Add(_minBendRadius);
            part.Properties.Add(_resistivity);
            part.Properties.Add(_materialCode);
            part.Properties.Add(_current);
            part.Properties.Add(_voltage);
            part.Properties.Add(_color);
            part.Properties.Add(_imprint);

            part.Properties.Add(_elClass);
            part.Properties.Add(_strands);
            part.Properties.Add(_insulation);
            part.Properties.Add(_stripcolor);

            // Returns the part built by the base, with these properties appended.
            return part;
        }

        /// <summary>
        /// Fill list of supported properties. This list is used for GUI generation
        /// </summary>
        /// <param name="list"></param>
        public override void FillNeededProperties(List<FLEX_PROPERTY> list)
        {
            // Only core and outside diameter are added as needed, on top of the base list; the
            // other wire keys are supported but not needed.
            base.FillNeededProperties(list);
            list.Add(FLEX_PROPERTY.CORE_DIAMETER);
            list.Add(FLEX_PROPERTY.OUTSIDE_DIAMETER);
        }

        /// <summary>
        /// Fill list of supported properties. This list is used for GUI generation
        /// </summary>
        /// <param name="list"></param>
        public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
        {
            base.FillSupportedProperties(list);
            // Appended after the base keys; each key matches a field read in ImportGenericPart.
            list.AddRange(new[]
            {
                FLEX_PROPERTY.CORE_DIAMETER, FLEX_PROPERTY.OUTSIDE_DIAMETER, FLEX_PROPERTY.BEND_RADIUS, 
                FLEX_PROPERTY.MATERIAL_CODE, FLEX_PROPERTY.MAX_RESISTANCE, FLEX_PROPERTY.MAX_VOLTAGE, FLEX_PROPERTY.MAX_CURRENT,
                FLEX_PROPERTY.COLOR, FLEX_PROPERTY.IMPRINT, FLEX_PROPERTY.EL_CLASS, FLEX_PROPERTY.WIRE_STRANDS, FLEX_PROPERTY.WIRE_INSULATION, FLEX_PROPERTY.STRIP_COLOR
            });

        }
    }


}
