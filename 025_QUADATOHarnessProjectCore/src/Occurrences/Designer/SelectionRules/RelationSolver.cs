/*
 * Classifies the neighbours of a controlling occurrence with a rule set. AcceptList reports which
 * occurrences in a given list are linked to the controller by a relation that some rule matches.
 * SortNeighbourOccs groups every master and slave neighbour under the strongest effect among its
 * matching rules. Relations are read from the designer given to the constructor, and neighbours
 * are resolved through the controller's ParentOrganizer.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules
{
    public class RelationSolver : Singleton<RelationSolver>
    {
        private FlexDesigner _org;
        private readonly OccRuleSet _rules;

        public RelationSolver(FlexDesigner designer, OccRuleSet rules)
        {
            _org = designer;
            _rules = rules;
        }

        /// <summary>
        /// Try to accept the whole list, but return the instances for which a rule matches
        /// </summary>
        /// <param name="controlerOcc"></param>
        /// <param name="occs"></param>
        /// <param name="conflictingOccs"></param>
        /// <returns></returns>
        public bool AcceptList(BaseOccurrence controlerOcc, IEnumerable<BaseOccurrence> occs, out List<BaseOccurrence> conflictingOccs)
        {
            // The relation is looked up controller-to-occurrence first, then the reverse; a pair
            // with no relation either way passes null to the rule set. Each matching relation is
            // mapped back to an occurrence.
            conflictingOccs = occs.Select(o => _org.GetRelation(controlerOcc, o) ?? _org.GetRelation(o, controlerOcc))
                                  .Where(rel => _rules.GetMatchingRules(controlerOcc, rel).Any())
                                  .Select(rel => controlerOcc.ParentOrganizer.GetOccurrenceByRel(rel)).ToList();

            // Gives true only when no occurrence matched; an empty occs also gives true.
            return conflictingOccs.IsEmpty();
        }

        public Dictionary<RelationPrescription, List<BaseOccurrence>> SortNeighbourOccs(BaseOccurrence controlerOcc)
        {
            // ShouldContain and UserDecision lists always exist, even when empty; other effects
            // get keys only when some neighbour needs them.
            Dictionary<RelationPrescription, List<BaseOccurrence>> dict = new Dictionary<RelationPrescription, List<BaseOccurrence>>();
            dict.Add(RelationPrescription.ShouldContain, new List<BaseOccurrence>());
            dict.Add(RelationPrescription.UserDecision, new List<BaseOccurrence>());
            var master = _org.GetMasterRelationsOcc(controlerOcc).ToList();
            var slave = _org.GetSlaveRelationsOcc(controlerOcc).ToList();
            // This is a first selection for the controller alone; SortOccurrences narrows it per
            // relation.
            var rules = _rules.GetMatchingRules(controlerOcc).ToList();

            // Master relations are sorted before slave ones, so master-side neighbours come first
            // in each list. A neighbour related both ways is added twice.
            SortOccurrences(controlerOcc, rules, master, ref dict);
            SortOccurrences(controlerOcc, rules, slave, ref dict);
            return dict;
        }

        private void SortOccurrences(BaseOccurrence controlerOcc, IEnumerable<OccRuleBase> rules, IEnumerable<IRelation> relations, ref Dictionary<RelationPrescription, List<BaseOccurrence>> dict)
        {
            foreach (var rel in relations)
            {
                // Keeps the preselected rules that match this particular relation.
                var rulescount = rules.GetMatchingRules(controlerOcc, rel).ToList();
                RelationPrescription currentRule = SelectEffectiveRule(rulescount);
                var occ = controlerOcc.ParentOrganizer.GetOccurrenceByRel(rel);
                // Only the two pre-created keys exist up front; a rule whose effect is neither
                // ShouldContain nor UserDecision gets its list created here.
                if (!dict.ContainsKey(currentRule))
                {
                    dict.Add(currentRule, new List<BaseOccurrence>());
                }
                dict[currentRule].Add(occ);
            }
        }

        /// <summary>
        /// Picks the rule with the greatest Effect by enum order; the strict &lt; keeps the first
        /// rule on ties. Example: effects with values 1, 3, 3 select the first rule with 3.
        /// </summary>
        private RelationPrescription SelectEffectiveRule(IEnumerable<OccRuleBase> rules)
        {
            OccRuleBase rules1 = null;
            foreach (OccRuleBase rule in rules)
            {
                if (rules1 == null || rules1.Effect < rule.Effect)
                {
                    rules1 = rule;
                }
            }

            // A relation that no rule matches falls under UserDecision.
            return rules1?.Effect ?? RelationPrescription.UserDecision;
        }
    }
}
