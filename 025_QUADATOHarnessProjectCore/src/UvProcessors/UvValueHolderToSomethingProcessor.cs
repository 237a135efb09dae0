/*
 * Maps a ValueHolder to a result of type T through an ordered list of conditions. Each condition
 * is either a simple comparison or an interval, and each carries the value to return when it
 * matches. Process returns the value of the first matching condition, or DefaultValue when none
 * match or the input is not a ValueHolder. Index-based editors change conditions in place and
 * raise the processor-changed event with the current validity. Derived classes supply condition
 * creation, parsing of values from text, duplicate detection and deserialization. This class joins
 * conditions into one separator-delimited string, puts UnitClass first among serialization
 * parameters, and builds a copy or control only when T is bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    public abstract class UvValueHolderToSomethingProcessor<T> : UvProcessor
    {
        /// <summary>
        /// Separates whole conditions in the serialized Conditions string. Within a condition,
        /// properties are separated by CONDITION_PROPERTIES_SEPARATORS, whose first entry also
        /// follows the type id at the start of each entry.
        /// </summary>
        protected static string CONDITIONS_SEPARATOR = "^";
        protected static string[] CONDITION_PROPERTIES_SEPARATORS = { "ǀ", "ǁ", "ǂ" };
        
        /// <summary>
        /// Unit class passed to condition serialization and to ParseValueHolder when endpoints are
        /// set from text.
        /// </summary>
        protected UNIT_CLASS _UnitClass;
        protected List<ICondition<T>> _Conditions;
        protected T _DefaultValue;
        /// <summary>
        /// Derived from T once, in the constructor, through HelperMethods.GetTargetType.
        /// GetProperty uses it to choose how DefaultValue is written.
        /// </summary>
        protected TargetType _TargetType;
        
        public UvValueHolderToSomethingProcessor()
        {
            this._Conditions = new List<ICondition<T>>();
            this._UnitClass = UNIT_CLASS.NONE;
            this._DefaultValue = default(T);
            SetTargetType();
        }

        #region Methods

        public abstract bool AddCondition(UNIT_CLASS UnitClass);

        /// <summary>
        /// A condition that IsConditionContained already finds is skipped, yet true is returned in
        /// both cases. No change event is raised here.
        /// </summary>
        public virtual bool AddCondition(ICondition<T> Condition)
        {
            if (IsConditionContained(Condition))
            {
                return true;
            }
            else
            {
                _Conditions.Add(Condition);
                return true;
            }
        }

        /// <summary>
        /// An empty list returns true because there is nothing to remove. An out-of-range index on
        /// a non-empty list returns false.
        /// </summary>
        public bool RemoveCondition(int Index)
        {
            if (Count > 0)
            {
                if (Index >= 0 && Index < Count)
                {
                    _Conditions.RemoveAt(Index);
                    OnUvProcessorChanged(new UvProcessorChangedEventArgs(IsValid));
                    return true;
                }
                return false;
            }
            return true;
        }
        
        public ICondition<T> this[int Index]
        {
            get
            {
                // On an empty list any index yields null instead of throwing. On a non-empty list
                // an out-of-range index throws.
                if (Count > 0)
                {
                    if (Index >= 0 && Index < Count)
                    {
                        return _Conditions[Index];
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Index", string.Format("{0} has {1} elements, therefore Index = {2} is invalid.", this.GetType().Name, Count, Index));
                    }
                }
                return null;
            }
            private set
            {
                // Used by the base SetOperator to write back a condition. Unlike the getter, it
                // throws on an empty list too.
                if (Count > 0 && Index >= 0 && Index < Count)
                {
                    _Conditions[Index] = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Index", string.Format("{0} has {1} elements, therefore Index = {2} is invalid.", this.GetType().Name, Count, Index));
                }
            }
        }

        /// <summary>
        /// Returns false on an empty list; otherwise an out-of-range index throws. The text is
        /// parsed into a ValueHolder with the current unit class. For a simple condition it becomes
        /// the comparison value, and for an interval the lower endpoint. The condition object is
        /// modified in place.
        /// </summary>
        public bool SetLowerEndpoint(int Index, string Value)
        {
            if (Count <= 0)
                return false;
            if (Index < 0 || Index >= Count)
            {
                throw new ArgumentOutOfRangeException("Index", string.Format("UvValueHolderToBoolProcessor has {0} elements, therefore Index = {1} is invalid.", Count, Index));
            }
            if (this[Index] is SimpleCondition<T>)
            {
                SimpleCondition<T> a = (this[Index] as SimpleCondition<T>);
                ValueHolder vh = UvpUtilities.ParseValueHolder(_UnitClass, Value);
                a.ConditionValue = vh;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(IsValid));
                return true;
            }
            if (this[Index] is Interval<T>)
            {
                Interval<T> a = (this[Index] as Interval<T>);
                ValueHolder vh = UvpUtilities.ParseValueHolder(_UnitClass, Value);
                a.LowerEndpoint = vh;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(IsValid));
                return true;
            }
            return false;
        }

        public bool SetUpperEndpoint(int Index, string Value)
        {
            if (Count <= 0)
                return false;
            if (Index < 0 || Index >= Count)
            {
                throw new ArgumentOutOfRangeException("Index", string.Format("UvValueHolderToBoolProcessor has {0} elements, therefore Index = {1} is invalid.", Count, Index));
            }
            // Same as SetLowerEndpoint, except that an interval gets its upper endpoint set. A
            // simple condition has one comparison value, which is overwritten here just as
            // SetLowerEndpoint does.
            if (this[Index] is SimpleCondition<T>)
            {
                SimpleCondition<T> a = (this[Index] as SimpleCondition<T>);
                ValueHolder vh = UvpUtilities.ParseValueHolder(_UnitClass, Value);
                a.ConditionValue = vh;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(IsValid));
                return true;
            }
            if (this[Index] is Interval<T>)
            {
                Interval<T> a = (this[Index] as Interval<T>);
                ValueHolder vh = UvpUtilities.ParseValueHolder(_UnitClass, Value);
                a.UpperEndpoint = vh;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(IsValid));
                return true;
            }
            return false;
        }

        public bool SetValue(int Index, T Value)
        {
            return SetValue(Index, Value, true);
        }

        /// <summary>
        /// Change the type of the condition given its index in the group of conditions if the new 
        /// operator is different from the one required by the condition at that index.
        /// </summary>
        public virtual bool SetOperator(int Index, Comparation Operator)
        {
            // Returns false instead of throwing on an empty list or a bad index. This base version
            // never changes a condition's type. A simple condition takes any operator except C_IN.
            // An interval is left unchanged and reports true only for C_IN.
            if (Count <= 0)
                return false;
            if (Index < 0 || Index >= Count)
            {
                return false;
            }
            ICondition<T> condition = this[Index];
            if (condition is SimpleCondition<T>)
            {
                SimpleCondition<T> simpleCondition = (condition as SimpleCondition<T>);
                if (Operator != Comparation.C_IN)
                {
                    simpleCondition.ConditionOperator = Operator;
                    this[Index] = simpleCondition;
                    OnUvProcessorChanged(new UvProcessorChangedEventArgs(IsValid));
                    return true;
                }
                else // Should not invoke method in such a case
                {
                    return false;
                }
            }
            if (condition is Interval<T>)
            {
                if (Operator != Comparation.C_IN)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        public abstract bool SetValue(int Index, string Value);

        public abstract bool IsConditionContained(ICondition<T> Condition);

        protected static bool IsSimpleCondition(string SerializationString, string SimpleConditionId)
        {
            // Matching requires the first property separator right after the id, so an entry whose
            // leading id merely begins with the given id does not match.
            if (SerializationString.StartsWith(SimpleConditionId + CONDITION_PROPERTIES_SEPARATORS[0]))
            {
                return true;
            }
            return false;
        }

        protected static bool IsInterval(string SerializationString, string IntervalId)
        {
            if (SerializationString.StartsWith(IntervalId + CONDITION_PROPERTIES_SEPARATORS[0]))
            {
                return true;
            }
            return false;
        }
        
        protected string[] ParseConditions(UvProcessorParameter ConditionsParameter)
        {
            string simpleConditionId = SimpleCondition<T>.SerializationId;
            string intervalId = Interval<T>.SerializationId;

            // Assume the property value to contain only the serialized Conditions. Proceed to parse it
            string serializedConditions = ConditionsParameter.Value as string;

            // split the serialized properties using the solely known element from the property allowed to exist even more than one time
            string[] conditionSerializations = serializedConditions.Split(CONDITIONS_SEPARATOR.ToCharArray());

            if ((!string.IsNullOrEmpty(serializedConditions)) && conditionSerializations.Length == 0)
            {
                return null;
            }

            // For the string "a^b" the result is { "a", "b" }. An empty string splits into a
            // single empty entry.
            return conditionSerializations;
        }

        public override object Process(object Value)
        {
            // Null and any non-ValueHolder input give DefaultValue without evaluating any
            // condition.
            if (!(Value is ValueHolder))
            {
                return _DefaultValue;
            }

            ValueHolder VH = Value as ValueHolder;

            // Conditions are tried in list order, so an earlier match shadows any later condition
            // that would also match.
            foreach (ICondition<T> condition in Conditions)
            {
                if (condition.Evaluate(VH))
                {
                    return condition.Value;
                }
            }

            return _DefaultValue;
        }
        
        public override UvProcessor Clone()
        {
            // Each condition is cloned and added through AddCondition(ICondition), so a condition
            // that IsConditionContained finds equal to an earlier one is not repeated in the copy.
            // The clone's own constructor sets its target type.
            if (typeof(T) == typeof(bool))
            {
                UvValueHolderToBoolProcessor clone = new UvValueHolderToBoolProcessor();
                clone._UnitClass = _UnitClass;
                clone._DefaultValue = ((object)this as UvValueHolderToBoolProcessor)._DefaultValue;  
                foreach (ICondition<T> condition in Conditions)
                {
                    ICondition<bool> temp = ((ICondition<bool>)condition).Clone();
                    clone.AddCondition(temp);
                }
                return (object)clone as UvValueHolderToSomethingProcessor<T>;
            }
            else if (typeof(T) == typeof(FlexColor))
            {
                return null;
            } 
            else 
            {
                return null;
            }
        }
        
        public override UvProcessorControl GetControl()
        {
            if (typeof(T) == typeof(bool))
            {
                return new ValueHolderToSomethingControl<bool>((object)this as UvValueHolderToBoolProcessor);
            }
            else if (typeof(T) == typeof(FlexColor))
            {
                return null;
            } 
            else 
            {
                return null;
            }
        }
        
        public override List<UvProcessorParameter> ReorderSerializationParameters(List<UvProcessorParameter> Parameters)
        {
            // Example: for [A, B, UnitClass] the index is 2. Inserting at 0 gives [UnitClass, A,
            // B, UnitClass], and removing index 3 leaves [UnitClass, A, B]. An index of 0 or -1
            // leaves the list as it is.
            int unitClassParamIndex = Parameters.FindIndex(Parameter => Parameter.Name == "UnitClass");
            if (unitClassParamIndex > 0)
            {
                Parameters.Insert(0, Parameters[unitClassParamIndex]);
                Parameters.RemoveAt(unitClassParamIndex + 1);
            }
            return Parameters;
        }
        
        protected override string GetProperty(System.Reflection.PropertyInfo Property)
        {
            if (Property.Name == "Conditions")
            {
                // Example: conditions serializing to "a" and "b" build "a^b^". The trailing
                // separator is trimmed to "a^b", and the result is wrapped as "[Conditions=a^b]".
                // No conditions give "[Conditions=]".
                StringBuilder conditions_str = new StringBuilder();
                foreach (ICondition<T> condition in _Conditions)
                {
                    string elementString = condition.Serialize(CONDITION_PROPERTIES_SEPARATORS, _UnitClass);
                    conditions_str.Append(elementString).Append(CONDITIONS_SEPARATOR);
                }
                if (conditions_str.Length >= CONDITIONS_SEPARATOR.Length)
                {
                    conditions_str.Remove(conditions_str.Length - CONDITIONS_SEPARATOR.Length, CONDITIONS_SEPARATOR.Length);
                }
                conditions_str.Insert(0, "[Conditions=").Append("]");
                return conditions_str.ToString();
            }
            else if (Property.Name == "DefaultValue")
            {
                if (_TargetType == TargetType.Bool)
                {
                    // A bool default is written as "True" or "False", which bool.TryParse in the
                    // bool processor's SetProperty reads back.
                    return string.Format("[DefaultValue={0}]", _DefaultValue.ToString());
                }
                else if (_TargetType == TargetType.Color)
                {
                    // A colour default is written with "," between its parts. A default that isn't
                    // a FlexColor is written as empty.
                    FlexColor? VHFlexColor = (object)_DefaultValue as FlexColor?;
                    if (VHFlexColor != null)
                    {
                        return string.Format("[DefaultValue={0}]", UvProcessorUtilities.ConvertFlexColorToString(VHFlexColor.Value, false, ","));
                    }
                    else
                    {
                        return "[DefaultValue=]";
                    }
                }
                else
                {
                    return "[DefaultValue=]";
                }
            }
            return base.GetProperty(Property);
        } 
        
        /// <summary>
        /// Shared by the public SetValue overloads; sets the result value of the condition in
        /// place. An empty list returns false and a bad index throws. The flag lets callers
        /// suppress the change event.
        /// </summary>
        protected bool SetValue(int Index, T Value, bool RaiseProcessorChangedEvent)
        {
            if (Count <= 0)
                return false;
            if (Index < 0 || Index >= Count)
            {
                throw new ArgumentOutOfRangeException("Index", string.Format("{0} has {1} elements, therefore Index = {2} is invalid.", this.GetType().Name, Count, Index));
            }
            this[Index].Value = Value;
            if (RaiseProcessorChangedEvent)
            {
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(IsValid));
            }
            return true;
        }
        
        protected bool IsIndexValid(int Index)
        {
            if (Index < 0 || Index >= Count)
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// True only when the operator needs the other condition form: C_IN on a simple condition,
        /// or a simple-comparison operator on an interval. An invalid index gives false, so the
        /// derived SetOperator falls back to the base, which then returns false.
        /// </summary>
        protected bool IsConditionTypeChangeNecessary(int Index, Comparation Operator)
        {
            if (!IsIndexValid(Index))
            {
                return false;
            }
            
            // Get the condition to change
            ICondition<T> cond = Conditions[Index];
            
            if (cond is SimpleCondition<T> && Operator == Comparation.C_IN)
            {
                return true;
            }
            
            if (cond is Interval<T> && ComparationHelper.AllowedOperatorsForSimpleCondition().ContainsKey(Operator))
            {
                return true;
            }
            return false;
        }
        
        private void SetTargetType()
        {
            _TargetType = HelperMethods.GetTargetType(typeof(T));
        }
        
        #endregion Methods

        #region Properties

        [UvProcessorSerialization]
        public ICondition<T>[] Conditions
        {
            get
            {
                // Returns a new array, so changing the array does not alter the list, though the
                // condition objects are shared.
                return _Conditions.ToArray();
            }
            set
            {
                // Null is ignored. Otherwise the whole list is replaced and the change event is
                // raised.
                if (value == null)
                    return;
                _Conditions.Clear();
                _Conditions.AddRange(value);
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(IsValid));
            }
        }

        public int Count
        {
            get
            {
                if (_Conditions == null)
                    return 0;
                return _Conditions.Count;
            }
        }
        
        public override bool IsValid
        {
            get
            {
                // An empty list is invalid. Otherwise every condition must report itself valid.
                if (_Conditions.Count > 0)
                {
                    return _Conditions.All(condition => condition.IsValid);
                }
                return false;
            }
        }

        [UvProcessorSerialization]
        public UNIT_CLASS UnitClass
        {
            get { return _UnitClass; }
            // Setting the unit class raises no change event and leaves existing conditions as they
            // are.
            set { _UnitClass = value; }
        }

        [UvProcessorSerialization]
        public T DefaultValue
        {
            get { return _DefaultValue; }
            set
            {
                _DefaultValue = value;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(IsValid));
            }
        }
        #endregion Properties
    }
}
