/*
 * Represents a light occurrence whose rated current and power consumption are either read from the
 * linked library Light entity or entered locally for rapid prototyping. The local values live in
 * two serialized Property fields created by Init, which both constructors call after setting the
 * type to wLight. RatedCurrent_VH and PowerConsumption_VH return the source matching
 * RapidPrototype, and ShowProperty keeps the other pair out of the editor.
 * FillCustomReportProperties reports the library values under the keys "RatedCurrent" and
 * "PowerConsumption".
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
    [SerializedClass("o3_light")]
    public class OccLight : OccSpecialComponentBase, IOccLight
    {
        [Serialized("ratedcurrent_rp")] 
        protected Property _ratedCurrentRP;

        [Serialized("consumption_rp")] 
        protected Property _consumptionRP;

        public OccLight()
            : base()
        {
            _type = OCC_TYPE.wLight;
            Init();
        }

        public OccLight(FlexBaseOrganizer workspace)
            : base(workspace)
        {
            _type = OCC_TYPE.wLight;
            Init();
        }

        /// <summary>
        /// The local rated current reuses the shared MAX_CURRENT definition and consumption uses
        /// CONSUMPTION. The _RP accessors dereference these fields, so they rely on this call
        /// having run.
        /// </summary>
        private void Init()
        {
            this._ratedCurrentRP = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.MAX_CURRENT), true);
            this._consumptionRP = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.CONSUMPTION), true);
        }

        [Editable("pgnRatedCurrent", "pgdRatedCurrent", "pgcGeneral", UNIT_CLASS.CURRENT, ReadOnly = true)]
        public ValueHolder RatedCurrent
        {
            // Null when LibEntity is not a Light or the entity has no rated current.
            get => (LightEntity?.RatedCurrent)?.ValueHolder;
        }

        [Editable("pgnRatedCurrent", "pgdRatedCurrent", "pgcGeneral", UNIT_CLASS.CURRENT, ReadOnly = false)]
        public ValueHolder RatedCurrent_RP
        {
            get => _ratedCurrentRP.ValueHolder;
            set => _ratedCurrentRP.ValueHolder = value;
        }

        [Editable("pgnConsumption", "pgdConsumption", "pgcGeneral", UNIT_CLASS.POWER, ReadOnly = true)]
        public ValueHolder PowerConsumption
        {
            // Reads the entity's Consumption value, published here as PowerConsumption. Null when
            // no Light entity is linked.
            get => (  LightEntity?.Consumption)?.ValueHolder;
        }

        [Editable("pgnConsumption", "pgdConsumption", "pgcGeneral", UNIT_CLASS.POWER, ReadOnly = false)]
        public ValueHolder PowerConsumption_RP
        {
            get => _consumptionRP.ValueHolder;
            set => _consumptionRP.ValueHolder = value;
        }

        public ValueHolder RatedCurrent_VH
        {
            // Example: with RapidPrototype true this returns the locally edited RatedCurrent_RP,
            // even if a library entity is linked.
            get
            {
                if (RapidPrototype)
                {
                    return RatedCurrent_RP;
                }
                else
                {
                    return RatedCurrent;
                }
            }
        }

        public ValueHolder PowerConsumption_VH
        {
            get
            {
                if (RapidPrototype)
                {
                    return PowerConsumption_RP;
                }
                else
                {
                    return PowerConsumption;
                }
            }
        }

        /// <summary>
        /// Null whenever the linked library entity is missing or is not a Light.
        /// </summary>
        private Light LightEntity
        {
            get => LibEntity as Light;
        }

        public override bool ShowProperty(string name)
        {
            // Exactly one pair is visible at a time: the library pair when RapidPrototype is
            // false, the _RP pair when it is true. Other names fall through to the base class.
            if (name == "RatedCurrent" || name == "PowerConsumption")
            {
                return !RapidPrototype;
            }
            else if (name == "RatedCurrent_RP" || name == "PowerConsumption_RP")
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
            // Dictionary.Add throws on an existing key, so these keys must be absent from the
            // caller's dictionary. The report keys match the library property names, and the
            // values are null when no Light entity is linked.
            properties.Add("RatedCurrent", new Property(UNIT_CLASS.CURRENT, RatedCurrent));
            properties.Add("PowerConsumption", new Property(UNIT_CLASS.POWER, PowerConsumption));
        }
    }
}
