/*
 * Produces the next name in a sequence by treating the wildcard positions of a template as an
 * odometer over the initial value. GetName trims both strings, rejects a value that does not fit
 * the template through Test_Template, and hands the value to Resolve. Resolve increments the
 * rightmost wildcard character within its own alphabet and carries leftward on wrap-around.
 * Running out of combinations raises GeneratorOverflowException.
 */
using QUADATO.Harness.Common.Exceptions;
using System;

namespace QUADATO.Harness.Core.Utils
{
    /// <summary>
    /// Automatic name generator for strings with pattern
    /// </summary>
    public class Generator
    {
        /// <summary>
        /// Templeate alhabets
        /// </summary>
        private const string MC = "abcdefghijklmnopqrstuvwxyz";
        private const string VC = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private const string NC = "0123456789";

        /// <summary>
        /// Static, so changing it through WildCharacter changes the pattern for every later call.
        /// </summary>
        private static char WildC = '?';

        public static char WildCharacter
        {
            get { return WildC; }
            set { WildC = value; }
        }

        /// <summary>
        /// Line templeate testing
        /// </summary>
        /// <param name="Template">Templeate mask</param>
        /// <param name="Value">Tested value</param>
        /// <returns></returns>
        public static bool Test_Template(string Template, string Value)
        {
            // Matching ignores case, but Resolve works on the original value, so the value's case
            // still picks the alphabet.
            Template = Template.ToUpper();
            Value = Value.ToUpper();
            if (Template.Length != Value.Length)
            {
                return false;
            }
            for (int i = 0; i <= Template.Length - 1; i++)
            {
                // Fixed template positions must equal the value exactly, and wildcard positions
                // must hold a letter or digit, which Resolve depends on.
                if ((Template[i] != WildC) & (Template[i] != Value[i]))
                {
                    return false;
                }
                if ((Template[i] == WildC) & (!char.IsLetterOrDigit(Value[i])))
                {
                    return false;
                }
            }

            return true;

        }

        /// <summary>
        /// Calculates new maskin mask template and initial value
        /// </summary>
        /// <param name="Template">Mask</param>
        /// <param name="initValue">Initial value</param>
        /// <returns></returns>
        public static string GetName(string Template, string initValue)
        {
            // Trimming first keeps surrounding spaces out of the length comparison.
            Template = Template.Trim();
            initValue = initValue.Trim();

            // A value that does not fit the template yields an empty string instead of an
            // exception.
            if (Test_Template(Template, initValue) == false)
                return "";

            string s = initValue;

            return Resolve(Template, s);
        }

        /// <summary>
        /// Realisation of algorithm
        /// </summary>
        /// <param name="Template"></param>
        /// <param name="InitValue"></param>
        /// <returns></returns>
        private static string Resolve(string Template, string InitValue)
        {
            char[] At;
            string alp;
            int j;
            bool p = false;
            alp = "";
            At = InitValue.ToCharArray();
            // Example with template "X??" and value "X0z": 'z' wraps to 'a' and carries, then '0'
            // becomes '1', giving "X1a".
            for (int i = At.Length - 1; i >= 0; i += -1)
            {
                if (Template[i] == WildC)
                {
                    if (!char.IsLetterOrDigit(At[i]))
                    {
                        throw new Exception("Wrong InitValue name");
                    }
                    if (char.IsUpper(At[i]))
                    {
                        alp = VC;
                    }
                    else if (char.IsNumber(At[i]))
                    {
                        alp = NC;
                    }
                    else if (char.IsLower(At[i]))
                    {
                        alp = MC;
                    }

                    j = alp.IndexOf(At[i]);
                    // The last letter of an alphabet wraps to its first letter and sets p, so the
                    // loop moves on to the next wildcard on the left.
                    if (j == alp.Length - 1)
                    {
                        p = true;
                        At[i] = alp[0];
                    }
                    else
                    {
                        At[i] = alp[j + 1];
                        p = false;
                        break;
                    }
                }
            }

            // p is still set only when the leftmost wildcard wrapped, as in "X9z", so no higher
            // value exists.
            if (p)
            {
                throw new GeneratorOverflowException();
            }

            return new string(At);
        }

        /// <summary>
        /// Exception for Generator eof overflow
        /// </summary>
        public class GeneratorOverflowException : MultiLangException
        {
            public GeneratorOverflowException() { }
        }
    }
}
