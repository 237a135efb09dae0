/*
 * Pairs a reflected property with an optional aggregation kind and aggregation function object,
 * forming one entry of a data collector. The constructors chain, so each of them first runs the
 * non-null property check. The path-string constructor reads the aggregation kind from a bracketed
 * path item. Clone builds a new entry that holds the function object's own Clone.
 */
using System;
using System.Reflection;
using QUADATO.Harness.Common.Uvp;

namespace QUADATO.Harness.Core.Uvp
{
internal class DataCollectorEntity
{
  protected PropertyInfo _property;
  protected DcAggregationFunctions
    _aggregationFunctionType;

  protected IAggregationFunction _aggregationFunction;

  public DataCollectorEntity(PropertyInfo Property)
  {
   if (Property == null)
    throw new ArgumentNullException("Property", "Property in the data collector cannot be null.");
   _property = Property;
  }

  public DataCollectorEntity(PropertyInfo Property, DcAggregationFunctions AggregationFunction)
    : this(Property)
  {
   _aggregationFunctionType = AggregationFunction;
  }

  public DataCollectorEntity(PropertyInfo Property, DcAggregationFunctions AggregationFunctionType, IAggregationFunction AggregationFunction) : this(Property, AggregationFunctionType)
  {
   _aggregationFunction = AggregationFunction;
  }

  public DataCollectorEntity(PropertyInfo Property, string PropertyInPath)
    : this(Property)
  {
   // Only the aggregation kind is taken from the path item; the parsed property name is not
   // compared with Property. For "Values[Avg]" the kind becomes Avg, while for "Values" it keeps
   // its default value.
   if (string.IsNullOrEmpty(PropertyInPath))
    throw new ArgumentException("Value of the property in a data collector's string cannot be an empty string.", "PropertyInPath");
   DataCollectorPathItemInfo dcPathItem = new DataCollectorPathItemInfo(PropertyInPath);
   if (dcPathItem.HasAggregationFunction)
    _aggregationFunctionType = dcPathItem.AggregationFunctionType;
  }

  internal bool SetAggregationFunction(DcAggregationFunctions AggregationFunctionType, IAggregationFunction AggregationFunction)
  {
   // A null function is refused with false and both fields stay as they were, whereas
   // SetAggregationFunctionDelegate stores null as well.
   if (AggregationFunction == null)
    return false;
   _aggregationFunctionType = AggregationFunctionType;
   _aggregationFunction = AggregationFunction;
   return true;
  }

  internal bool SetAggregationFunctionDelegate(IAggregationFunction AggregationFunction)
  {
   _aggregationFunction = AggregationFunction;
   return true;
  }

  internal DataCollectorEntity Clone()
  {
   // The PropertyInfo is shared between the original and the copy, and an entry without a function
   // yields a copy without one.
   return _aggregationFunction != null ? new DataCollectorEntity(_property, _aggregationFunctionType, _aggregationFunction.Clone()) : new DataCollectorEntity(_property, _aggregationFunctionType);
  }

  public virtual PropertyInfo Property
  {
   get { return _property; }
   internal set { _property = value; }
  }

  public virtual UvpPropertyAttribute UvpPropertyAttribute
  {
   get { return _property.GetCustomAttribute(typeof (UvpPropertyAttribute)) as UvpPropertyAttribute; }
  }

  public virtual DcAggregationFunctions AggregationFunctionType
  {
   get { return _aggregationFunctionType; }
   internal set { _aggregationFunctionType = value; }
  }

  public virtual IAggregationFunction AggregationFunction
  {
   get { return _aggregationFunction; }
   internal set { _aggregationFunction = value; }
  }
}
}
