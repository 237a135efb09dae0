/*
 * Returns the text after " : " when the name splits into exactly two parts.
 */
using System;

namespace IxreVio.BusinnesLogic
{
    class VariableNameParser
    {
        public string GetVariableName(string variableName)
        {
            //Varible Name: 10201.2 : Functional assignment Variable Name: 90010 | .KKS_STRUCT.I1.AssignmentUp13[0].zz_NoPrimaryText
            var splitted = variableName.Split(new string[] { " : " }, StringSplitOptions.None);
            // With no separator, or more than one, the input is returned unchanged.
            if (splitted.Length == 2)
            {
                variableName = splitted[1];
            }
            return variableName;
        }
    }
}
