/*
 * Specializes the value-holder processor for boolean results. New conditions start as simple
 * boolean comparisons. SetOperator converts a condition between simple-comparison and interval
 * form when the requested operator needs the other form, carrying over the endpoint, result value
 * and unit class; otherwise it defers to the base class. SetProperty rebuilds conditions from
 * their serialized form by splitting them with ParseConditions and recognising each entry by its
 * serialization id prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    [UvpUvProcessor(
        "ValueHolderToBoolUvProc", 
        "ValueHolderToBoolUvProcName",
        "ValueHolderToUvProcDescr",
        "Project",
        typeof(ValueHolder),
        typeof(bool)
    )]
    public class UvValueHolderToBoolProcessor : UvValueHolderToSomethingProcessor<bool>
    {

        #region Methods

        public override bool AddCondition(UNIT_CLASS UnitClass)
        {
            // Adds the condition without a duplicate check, unlike AddCondition(ICondition), and
            // always reports success.
            SimpleConditionBool condition = new SimpleConditionBool();
            condition.UnitClass = UnitClass;
            _Conditions.Add(condition);
            OnUvProcessorChanged(new UvProcessorChangedEventArgs(IsValid));
            return true;
        }

        /// <summary>
        /// Change the type of the condition given its index in the group of conditions if the new 
        /// operator is different from the one required by the condition at that index.
        /// </summary>
        public override bool SetOperator(int Index, Comparation Operator)
        {
            if (!IsConditionTypeChangeNecessary(Index, Operator))
            {
                return base.SetOperator(Index, Operator);
            }
            
            // Simple to interval: the simple condition's comparison value becomes the lower
            // endpoint. Its operator is not carried over, and no upper endpoint is set here.
            if (Operator == Comparation.C_IN)
            {
                SimpleCondition<bool> sc = Conditions[Index] as SimpleCondition<bool>;
                if (sc == null)
                {
                    return false;
                }
                
                IntervalBool interval = new IntervalBool();
                interval.LowerEndpoint = sc.ConditionValue;
                interval.Value = sc.Value;
                interval.UnitClass = sc.UnitClass;
                
                // Replaces the list entry directly and raises the change event itself, since the
                // base method is not called on this path.
                _Conditions[Index] = interval;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(IsValid));
                return true;
            }
            else if (ComparationHelper.AllowedOperatorsForSimpleCondition().ContainsKey(Operator))
            {
                // Interval to simple: only the lower endpoint survives, as the comparison value.
                // The upper endpoint is dropped.
                Interval<bool> interval = Conditions[Index] as IntervalBool;
                SimpleConditionBool sc = new SimpleConditionBool();
                sc.ConditionValue = interval.LowerEndpoint;
                sc.Value = interval.Value;
                sc.UnitClass = interval.UnitClass;
                
                _Conditions[Index] = sc;
                // The base method then applies the requested operator to the new simple condition
                // and raises the change event.
                return base.SetOperator(Index, Operator);
            }
            else
            {
                // Operators that are neither C_IN nor allowed for simple conditions are rejected
                // without touching the list.
                return false;
            }
        }
        
        public override bool SetValue(int Index, string Value)
        {
            bool res;
            // bool.TryParse accepts "true" or "false" in any letter case, so input such as "1" or
            // "yes" returns false and leaves the condition unchanged.
            if (!bool.TryParse(Value, out res))
            {
                return false;
            }
            return SetValue(Index, res, true);
        }
        
        public override bool IsConditionContained(ICondition<bool> Condition)
        {
            // Equality is checked only against entries of the same concrete type, using that
            // type's EqualityComparer. A condition of any other type is never reported as
            // contained.
            if (Condition is SimpleConditionBool)
            {
                SimpleConditionBool condition = Condition as SimpleConditionBool;
                var contained = _Conditions.FirstOrDefault(ContainedCondition => ContainedCondition is SimpleConditionBool && SimpleConditionBool.EqualityComparer.Equals(condition, (ContainedCondition as SimpleConditionBool)));
                return contained != null;
            }
            else if (Condition is IntervalBool)
            {
                IntervalBool condition = Condition as IntervalBool;
                var contained = _Conditions.FirstOrDefault((ContainedCondition) => ContainedCondition is IntervalBool && (IntervalBool.EqualityComparer.Equals((ContainedCondition as IntervalBool), condition)));
                return contained != null;
            }
            return false;
        }

        #endregion Methods

        #region Serialization

        protected override bool SetProperty(UvProcessorParameter Parameter)
        {
            if (Parameter.Name == "Conditions")
            {
                // Entries are told apart by whether they start with one of these ids followed by
                // the first property separator (see IsSimpleCondition and IsInterval).
                string SimpleConditionId = SimpleCondition<bool>.SerializationId;
                string IntervalId = Interval<bool>.SerializationId;
                
                string[] conditionSerializations = ParseConditions(Parameter);
                if (conditionSerializations == null)
                    return false;
                
                // For each condition to parse, parse it
                foreach (string conditionSerialization in conditionSerializations)
                {
                    if (IsSimpleCondition(conditionSerialization, SimpleConditionId))
                    {
                        // When the target type isn't Bool, a simple-condition entry is passed over
                        // without being added, and parsing goes on with the next entry.
                        if (_TargetType == TargetType.Bool)
                        {
                            SimpleConditionBool bc = new SimpleConditionBool();
                            if (bc.Deserialize(conditionSerialization, CONDITION_PROPERTIES_SEPARATORS, UnitClass) == false)
                            {
                                return false;
                            }
                            _Conditions.Add(bc);
                            continue;
                        }
                    }
                    else if (IsInterval(conditionSerialization, IntervalId))
                    {
                        IntervalBool bc = new IntervalBool();
                        if (bc.Deserialize(conditionSerialization, CONDITION_PROPERTIES_SEPARATORS, UnitClass) == false)
                        {
                            return false;
                        }
                        _Conditions.Add(bc);
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }
            else if (Parameter.Name == "DefaultValue")
            {
                bool defaultValue;
                // A non-string or unparsable value returns false. On success the parameter is
                // still passed to base.SetProperty, whose result is returned.
                if (bool.TryParse(Parameter.Value as string, out defaultValue))
                {
                    _DefaultValue = defaultValue;
                }
                else
                {
                    return false;
                }
            }
            return base.SetProperty(Parameter);
        }

        #endregion
    }
}
