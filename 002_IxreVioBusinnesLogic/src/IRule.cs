using IxreVio.Excel.Interface;
using System.Collections.Generic;

namespace IxreVio.BusinnesLogic
{
    public interface IRule
    {
        /// <summary>
        /// The list form checks a full set of values at once, while the index form checks a single
        /// value.
        /// </summary>
        bool ValidateParametersValues(List<string> values);

        /// <summary>
        /// Expected to follow a successful validation of the same values.
        /// </summary>
        void SetParameters(List<string> values);

        /// <summary>
        /// Serialization data is the form used to save and restore a rule.
        /// </summary>
        RuleSerializationData GetSerializationData();

        void SetSerializationData(RuleSerializationData serializationData);

        bool ValidateParameterValue(int parameterIndex, string userValue);

        /// <summary>
        /// Saving and deleting both act on the worksheet that lists defined rules.
        /// </summary>
        void SaveToWorksheet(IWorksheet definedRulesWorksheet);

        /// <summary>
        /// Get parameter's value as a string.
        /// </summary>
        string GetParamterValue(int i);

        void DeleteFromToWorksheet(IWorksheet definedRulesWorksheet);

        /// <summary>
        /// Calculates and returns the next value of an increasing value rule. 
        /// </summary>
        string GetNextValue();

        /// <summary>
        /// Resets counter of an automatically increasing rule.
        /// </summary>
        void Reset();
    }
}
