using System;
using System.Reflection;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUADATO.Harness.Core.Uvp
{
    /// <summary>
    /// object, which represents data source (of arbritary depth). Is able to get the value from the source object.
    /// This class always returns value of type equivalent to the last property type with exception of ValueHolder
    /// wrapper, which is not considered in the DataCollector.
    /// </summary>
    public class DataCollector
    {
        private class AggregFuncSum : IAggregationFunction
        {
            #region IAggregationFunction Members
            public object Aggregate(IEnumerable SourceValues)
            {
                // Integer sums accumulate in an int, so a total above int.MaxValue wraps around
                // without an error. An empty sequence yields 0 for both the integer and the
                // floating branch.
                if (SourceValues.GetType().GetEnumeratedType().IsInteger())
                {
                    int intResult = 0;
                    // Each element is unboxed as int, so the sequence must really hold int values.
                    // The element-type check above only routes the call to this branch.
                    foreach (int intValue in SourceValues)
                        intResult += intValue;
                    return intResult;
                }
                else if (SourceValues.GetType().GetEnumeratedType().IsFloat())
                {
                    double fltResult = 0.0;
                    foreach (double fltValue in SourceValues)
                        fltResult += fltValue;
                    return fltResult;
                }
                else return null;
            }

            /// <summary>
            /// The instance holds no state, so one shared object serves every caller.
            /// </summary>
            public IAggregationFunction Clone()
            {
                return this;
            }
            #endregion
        }

        private class AggregFuncMax : IAggregationFunction
        {
            #region IAggregationFunction Members
            public object Aggregate(IEnumerable SourceValues)
            {
                if(SourceValues.GetType().GetEnumeratedType().IsInteger())
                {
                    // An empty sequence returns the seed unchanged: int.MinValue here, or
                    // double.MinValue in the floating branch.
                    int intResult = int.MinValue;
                    foreach(int intValue in SourceValues)
                        if(intValue>intResult)
                            intResult = intValue;
                    return intResult;
                }
                else if(SourceValues.GetType().GetEnumeratedType().IsFloat())
                {
                    double fltResult = double.MinValue;
                    foreach(double fltValue in SourceValues)
                        if(fltValue>fltResult)
                            fltResult = fltValue;
                    return fltResult;
                }
                else return null;
            }

            public IAggregationFunction Clone()
            {
                return this;
            }
            #endregion
        }

        private class AggregFuncMin : IAggregationFunction
        {
            #region IAggregationFunction Members
            public object Aggregate(IEnumerable SourceValues)
            {
                if (SourceValues.GetType().GetEnumeratedType().IsInteger())
                {
                    // An empty sequence returns the seed unchanged: int.MaxValue here, or
                    // double.MaxValue in the floating branch.
                    int intResult = int.MaxValue;
                    foreach (int intValue in SourceValues)
                        if (intValue < intResult)
                            intResult = intValue;
                    return intResult;
                }
                else if (SourceValues.GetType().GetEnumeratedType().IsFloat())
                {
                    double fltResult = double.MaxValue;
                    foreach (double fltValue in SourceValues)
                        if (fltValue < fltResult)
                            fltResult = fltValue;
                    return fltResult;
                }
                else return null;
            }

            public IAggregationFunction Clone()
            {
                return this;
            }
            #endregion
        }

        private class AggregFuncAvg : IAggregationFunction
        {
            #region IAggregationFunction Members
            public object Aggregate(IEnumerable SourceValues)
            {
                // Any numeric element type is accepted, and each element is converted to double
                // below.
                if(!SourceValues.GetType().GetEnumeratedType().IsNumeric())
                    return null;

                double fltResult = 0.0;
                int intCount = 0;
                foreach(object oValue in SourceValues)
                {
                    fltResult += Convert.ToDouble(oValue);
                    intCount++;
                }
                // An empty sequence gives 0.0/0, which is NaN, not an exception. For example, the
                // values 2, 4 and 9 give 15/3 = 5.0.
                return fltResult/intCount;
            }

            public IAggregationFunction Clone()
            {
                return this;
            }
            #endregion
        }

        private class AggregFuncCount : IAggregationFunction
        {
            #region IAggregationFunction Members
            public object Aggregate(IEnumerable SourceValues)
            {                
                // Counting only enumerates the sequence, so it works for any element type,
                // including nulls.
                int intResult = 0;
                foreach(object oValue in SourceValues)
                    intResult++;
                return intResult;
            }

            public IAggregationFunction Clone()
            {
                return this;
            }
            #endregion
        }

        /// <summary>
        /// These are the shared stateless instances handed out by GetAggregFunc. Add(PropertyInfo,
        /// DcAggregationFunctions) creates fresh ones instead.
        /// </summary>
        private static AggregFuncSum _aggregFuncSum = new AggregFuncSum();
        private static AggregFuncMax _aggregFuncMax = new AggregFuncMax();
        private static AggregFuncMin _agregFuncMin = new AggregFuncMin();
        private static AggregFuncAvg _aggregFuncAvg = new AggregFuncAvg();
        private static AggregFuncCount _aggregFuncCount = new AggregFuncCount();

        /// <summary>
        /// Utility.PropertyInfo path, from property in the owning class to the final attribute
        /// </summary>
        private List<DataCollectorEntity> _PropPath;
        /// <summary>
        /// Owning class (acts as entry point). Has to be class type
        /// </summary>
        private UvpClassInfo _Source;
        private UNIT_CLASS _UnitClass;
        private bool _ConvertValueHolder;

        internal DataCollector()
        {
            _PropPath     = new List<DataCollectorEntity>();
            _UnitClass = UNIT_CLASS.NONE;
            _ConvertValueHolder = false;
        }

        internal DataCollector(UvpClassInfo SourceType) : this()
        {
            if (SourceType == null)
                throw new ArgumentNullException("SourceType", "The source type for a data collector has not been provided.");
            _Source = SourceType;
        }

        /// <summary>
        /// Creates a data collector containing the path to the specified class, which can be used for object value
        /// resolution (@see GetValue). Note that other elements to the path can be added.
        /// </summary>
        /// <param name="Source">Source class from which the new data collector will be created</param>
        /// <returns>Data collector with the specified class as its source. Null, is the input parameter is null</returns>
        public static DataCollector CreateNew(UvpClassInfo Source)
        {
            if (Source == null)
                return null;
            DataCollector dcNext = new DataCollector {_Source = Source};
            return dcNext;
        }
        /// <summary>
        /// Creates a new data collector using the specified property to the owning class, as its path.
        /// </summary>
        /// <param name="Property">First property for the new data collector</param>
        /// <returns>New data collector containing the first property, or null, on failure</returns>
        public static DataCollector CreateNew(UvpPropertyInfo Property, params DcAggregationFunctions[] 
            AggregationFunction)
        {
            if(Property == null)
                throw new ArgumentNullException("Property", "The first property for the data collector has not " +
                                                            "been specified.");

            // The property's reflected type must carry exactly one UvpClass attribute. A missing
            // attribute, or more than one, is rejected before anything is built.
            UvpClassAttribute[] ClassAttr = Property.Property.ReflectedType.GetCustomAttributes(
                SharedObjects.UvpClassAttributeType, false) as UvpClassAttribute[];

            if(ClassAttr == null || ClassAttr.Length!=1)
                throw new ArgumentException("Property's type (owning class) is not properly marked with the "+
                                            "UvpClass attribute", "Property");

            UvpClassInfo SourceInfo = UvpClassInfo.CreateInstance(Property.Property.ReflectedType, ClassAttr[0]);
            if(SourceInfo == null)
                throw new ApplicationException("Failed to create the source class information in new data "+
                                               "collector.");

            // The collector built here uses the created class information as its _Source.
            DataCollector dcNext = new DataCollector(SourceInfo);
            bool bResult;
            // Only the first aggregation function passed is used; any others are ignored.
            if(AggregationFunction.Length == 0)
                bResult = dcNext.Add(Property.Property);
            else
                bResult = dcNext.Add(Property.Property, AggregationFunction[0]);

            return bResult ? dcNext : null;
        }

        /// <summary>
        /// Creates a new data collector by deserializing the data collector from its string representation.
        /// </summary>
        /// <param name="SerializationString">String representation of the data collector</param>
        /// <returns>Deserialized data collector, or null, on failure</returns>
        public static DataCollector Deserialize(string SerializationString)
        {
            if(string.IsNullOrEmpty(SerializationString))
                return null;
            DataCollector dcNext = new DataCollector();
            return dcNext.Initialize(SerializationString) ? dcNext : null;
        }

        internal bool Initialize(string SerializationString)
        {
            if (string.IsNullOrEmpty(SerializationString))
                return false;

            string[] saPath = DataCollectorUtilities.ParseSerializationString(SerializationString);
            if (!DataCollectorUtilities.VerifyDataCollectorString(saPath))
                return false;

            // The first path segment names the source class. It is matched against the registered
            // classes without regard to case.
            string strNext = saPath[0].Trim();
            bool bMatched = false;
            foreach(UvpClassInfo uciIter in UvpClassInfo.Classes)
            {
                if (string.Compare(strNext, uciIter.Name, true) == 0)
                {
                    _Source = uciIter;
                    bMatched = true;
                    break;
                }
            }
            if (!bMatched)
                return false;

            Type CurrentPropertyType = _Source.Type;
            // Each later segment must name a property of the class reached so far. Property names
            // are compared case-sensitively, unlike the class name.
            for (int i = 1, iSize = saPath.Length; i < iSize; i++)
            {
                UvpClassInfo CurrentSourceInfo = UvpClassInfo.GetClassByType(CurrentPropertyType);
                if (CurrentSourceInfo == null)
                    return false;

                UvpPropertyInfo PropertyInfo =
                    CurrentSourceInfo.Properties.FirstOrDefault(
                        uvpPropInfo => string.Compare(uvpPropInfo.Name, DataCollectorUtilities.ParsePropertyName(
                            saPath[i])) == 0);
                if (PropertyInfo == null)
                    return false;

                if (!Add(PropertyInfo, saPath[i]))
                    return false;

                // The next class is looked up from the getter's type. For a collection it is the
                // element type, so a later segment addresses the elements' properties.
                if (PropertyInfo.Property.GetGetMethod() == null)
                    return false;
                Type ReturnType = PropertyInfo.Property.GetGetMethod().ReturnType;
                if (ReturnType.IsEnumerable())
                    CurrentPropertyType = PropertyInfo.Property.GetGetMethod().ReturnType.GetEnumeratedType();
                else
                    CurrentPropertyType = ReturnType;
            }

            // The unit class is recorded only when the final property is a ValueHolder.
            if (_PropPath.Count > 0 && _PropPath[_PropPath.Count - 1].Property.PropertyType == typeof(ValueHolder))
                _UnitClass = _PropPath[_PropPath.Count - 1].UvpPropertyAttribute.UnitClass;

            return true;
        }

        /// <summary>
        /// Gets the string representing the source class and data collection path, which can be used for
        /// serialization of data collectors. The string can be turned back into a data collector by
        /// @see Deserialize.
        /// </summary>
        /// <returns>Serialization string</returns>
        public string Serialize()
        {
            // An empty string means the collector cannot be serialized. Deserialize also treats an
            // empty string as failure.
            if (_Source == null || _PropPath == null)
                return string.Empty;

            StringBuilder sbNext = new StringBuilder();
            // The output has the form Source, delimiter, Prop[func], delimiter, Prop, and so on.
            // Items with None get no bracket suffix, and the function name is written in lower
            // case.
            sbNext.Append(_Source.Name).Append(DataCollectorUtilities.Delimiter);
            foreach (DataCollectorEntity dceNext in _PropPath)
            {
                UvpPropertyInfo propInfo = UvpPropertyInfo.CreateInstance(dceNext.Property);
                // If any property cannot be described, the whole result is empty rather than a
                // partial path.
                if (propInfo == null)
                    return string.Empty;

                sbNext.Append(propInfo.Name);
                switch (dceNext.AggregationFunctionType)
                {                    
                    case DcAggregationFunctions.Avg:
                        sbNext.Append("[").Append(SharedObjects.DcAggregationFunctionsType.
                            GetEnumName(DcAggregationFunctions.Avg).ToLower()).Append("]");
                        break;
                    case DcAggregationFunctions.Count:
                        sbNext.Append("[").Append(SharedObjects.DcAggregationFunctionsType.GetEnumName(
                            DcAggregationFunctions.Count).ToLower()).Append("]");
                        break;
                    case DcAggregationFunctions.All:
                        sbNext.Append("[").Append(SharedObjects.DcAggregationFunctionsType.GetEnumName(
                            DcAggregationFunctions.All).ToLower()).Append("]");
                        break;
                    case DcAggregationFunctions.Max:
                        sbNext.Append("[").Append(SharedObjects.DcAggregationFunctionsType.GetEnumName(
                            DcAggregationFunctions.Max).ToLower()).Append("]");
                        break;
                    case DcAggregationFunctions.Min:
                        sbNext.Append("[").Append(SharedObjects.DcAggregationFunctionsType.GetEnumName(
                            DcAggregationFunctions.Min).ToLower()).Append("]");
                        break;
                    case DcAggregationFunctions.Sum:
                        sbNext.Append("[").Append(SharedObjects.DcAggregationFunctionsType.GetEnumName(
                            DcAggregationFunctions.Sum).ToLower()).Append("]");
                        break;
                    default:
                        break;
                }
                sbNext.Append(DataCollectorUtilities.Delimiter);
            }
            // This drops the trailing delimiter. With an empty path, it removes the delimiter that
            // follows the source name.
            sbNext.Remove(sbNext.Length - DataCollectorUtilities.Delimiter.Length, DataCollectorUtilities.Delimiter.Length);

            return sbNext.ToString();
        }

        /// <summary>
        /// Gets the value, which the data collector path yields for the specified source object. Enumerable values
        /// along the path are aggregated by the aggregation functions of the path items.
        /// </summary>
        /// <param name="SourceObject">Object from which the value is collected</param>
        /// <returns>Collected value, or null, on failure</returns>
        public virtual object GetValue(object SourceObject)
        {
            // An empty path yields null even for a valid source object.
            if (_PropPath.Count <= 0 || SourceObject == null)
                return null;

            // The source object must derive from, or implement, the type declaring the first
            // property.
            if (!ReflectionUtilities.IsTypeDescendantOrInterface(SourceObject.GetType(), _PropPath[0].Property.DeclaringType))
                return null;
            MethodInfo MethodInfo = _PropPath[0].Property.GetGetMethod();
            if (MethodInfo == null)
                return null;

            object OwningObjectExtracted = MethodInfo.Invoke(SourceObject, SharedObjects.EmptyArrayObject);
            if (OwningObjectExtracted == null)
                return null;

            // Only the first path item is checked here. A collection it returns is reduced by its
            // aggregation function unless that function is All, in which case the collection is
            // passed on as it is for the later items to walk element by element.
            if (MethodInfo.ReturnType.IsEnumerable() && _PropPath[0].AggregationFunctionType != DcAggregationFunctions.All &&
                _PropPath[0].AggregationFunction != null)
                OwningObjectExtracted = _PropPath[0].AggregationFunction.Aggregate(OwningObjectExtracted 
                    as IEnumerable);

            for (int i = 1, iSize = _PropPath.Count; i < iSize; i++)
            {
                // The current value, or its element type when it is a collection, must be able to
                // carry the next property. Otherwise the chain cannot continue and the whole
                // result is null.
                if (!OwningObjectExtracted.GetType().GetEnumerableType().IsTypeDescendantOrInterface(_PropPath[i].Property.DeclaringType))
                    return null;

                if (!OwningObjectExtracted.GetType().IsEnumerable())
                {
                    if (_PropPath[i].Property.GetGetMethod() == null)
                        return null;

                    OwningObjectExtracted = _PropPath[i].Property.GetGetMethod().Invoke(OwningObjectExtracted, 
                        SharedObjects.EmptyArrayObject);
                }
                else
                {
                    // A collection in the middle of the path fans out: the next getter is called
                    // on every element, and the results are gathered in order, including any null
                    // results.
                    ArrayList arrExtractedObjects = new ArrayList();
                    MethodInfo methodInfoNext = _PropPath[i].Property.GetGetMethod();
                    if(methodInfoNext == null)
                        return null;
                    foreach (object oInner in OwningObjectExtracted as IEnumerable)
                        arrExtractedObjects.Add(methodInfoNext.Invoke(oInner, SharedObjects.EmptyArrayObject));

                    // An empty fan-out still yields a typed empty array of the property's element
                    // type, so the steps that follow see a collection rather than null.
                    if (arrExtractedObjects.Count > 0)
                        OwningObjectExtracted = arrExtractedObjects.ArrayListToTypedArray();
                    else
                        OwningObjectExtracted = 
                            Array.CreateInstance(_PropPath[i].Property.PropertyType.GetEnumerableType(), 0);

                    // When the gathered values are themselves arrays (an array of arrays), they
                    // are flattened into one level. For example, two elements each returning three
                    // values give one six-item array, which a later aggregation can reduce
                    // directly.
                    if (OwningObjectExtracted.GetType().GetArrayOfArraysRank() > 1)
                        OwningObjectExtracted = DataCollectorUtilities.FlattenArray(OwningObjectExtracted);
                }

                if (OwningObjectExtracted == null)
                    return null;

                // Only items with an aggregation function reduce here. All items, and items
                // without a function, leave the collection intact for the next step.
                if(OwningObjectExtracted.GetType().IsEnumerable() && _PropPath[i].AggregationFunction != null)
                    OwningObjectExtracted = _PropPath[i].AggregationFunction.Aggregate(OwningObjectExtracted as IEnumerable);
            }
            
            // A trailing All over a collection that is not already an array is copied into a typed
            // array, so callers of an All path always receive an array. An empty source gives a
            // zero-length array.
            if(OwningObjectExtracted.GetType().IsEnumerable() && !(OwningObjectExtracted is Array) && 
                _PropPath[_PropPath.Count-1].AggregationFunctionType == DcAggregationFunctions.All)
            {
                ArrayList arrList = new ArrayList();
                    foreach (object oValue in OwningObjectExtracted as IEnumerable)
                        arrList.Add(oValue);

                if (arrList.Count > 0)
                    OwningObjectExtracted = arrList.ArrayListToTypedArray();
                else
                    OwningObjectExtracted = Array.CreateInstance(
                        OwningObjectExtracted.GetType().GetEnumerableType(), 0);
            }
            return OwningObjectExtracted;
        }

        #region Construction
        /// <summary>
        /// Adds the specified property into the data collector. The property is added to the end of the collector
        /// regardless its declaring type. However, if GetValue is to be called later, this property has to be
        /// defined in one of the preceeding return types in the data collector. Otherwise, correct value cannot be
        /// retrieved.
        /// </summary>
        /// <param name="Property">Property to add to the data collector</param>
        /// <returns>True on, success, false otherwise</returns>
        public bool Add(PropertyInfo Property)
        {
            // With an empty path, the property must be invokable on the source class. Otherwise it
            // must be invokable on the last item's return type, or on that type's element type for
            // a collection.
            if (CanBeAppended(Property, _PropPath.Count - 1))
            {
                _PropPath.Add(new DataCollectorEntity(Property));
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Adds the specified property at the end of the data collector, together with the aggregation function,
        /// which is applied to the values of the property.
        /// </summary>
        /// <param name="Property">Property to add to the data collector</param>
        /// <param name="AggregFuncType">Aggregation function for the property</param>
        /// <returns>True, on success, false otherwise</returns>
        public bool Add(PropertyInfo Property, DcAggregationFunctions AggregFuncType)
        {
            // This is checked before the property is added, so a failed check leaves the path
            // unchanged.
            if (!CanEnumerablePropertyBeAppended(Property, AggregFuncType))
                return false;
            if(Add(Property))
            {
                _PropPath[_PropPath.Count - 1].AggregationFunctionType = AggregFuncType;
                // All and None set no function object. GetValue then treats the item as
                // pass-through.
                if (AggregFuncType == DcAggregationFunctions.Avg)
                    _PropPath[_PropPath.Count - 1].AggregationFunction = new AggregFuncAvg();
                else if (AggregFuncType == DcAggregationFunctions.Sum)
                    _PropPath[_PropPath.Count - 1].AggregationFunction = new AggregFuncSum();
                else if (AggregFuncType == DcAggregationFunctions.Max)
                    _PropPath[_PropPath.Count - 1].AggregationFunction = new AggregFuncMax();
                else if (AggregFuncType == DcAggregationFunctions.Min)
                    _PropPath[_PropPath.Count - 1].AggregationFunction = new AggregFuncMin();
                else if (AggregFuncType == DcAggregationFunctions.Count)
                    _PropPath[_PropPath.Count - 1].AggregationFunction = new AggregFuncCount();
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Adds the property specified at the end of the data collector, using the aggregation function parsed
        /// from the path item.
        /// </summary>
        /// <param name="PropertyInClass">Property to add to the data collector</param>
        /// <param name="PropertyInPath">Path item of the property</param>
        /// <returns>True, on success, false otherwise</returns>
        protected bool Add(UvpPropertyInfo PropertyInClass, string PropertyInPath)
        {
            if (PropertyInClass == null || string.IsNullOrEmpty(PropertyInPath))
                return false;
            DataCollectorPathItemInfo PathItem = new DataCollectorPathItemInfo(PropertyInPath);
            // A bracket that fails to parse to a known function (None) rejects the item. A segment
            // without a bracket is added plainly.
            if (!PathItem.HasAggregationFunction)
                return Add(PropertyInClass.Property);
            else return (PathItem.AggregationFunctionType != DcAggregationFunctions.None) &&
                Add(PropertyInClass.Property, PathItem.AggregationFunctionType);
        }

        /// <summary>
        /// Inserts the specified property into the data collector, at the specified index. If the index not at the
        /// end of the collector, any part of the collector after it is removed.
        /// </summary>
        /// <param name="Property">Property to insert into the data collector</param>
        /// <param name="Index">Index of the item after which to insert the new item</param>
        /// <returns>True, on success, false otherwise</returns>
        protected virtual bool Insert(PropertyInfo Property, int Index)
        {
            if (CanBeAppended(Property, Index))
            {
                // Index is the position of the previous item that the new one must follow.
                // Everything after the inserted item is then cut off, so the new item
                // becomes the last one.
                _PropPath.Insert(Index+1, new DataCollectorEntity(Property));
                _PropPath.RemoveRange(Index+2, _PropPath.Count-Index-2);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Inserts the specified property into the data collector, at the specified index. If the index not at the
        /// end of the collector, any part of the collector after it is removed. Also specifies the aggregation
        /// function for the property, so that the property is explicitly marked as enumerable.
        /// </summary>
        /// <param name="Property">Property to insert into the data collector</param>
        /// <param name="Index">Index of the item after which to insert the new item</param>
        /// <param name="AggregFuncType">Aggregation function for the property</param>
        /// <returns>True, on success, false otherwise</returns>
        protected bool Insert(PropertyInfo Property, DcAggregationFunctions AggregFuncType, int Index)
        {
            if (!CanEnumerablePropertyBeAppended(Property, AggregFuncType))
                return false;            

            if (Insert(Property, Index))
            {
                // When the function cannot be set, the just-inserted item is removed again.
                if (!_PropPath[_PropPath.Count - 1].SetAggregationFunction(AggregFuncType, GetAggregFunc(AggregFuncType)))
                {
                    _PropPath.RemoveAt(_PropPath.Count - 1);
                    return false;
                }
                return true;
            }
            return false;
        }

        private static IAggregationFunction GetAggregFunc(DcAggregationFunctions AggregationFunctionType)
        {
            switch (AggregationFunctionType)
            {
                case DcAggregationFunctions.Sum:
                    return _aggregFuncSum;
                case DcAggregationFunctions.Max:
                    return _aggregFuncMax;
                case DcAggregationFunctions.Min:
                    return _agregFuncMin;
                case DcAggregationFunctions.Count:
                    return _aggregFuncCount;
                // Avg, All and None have no shared instance here and map to null.
                default:
                    return null;
            }
        }

        private bool CanBeAppended(PropertyInfo Property, int Index)
        {
            // A negative index is allowed only while the path is empty.
            if (Property == null || Property.GetGetMethod() == null || (_PropPath.Count > 0 && Index < 0))
                return false;
            //legal if the property is declared on the client or is declared on the type, which is returned from
            //previous property call
            if (_PropPath.Count == 0)
                return Property.IsPropertyInvokable(_Source.Type);
            else
            {
                // Index must be a valid position in the path, or the list access throws.
                Type ReturnType = _PropPath[Index].Property.GetGetMethod().ReturnType;
                if (ReturnType.IsEnumerable())
                    ReturnType = ReturnType.GetEnumeratedType();   // cannot really add the enumerable to enumerable

                return Property.IsPropertyInvokable(ReturnType);
            }
        }

        private bool CanEnumerablePropertyBeAppended(PropertyInfo Property, DcAggregationFunctions AggregationFunction)
        {
            if (Property == null || Property.GetGetMethod() == null)
                return false;
            Type PropEnumeratedType = null;
            // A property that does not return a collection is accepted only after an All item
            // earlier in the path has made the chain multi-valued. In that case its own type is
            // checked instead of an element type.
            bool bUsingAllFunction = Property.GetGetMethod().ReturnType.IsEnumerable();
            if (!bUsingAllFunction && !IsAllAggregFuncContained)
                return false;

            if (!bUsingAllFunction && IsAllAggregFuncContained)
                PropEnumeratedType = Property.GetGetMethod().ReturnType;
            else
                PropEnumeratedType = Property.GetGetMethod().ReturnType.GetEnumeratedType();

            if (PropEnumeratedType == null)
                return false;
            // This relies on the enum order: values from Sum through Avg need a numeric element
            // type, while Count and All accept any type.
            if (AggregationFunction >= DcAggregationFunctions.Sum &&
                AggregationFunction <= DcAggregationFunctions.Avg && !PropEnumeratedType.IsNumeric())
                return false;
            return true;
        }
        #endregion

        #region Properties
        public int Length
        {
            get
            {
                return _PropPath == null ? 0 : _PropPath.Count;
            }
        }

        public bool CanBeExtended
        {
            get
            {
                return true;
            }
        }

        public Type SourceType
        {
            get
            {
                // Before any item is added, the type falls back to the source class.
                return _PropPath.Count > 0 ? _PropPath[0].Property.DeclaringType : _Source.Type;
            }
        }

        public UvpClassInfo SourceClassInfo
        {
            get
            {
                return _Source;
            }
        }

        /// <summary>
        /// Gets the type of the data, which the data collector returns (with no regards to the enumeration).
        /// </summary>
        public Type ReturnType
        {
            get
            {
                return GetReturnType(this.Length - 1);
            }
        }

        /// <summary>
        /// Represents the return type of the data collector, where the enumeration is left out. If the data
        /// collector returns enumerable, and does not performs aggregation, the type will be the type, which is used
        /// when the data is enumearted. In any other case, equivalent of the @see ReturnType property is
        /// returned.
        /// </summary>
        public virtual Type ReturnTypeSingle
        {
            get
            {
                Type ArrayType = this.ReturnType;
                // Both branches return the same thing: the element type for a collection type,
                // otherwise the type itself.
                bool? bArrayProducing = this.ReturnsEnumeration;
                if (bArrayProducing == false)
                {
                    if (ArrayType.IsEnumerable())
                        return ArrayType.GetEnumeratedType();
                    else return ArrayType;
                }
                else
                {
                    if (ArrayType.IsEnumerable())
                        return ArrayType.GetEnumeratedType();
                    else return ArrayType;
                }
            }
        }

        /// <summary>
        /// Gets the indication of, whether the data collector returns type, that holds single or multiple
        /// values. Result of this property can be null, which means that it cannot be determined, because of too
        /// irregular aggregation function behaviour along the collector.
        /// </summary>
        public bool? ReturnsEnumeration
        {
            get
            {
                // Null means an empty path, or a property without a getter.
                if (_PropPath.Count == 0)
                    return null;
                
                bool bMultiple = false;
                for(int i = 0, iSize = _PropPath.Count; i<iSize; i++)
                {
                    DataCollectorEntity EntityNext = _PropPath[i];
                    if(EntityNext.Property.GetGetMethod() == null)
                        return null;

                    Type PreviousType = EntityNext.Property.GetGetMethod().ReturnType;

                    //array has been returned by the previous function or now, this function cancels prevoius effect
                    if (!PreviousType.IsEnumerable() && bMultiple)
                    {
                        PreviousType = PreviousType.CreateArrayType();
                    }
                    bool bEnumerationHolder = PreviousType.IsEnumerable();
                    //multiple value has been teturned by the previous uvp or the .all function has no impact on multiplicity
                    if(bEnumerationHolder && EntityNext.AggregationFunctionType == DcAggregationFunctions.All)
                    {
                        bMultiple = true;
                        continue;
                    }
                    //.all function is eliminated from the return type, return value cannot be multiple here
                    else if (bEnumerationHolder && EntityNext.AggregationFunctionType != DcAggregationFunctions.All)
                    {
                        bMultiple = false;
                        continue;
                    }
                }
                return bMultiple;
            }
        }

        /// <summary>
        /// States, whether the All aggregate function is used in this data collector.
        /// </summary>
        protected bool IsAllAggregFuncContained
        {
            get
            {
                foreach (DataCollectorEntity DcEntity in _PropPath)
                    if (DcEntity.AggregationFunctionType == DcAggregationFunctions.All)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// Gets the physical class as defined by the DataCollector. Meaningful only, if the return type of the data
        /// collector is ValueHolder, otherwise the method returns None.
        /// </summary>
        public UNIT_CLASS UnitClass
        {
            get
            {
                // This throws on an empty path.
                if (_PropPath[_PropPath.Count - 1].Property.PropertyType == typeof(ValueHolder))
                    return _PropPath[_PropPath.Count - 1].UvpPropertyAttribute.UnitClass;
                else
                    return UNIT_CLASS.NONE;
            }
        }
        #endregion

        /// <summary>
        /// Removes the entities, inclusive, and the ones which follow, starting from the specified item index.
        /// </summary>
        /// <param name="Index">First entity to remove</param>
        /// <returns>True, on success, false otherwise</returns>
        public bool RemoveFrom(int Index)
        {
            if (Index < 0 || Index >= _PropPath.Count)
                return false;

            int iCountToRemove = _PropPath.Count - Index;
            // Removing at the same index repeatedly drops the tail. For example, a path of 5 with
            // Index 2 removes 3 items.
            for (int i = 0; i < iCountToRemove; i++)
                _PropPath.RemoveAt(Index);

            return true;
        }

        /// <summary>
        /// Clears the collector and reinitializes it to the specified one. Note that the congruence of the new
        /// source is not verified.
        /// </summary>
        /// <param name="NewSource">New source to use</param>
        /// <returns>True, on success, false otherwise</returns>
        public bool ResetSource(UvpClassInfo NewSource)
        {
            if (NewSource == null)
                return false;
            _Source = NewSource;
            _PropPath = new List<DataCollectorEntity>();

            return true;
        }

        /// <summary>
        /// Gets the info about the property defined at the specified index of the data collector specified index
        /// must be within bounds of the collector.
        /// </summary>
        /// <param name="Index">Index of the property within the data collector, of which to reutrn the info</param>
        /// <returns>Property info representing the property defined at the specified index, in the data
        /// collector</returns>
        public UvpPropertyInfo GetPropertyInfo(int Index)
        {
            // An empty path returns null rather than throwing, even for an out-of-range index.
            if (Length == 0)
                return null;
            if (Index < 0 || Index >= Length)
                throw new ArgumentOutOfRangeException("Index", string.Format("Index value {0} is out of "+
                                                               "range <0; {1}>", Index, Length-1));
            return UvpPropertyInfo.CreateInstance(_PropPath[Index].Property);
        }

        /// <summary>
        /// Gets the aggregation function type for the property, at the specified index in the data collector. Index
        /// must be within the bounds of the data collector.
        /// </summary>
        /// <param name="Index">Index of the property within the collector</param>
        /// <returns>Type of the aggregation function for the property at the specified index</returns>
        public DcAggregationFunctions GetAggregationFunction(int Index)
        {
            if (Length == 0)
                return DcAggregationFunctions.None;
            if (Index < 0 || Index >= Length)
                throw new ArgumentOutOfRangeException("Index", string.Format("Index value {0} is out of "+
                                                               "range <0; {1}>", Index, Length-1));

            return _PropPath[Index].AggregationFunctionType;
        }

        /// <summary>
        /// Gets the type of the result, which the data collector returns from its UVP at the specified index.
        /// Method takes into account the aggregation functions.
        /// </summary>
        /// <param name="Index">Index of the uvp for which to return the result type</param>
        /// <returns>Result type of the data collector for the specified uvp index, or null, on failure</returns>
        public Type GetReturnType(int Index)
        {
            if (Length <= 0)
                return null;
            if (Index < 0 || Index >= Length)
                return null;

            Type ReturnedType = null;
            bool bArrayHolding = false;

            for (int i = 0; i <= Index; i++)
            {
                MethodInfo MethodInfo = _PropPath[i].Property.GetGetMethod();
                if (MethodInfo == null)
                    return null;
                ReturnedType = MethodInfo.ReturnType;

                // After an earlier item yields multiple values, each later item is treated as
                // multi-valued too, until an aggregation collapses it.
                if (ReturnedType.IsEnumerable() | bArrayHolding)
                {
                    bArrayHolding = true;
                    DcAggregationFunctions AggregFuncType = _PropPath[i].AggregationFunctionType;
                    if (AggregFuncType == DcAggregationFunctions.Avg)
                    {
                        bArrayHolding = false;
                        // Avg always yields double and Count always yields int, whatever the
                        // element type.
                        ReturnedType = SharedObjects.DoubleType;
                    }
                    else if (AggregFuncType == DcAggregationFunctions.Count)
                    {
                        bArrayHolding = false;
                        ReturnedType = SharedObjects.IntType;
                    }
                    else if (AggregFuncType == DcAggregationFunctions.Max || 
                             AggregFuncType == DcAggregationFunctions.Min || 
                             AggregFuncType == DcAggregationFunctions.Sum)
                    {
                        bArrayHolding = false;
                        // Min, Max and Sum yield int for integer elements and double otherwise,
                        // matching what the aggregation functions return.
                        if (ReturnedType.GetEnumeratedType().IsInteger())
                            ReturnedType = SharedObjects.IntType;
                        else
                            ReturnedType = SharedObjects.DoubleType;
                    }
                }
            }
            // A chain that is still multi-valued reports an array of its element type.
            if(bArrayHolding)
            {
                if (!ReturnedType.IsEnumerable())
                    ReturnedType = ReturnedType.CreateArrayType();
                else
                    ReturnedType = ReturnedType.GetEnumeratedType().CreateArrayType();
            }

            return ReturnedType;
        }

        /// <summary>
        /// Represents the collector as string, which can be used for debug purposes.
        /// </summary>
        /// <returns>Collector's string representation</returns>
        override public string ToString()
        {
            StringBuilder sbNext = new StringBuilder();
            sbNext.Append(_Source.Name).Append(".");
            foreach (DataCollectorEntity dceNext in _PropPath)
            {
                if (dceNext.AggregationFunctionType != DcAggregationFunctions.None)
                    sbNext.Append(dceNext.Property.Name).Append("[").Append(dceNext.
                        AggregationFunctionType).Append("]").Append(".");
                else
                    sbNext.Append(dceNext.Property.Name).Append(".");
            }
            // This drops the trailing dot. The output uses enum names in their original case,
            // unlike Serialize.
            sbNext.Remove(sbNext.Length-1, 1);
            return sbNext.ToString();
        }

        /// <summary>
        /// Creates the copy of the data collector with the identical elements.
        /// </summary>
        /// <returns>New copy of the data collector</returns>
        public DataCollector Clone()
        {
            DataCollector newDc = new DataCollector();
            // The new list holds the same entity references as this one.
            foreach(DataCollectorEntity DcEntity in _PropPath)
                newDc._PropPath.Add(DcEntity);
            newDc._Source = _Source;
            newDc._UnitClass = _UnitClass;
            newDc._ConvertValueHolder = _ConvertValueHolder;
            return newDc;
        }
    }
}
