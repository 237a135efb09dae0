/*
 * Holds an area value and its unit for the API on the shared unit-class-property base, and adds
 * handling for the wire-gauge unit Awg. A value comes from a number and unit, a string parsed
 * through a Core property, or a cloned Core holder or property. Convert and ToString handle Awg
 * themselves because gauges map to cross-section through Utils functions, not a fixed factor. They
 * pass every other unit to the base.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Utils;

using System;
using System.Collections.Generic;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// QUADATO API implementation of property that represents Area.
    /// </summary>
    public class AreaProperty : UnitProperties.UnitClassProperty
    {
        /// <summary>
        /// Looked up once per instance from the shared UnitClassHolder singleton under
        /// UNIT_CLASS.AREA.
        /// </summary>
        private readonly Core.Props.UnitClass _unitClass = Harness.Common.Singleton<Core.Props.UnitClassHolder>.Instance.Classes[UNIT_CLASS.AREA];
        /// <summary>
        /// Created empty here; Convert divides and multiplies by its entries, and a unit with no
        /// entry makes the lookup throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<Unit, double> _ratios = new Dictionary<Unit, double>();
        private const int _startUnitEnumInterval = 300;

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

        public AreaProperty(double value, Unit unit) : base(value, unit)
        {
        }

        public AreaProperty(string value) : base(new Core.Props.Property(UNIT_CLASS.AREA, new Core.Props.ValueHolder(value)), true)
        {
        }

        public AreaProperty() : base()
        {
        }

        /// <summary>
        /// Wraps a clone of the holder, not the caller's instance.
        /// </summary>
        internal AreaProperty(Core.Props.ValueHolder valueHolder) : base(new Core.Props.Property(UNIT_CLASS.AREA, valueHolder.Clone()), false)
        {
        }

        internal AreaProperty(Core.Props.Property hpdProperty) : base(hpdProperty.Clone(), false)
        {
        }

        internal AreaProperty(PropertyValue value, Unit unit)
        {
            SetValue(value);
            Unit = unit;
        }

        internal override UnitProperties.UnitClassProperty Clone()
        {
            return new AreaProperty(Value, Unit);
        }
        public override void Convert(Unit unit)
        {
            if (unit == Unit.Awg)
            {
                if (Unit == Unit.Awg)
                    return;
                // Dividing by the current unit's ratio turns the value into cross-section terms
                // before CSAToAWG gives a gauge; Unit changes only after the new value is set.
                var csaReal = (double)Value / Ratios[Unit];
                SetValue(new PropertyValue(Utils.CSAToAWG(csaReal)));
                Unit = unit;
            }
            else if (Unit == Unit.Awg)
            {
                // Reverse path: the gauge becomes a cross-section, which is then scaled by the
                // target unit's ratio.
                var realCsa = Utils.AWGToCSA((double)Value);
                SetValue(new PropertyValue(realCsa * Ratios[unit]));
                Unit = unit;
            }
            else
            {
                base.Convert(unit);
            }
        }

        public override string ToString()
        {
            if (Unit == Unit.Awg && !Value.HasValueSetByUser)
            {
                var csaReal = Utils.AWGToCSA((double)Value);
                // Adding 0.5 and truncating rounds to the nearest gauge, e.g. 12.3 gives 12 and
                // 12.7 gives 13.
                int intValue = (int)((double)Value + 0.5);
                // Within 5% of the real cross-section one gauge is printed; otherwise a range from
                // the truncated gauge to the next one, e.g. 12.7 prints gauges 12 and 13.
                if (Math.Abs(csaReal - Utils.AWGToCSA(intValue)) / csaReal < 0.05)
                    return Utils.AWGToString(intValue) + " " + Unit.GetDefaultSymbol();
                else
                    return string.Format("{0}-{1}", Utils.AWGToString((int)Value), Utils.AWGToString((int)Value + 1)) + " " + Unit.GetDefaultSymbol();
            }
            else
                return base.ToString();
        }

        public static implicit operator AreaProperty(string value)
        {
            return new AreaProperty(value);
        }

        public static AreaProperty operator +(AreaProperty property1, AreaProperty property2)
        {
            // The as cast yields null, not an exception, when the base result is not an
            // AreaProperty.
            return SumProperties(property1, property2) as AreaProperty;
        }

        public static AreaProperty operator -(AreaProperty property1, AreaProperty property2)
        {
            return SubtractProperties(property1, property2) as AreaProperty;
        }
    }
}
