/*
 * Holds a mass value and its unit for the API. Conversion, printing and the arithmetic helpers
 * come from the shared base. This class supplies the mass unit class, a ratio table created empty,
 * and its enum start number.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// QUADATO API implementation of property that represents Mass.
    /// </summary>
    public class MassProperty : UnitProperties.UnitClassProperty
    {
        /// <summary>
        /// Taken from the UnitClassHolder singleton under UNIT_CLASS.MASS when the instance is
        /// built.
        /// </summary>
        private readonly Core.Props.UnitClass _unitClass = Harness.Common.Singleton<Core.Props.UnitClassHolder>.Instance.Classes[UNIT_CLASS.MASS];
        private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();
        private const int _startUnitEnumInterval = 1500;

        protected override Core.Props.UnitClass UnitClass
        {
            get
            {
                return _unitClass;
            }
        }

        protected override Dictionary<Unit, double> Ratios
        {
            get
            {
                return _ratios;
            }
        }

        protected override int StartUnitEnumInterval
        {
            get
            {
                return _startUnitEnumInterval;
            }
        }

        public MassProperty(double value, Unit unit) : base(value, unit)
        {
        }

        /// <summary>
        /// Parses the string through a Core property of class MASS; this constructor passes true to
        /// the base, while the internal holder and property constructors pass false.
        /// </summary>
        public MassProperty(string value) : base(new Core.Props.Property(UNIT_CLASS.MASS, new Core.Props.ValueHolder(value)), true)
        {
        }

        public MassProperty() : base()
        {
        }

        internal MassProperty(Core.Props.ValueHolder valueHolder) : base(new Core.Props.Property(UNIT_CLASS.MASS, valueHolder.Clone()), false)
        {
        }

        /// <summary>
        /// Wraps a clone of the given Core property, not the argument itself.
        /// </summary>
        internal MassProperty(Core.Props.Property hpdProperty) : base(hpdProperty.Clone(), false)
        {
        }

        /// <summary>
        /// Skips the base value-and-unit constructor: the parameterless base runs, then SetValue
        /// and the Unit assignment follow in that order.
        /// </summary>
        internal MassProperty(PropertyValue value, Unit unit)
        {
            SetValue(value);
            Unit = unit;
        }

        internal override UnitProperties.UnitClassProperty Clone()
        {
            return new MassProperty(Value, Unit);
        }

        /// <summary>
        /// Lets a string be assigned directly to a MassProperty; the parsing happens in the string
        /// constructor.
        /// </summary>
        public static implicit operator MassProperty(string value)
        {
            return new MassProperty(value);
        }

        public static MassProperty operator +(MassProperty property1, MassProperty property2)
        {
            return SumProperties(property1, property2) as MassProperty;
        }

        public static MassProperty operator -(MassProperty property1, MassProperty property2)
        {
            // As with +, a base result of another type is returned as null instead of throwing.
            return SubtractProperties(property1, property2) as MassProperty;
        }
    }
}
