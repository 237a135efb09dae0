/*
 * Lets an occurrence report connecting-point information for one of its 2D library views. The view
 * is selected by its ID string, and the result is a ConnectingPointInfo object.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.ProjectCore
{
    public interface ILib2DViewOccurrence : IOccurrence
    {
        ConnectingPointInfo GetConnectingPointInfo(string viewID);
    }
}
