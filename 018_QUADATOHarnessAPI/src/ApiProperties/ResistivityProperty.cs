/*
 * Holds a resistivity value and unit on the shared unit-class-property base, bound to the
 * RESISTIVITY unit class. It follows the same construction paths as its siblings: a number and
 * unit, a parsed string, or a cloned Core holder or property. It adds typed + and - operators that
 * cast the base helpers' results back to ResistivityProperty.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// QUADATO API implementation of property that represents Resistivity.
    /// </summary>
    public class ResistivityProperty : UnitProperties.UnitClassProperty
    {
        /// <summary>
        /// Fetched per instance from the singleton's Classes under UNIT_CLASS.RESISTIVITY.
        /// </summary>
        private readonly Core.Props.UnitClass _unitClass = Harness.Common.Singleton<Core.Props.UnitClassHolder>.Instance.Classes[UNIT_CLASS.RESISTIVITY];
        /// <summary>
        /// Created empty here; the base reaches it only through the Ratios override.
        /// </summary>
        private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();
        private const int _startUnitEnumInterval = 2000;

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

        public ResistivityProperty(double value, Unit unit) : base(value, unit)
        {
        }

        /// <summary>
        /// The string becomes a RESISTIVITY Core property whose holder the base reads, with the
        /// flag set to true.
        /// </summary>
        public ResistivityProperty(string value) : base(new Core.Props.Property(UNIT_CLASS.RESISTIVITY, new Core.Props.ValueHolder(value)), true)
        {
        }

        public ResistivityProperty() : base()
        {
        }

        internal ResistivityProperty(Core.Props.ValueHolder valueHolder) : base(new Core.Props.Property(UNIT_CLASS.RESISTIVITY, valueHolder.Clone()), false)
        {
        }

        /// <summary>
        /// A clone of the Core property is wrapped, not the argument itself.
        /// </summary>
        internal ResistivityProperty(Core.Props.Property hpdProperty) : base(hpdProperty.Clone(), false)
        {
        }

        internal ResistivityProperty(PropertyValue value, Unit unit)
        {
            SetValue(value);
            Unit = unit;
        }

        internal override UnitProperties.UnitClassProperty Clone()
        {
            // The current Value and Unit feed the internal constructor, which sets the value
            // before the unit.
            return new ResistivityProperty(Value, Unit);
        }

        public static implicit operator ResistivityProperty(string value)
        {
            return new ResistivityProperty(value);
        }

        public static ResistivityProperty operator +(ResistivityProperty property1, ResistivityProperty property2)
        {
            // Gives null, not an exception, when the base sum is not a ResistivityProperty.
            return SumProperties(property1, property2) as ResistivityProperty;
        }

        public static ResistivityProperty operator -(ResistivityProperty property1, ResistivityProperty property2)
        {
            return SubtractProperties(property1, property2) as ResistivityProperty;
        }
    }
}
