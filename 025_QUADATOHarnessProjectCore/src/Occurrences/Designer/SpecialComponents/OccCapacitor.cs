/*
 * Represents a capacitor occurrence whose maximum voltage and capacity come from one of two
 * sources. One source is the linked library Capacitor entity, shown read-only; the other is a pair
 * of serialized local Property fields that are editable and used in rapid-prototype mode. The _VH
 * properties choose between the two by RapidPrototype, and ShowProperty hides the pair that is not
 * in use. FillCustomReportProperties adds the library values to a report. Both constructors set
 * the occurrence type and call Init, so the local fields exist before any accessor runs.
 */
using System.Collections.Generic;

using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.CableUnits;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents
{
    [SerializedClass("o3_capacitor")]
    public class OccCapacitor : OccSpecialComponentBase, IOccCapacitor
    {
        [Serialized("maxvoltage_rp")] 
        protected Property _maxVoltageRP;

        [Serialized("capacity_rp")] 
        protected Property _capacityRP;

        public OccCapacitor()
            : base()
        {
            _type = OCC_TYPE.wCapacitor;
            Init();
        }

        public OccCapacitor(FlexBaseOrganizer workspace)
            : base(workspace)
        {
            _type = OCC_TYPE.wCapacitor;
            Init();
        }

        /// <summary>
        /// Creates the local properties from the shared MAX_VOLTAGE and CAPACITY definitions. The
        /// _RP getters and setters read these fields without a null check.
        /// </summary>
        private void Init()
        {
            this._maxVoltageRP = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.MAX_VOLTAGE), true);
            this._capacityRP = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.CAPACITY), true);
        }

        [Editable("pgnMaxVoltage", "pgdMaxVoltage", "pgcGeneral", UNIT_CLASS.VOLTAGE, ReadOnly = true)]
        public ValueHolder MaxVoltage
        {
            // Yields null when LibEntity is not a Capacitor or has no MaxVoltage, because both
            // steps use the null-conditional operator.
            get => (  CapacitorEntity?.MaxVoltage)?.ValueHolder;
        }

        [Editable("pgnMaxVoltage", "pgdMaxVoltage", "pgcGeneral", UNIT_CLASS.VOLTAGE, ReadOnly = false)]
        public ValueHolder MaxVoltage_RP
        {
            get => _maxVoltageRP.ValueHolder;
            set => _maxVoltageRP.ValueHolder = value;
        }

        [Editable("pgnCapacity", "pgdCapacity", "pgcGeneral", UNIT_CLASS.MASS_PER_LENGTH, ReadOnly = true)]
        public ValueHolder Capacity
        {
            get => (CapacitorEntity?.Capacity)?.ValueHolder;
        }

        [Editable("pgnCapacity", "pgdCapacity", "pgcGeneral", UNIT_CLASS.MASS_PER_LENGTH, ReadOnly = false)]
        public ValueHolder Capacity_RP
        {
            get => _capacityRP.ValueHolder;
            set => _capacityRP.ValueHolder = value;
        }

        public ValueHolder MaxVoltage_VH
        {
            // Example: with RapidPrototype true this returns the locally entered MaxVoltage_RP
            // value; with it false it returns the library value, which may be null.
            get
            {
                if (RapidPrototype)
                {
                    return MaxVoltage_RP;
                }
                else
                {
                    return MaxVoltage;
                }
            }
        }

        public ValueHolder Capacity_VH
        {
            get
            {
                if (RapidPrototype)
                {
                    return Capacity_RP;
                }
                else
                {
                    return Capacity;
                }
            }
        }

        /// <summary>
        /// Null whenever the linked library entity is missing or is not a Capacitor.
        /// </summary>
        private Capacitor CapacitorEntity
        {
            get => LibEntity as Capacitor;
        }

        public override bool ShowProperty(string name)
        {
            // The names match the property names above, so only one of each library/local pair is
            // visible at a time. With RapidPrototype true, MaxVoltage and Capacity are hidden and
            // the _RP pair is shown. Any other name goes to the base class.
            if (name == "MaxVoltage" || name == "Capacity")
            {
                return !RapidPrototype;
            }
            else if (name == "MaxVoltage_RP" || name == "Capacity_RP")
            {
                return RapidPrototype;
            }
            else
            {
                return base.ShowProperty(name);
            }
        }
        public override void FillCustomReportProperties(Dictionary<string, Property> properties)
        {
            // Dictionary.Add throws on a duplicate key, so the dictionary passed in must not
            // already hold "MaxVoltage" or "Capacity". The values come from the library
            // properties, not from the _VH selectors.
            properties.Add("MaxVoltage", new Property(UNIT_CLASS.VOLTAGE, MaxVoltage));
            properties.Add("Capacity", new Property(UNIT_CLASS.MASS_PER_LENGTH, Capacity));
        }
    }
}
