/*
 * Implements the fan-point missing-connector lookup so that nothing is ever reported missing: both
 * checks ignore all their arguments and return false.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.Tools.NailBoard
{
    public class EmptyFanPointMissingConnSymbolsTable : Singleton<EmptyFanPointMissingConnSymbolsTable>, IFanPointMissingConnSymbolsTables
    {
        public bool IsConnectorTableMissing(IFanPointBase fanPoint, OccBaseNailWork connector, MatchingProperties connectorMatchingProperties)
        {
            return false;
        }

        public bool IsConnectorSymbolMissing(IFanPointBase fanPoint, OccBaseNailWork connector, MatchingProperties connectorMatchingProperties)
        {
            return false;
        }
    }
}
