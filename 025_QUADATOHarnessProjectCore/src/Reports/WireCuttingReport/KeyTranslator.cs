/*
 * Keeps text replacement pairs and applies all of them, in turn, to a string.
 */
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport
{
    class KeyTranslator
    {
        private readonly Dictionary<string, string> _keyTranslation;

        public KeyTranslator()
        {
            _keyTranslation = new Dictionary<string, string>();
        }

        /// <summary>
        /// Adding the same source text again overwrites its earlier target.
        /// </summary>
        public void AddTranslationPair(string fromStr, string toStr)
        {
            _keyTranslation[fromStr] = toStr;
        }

        /// <summary>
        /// Null stays null. Each pair works on the previous result, in dictionary order, so with
        /// A→B then B→C the input A becomes C.
        /// </summary>
        public string ReplaceInString(string input)
        {
            if (input == null)
            {
                return null;
            }

            if (input.IsEmpty())
            {
                return string.Empty;
            }

            return _keyTranslation.Aggregate(input,
                (current, kvp) => current.Replace(kvp.Key, kvp.Value));
        }
    }
}
