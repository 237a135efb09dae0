/*
 * Contract with two checks that report, for a connector at a fan point, whether its table or its
 * symbol is missing. Both checks take the same fan point, connector and matching properties.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.Tools.NailBoard
{
    public interface IFanPointMissingConnSymbolsTables
    {
        bool IsConnectorTableMissing(IFanPointBase fanPoint, OccBaseNailWork connector, MatchingProperties connectorMatchingProperties);
        /// <summary>
        /// Takes the same arguments as the table check.
        /// </summary>
        bool IsConnectorSymbolMissing(IFanPointBase fanPoint, OccBaseNailWork connector, MatchingProperties connectorMatchingProperties);
    }
}
