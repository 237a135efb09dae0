using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Represents <see cref="Capacitor"/> library objects.
    /// <br/>Derived properties included in the <see cref="LibCapacitor"/> class are: 
    /// <see cref="Capacity"/> and <see cref="MaxVoltage"/>.
    /// </summary>
    /// <seealso cref="BaseLibSpecialComponent" />
    /// <seealso cref="Capacitor" />
    public class LibCapacitor : BaseLibSpecialComponent
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibCapacitor"/> class.
        /// </summary>
        /// <param name="capacitor">The capacitor.</param>
        internal LibCapacitor(Capacitor capacitor) : base(capacitor)
        {
            // The base constructors have already set the color, size and requirement flags before
            // capacity and voltage are read here.
            Capacity = new CapacitanceProperty(capacitor.Capacity);
            // The rated maximum voltage is read straight from the capacitor entity.
            MaxVoltage = new VoltageProperty(capacitor.MaxVoltage);
        }

        /// <summary>
        /// Gets the capacity.
        /// </summary>
        /// <value>
        /// The capacity.
        /// </value>
        public CapacitanceProperty Capacity { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the maximum voltage.
        /// </summary>
        /// <value>
        /// The maximum voltage.
        /// </value>
        public VoltageProperty MaxVoltage { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibCapacitor"/> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal LibCapacitor(GenericPart part) : base(part)
        {
            // For a generic record, the capacity is taken from the concentrated capacitance key.
            Capacity = new CapacitanceProperty(part.Properties[FLEX_PROPERTY.CAPACITY]);
            // The maximum voltage maps to the nominal voltage key of the generic record.
            MaxVoltage = new VoltageProperty(part.Properties[FLEX_PROPERTY.MAX_VOLTAGE]);
        }
    }
}
