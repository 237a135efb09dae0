/*
 * Reduces an untyped sequence of values to one object and can clone itself.
 */
namespace QUADATO.Harness.Core.Uvp
{
    using System.Collections;

    public interface IAggregationFunction
    {
        object Aggregate(IEnumerable SourceValues);

        IAggregationFunction Clone();
    }
}
