/*
 * Extends a control path with bundle length and routing queries. These cover the full length, the
 * orientation at a given control point, routed paths at two scopes, and the real length between
 * two control points identified by their IDs.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore
{
    public interface IOccBundle : IControlPath
    {
        float ComputeFullLength();
        Vector3 GetOrientation(OccControlPoint cp);
        IEnumerable<BaseOccurrence> GetRoutedPaths();
        IEnumerable<BaseOccurrence> GetAllRoutedPaths();

        float GetLengthBetweenControlPointsReal(string cp1ID, string cp2ID);
    }
}
