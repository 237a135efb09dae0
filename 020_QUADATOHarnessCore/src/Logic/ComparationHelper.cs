/*
 * Maps comparison operators to their display strings and back, and decides which operators a
 * property or condition may offer. One static array, indexed by the numeric value of Comparation,
 * holds the strings. DictAdd, GetStr and GetComparation all read that array, so its order must
 * match the enum. The last entry is looked up through the LRS singleton when the type is first
 * used.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Logic
{
    public class ComparationHelper
    {
        /// <summary>
        /// Position i holds the string for the Comparation whose value is i, so inserting or
        /// reordering entries shifts every mapping.
        /// </summary>
        private static string[] _strs = new[] {
            "=", "1<", "1<=", "<", "<=", "1>", "1>=", ">", ">=", "≠", "LIKE", "EMPTY", "==",   Singleton<LRS>.Instance["Project", "In", "in"]
        };

        public static Dictionary<Comparation, string> AllowedOperators(PropDef pd)
        {
            // A missing property definition yields no operators at all, not even equality.
            if (pd == null)
                return new Dictionary<Comparation, string>();
            return AllowedOperators(pd.Unit_Class);
        }

        /// <summary>
        /// Every unit class gets equal and unequal, and the switch adds more. STRING ends with four
        /// entries, COUNT with six, NONE and BOOL stay at two, and any other class reaches eight.
        /// </summary>
        public static Dictionary<Comparation, string> AllowedOperators(UNIT_CLASS uc)
        {
            Dictionary<Comparation, string> dict = new Dictionary<Comparation, string>();
            DictAdd(dict, Comparation.C_EQUAL);
            DictAdd(dict, Comparation.C_UNEQUAL);
            switch (uc)
            {
                case UNIT_CLASS.STRING:
                    DictAdd(dict, Comparation.C_LIKE);
                    DictAdd(dict, Comparation.C_EQUAL_CASESENSITIVE);
                    break;

                case UNIT_CLASS.COUNT:
                    DictAdd(dict, Comparation.C_LESS);
                    DictAdd(dict, Comparation.C_LESS_OR_EQUAL);
                    DictAdd(dict, Comparation.C_GREATER);
                    DictAdd(dict, Comparation.C_GREATER_OR_EQUAL);
                    break;

                case UNIT_CLASS.NONE:
                    break;
                case UNIT_CLASS.BOOL:
                    break;

                default:
                    DictAdd(dict, Comparation.C_LESS);
                    DictAdd(dict, Comparation.C_LESS_OR_EQUAL);
                    DictAdd(dict, Comparation.C_GREATER);
                    DictAdd(dict, Comparation.C_GREATER_OR_EQUAL);
                    DictAdd(dict, Comparation.C_LIKE);
                    DictAdd(dict, Comparation.C_EQUAL_CASESENSITIVE);
                    break;
            }
            return dict;
        }

        /// <summary>
        /// Unlike AllowedOperators, these fixed sets ignore the unit class. This set includes IN,
        /// while the simple-condition set below does not.
        /// </summary>
        public static Dictionary<Comparation, string> AllowedOperatorsForValueHolderToBool()
        {
            return new Dictionary<Comparation, string>
            {
                { Comparation.C_EQUAL, GetStr(Comparation.C_EQUAL) },
                { Comparation.C_GREATER_OR_EQUAL, GetStr(Comparation.C_GREATER_OR_EQUAL) },
                { Comparation.C_GREATER, GetStr(Comparation.C_GREATER) },
                { Comparation.C_LESS, GetStr(Comparation.C_LESS) },
                { Comparation.C_LESS_OR_EQUAL, GetStr(Comparation.C_LESS_OR_EQUAL) },
                { Comparation.C_IN, GetStr(Comparation.C_IN) },
            };
        }

        public static Dictionary<Comparation, string> AllowedOperatorsForSimpleCondition()
        {
            return new Dictionary<Comparation, string>
            {
                { Comparation.C_EQUAL, GetStr(Comparation.C_EQUAL) },
                { Comparation.C_GREATER_OR_EQUAL, GetStr(Comparation.C_GREATER_OR_EQUAL) },
                { Comparation.C_GREATER, GetStr(Comparation.C_GREATER) },
                { Comparation.C_LESS, GetStr(Comparation.C_LESS) },
                { Comparation.C_LESS_OR_EQUAL, GetStr(Comparation.C_LESS_OR_EQUAL) },
            };
        }



        private static void DictAdd(Dictionary<Comparation, string> d, Comparation c)
        {
            // Dictionary.Add throws on a repeated key, so each operator may be added only once per
            // dictionary.
            d.Add(c, _strs[(int)c]);
        }

        public static string GetStr(Comparation comp)
        {
            return _strs[(int)comp];
        }

        /// <summary>
        /// Reverse lookup casts the array position back to Comparation. A string that is not in the
        /// array makes Array.IndexOf return -1, which gives null. Matching is exact and
        /// case-sensitive.
        /// </summary>
        public static Comparation? GetComparation(string ComparationString)
        {
            int compIndex = Array.IndexOf(_strs, ComparationString);

            if (compIndex >= 0 && compIndex <= _strs.Length)
                return (Comparation)compIndex;
            return null;
        }

        public static string GetStr4SQL(Comparation comp)
        {
            // Case-sensitive equality is written out with the plain equality string.
            if (comp == Comparation.C_EQUAL_CASESENSITIVE)
                comp = Comparation.C_EQUAL;

            return GetStr(comp);
        }
    }
}
