/*
 * Holds one comparer and one zero-length aggregation array, both created once in the static
 * constructor and returned to every caller.
 */
using QUADATO.Harness.Common.Uvp;

namespace QUADATO.Harness.Core.Uvp
{
internal static partial class SharedObjects
{
  private static readonly UvProcessorInfoEqualityComparer _UvProcInfoEqualityComparer;
  private static readonly DcAggregationFunctions[] _AggregationFunctionEmptyArray;

  public static UvProcessorInfoEqualityComparer UvProcessorInfoEqualityComparer
  {
   get { return _UvProcInfoEqualityComparer; }
  }

  public static DcAggregationFunctions[] AggregationFunctionEmptyArray
  {
   get { return _AggregationFunctionEmptyArray; }
  }

  static SharedObjects()
  {
   _UvProcInfoEqualityComparer = new UvProcessorInfoEqualityComparer();
   // Returned by AggregationsAvailable for a null type, so no new array is made per call.
   _AggregationFunctionEmptyArray = new DcAggregationFunctions[0];
  }
}
}
