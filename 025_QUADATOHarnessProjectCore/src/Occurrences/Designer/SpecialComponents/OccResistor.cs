using System.Collections.Generic;
using System.ComponentModel;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.PlatformCore;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents
{
    /// <summary>
    /// Persisted under this key; the serialized field keys below must stay stable too, or saved
    /// rapid-prototype values will not load back.
    /// </summary>
    [SerializedClass("o3_resistor")]
    public class OccResistor : OccSpecialComponentBase, IOccResistor
    {
        [Serialized("resistance_rp")]
        protected Property _resistanceRP;
        [Serialized("powerdissipation_rp")]
        protected Property _powerdissipationRP;

        #region Construction

        /// <summary>
        /// Both constructors set the type and create the manual-value properties, so the
        /// rapid-prototype holders are never null whichever constructor is used.
        /// </summary>
        public OccResistor()
        {
            _type = OCC_TYPE.wResistor;
            Init();
        }

        public OccResistor(FlexBaseOrganizer workspace)
            : base(workspace)
        {
            _type = OCC_TYPE.wResistor;
            Init();
        }

        private void Init()
        {
            // Manual values typed in during rapid prototyping; they live on the occurrence, not on
            // the library part.
            _resistanceRP = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.RESISTANCE), true);
            _powerdissipationRP = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.MAX_POWER_DISSIPATION), true);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Resistance of resistor
        /// </summary>
        [Editable("pgnResistance", "pgdResistance", "pgcGeneral", UNIT_CLASS.RESISTANCE, ReadOnly = true)]
        public ValueHolder Resistance
        {
            // Yields null when the library entity is missing or is not a Resistor.
            get { return ResistorEntity?.Resistance?.ValueHolder; }
        }

        /// <summary>
        /// Resistance of resistor
        /// </summary>
        [Editable("pgnResistance", "pgdResistance", "pgcGeneral", UNIT_CLASS.RESISTANCE, ReadOnly = false)]
        public ValueHolder Resistance_RP
        {
            // Throws if Init has not run, so any new constructor must call Init.
            get { return _resistanceRP.ValueHolder; }
            set { _resistanceRP.ValueHolder = value; }
        }

        /// <summary>
        /// Power dissipation of resistor
        /// </summary>
        [Editable("pgnPowerDissipation", "pgdPowerDissipation", "pgcGeneral", UNIT_CLASS.POWER, ReadOnly = true)]
        public ValueHolder PowerDissipation
        {
            get { return ResistorEntity?.PowerDissipation?.ValueHolder; }
        }
        
        /// <summary>
        /// Power dissipation of resistor
        /// </summary>
        [Editable("pgnPowerDissipation", "pgdPowerDissipation", "pgcGeneral", UNIT_CLASS.POWER, ReadOnly = false)]
        public ValueHolder PowerDissipation_RP
        {
            get { return _powerdissipationRP.ValueHolder; }
            set { _powerdissipationRP.ValueHolder = value; }
        }

        /// <summary>
        /// Resistance of resistor, edited by the value holder which is currently in use
        /// (RapidPrototype value decides)
        /// </summary>
        public ValueHolder Resistance_VH => RapidPrototype ? Resistance_RP : Resistance;

        /// <summary>
        /// Power dissipation of resistor, edited by the value holder which is currently in use
        /// (RapidPrototype value decides)
        /// </summary>
        public ValueHolder PowerDissipation_VH => RapidPrototype ? PowerDissipation_RP : PowerDissipation;

        #endregion

        #region Helper

        private Resistor ResistorEntity => LibEntity as Resistor;

        #endregion

        #region Overrides of Attributes

        /// <summary>
        /// Defines which properties are visible and which are not
        /// </summary>
        public override bool ShowProperty(string name)
        {
            // Only one of each library/manual pair is visible at a time, switched by
            // RapidPrototype.
            if (name == "Resistance" || name == "PowerDissipation")
                return !RapidPrototype;

            if (name == "Resistance_RP" || name == "PowerDissipation_RP")
                return RapidPrototype;

            return base.ShowProperty(name);
        }

        /// <summary>
        /// Insert additional properties which are specific for the occurrence
        /// </summary>
        /// <param name="properties"></param>
        public override void FillCustomReportProperties(Dictionary<string, Property> properties)
        {
            // Reports always use the library values, even in rapid-prototype mode, and may carry
            // null holders; Add throws if the base already filled these keys.
            properties.Add("Resistance", new Property(UNIT_CLASS.RESISTANCE, Resistance));
            properties.Add("PowerDissipation", new Property(UNIT_CLASS.POWER, PowerDissipation));
        }

        #endregion
    }
}
