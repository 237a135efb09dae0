/*
 * Builds a rule set that starts with no default rules and can be filled from a sequence of
 * comparer-and-rule pairs. FromRules hands each pair to AddRule in the order the sequence yields
 * them.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Reflection;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Relations;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules
{
    class GeneralRuleSet : OccRuleSet
    {
        public GeneralRuleSet() : base()
        {

        }
        /// <summary>
        /// Here could like some default rules entered
        /// </summary>
        public override void FillDefaultRules()
        {
        }

        public static GeneralRuleSet FromRules(IEnumerable<Tuple<TypeComparer, OccRuleBase>> rules)
        {
            GeneralRuleSet ruleset = new GeneralRuleSet();
            // Item1 goes to AddRule as the comparer and Item2 as the rule; ForEach enumerates the
            // input once.
            rules.ForEach(t => { ruleset.AddRule(t.Item1, t.Item2);});
            return ruleset;
        }
    }
}
