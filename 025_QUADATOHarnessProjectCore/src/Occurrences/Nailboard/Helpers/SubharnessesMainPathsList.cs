/*
 * A plain list of subharness main paths, persisted as one serialized class under its own key and
 * adding no members.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers
{
    [SerializedClass("HrnsMPathList")]
    public class SubharnessesMainPathsList : List<SubharnessMainPath>
    {
    }
}
