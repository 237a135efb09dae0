/*
 * Splits one data collector path item such as "Items[Sum]" into a property name and an optional
 * bracketed aggregation name, and maps that name to DcAggregationFunctions when asked. Parsing
 * runs once in the constructor through DataCollectorUtilities. The enum lookup runs again on each
 * read of AggregationFunctionType.
 */
using System;
using QUADATO.Harness.Common.Uvp;

namespace QUADATO.Harness.Core.Uvp
{
internal class DataCollectorPathItemInfo
{
  protected string _PropertyName;
  protected string _AggregationFunction;

  internal DataCollectorPathItemInfo(string PathItemString)
  {
   string propName = DataCollectorUtilities.ParsePropertyName(PathItemString);
   // Null or empty input, or input with no word characters, is rejected here.
   if (string.IsNullOrEmpty(propName))
    throw new ArgumentException(string.Format("'{0}' does not contain method name.", PathItemString), "PathItemString");
   _PropertyName = propName.Trim();
   string methodName = DataCollectorUtilities.ParseAggregationFunction(PathItemString);
   // No bracketed part is stored as an empty string, so HasAggregationFunction becomes false.
   if (!string.IsNullOrEmpty(methodName))
    _AggregationFunction = methodName.Trim();
   else
    _AggregationFunction = string.Empty;
  }

  private static DcAggregationFunctions ParseAggregationFunction(string AggregationFunction)
  {
   if (string.IsNullOrEmpty(AggregationFunction))
    return DcAggregationFunctions.None;
   try
   {
    foreach (string funcA in Enum.GetNames(QUADATO.Harness.Common.Uvp.SharedObjects.DcAggregationFunctionsType))
    {
     if (string.Compare(funcA, AggregationFunction, true) == 0)
      return (DcAggregationFunctions) Enum.Parse(QUADATO.Harness.Common.Uvp.SharedObjects.DcAggregationFunctionsType, funcA);
    }
    return DcAggregationFunctions.None;
   }
   catch (Exception)
   {
    return DcAggregationFunctions.None;
   }
  }

  public string PropertyName
  {
   get { return _PropertyName; }
  }

  public string AggregationFunction
  {
   get { return _AggregationFunction; }
  }

  public bool HasAggregationFunction
  {
   get { return !string.IsNullOrEmpty(_AggregationFunction); }
  }

  public DcAggregationFunctions AggregationFunctionType
  {
   get
   {
    if (!string.IsNullOrEmpty(_AggregationFunction))
    {
     DcAggregationFunctions aggregationFunctionsType;
     // Names with exact casing, and numeric strings, which Enum.TryParse also accepts, are handled
     // first. Other casings such as "sum" fall back to the case-insensitive name scan, and unknown
     // names give None.
     if (Enum.TryParse(_AggregationFunction, out aggregationFunctionsType))
      return aggregationFunctionsType;
     return ParseAggregationFunction(_AggregationFunction);
    }
    return DcAggregationFunctions.None;
  
   }
  }
}
}
