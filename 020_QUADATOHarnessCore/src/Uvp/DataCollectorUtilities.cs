/*
 * Static helpers for data collector paths. A path string is split on '.' into items, and two
 * regular expressions parse each item into a property name and a bracketed aggregation name. The
 * items are then checked against each other and against reflected UVP properties. The class also
 * finds UVP-attributed properties, lists the aggregations a type allows and flattens nested
 * arrays. The regexes and the delimiter are built once in the static constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using QUADATO.Harness.Common.Uvp;

namespace QUADATO.Harness.Core.Uvp
{
public static class DataCollectorUtilities
{
  private static string DelimiterString;
  private static string[] DelimiterArray;
  public static Regex AggregationFunctionRegex;
  public static Regex PropertyNameRegex;

  public static string Delimiter
  {
   get { return DelimiterString; }
  }

  static DataCollectorUtilities()
  {
   DelimiterString = ".";
   DelimiterArray = new string[1] {DelimiterString};
   // The name regex takes the first word characters plus everything up to a '['. The aggregation
   // regex takes everything from the first '[' to the last ']'. For "Items [Sum]" they give
   // "Items" and "Sum" after trimming.
   PropertyNameRegex = new Regex("[\\w_]+[^\\[]*", RegexOptions.Compiled);
   AggregationFunctionRegex = new Regex("\\[.+\\]", RegexOptions.Compiled);
  }

  public static List<PropertyInfo> GetUvpProperties(Type scannedType)
  {
   if (scannedType == null)
    return null;
   List<PropertyInfo> returnList = new List<PropertyInfo>();
   // Only public properties with a public getter whose attributes, inherited ones included,
   // contain UvpPropertyAttribute are kept. A type without any gives an empty list.
   foreach (PropertyInfo property in scannedType.GetProperties())
   {
    if (property.GetGetMethod() != null)
    {
     foreach (object attribute in property.GetCustomAttributes(true))
     {
      if (attribute is UvpPropertyAttribute)
       returnList.Add(property);
     }
    }
   }
   return returnList;
  }

  public static List<UvpPropertyInfo> GetUvpPropertiesInfos(Type ScannedType)
  {
   List<PropertyInfo> properties = GetUvpProperties(ScannedType);
   if (properties == null)
    return null;
   List<UvpPropertyInfo> returnList = new List<UvpPropertyInfo>();
   foreach (PropertyInfo property in properties)
   {
    UvpPropertyInfo uvpPropInfo = UvpPropertyInfo.CreateInstance(property);
    returnList.Add(uvpPropInfo);
   }
   return returnList;
  }

  public static string[] ParseSerializationString(string SerializationString)
  {
   if (string.IsNullOrEmpty(SerializationString))
    return null;
   return SerializationString.Split(DelimiterArray, StringSplitOptions.RemoveEmptyEntries);
  }

  public static string ParsePropertyName(string PathItem)
  {
   if (string.IsNullOrEmpty(PathItem))
    return string.Empty;
   Match m = PropertyNameRegex.Match(PathItem);
   if (m.Success)
    return m.Value.Trim();
   return string.Empty;
  }

  public static string ParseAggregationFunction(string PathItem)
  {
   // Null or empty input gives null, and input without brackets gives an empty string; the caller
   // tests both with string.IsNullOrEmpty.
   if (string.IsNullOrEmpty(PathItem))
    return null;
   Match mathFunction = AggregationFunctionRegex.Match(PathItem);
   if (mathFunction.Success)
    return mathFunction.Value.Replace("[", string.Empty).Replace("]", string.Empty).Trim();
   return string.Empty;
  }

  internal static bool VerifyProperty(DataCollectorPathItemInfo PropertyInPath, UvpPropertyInfo PropertyInClass)
  {
   if (PropertyInClass == null || PropertyInPath == null)
    return false;
   // Non-enumerable properties always pass, while enumerable ones need an aggregation. For
   // non-numeric elements only Map or CustomFunction is accepted, and for numeric elements
   // anything but Map. For example, a list of doubles with Sum passes, but with Map it fails.
   if (PropertyInClass.Property.PropertyType.IsEnumerable())
   {
    if (PropertyInPath.HasAggregationFunction && PropertyInPath.AggregationFunctionType != DcAggregationFunctions.None)
    {
     bool isClassNumeric = PropertyInClass.Property.PropertyType.GetEnumeratedType().IsNumeric();
     if (!isClassNumeric && (PropertyInPath.AggregationFunctionType == DcAggregationFunctions.Map || PropertyInPath.AggregationFunctionType == DcAggregationFunctions.CustomFunction))
      return true;
     if (isClassNumeric && PropertyInPath.AggregationFunctionType != DcAggregationFunctions.Map)
      return true;
     return false;
    }
    else
     return false;
   }
   return true;
  }

  public static bool VerifyDataCollectorString(string[] SerializationStringPath)
  {
   // Item 0 is never checked, and at least two items are required. A later item fails when its
   // aggregation name is unknown, when its parsing throws, or when a non-Map aggregation comes
   // before the last item. So "Root.Items[Sum].Value" fails, while "Root.Items[Map].Value" and
   // "Root.Items[Sum]" pass.
   if (SerializationStringPath == null || SerializationStringPath.Length <= 1)
    return false;
   for (int i = 1; i < SerializationStringPath.Length; ++i)
   {
    try
    {
     DataCollectorPathItemInfo pathInfo = new DataCollectorPathItemInfo(SerializationStringPath[i]);
     if (pathInfo.HasAggregationFunction && pathInfo.AggregationFunctionType == DcAggregationFunctions.None || pathInfo.HasAggregationFunction && (pathInfo.AggregationFunctionType != DcAggregationFunctions.Map && i < SerializationStringPath.Length - 1))
      return false;
    }
    catch (Exception)
    {
     return false;
    }
   }
   return true;
  }

  public static object FlattenArray(object Array)
  {
   if (Array == null)
    return null;
   Type enumType = Array.GetType().GetArrayOfArraysType();
   List<object> flattenedValues = new List<object>();
   DataCollectorUtilities.FlattenArray(Array, flattenedValues);
   // The element type comes from GetArrayOfArraysType, and the length is the number of leaf values
   // the recursive overload gathered.
   System.Array returnArray = System.Array.CreateInstance(enumType, flattenedValues.Count);
   int i = 0;
   foreach (object value in flattenedValues)
    returnArray.SetValue(value, i++);
   return returnArray;
  }

  public static DcAggregationFunctions[] AggregationsAvailable(Type Type)
  {
   if (Type == null)
    return SharedObjects.AggregationFunctionEmptyArray;
   // The order of checks matters: string, then numeric, then boolean, then classes with UVP
   // properties. Any other type gets only CustomFunction.
   if (Type == QUADATO.Harness.Common.Uvp.SharedObjects.StringType)
    return new DcAggregationFunctions[2]
     {
      DcAggregationFunctions.CustomFunction,
      DcAggregationFunctions.Map
     };
   if (Type.IsNumeric())
    return new DcAggregationFunctions[5]
     {
      DcAggregationFunctions.Avg,
      DcAggregationFunctions.Max,
      DcAggregationFunctions.Min,
      DcAggregationFunctions.Sum,
      DcAggregationFunctions.CustomFunction
     };
   if (Type == QUADATO.Harness.Common.Uvp.SharedObjects.BooleanType)
    return new DcAggregationFunctions[1]
     {
      DcAggregationFunctions.CustomFunction
     };
   UvpClassInfo uvpClsInfo = UvpClassInfo.CreateInstance(Type);
   if (uvpClsInfo != null && uvpClsInfo.Properties.Count > 0)
    return new DcAggregationFunctions[2]
    {
     DcAggregationFunctions.Map,
     DcAggregationFunctions.CustomFunction
    };
   return new DcAggregationFunctions[1]
    {
     DcAggregationFunctions.CustomFunction
    };
  }

  private static void FlattenArray(object Array, List<object> Values)
  {
   if (Array == null)
    return;
   // Levels reported above one are walked as IEnumerable<object> and recursed into, and the
   // innermost level adds its elements in order.
   if (Array.GetType().GetArrayOfArraysRank() > 1)
   {
    foreach (object subarray in Array as IEnumerable<object>)
     FlattenArray(subarray, Values);
   }
   else
   {
    foreach (object value in Array as IEnumerable)
     Values.Add(value);
   }
  }
}
}
