using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.NailBoard;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.StdProviders;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    /// <summary>
    /// Places one dependant of type TS per connector that a fan point must serve, with fan points
    /// as the controlling occurrences.
    /// </summary>
    internal abstract class StyledConnectorBaseCreator<TS> : StyledItemCreatorBase
    where TS : BaseOccurrence
    {
        /// <summary>
        /// Passed in by derived creators and kept only for their use; this base class never reads
        /// it.
        /// </summary>
        protected readonly IFanPointMissingConnSymbolsTables _missingSymbolsTables;

        protected abstract TS CreateDependantOccurrence(IFanPointBase fanPoint, OccBaseNailWork connector);

        protected abstract bool HasBeenRemovedByUser(IFanPointBase fanPoint, OccBaseNailWork connector);

        protected StyledConnectorBaseCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove, IFanPointMissingConnSymbolsTables missingSymbolsTables)
            : base(nailboard, forceCreate, forceRemove)
        {
            _missingSymbolsTables = missingSymbolsTables;
        }

        protected override IEnumerable<BaseOccurrence> GetControllingOccs(IEnumerable<BaseOccurrence> occs)
        {
            // Every occurrence that implements IFanPointBase controls creation, whatever its
            // concrete type.
            return occs.OfType<IFanPointBase>().OfType<BaseOccurrence>();
        }

        protected override IEnumerable<BaseOccurrence> GetDependantOccurrences(BaseOccurrence controllingOcc)
        {
            // Dependants are the TS occurrences slaved to the fan point, so other slaved types are
            // not counted.
            return _drawing.GetSlavedOccsIs<TS>(controllingOcc);
        }
        /// <summary>
        /// Tests whether all (required) dependents have already been created.
        /// </summary>
        /// <param name="controllingOcc">the occurrence that is controlling the creation of dependents</param>
        /// <param name="depOcc">the dependent occurrences created so far</param>
        /// <returns><value>true</value> if all dependents are created.</returns>
        protected override bool AreAllDependantsCreated(BaseOccurrence controllingOcc, List<BaseOccurrence> depOcc)
        {
            // A controlling occurrence that is not a fan point gives null here; the calls that
            // follow do not guard against it.
            var fanPoint = controllingOcc as IFanPointBase;
            // Done once no connector remains to serve, which also covers a fan point with no
            // preferred connectors.
            return GetConnectorsToServe(fanPoint, depOcc).IsEmpty();
        }

        /// <summary>
        /// Creates the and returns the graphical dependent occurrences.
        /// </summary>
        /// <param name="controllingOcc">The controlling occurrence.</param>
        /// <returns>
        /// list with created dependents.
        /// </returns>
        protected override IEnumerable<BaseOccurrence> CreateDependantOccurrences(BaseOccurrence controllingOcc)
        {
            IFanPointBase fanPoint = controllingOcc as IFanPointBase;
            // Materialised once so the list of connectors to serve is worked out against a fixed
            // set of present dependants.
            var presentDependants = GetDependantOccurrences(controllingOcc).ToList();
            // Fetched once, outside the loop, and reused for every associative relation added
            // below.
            var connRelActs = _drawing.GetRelActs(RelationType.eOneToOneAssociative);
            // The connector set is complete before the loop starts, so dependants created here do
            // not change it while iterating.
            foreach (var connector in GetConnectorsToServe(fanPoint, presentDependants))
            {
                var dependant = CreateDependantOccurrence(fanPoint, connector);
                // A null dependant is skipped with no relation added, so that connector stays
                // unserved and is tried again on a later run.
                if (dependant == null)
                {
                    continue;
                }
                // the slave connects to the connector using a special relation
                _drawing.AddOccOccRelation(connector, dependant, Core.RelationType.eOneToOnePerfect, 0, new List<RelationAction>(), true);
                // The connector is the master of its slave through the perfect relation; the fan
                // point links to it associatively, which is how GetDependantOccurrences finds it
                // again.
                _drawing.AddOccOccRelation(controllingOcc, dependant, RelationType.eOneToOneAssociative, 0, connRelActs, false);
                yield return dependant;
            }
        }

        /// <summary>
        /// Left empty on purpose, because both relations are already added while dependants are
        /// created.
        /// </summary>
        protected override void CreateRelations(BaseOccurrence controllingOcc, BaseOccurrence dependant)
        {
            //nothing relations created in CreateDependantOccurrence
        }

        /// <summary>
        /// Returns all essentially required connectors from a given fanpoint
        /// </summary>
        /// <param name="fanPoint">The fan point.</param>
        /// <returns></returns>
        private IEnumerable<OccBaseNailWork> GetPreferredConnectableObjects(IFanPointBase fanPoint)
        {
            // return all disconnected connectors that are essentially required
            return fanPoint.FanSupport.GetPreferredConnectableObjects(_drawing as FlexNailboard);
        }
        /// <summary>
        /// Returns the connectors to serve.
        /// </summary>
        /// <param name="fanpoint">The fanpoint.</param>
        /// <param name="presentDependants">The present dependants.</param>
        /// <returns></returns>
        private IEnumerable<OccBaseNailWork> GetConnectorsToServe(IFanPointBase fanpoint, IEnumerable<BaseOccurrence> presentDependants)
        {
            // figure out already present connectors
            var presentConnectorsA = new HashSet<OccNConnector>(
                presentDependants
                .SelectMany(dep => _drawing.GetMasterOccsIs<OccNConnector>(dep)).OfType<OccNConnector>()
                .Distinct(), new OccurrenceIDComparer());
            // figure out already present assemblies
            var presentConnectorsB = new HashSet<OccNAssembly>(
                presentDependants
                .SelectMany(dep => _drawing.GetMasterOccsIs<OccNAssembly>(dep)).OfType<OccNAssembly>()
                .Distinct(), new OccurrenceIDComparer());
            // figure out connectors to serve
            var connectors = new HashSet<OccBaseNailWork>(FilterForForkedCable(fanpoint, GetPreferredConnectableObjects(fanpoint)), new OccurrenceIDComparer());
            // Connectors that already have a dependant are dropped, so a second run adds no
            // duplicate symbols. Matching is by occurrence ID.
            connectors.ExceptWith(presentConnectorsA);
            // Assemblies are removed the same way, since a dependant may hang off an assembly
            // instead of a connector.
            connectors.ExceptWith(presentConnectorsB);
            // remove connectors whose symbols were removed by the user
            // so that the user can delete symbols
            connectors.RemoveWhere(conn => HasBeenRemovedByUser(fanpoint, conn));
            // return disconnected ones that are essentially required
            return connectors;
        }

        /// <summary>
        /// Filters for cable fork connectors.
        /// </summary>
        /// <param name="fanpoint">the fan point</param>
        /// <param name="allConns">all connections (compatible connectors) at the given fanpoint</param>
        /// <returns>connectors that are compatible with the fanpoint, which are also in the cable fork have the best fans</returns>
        private IEnumerable<OccBaseNailWork> FilterForForkedCable(IFanPointBase fanpoint, IEnumerable<OccBaseNailWork> allConns)
        {
            // Only the first fork element that masters this fan point is looked at.
            var forkElement = _drawing.GetMasterOccsIs<OccNCableForkElement>(fanpoint as BaseOccurrence).FirstOrDefault();
            if(forkElement == null)
            {
                // Without a fork there is no competing fan point, so every preferred connector is
                // kept.
                return allConns;
            }

            // The top fork is used so that fan points across all layers of the fork are compared.
            var fork = forkElement.GetTopCableFork();
            if(fork == null)
            {
                return allConns;
            }
            // Gathers the fan control points of every fork element slaved to the top fork, each
            // listed once.
            var fanPoints = _drawing.GetSlavedOccsIs<OccNCableForkElement>(fork)
                 .SelectMany(layer => _drawing.GetSlavedOccsIs<OccNFanControlPoint>(layer))
                .Distinct().OfType<OccNFanControlPoint>()
                .ToArray();
            // all conns with fps
            var connFanDict = fanPoints.SelectMany(fan => fan.FanSupport.GetPreferredConnectableObjects(_drawing as FlexNailboard)
            .Select(cn => new Pair<OccBaseNailWork, OccNFanControlPoint>(cn, fan)))
            .GroupBy(p => p.First).ToDictionary(g => g.Key, g => g.Select(p => p.Second).ToList());

            // A connector is kept only when some fan point of the fork offers it and this fan
            // point ties for the best score for it. A connector offered by no fan point of the
            // fork is dropped.
            return allConns.Where(cn => connFanDict.ContainsKey(cn) && HasBestFanForConn(connFanDict[cn], fanpoint));
        }

        /// <summary>
        /// True when fanPoint is among the highest scorers. The score is wires minus fork elements
        /// mastering the point. For example, scores 3, 5 and 5 give two winners, and each of them
        /// serves the connector.
        /// </summary>
        private bool HasBestFanForConn(IEnumerable<OccNFanControlPoint> fanPoints, IFanPointBase fanPoint)
        {
            //decide which one has the most cables available
            var fanPointCableCounts = fanPoints.Select(fp => new Tuple<OccNFanControlPoint, float>(fp, _drawing.GetMasterOccsIs<OccNWireBase>(fp).Count() - _drawing.GetMasterOccsIs<OccNCableForkElement>(fp).Count()))
                .ToList();
            // An empty list yields 0 here, and then nothing can match.
            var max = fanPointCableCounts.OrderByDescending(p => p.Item2).Select(p => p.Item2).FirstOrDefault();
            // Ties all count as best, so several fan points in one fork can each create a symbol
            // for the same connector.
            return fanPointCableCounts.Where(p => p.Item2 == max).Select(item => item.Item1).Contains(fanPoint);
        }
    }
}
