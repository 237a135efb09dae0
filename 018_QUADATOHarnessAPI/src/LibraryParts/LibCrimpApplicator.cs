using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Represents an <see cref="Applicator"/> library object, not intented to be used in a 3D view.
    /// <br/>Derived properties included in the <see cref="LibCrimpApplicator"/> class are: 
    /// <see cref="ApplicatorId"/>, <see cref="CrimpForce"/> and <see cref="ToolOptions"/>. 
    /// <br/>See <see cref="CountableLibraryPart"/> for other derived properties.
    /// </summary>
    /// <seealso cref="CountableLibraryPart" />
    public class LibCrimpApplicator : CountableLibraryPart
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibCrimpApplicator"/> class.
        /// </summary>
        /// <param name="crimpApplicator">The crimp applicator.</param>
        internal LibCrimpApplicator(Applicator crimpApplicator) : base(crimpApplicator)
        {
            // The identifier and the tool options are copied as plain strings, so later edits to
            // the entity do not show through these properties.
            ApplicatorId = new TextProperty(crimpApplicator.ApplicatorId.ValueHolder.StrVal);
            // The crimp force keeps the entity property itself, so its unit handling is left to
            // ForceProperty.
            CrimpForce = new ForceProperty(crimpApplicator.CrimpForce);
            ToolOptions = new TextProperty(crimpApplicator.ToolOptions.ValueHolder.StrVal);
        }

        /// <summary>
        /// Gets the applicator identifier.
        /// </summary>
        /// <value>
        /// The applicator identifier.
        /// </value>
        public TextProperty ApplicatorId { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the crimp force.
        /// </summary>
        /// <value>
        /// The crimp force.
        /// </value>
        public ForceProperty CrimpForce { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Gets the tool options.
        /// </summary>
        /// <value>
        /// The tool options.
        /// </value>
        public TextProperty ToolOptions { get; private set; }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibCrimpApplicator"/> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal LibCrimpApplicator(GenericPart part) : base(part)
        {
            // The generic record stores the identifier under the applicator identifier key and
            // exposes it as a string value.
            ApplicatorId = new TextProperty(part.Properties[FLEX_PROPERTY.APPLICATOR_ID].ValueHolder.StrVal);
            // The crimp force maps to the applicator crimp force key.
            CrimpForce = new ForceProperty(part.Properties[FLEX_PROPERTY.CRIMP_FORCE]);
            // The tool options are read as raw text, the same as in the entity overload.
            ToolOptions = new TextProperty(part.Properties[FLEX_PROPERTY.TOOL_OPTIONS].ValueHolder.StrVal);
        }
    }
}
