using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Each <see cref="CountableLibraryPart"/> allows to define its cost per item and its weight.
    /// These values are used in within the Bill of Materials. 
    /// </summary>
    /// <seealso cref="BaseLibraryPart" />
    public abstract class CountableLibraryPart : BaseLibraryPart
    {
        /// <summary>
        /// Gets the cost per individual item of this <see cref="CountableLibraryPart"/>.
        /// </summary>
        /// <value>
        /// The cost per item.
        /// </value>
        public CurrencyProperty CostPerItem { get; }

        /// <summary>
        /// Gets the weight per individual item of this <see cref="CountableLibraryPart"/>.
        /// </summary>
        /// <value>
        /// The weight per item.
        /// </value>
        public MassProperty WeightPerItem { get; }

        /// <summary>
        /// Cost and weight are read from the loaded entity's own members.
        /// </summary>
        internal CountableLibraryPart(LibEntity libEntity) : base(libEntity)
        {
            // The cost per item is wrapped so that it can be used in bill-of-materials totals.
            CostPerItem = new CurrencyProperty(libEntity.Cost);
            WeightPerItem = new MassProperty(libEntity.Weight);
        }

        internal CountableLibraryPart(GenericPart part) : base(part)
        {
            // For a generic record the cost and weight are read from the per-item keys as value
            // holders.
            CostPerItem = new CurrencyProperty(part.Properties[FLEX_PROPERTY.COST_ITEM].ValueHolder);
            WeightPerItem = new MassProperty(part.Properties[FLEX_PROPERTY.WEIGHT_ITEM].ValueHolder);
        }
    }
}
