/*
 * Describes one variable column of a typical header and derives the name of the rule that fills
 * it. The rule name comes from the header text alone. The constructor that takes a MacroVariable
 * also records its part-reference and placeholder-name flags.
 */
using System;
using IxreVio.Common;
using log4net;

namespace IxreVio.BusinnesLogic
{
    public class TypicalVariable
    {
        public const string OldRulePrefix = "x|";
        public const string NewRulePrefix = "_x_";
        public const char IndexCharacter = '_';

        public Rule Rule;
        public int TypicalColumn;

        public string NameInHeader { get; set; }
        public bool PlaceholderNameVariable { get; set; }
        public string RuleName { get; set; }

        public bool PartProperty { get; private set; }



        public TypicalVariable(string nameInHeader, Connector.Data.MacroVariable variable)
            : this(nameInHeader)
        {
            PartProperty = variable.IsPartReferenceVariable();
            PlaceholderNameVariable = variable.IsPlaceholderNameVariable();
        }

        public TypicalVariable(string nameInHeader)
        {
            NameInHeader = nameInHeader;
            RuleName = GetRuleName(NameInHeader);
        }

        public bool HasRuleName
        {
            get
            {
                return !string.IsNullOrEmpty(RuleName);
            }
        }
       
        public static string GetRuleName(string variableName)
        {
            var parser = new VariableNameParser();
            variableName = parser.GetVariableName(variableName);
            var ruleName = string.Empty;
            // The two prefixes start with different characters, so at most one of them applies.
            if (variableName.StartsWith(OldRulePrefix))
            {
                ruleName = variableName.Substring(OldRulePrefix.Length);
            }
            if (variableName.StartsWith(NewRulePrefix))
            {
                ruleName = variableName.Substring(NewRulePrefix.Length);
            }

            // Example: "_x_Serial_2" loses its prefix to give "Serial_2", and is then cut at its
            // last '_' to give "Serial". A name without either prefix yields an empty string, so
            // HasRuleName is false.
            var lastIndex = ruleName.LastIndexOf(IndexCharacter);
            if (lastIndex > -1)
            {
                ruleName = ruleName.Substring(0, lastIndex);
            }

            return ruleName;
        }

    }
}
