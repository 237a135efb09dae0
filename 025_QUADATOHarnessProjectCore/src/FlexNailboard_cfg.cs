/*
 * Helpers on the nailboard drawing that carry state from an old set of occurrences to a rebuilt
 * one, and keep fan point decorations consistent. Old and new occurrences are matched by their IDW
 * value, not by their ID. That matching is used to find new or retyped work objects, to recreate
 * custom points on channels, and to re-apply shrink segments. Other helpers remove or report
 * connector symbols and tables on fan points, save and restore harness centers, and build drawing
 * inputs from the project's variant.
 */
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Utils;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Exceptions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers;
using QUADATO.Harness.ProjectCore.Properties;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.NailBoard;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore
{
    public partial class FlexNailboard : Flex2DDrawing
    {
        /// <summary>
        /// Collects every connector symbol or table that no longer fits its fan point, together
        /// with its decoration occurrence, and disposes them all at the end. Disposal waits until
        /// all lookups are done, so the fan point and organizer queries see an unchanged set.
        /// </summary>
        private void DeleteOccsRelatedToFanPoints()
        {
            List<BaseOccurrence> occsToRemove = new List<BaseOccurrence>();
            // Queues each occurrence's decoration occurrence before the occurrence itself, so a
            // decoration is disposed ahead of the object it decorates.
            void AddOccsToRemove(IEnumerable<BaseOccurrence> occs)
            {
                foreach (BaseOccurrence occ in occs)
                {
                    if (occ is IDecorableOccurrence decorable && decorable.DecorationOccurrence is { } decoOcc)
                    {
                        occsToRemove.Add(decoOcc);
                    }
                    occsToRemove.Add(occ);
                }
            }

            // For a plain control point, every slaved connector symbol and connector table is
            // queued with no further test.
            foreach (OccNControlPoint cp in GetOrganizerOccurrencesIs<OccNControlPoint, OccNControlPoint>())
            {
                if (cp.GetType() != typeof(OccNControlPoint)) // we don't have subclasses of OccNControlPoint which are no 
                    continue;                                 // fanpoints
                AddOccsToRemove(GetSlavedOccsIs<OccNConnectorSymbol>(cp));
                AddOccsToRemove(GetSlavedOccsIs<OccNConnectorTable>(cp));
            }

            // The preferred set is built with the ID comparer, so the Contains checks below match
            // occurrences by that comparer and not by reference.
            OccurrenceIDComparer comparer = new OccurrenceIDComparer();
            foreach (IFanPointBase fanPoint in GetOrganizerOccurrencesIs<IFanPointBase, IFanPointBase>())
            {
                // With no fan support there are no tables or symbols to look up. With no preferred
                // objects the set is empty, so every table and symbol on this fan point is collected
                // for removal.
                if (fanPoint.FanSupport == null)
                    continue;
                // A null result from GetPreferredConnectableObjects becomes an empty set.
                HashSet<OccBaseNailWork> possibleConnectors = fanPoint.FanSupport.GetPreferredConnectableObjects(this)
                                                              ?.ToHashSet(comparer) 
                                                              ?? new HashSet<OccBaseNailWork>(comparer);
                foreach (var connTable in fanPoint.FanSupport.GetConnectorTables(this))
                {
                    // A table is kept only if its connector is an OccNConnector or OccNAssembly
                    // and is also in the preferred set. Failing either test queues it for removal.
                    if (!(connTable.Connector is OccNConnector || connTable.Connector is OccNAssembly) || !possibleConnectors.Contains(connTable.Connector as BaseOccurrence))
                        AddOccsToRemove(Enumerable.Repeat(connTable, 1));
                }

                foreach (var partAccessoryTable in fanPoint.FanSupport.GetPartAccessoryTables(this))
                {
                    // Part accessory tables are tested on their linked master instead of a
                    // Connector property, with the same two conditions as connector tables.
                    if (!(partAccessoryTable.GetLinkedMaster() is OccNConnector || partAccessoryTable.GetLinkedMaster() is OccNAssembly) || !possibleConnectors.Contains(partAccessoryTable.GetLinkedMaster()))
                        AddOccsToRemove(Enumerable.Repeat(partAccessoryTable, 1));
                }

                foreach (var connSymbol in fanPoint.FanSupport.GetConnectorSymbols(this))
                {
                    if (!(connSymbol.Connector is OccNConnector || connSymbol.Connector is OccNAssembly) || !possibleConnectors.Contains(connSymbol.Connector as BaseOccurrence))
                        AddOccsToRemove(Enumerable.Repeat(connSymbol, 1));
                }
            }

            foreach (var occ in occsToRemove)
            {
                occ.Dispose();
            }
        }

        /// <summary>
        /// For each fan point, lists the preferred connectable objects that have no connector
        /// symbol, no connector table, or neither. One connector can be recorded as missing both.
        /// These sets use default equality rather than the ID comparer used when deleting.
        /// </summary>
        private IFanPointMissingConnSymbolsTables GetUserDeletedConnSymbolsTables()
        {
            FanPointsMissingConnSymbolsTables result = new FanPointsMissingConnSymbolsTables();
            foreach (var fanPoint in GetOrganizerOccurrences().OfType<IFanPoint>())
            {
                // Holds the connectors that already have a table on this fan point. Connectors
                // that are not OccBaseNailWork are dropped by OfType.
                var connTableAscs = fanPoint.FanSupp.GetConnectorTables(this).Select(connTable => connTable.Connector).OfType<OccBaseNailWork>().ToHashSet();
                var connSymbsAscs = fanPoint.FanSupp.GetConnectorSymbols(this).Select(connSymbol => connSymbol.Connector).OfType<OccBaseNailWork>().ToHashSet();
                foreach (var connAsc in fanPoint.FanSupp.GetPreferredConnectableObjects(this))
                {
                    if (!connSymbsAscs.Contains(connAsc))
                    {
                        result.AddMissingSymbol(fanPoint, connAsc);
                    }

                    if (!connTableAscs.Contains(connAsc))
                    {
                        result.AddMissingTable(fanPoint, connAsc);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the new work occurrences that are new or changed compared with the old ones,
        /// keyed by IDW. An occurrence counts if its IDW is absent from the old map or its runtime
        /// type differs from the old one. For example, old {A: connector} and new {A: channel, B:
        /// connector} yield A and B.
        /// </summary>
        private static List<OccBaseNailWork> ExtractDependantObjectSources(Dictionary<string, OccBaseNailWorkBunch> oldOccsW, List<OccBaseNailboard> newOccs)
        {
            var dependantSources = new List<OccBaseNailWork>();
            foreach (OccBaseNailWork occnw in newOccs.OfType<OccBaseNailWork>())
            {
                if (!oldOccsW.ContainsKey(occnw.IDW))
                {
                    // A new special component is not treated as new when some old occurrence has
                    // the same Name, even though its IDW is unknown.
                    if (occnw is OccNSpecialComponentBase && oldOccsW.Values.Any(repOcc => repOcc.Name == occnw.Name))
                    {
                        continue;
                    }

                    dependantSources.Add(occnw);
                }
                else if (occnw.GetType() != oldOccsW[occnw.IDW].GetType())
                {
                    dependantSources.Add(occnw);
                }

                // A connector's fan control points are added whether or not the connector itself
                // was new or retyped. The Contains check keeps each control point once.
                if (occnw is OccNConnector conn)
                {
                    foreach (OccBaseNailWork fanControlPoint in conn.FanControlPoints.OfType<OccBaseNailWork>())
                    {
                        if (!dependantSources.Contains(fanControlPoint))
                        {
                            dependantSources.Add(fanControlPoint);
                        }
                    }
                }
            }

            return dependantSources;
        }

        /// <summary>
        /// Turns each harness's OldMainPathIDs, which are occurrence IDs, into IDW values. IDs that
        /// no longer resolve to an OccBaseNailWork are skipped, and the set removes duplicates
        /// across harnesses.
        /// </summary>
        private HashSet<string> ObtainOldMainPathsIDWs()
        {
            HashSet<string> oldMainPathIDWs = new HashSet<string>();
            foreach (OccNHarness hrns in GetOrganizerOccurrences().OfType<OccNHarness>())
            {
                if (hrns.OldMainPathIDs.Any())
                {
                    foreach (string mainPathID in hrns.OldMainPathIDs)
                    {
                        if (GetOccurrenceByID(mainPathID) is OccBaseNailWork mainPath)
                        {
                            oldMainPathIDWs.Add(mainPath.IDW);
                        }
                    }
                }
            }

            return oldMainPathIDWs;
        }

        /// <summary>
        /// Returns the new work occurrences that have no old work occurrence with both the same IDW
        /// and the same Type, keyed by ID. Non-work occurrences are never included, and for a
        /// repeated ID the first one wins. Each new occurrence scans the whole old list.
        /// </summary>
        private Dictionary<string, OccBaseNailboard> GetDiffWorkOccs(List<OccBaseNailboard> newOccs,
                                                                            List<OccBaseNailboard> oldOccs)
        {
            Dictionary<string, OccBaseNailboard> result = new Dictionary<string, OccBaseNailboard>();
            foreach (OccBaseNailboard occ in newOccs)
            {
                if (occ is OccBaseNailWork occW && !(oldOccs.OfType<OccBaseNailWork>()).Any(s => s.IDW == occW.IDW && s.Type == occ.Type) && !result.ContainsKey(occ.ID))
                {
                    result.Add(occ.ID, occ);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets dictionary where KeyValuePair Key is harness ID and Value of KeyValuePair
        /// is the center of the harness
        /// </summary>
        public Dictionary<string, Point3> GetHarnessPositions()
        {
            Dictionary<string, Point3> result =
                new Dictionary<string, Point3>();
            // Keys the result by IDW. IDW values must be unique among harnesses, because
            // Dictionary.Add throws on a repeated key.
            GetOrganizerOccurrences<OccNHarness, OccNHarness>().ForEach(hrns => result.Add(hrns.IDW, hrns.GetHarnessCenter()));
            return result;
        }

        /// <summary>
        /// Restores harnesses in nailboard
        /// </summary>
        /// <param name="hrnsPosDic">Dictionary where KeyValuePair Key is harness ID and Value of KeyValuePair
        /// is the new center of the harness</param>
        public void RestoreHarnessPositions(Dictionary<string, Point3> hrnsPosDic)
        {
            // One arranger, built from inputs taken from the data sources, is reused for every
            // harness move.
            var harnessArranger = new HarnessArranger(this, GenerateNailboardInputsFromDataSources());
            foreach (KeyValuePair<string, Point3> hrnsPos in hrnsPosDic)
            {
                // SingleOrDefault throws if two harnesses share the IDW. IDs with no matching
                // harness are skipped.
                OccNHarness hrns = GetOrganizerOccurrences<OccNHarness, OccNHarness>().SingleOrDefault(h => h.IDW == hrnsPos.Key);
                if (hrns == null)
                    continue;

                Point3 currentCenter = hrns.GetHarnessCenter();

                float distance = Math3D.Distance(hrnsPos.Value, currentCenter);
                // Moves shorter than 1e-05 are ignored, so a harness already at its saved center
                // is not moved.
                if (distance > 1e-05f)
                {
                    // Builds the displacement from the current center toward the saved center,
                    // sized to their distance. For example, (0,0) to (3,4) gives distance 5 and a
                    // move of that length toward (3,4).
                    Vector3 trans = Math2D.GetVectorFromTwoPointsAndSize(currentCenter, hrnsPos.Value, distance);
                    harnessArranger.MoveHarness(this, hrns, trans);
                }
            }
        }

        /// <summary>
        /// Generates Nailboard Inputs from Datasources in FlexProject
        /// </summary>
        public Flex2DDrawingInputs GenerateNailboardInputsFromDataSources()
        {
            // Unlike GetNailboardInputsForUpdate, these inputs always get the project location and
            // the full list of electric configurations of this drawing's variant.
            Flex2DDrawingInputs inputs = new Flex2DDrawingInputs(this)
            {
                ProjectLocation = Project.Location,
                ElConfigs = Project.GetVariant(this).ElConfigurations
            };

            return inputs;
        }

        /// <summary>
        /// Builds inputs from the drawing and clears SelectedElConfig if it names no configuration
        /// in the current project's variant for this drawing. A null variant also clears it.
        /// </summary>
        private Flex2DDrawingInputs GetNailboardInputsForUpdate()
        {
            Flex2DDrawingInputs inputs = new Flex2DDrawingInputs(this);
            if (inputs.SelectedElConfig != null)
            {
                bool exists = false;
                FlexVariant currentVariant = FlexProject.CurrentProject.GetVariant(this);
                if (currentVariant != null)
                {
                    foreach (ElectricConfiguration elConfig in currentVariant.ElConfigurations)
                    {
                        if (elConfig.Id == inputs.SelectedElConfig)
                        {
                            exists = true;
                            break;
                        }
                    }
                }

                if (!exists)
                {
                    inputs.SelectedElConfig = null;
                }
            }

            return inputs;
        }

        /// <summary>
        /// Recreates the old channel's custom points on each new channel that has an old
        /// counterpart with the same IDW and a harness. It does this segment by segment, where both
        /// segment end points also exist in the old map.
        /// </summary>
        private void TranferCustomPoints(List<OccBaseNailboard> newOccs, Dictionary<string, OccBaseNailWorkBunch> oldOccsW)
        {
            // Iterates a copy because newly created custom points are appended to newOccs inside
            // the loop.
            foreach (OccBaseNailboard occ in new List<OccBaseNailboard>(newOccs))
            {
                if (occ is OccNChannel newOccNChannel && oldOccsW.ContainsKey(((OccNChannel)occ).IDW))
                {
                    OccNChannel oldOccNChannel = oldOccsW[((OccNChannel)occ).IDW] as OccNChannel;
                    OccNHarness hrns = newOccNChannel.GetHarness();
                    if (oldOccNChannel != null && hrns != null)
                    {
                        // Segments are walked from last to first. Points inserted at index i only
                        // shift entries after i, so the lower segment indices still to be visited
                        // stay valid.
                        for (int i = newOccNChannel.MySegments.Count - 1; i >= 0; i--)
                        {
                            // Only segments flagged true in MySegments are processed. Segment i
                            // runs from MyPoints[i] to MyPoints[i + 1].
                            if (newOccNChannel.MySegments[i])
                            {
                                OccNControlPoint segmentMasterPoint = SelfControler<BaseOccurrence>.FindInstance(newOccNChannel.MyPoints[i]) as OccNControlPoint;
                                OccNControlPoint segmentSlavePoint = SelfControler<BaseOccurrence>.FindInstance(newOccNChannel.MyPoints[i + 1]) as OccNControlPoint;
                                // The old channel must report a single segment between the old
                                // counterparts of both end points. That call supplies the old
                                // point list, the ratios between consecutive points, and the old
                                // scale.
                                if (segmentMasterPoint != null
                                    && segmentSlavePoint != null
                                    && oldOccsW.ContainsKey(segmentMasterPoint.IDW)
                                    && oldOccsW.ContainsKey(segmentSlavePoint.IDW)
                                    && oldOccNChannel.HasOneSegmentPoints(oldOccsW[segmentMasterPoint.IDW].ID,
                                        oldOccsW[segmentSlavePoint.IDW].ID, out List<OccNControlPoint> segmentSetOfPoints, out List<float> listOfRatios, out float scale))
                                {
                                    // With only two points the old segment had no intermediate
                                    // custom points, so there is nothing to copy.
                                    if (segmentSetOfPoints.Count > 2)
                                    {
                                        int idx = i;
                                        float ratioSum = 0;
                                        // The new segment length divided by the old scale. Each
                                        // ratio is multiplied by this to place a point along the
                                        // new segment.
                                        float invertScaleUnitLength = (segmentSlavePoint.Center - segmentMasterPoint.Center).ToVector3().Length / scale;
                                        float angle = Math2D.GetAngleFromXAxis(segmentMasterPoint.Center, segmentSlavePoint.Center);
                                        //first and last point are known, don't copy them
                                        for (int j = 1; j < segmentSetOfPoints.Count - 1; j++)
                                        {
                                            // Ratios accumulate, so each point is placed at its
                                            // total offset from the master point. For example, a
                                            // length factor of 50 with ratios 0.4 and 0.3 places
                                            // points at 20 and 35 along the angle of the segment.
                                            ratioSum += listOfRatios[j - 1];
                                            var rend = new R2DCustomPoint(Math2D.GetRelativePoint(segmentMasterPoint.Center, ratioSum * invertScaleUnitLength, angle), (float)Settings.CustomPointSize.NumVal, true, true);
                                            // The occurrence is created only when the scene
                                            // accepts the renderable. A rejected renderable leaves
                                            // that custom point out.
                                            if (CurrentView.Scene.Add(rend))
                                            {
                                                // The new custom point is built from the matching
                                                // old custom point.
                                                OccNCustomPoint newPoint = new OccNCustomPoint(this, segmentSetOfPoints[j] as OccNCustomPoint);
                                                AddOccurrence(newPoint);
                                                newPoint.AddRenderable(rend, CurrentView.Scene);
                                                // Links the point to the harness and channel so it
                                                // belongs to the rebuilt channel, as other channel
                                                // points do.
                                                AddDrawingDerivationRootRelation(hrns, newPoint, newOccNChannel);
                                                AddOccOccRelation(newOccNChannel, newPoint, RelationType.HarnessContains, 0, GetRelActs(RelationType.HarnessContains));
                                                // idx starts at the segment index and increases, so
                                                // the inserted points keep the old order between the
                                                // two end points.
                                                newOccNChannel.InsertCustomPoint(idx++, newPoint);
                                                newOccs.Add(newPoint);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-applies each old shrink channel to the rebuilt channel. It reads the old segment end
        /// points and channel from the shrink channel's master relations, finds their new
        /// counterparts by IDW, and shrinks the new segment. Points between the end points are
        /// disabled.
        /// </summary>
        private void ShrinkChannels(List<OccBaseNailboard> newOccs, Dictionary<string, OccBaseNailboard> oldOccs,
                                            Dictionary<string, OccBaseNailWorkBunch> oldOccsW)
        {
            foreach (OccBaseNailboard occ in oldOccs.Values)
            {
                if (occ is OccNShrinkChannel)
                {
                    OccNChannel oldOccNChannel = null;
                    OccNChannel shrinkOcc = null;
                    OccNControlPoint oldSegmentMasterPoint = null;
                    OccNControlPoint oldSegmentSlavePoint = null;
                    OccNControlPoint segmentMasterPoint = null;
                    OccNControlPoint segmentSlavePoint = null;
                    OccNShrinkChannel channelOcc = (OccNShrinkChannel)occ;

                    // ShrinkSegment relations with Order 0 and 1 give the master and slave points.
                    // If several relations share an order, the last one read wins.
                    foreach (var relation in GetMasterRelationsOcc(channelOcc))
                    {
                        if (relation.Type == RelationType.ShrinkSegment && relation.GetObject() is OccNControlPoint)
                        {
                            if (relation.Order == 0)
                            {
                                oldSegmentMasterPoint = (OccNControlPoint)relation.GetObject();
                            }
                            if (relation.Order == 1)
                            {
                                oldSegmentSlavePoint = (OccNControlPoint)relation.GetObject();
                            }
                        }

                        if (relation.Type == RelationType.ContribShortenChannel && relation.GetObject() is OccNChannel)
                        {
                            oldOccNChannel = (OccNChannel)relation.GetObject();
                        }
                    }

                    if (oldOccNChannel != null && oldSegmentMasterPoint != null && oldSegmentSlavePoint != null)
                    {
                        // Counterparts are matched by IDW together with the expected type. If
                        // several new occurrences match, the last one in newOccs is used.
                        foreach (OccBaseNailboard owWorkOcc in newOccs)
                        {
                            if (owWorkOcc is OccBaseNailWorkBunch occW)
                            {
                                var workID = occW.IDW;
                                if (workID == oldSegmentMasterPoint.IDW && owWorkOcc is OccNControlPoint point)
                                {
                                    segmentMasterPoint = point;
                                }
                                if (workID == oldSegmentSlavePoint.IDW && owWorkOcc is OccNControlPoint controlPoint)
                                {
                                    segmentSlavePoint = controlPoint;
                                }
                                if (workID == oldOccNChannel.IDW && owWorkOcc is OccNChannel channel)
                                {
                                    shrinkOcc = channel;
                                }
                            }
                        }
                    }

                    if (shrinkOcc != null && segmentMasterPoint != null && segmentSlavePoint != null)
                    {
                        List<OccNControlPoint> segmentPoints = new List<OccNControlPoint>();
                        bool inRange = false;
                        bool segmentMasterPointEncountered = false;
                        bool segmentSlavePointEncountered = false;
                        bool noUnknownSegmets = true;
                        // inRange flips at each end point, so the points strictly between them are
                        // collected whichever end point comes first in MyPoints. End points
                        // themselves are marked controled and not collected.
                        for (int i = 0; i < shrinkOcc.MyPoints.Count; i++)
                        {
                            bool controled = false;
                            if(shrinkOcc.MyPoints[i] == segmentMasterPoint.ID)
                            {
                                inRange = !inRange;
                                segmentMasterPointEncountered = controled = true;

                            }
                            if (shrinkOcc.MyPoints[i] == segmentSlavePoint.ID)
                            {
                                inRange = !inRange;
                                segmentSlavePointEncountered = controled = true;
                            }
                            // If any segment starting inside the range is not flagged in
                            // MySegments, the walk stops and no shrink is applied.
                            if(i != shrinkOcc.MyPoints.Count - 1 && inRange && !shrinkOcc.MySegments[i])
                            {
                                noUnknownSegmets = false;
                                break;
                            }
                            if (inRange && !controled)
                            {
                                OccNControlPoint ctrlPoint = SelfControler<BaseOccurrence>.FindInstance(shrinkOcc.MyPoints[i]) as OccNControlPoint;
                                if (ctrlPoint != null)
                                {
                                    segmentPoints.Add(ctrlPoint);
                                } 
                            }
                        }

                        // Both end points must lie on the new channel and every segment between
                        // them must be flagged. Adjacent end points leave segmentPoints empty.
                        if (segmentMasterPointEncountered && segmentSlavePointEncountered && noUnknownSegmets)
                        {
                            shrinkOcc.InsertShrinkSegment(segmentMasterPoint.ID, segmentSlavePoint.ID);
                            float scale = (float)shrinkOcc.Scale_VH.NumVal;
                            // The shrink point lies ShrinkLength times the channel scale from the
                            // master point, toward the slave point.
                            Point3 shrinkPoint = Math2D.GetRelativePoint(segmentMasterPoint.Center, segmentSlavePoint.Center, channelOcc.ShrinkLength * scale);
                            // The shrink length divided by the distance between the end points.
                            // For example, a length of 10 over a distance of 40 gives 0.25.
                            var ratio = channelOcc.ShrinkLength / Math2D.GetPointPointDistance(segmentMasterPoint.Center,segmentSlavePoint.Center);
                            channelOcc.Shrink(shrinkPoint, segmentMasterPoint, segmentSlavePoint, shrinkOcc, ratio);
                            // Points inside the shrunk segment are disabled, and the disable
                            // action is passed on to their related objects.
                            foreach (var segmentPoint in segmentPoints)
                            {
                                segmentPoint.Disable = true;
                                InvokeRelatedObjectsOcc(segmentPoint, segmentPoint.ID, RelationAction.ContribSetControlPointDisabled, true);
                            }                            
                        }
                    }
                }
            }
        }
    }
}
