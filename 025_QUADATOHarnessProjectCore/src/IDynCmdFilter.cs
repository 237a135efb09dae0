/*
 * Filters a list of dynamic command items, given a list of strings naming occurrences to remove,
 * and returns the resulting list.
 */
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore
{
    public interface IDynCmdFilter
    {
        List<DynamicCommandItem> Filter(List<DynamicCommandItem> cmdList, List<string> occsToRemove);
    }
}
