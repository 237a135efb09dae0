using System;
using System.Linq;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Derived properties included in this <see cref="BaseLibPinWithRequirementsPart"/> class are : 
    /// <see cref="CavitySealRequired"/>, <see cref="CavityPlugRequired"/>, <see cref="MultipleSealRequired"/>,
    /// <see cref="WireTerminalRequired"/> and <see cref="WireTerminalOnPinRequired"/>.
    /// </summary>
    /// <seealso cref="BaseLibPinPart" />
    public abstract class BaseLibPinWithRequirementsPart : BaseLibPinPart
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Gets true if the cavity pin seal is required, false otherwise.
        /// </summary>
        /// <value>
        /// The cavity seal required.
        /// </value>
        public BooleanProperty CavitySealRequired { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets true if the cavity plug is required, false otherwise.
        /// </summary>
        /// <value>
        /// The cavity plug required.
        /// </value>
        public BooleanProperty CavityPlugRequired { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets true if the multiple pin seal is required, false otherwise.
        /// </summary>
        /// <value>
        /// The multiple seal required.
        /// </value>
        public BooleanProperty MultipleSealRequired { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets true if the wiring terminal is required, false otherwise.
        /// </summary>
        /// <value>
        /// The wire terminal required.
        /// </value>
        public BooleanProperty WireTerminalRequired { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets true if a wire terminal on pin is required, false otherwise.
        /// </summary>
        /// <value>
        /// The wire terminal on pin required.
        /// </value>
        public BooleanProperty WireTerminalOnPinRequired { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseLibPinWithRequirementsPart"/> class.
        /// </summary>
        /// <param name="libEntity">The lib entity.</param>
        internal BaseLibPinWithRequirementsPart(PinBaseEnt libEntity) : base(libEntity)
        {
            // Options are read once here, so the five requirement flags are fixed for the life of
            // the instance.
            SetConnectorOptions(libEntity);
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Sets the connector options.
        /// </summary>
        /// <param name="part">The part.</param>
        private void SetConnectorOptions(GenericPart part)
        {
            // Every flag starts false, so a part with no options or an unrecognised option text
            // reports no requirements rather than a null property.
            CavitySealRequired = new BooleanProperty(false);
            CavityPlugRequired = new BooleanProperty(false);
            MultipleSealRequired = new BooleanProperty(false);
            WireTerminalRequired = new BooleanProperty(false);
            WireTerminalOnPinRequired = new BooleanProperty(false);

            // The generic catalog record keeps the options as one free-text value under the clip
            // options key, which is matched by substring below.
            string options = part.Properties[FLEX_PROPERTY.CONNECTOR_OPTIONS].ValueHolder.StrVal;
            // An empty or missing options string leaves all five flags at their false defaults.
            if (string.IsNullOrEmpty(options))
                return;

            // Matching is by substring and is case sensitive, so options text such as "Cavity
            // plug, Cavity seal" sets both flags and the order of entries does not matter.
            if (options.Contains("Cavity plug"))
                CavityPlugRequired = true;
            if (options.Contains("Cavity seal"))
                CavitySealRequired = true;
            if (options.Contains("Multiple seal"))
                MultipleSealRequired = true;
            // This check also matches any text containing "Wire terminal on pin", so that text
            // sets both this flag and the one below.
            if (options.Contains("Wire terminal"))
                WireTerminalRequired = true;
            if (options.Contains("Wire terminal on pin"))
                WireTerminalOnPinRequired = true;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Sets the connector options.
        /// </summary>
        /// <param name="libEntity">The lib entity.</param>
        private void SetConnectorOptions(Core.LibEntities.PinBaseEnt libEntity)
        {
            // Same defaults as the generic-record overload, so both construction paths report
            // identical flags for the same options text.
            CavitySealRequired = new BooleanProperty(false);
            CavityPlugRequired = new BooleanProperty(false);
            MultipleSealRequired = new BooleanProperty(false);
            WireTerminalRequired = new BooleanProperty(false);
            WireTerminalOnPinRequired = new BooleanProperty(false);

            // A loaded entity exposes the options directly rather than through the property table
            // keyed by the clip options key.
            string options = libEntity.Options.ValueHolder.StrVal;
            if (string.IsNullOrEmpty(options))
                return;

            // The flags are matched with the same substrings and the same case sensitivity as the
            // generic-record overload, so both paths stay in step.
            if (options.Contains("Cavity plug"))
                CavityPlugRequired = true;
            if (options.Contains("Cavity seal"))
                CavitySealRequired = true;
            if (options.Contains("Multiple seal"))
                MultipleSealRequired = true;
            // As in the other overload, text containing "Wire terminal on pin" also sets this
            // flag.
            if (options.Contains("Wire terminal"))
                WireTerminalRequired = true;
            if (options.Contains("Wire terminal on pin"))
                WireTerminalOnPinRequired = true;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseLibPinWithRequirementsPart"/> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal BaseLibPinWithRequirementsPart(GenericPart part) : base(part)
        {
            // This resolves to the GenericPart overload, which reads the options from the property
            // table rather than from a loaded entity.
            SetConnectorOptions(part);
        }
    }
}
