using HarnessMath = QUADATO.Harness.API.ApiProperties;
using libPart = QUADATO.Harness.Core.Library;
using LibEntities = QUADATO.Harness.Core.LibEntities;
using core = QUADATO.Harness.Core;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Defines all parts that are not countable as a wire.
    /// </summary>
    public abstract class UncountableLibraryPart : BaseLibraryPart
    {
        /// <summary>
        /// Gets the cost per unit for the part.
        /// </summary>
        /// <value>
        /// The cost per unit.
        /// </value>
        public HarnessMath.CurrencyProperty CostPerUnit { get; }

        /// <summary>
        /// Gets the weight per unit for the part
        /// </summary>
        /// <value>
        /// The weight per unit.
        /// </value>
        public HarnessMath.LengthDensityProperty WeightPerUnit { get; }

        /// <summary>
        /// Cost and weight are per unit of length for parts sold by length, as the LengthDensity
        /// type of the weight shows.
        /// </summary>
        internal UncountableLibraryPart(LibEntities.LibEntity libEntity) : base(libEntity)
        {
            CostPerUnit = new HarnessMath.CurrencyProperty(libEntity.Cost);
            WeightPerUnit = new HarnessMath.LengthDensityProperty(libEntity.Weight);
        }

        internal UncountableLibraryPart(libPart.GenericPart part) : base(part)
        {
            // Generic parts store cost and weight under flexible property keys, and these are read
            // through their value holders.
            CostPerUnit = new HarnessMath.CurrencyProperty(part.Properties[core.Props.FLEX_PROPERTY.COST_UNIT].ValueHolder);
            WeightPerUnit = new HarnessMath.LengthDensityProperty(part.Properties[core.Props.FLEX_PROPERTY.WEIGHT_UNIT].ValueHolder);
        }
    }
}
