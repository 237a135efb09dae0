/*
 * Records, for each fan point, which connectors lack a table and which lack a symbol, and answers
 * queries about them. AddMissingTable and AddMissingSymbol feed two separate dictionaries keyed by
 * the fan point's IDW. Each entry holds the IDWs and names of the connectors added for that fan
 * point. IsConnectorTableMissing and IsConnectorSymbolMissing look a connector up in the matching
 * dictionary, comparing by IDW, by name or both, as the MatchingProperties flags select. A query
 * only sees connectors added before it, and nothing is ever removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore.Tools.NailBoard
{
    public class FanPointsMissingConnSymbolsTables : IFanPointMissingConnSymbolsTables
    {
        /// <summary>
        /// Keeps connector IDWs and names in separate sets so a lookup can match on either key on
        /// its own; repeated values are stored once.
        /// </summary>
        private class MissingIDWsAndNames
        {
            public HashSet<string/*IDW*/> IDWs;
            public HashSet<string/*Name*/> Names;

            public MissingIDWsAndNames()
            {
                IDWs = new HashSet<string>();
                Names = new HashSet<string>();
            }
        }

        /// <summary>
        /// Connectors whose symbol is missing, grouped by fan point IDW.
        /// </summary>
        private Dictionary<string/*fanPoint.IDW*/, MissingIDWsAndNames> _missingConnSymbolsAtFanPoints;
        /// <summary>
        /// Connectors whose table is missing, grouped by fan point IDW.
        /// </summary>
        private Dictionary<string/*fanPoint.IDW*/, MissingIDWsAndNames> _missingConnTablesAtFanPoints;

        public FanPointsMissingConnSymbolsTables()
        {
            _missingConnSymbolsAtFanPoints = new Dictionary<string, MissingIDWsAndNames>();
            _missingConnTablesAtFanPoints = new Dictionary<string, MissingIDWsAndNames>();
        }

        public bool IsConnectorTableMissing(IFanPointBase fanPoint, OccBaseNailWork connector, MatchingProperties connectorMatchingProperties)
        {
            return IsConnectorMissing(_missingConnTablesAtFanPoints, fanPoint, connector, connectorMatchingProperties);
        }

        public bool IsConnectorSymbolMissing(IFanPointBase fanPoint, OccBaseNailWork connector, MatchingProperties connectorMatchingProperties)
        {
            return IsConnectorMissing(_missingConnSymbolsAtFanPoints, fanPoint, connector, connectorMatchingProperties);
        }

        /// <summary>
        /// Adds a new missing fanpoint connector table
        /// </summary>
        public void AddMissingTable(IFanPoint fanPoint, OccBaseNailWork connector)
        {
            AddConnector(_missingConnTablesAtFanPoints, fanPoint, connector);
        }

        /// <summary>
        /// Adds a new missing fanpoint connector symbol
        /// </summary>
        public void AddMissingSymbol(IFanPoint fanPoint, OccBaseNailWork connector)
        {
            AddConnector(_missingConnSymbolsAtFanPoints, fanPoint, connector);
        }

        /// <summary>
        /// Creates the fan point's entry on first use, then records the connector under both its
        /// IDW and its name; adding the same connector again leaves both sets unchanged.
        /// </summary>
        private void AddConnector(Dictionary<string/*fanPoint.IDW*/, MissingIDWsAndNames> listOfConnectors, IFanPoint fanPoint, OccBaseNailWork connector)
        {
            if (!listOfConnectors.ContainsKey(fanPoint.IDW))
            {
                listOfConnectors[fanPoint.IDW] = new MissingIDWsAndNames();
            }

            listOfConnectors[fanPoint.IDW].IDWs.Add(connector.IDW);
            listOfConnectors[fanPoint.IDW].Names.Add(connector.Name);
        }

        /// <summary>
        /// Returns true when the connector matches on any enabled key, so with both IDW and Name
        /// set a match on either is enough. A fan point with no entry, or flags with neither bit
        /// set, gives false. For example, with only Name set, a connector whose IDW was recorded
        /// but whose name differs is not missing.
        /// </summary>
        private bool IsConnectorMissing(Dictionary<string/*fanPoint.IDW*/, MissingIDWsAndNames> listOfConnectors, IFanPointBase fanPoint, OccBaseNailWork connector, MatchingProperties connectorMatchingProperties)
        {
            MissingIDWsAndNames missingItemsAtFanPoint;
            if (listOfConnectors.TryGetValue(fanPoint.IDW, out missingItemsAtFanPoint))
            {
                if (connectorMatchingProperties.HasFlag(MatchingProperties.IDW))
                {
                    if (missingItemsAtFanPoint.IDWs.Contains(connector.IDW))
                    {
                        return true;
                    }
                }

                if (connectorMatchingProperties.HasFlag(MatchingProperties.Name))
                {
                    if (missingItemsAtFanPoint.Names.Contains(connector.Name))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
