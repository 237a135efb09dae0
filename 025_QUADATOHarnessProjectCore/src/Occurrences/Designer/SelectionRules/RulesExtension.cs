/*
 * Filters rules down to those whose Match accepts the given controller and relation. Where is
 * lazy, so Match runs again each time the result is enumerated; callers needing a stable list call
 * ToList.
 */
using System.Linq;
using System.Collections.Generic;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Reflection;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Relations;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules
{
    public static class RulesExtension
    {
        public static IEnumerable<OccRuleBase> GetMatchingRules(this IEnumerable<OccRuleBase> rules, BaseOccurrence controlerOcc, IRelation relation)
        {
            return rules.Where(r => r.Match(controlerOcc, relation));
        }
    }
}
