/*
 * Rewires the nailboard occurrences made for one source occurrence, choosing the work by that
 * occurrence's exact runtime type, and returns the top-level occurrences it creates. A dictionary
 * keyed by source occurrence ID leads from each source object to its nailboard counterpart. Every
 * step looks its partners up there before it adds or removes relations through the drawing's
 * relation helpers. Forked cables get their control-path aggregation moved to the fork's first
 * slaved path. Forked cable shields get their end pins rebuilt or a jump shield wire added. Plain
 * cables get their wires linked and fan control points inserted at both ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using RelationType = QUADATO.Harness.Core.RelationType;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Properties;
using System.Drawing;
using System.Xml.XPath;
using System.Xml.Xsl;

using QUADATO.Harness.ProjectCore.Reports;

namespace QUADATO.Harness.ProjectCore
{
    public partial class FlexNailboard : Flex2DDrawing
    {
        /// <summary>
        /// noccs must already hold the nailboard occurrences for workOcc and its related objects. A
        /// missing entry, or one of another type, makes the matching branch do nothing, so the
        /// caller has to fill the dictionary first. The returned list holds only occurrences
        /// created here (pins, fan control points, a jump shield wire) and is empty when nothing
        /// was made.
        /// </summary>
        private List<OccBaseNailWork> GenerateNailboardOccsByPaths(BaseOccurrence workOcc, Dictionary<string, OccBaseNailWork> noccs, Flex2DDrawingInputs nailInps)
        {
            List<OccBaseNailWork> topLeveOccs = new List<OccBaseNailWork>();
            // The three branches compare the exact runtime type with ==, so an instance of a
            // subclass of any of these types matches none of them. Since the three compared types
            // are distinct, at most one branch runs.
            System.Type thisType = workOcc.GetType();
            if (typeof(OccCableForked) == thisType)
            {
                // The as cast yields null when the entry exists but is not an OccNCableFork, which
                // skips the branch just as a missing key does.
                OccNCableFork nfork = noccs.ContainsKey(workOcc.ID) ? noccs[workOcc.ID] as OccNCableFork : null;

                if (nfork != null)
                {
                    // Materialized with ToList because the loop below removes the very relations
                    // this query reads, and the same list is needed again to re-add relations to
                    // ncp.
                    List<OccNControlPath> cps2r = GetMasterOccsIs<OccNControlPath, OccNControlPath>(nfork).ToList();
                    foreach (var cp in cps2r)
                        RemoveOccRelations(cp, nfork, RelationType.Aggregation);
                    // Only the first slaved control path is taken. If the fork has none, the
                    // aggregations removed just above are not re-created anywhere.
                    var ncp = GetSlavedOccsFirstIs<OccNControlPath>(nfork) as OccNControlPath;
                    if (ncp != null)
                    {
                        // Net effect: each master control path that aggregated the fork now
                        // aggregates ncp directly, and the fork itself no longer aggregates ncp.
                        RemoveOccRelations(nfork, ncp, RelationType.Aggregation);
                        foreach (var cp in cps2r)
                            AddOccOccRelation(cp, ncp, RelationType.Aggregation, 0, new List<RelationAction>(), true);
                        // The fork instead composes every sub control path returned for ncp. The
                        // last argument makes only the relation to ncp itself visible in the tree
                        // view.
                        foreach (var isubcp in ncp.GetAllSubControlPaths(true))
                            AddOccOccRelation(nfork, isubcp, RelationType.Composition, 0, new List<RelationAction>(), ncp == isubcp);
                    }
                }
            }

            // ShieldWire is the shield conductor's wire occurrence. Whether its nailboard
            // counterpart (ncableShield) exists decides between reconnecting that shield wire and
            // building a new jump shield wire.
            if (typeof(OccCablesShieldGraphCond) == thisType)
            {
                // Adding cable shield jump wires connecting to forked cable's shields
                var wShield = (workOcc as OccCablesShieldGraphCond)?.ShieldWire;
                // nfork comes from the shield's top cable, not from workOcc itself. Both nfork and
                // the forked shield's nailboard occurrence must exist for anything to happen.
                OccNCableFork nfork = null;
                var ncableShieldForked = noccs.ContainsKey(workOcc.ID) ? noccs[workOcc.ID] as OccNCableForkShield : null;
                // Yields null when ShieldWire is unset or its ID has no entry in the dictionary.
                var ncableShield = wShield != null && noccs.ContainsKey(wShield.ID) ? noccs[wShield.ID] as OccNShieldWire : null;
                // The top cable is cast with as, so a top cable of another type leaves nfork null
                // and the branch does nothing.
                var occTopCable = (workOcc as OccCablesShieldGraphCond).GetTopCable() as OccCable;
                if (occTopCable != null && noccs.ContainsKey(occTopCable.ID))
                    nfork = noccs[occTopCable.ID] as OccNCableFork;

                if (nfork != null && ncableShieldForked != null)
                {
                    // ToArray snapshots the slaved pins before their relations to the forked
                    // shield are removed, so the removals do not disturb the enumeration.
                    var ncableSpins = GetSlavedOccs<OccNPin, OccNPin>(ncableShieldForked).ToArray();
                    foreach (var nsp in ncableSpins)
                        RemoveOccRelations(ncableShieldForked, nsp);
                    // Without a harness nothing further is done, although the pin relations above
                    // have already been removed.
                    var nhar = ncableShieldForked.GetHarness();
                    if (nhar != null)
                    {
                        OccNPin startpin = null;
                        OccNPin endpin = null;
                        // MyPoints needs at least one entry, because index 0 and Last throw on an
                        // empty list. The first and last points are looked up as occurrences so
                        // that their runtime type can be tested below.
                        var perviousStartpt = SelfControler<BaseOccurrence>.FindInstance(ncableShieldForked.MyPoints[0]);
                        var perviousEndpt = SelfControler<BaseOccurrence>.FindInstance(ncableShieldForked.MyPoints.Last());
                        if (ncableShield != null)
                        {
                            var newStartpt = SelfControler<BaseOccurrence>.FindInstance(ncableShield.MyPoints[0]);
                            var newEndpt = SelfControler<BaseOccurrence>.FindInstance(ncableShield.MyPoints.Last());
                            var occNodeStart = wShield.GetStartNode();
                            var occNodeEnd = wShield.GetEndNode();
                            // These flags are read once, before any pin is added here. They decide
                            // below whether each end gets a new pin or is wired through an
                            // existing super or connection pin.
                            bool oldIsTypePinStart = occNodeStart.GetConnectedIOccPin(false) is OccSuperPin;
                            bool oldIsTypePinEnd = occNodeEnd.GetConnectedIOccPin(false) is OccSuperPin;
                            bool conStart = occNodeStart.GetConnectedPin(false) != null;
                            bool conEnd = occNodeEnd.GetConnectedPin(false) != null;
                            // Orients ncableShield so that its first point is the shield wire's
                            // inner or outer point 1, or else its last point is inner or outer
                            // point 2. Example: with MyPoints [A, B, C] and A matching neither
                            // point 1, both lists are reversed to [C, B, A] and the ends are
                            // looked up again. The end check runs only when the start already
                            // matched. MyLengths is reversed together with MyPoints so each length
                            // stays at its matching position.
                            if (newStartpt != wShield.InnerPoint1 && newStartpt != wShield.OuterPoint1)
                            {
                                ncableShield.MyPoints.Reverse();
                                ncableShield.MyLengths.Reverse();
                                newStartpt = SelfControler<BaseOccurrence>.FindInstance(ncableShield.MyPoints[0]);
                                newEndpt = SelfControler<BaseOccurrence>.FindInstance(ncableShield.MyPoints.Last());
                            }
                            else if (newEndpt != wShield.InnerPoint2 && newEndpt != wShield.OuterPoint2)
                            {
                                ncableShield.MyPoints.Reverse();
                                ncableShield.MyLengths.Reverse();
                                newStartpt = SelfControler<BaseOccurrence>.FindInstance(ncableShield.MyPoints[0]);
                                newEndpt = SelfControler<BaseOccurrence>.FindInstance(ncableShield.MyPoints.Last());
                            }

                            // These are the start and end nodes of both shield occurrences, used
                            // to carry wire terminals over from the forked shield to the new one.
                            OccNNodeStart ncableShieldForkedStartNode = ncableShieldForked.Children.OfType<OccNNodeStart>().FirstOrDefault();
                            OccNNodeEnd ncableShieldForkedEndNode = ncableShieldForked.Children.OfType<OccNNodeEnd>().FirstOrDefault();
                            OccNNodeStart ncableShieldTStart = ncableShield.Children.OfType<OccNNodeStart>().FirstOrDefault();
                            OccNNodeEnd ncableShieldTEnd = ncableShield.Children.OfType<OccNNodeEnd>().FirstOrDefault();
                            // When the forked shield's start node holds a wire terminal, its
                            // relation (type, order and tree visibility) is copied onto the new
                            // shield's start node. The original relation is kept, so the terminal
                            // ends up slaved to both nodes.
                            if (Enumerable.Any(ncableShieldForkedStartNode.Children.Where(item => item is OccNWireTerminal)) && ncableShieldTStart != null)
                            {
                                var wTerminalStart = Enumerable.FirstOrDefault(GetSlaveRelationsOcc(ncableShieldForkedStartNode.ID, false), item => item.GetObject() is OccNWireTerminal);
                                AddOccOccRelation(ncableShieldTStart, wTerminalStart.GetObject() as BaseOccurrence, wTerminalStart.Type,
                                                  wTerminalStart.Order, new List<RelationAction>(), wTerminalStart.TreeViewVisible);
                            }
                            if (Enumerable.Any(ncableShieldForkedEndNode.Children.Where(item => item is OccNWireTerminal)) && ncableShieldTEnd !=null )
                            {
                                var wTerminalEnd = Enumerable.FirstOrDefault(GetSlaveRelationsOcc(ncableShieldForkedEndNode.ID, false), item => item.GetObject() is OccNWireTerminal);
                                AddOccOccRelation(ncableShieldTEnd, wTerminalEnd.GetObject() as BaseOccurrence, wTerminalEnd.Type,
                                                  wTerminalEnd.Order, new List<RelationAction>(), wTerminalEnd.TreeViewVisible);
                            }

                            // Only an end that had no connected pin is handled. A fresh pin is
                            // built when the new end point is an OccEndPoint or
                            // OccMultiLayerEndPoint, and the cast to OccEndPoint covers both
                            // types.
                            if (!conStart)
                            {
                                if (newStartpt.GetType() == typeof(OccEndPoint) || newStartpt.GetType() == typeof(OccMultiLayerEndPoint))
                                {
                                    startpin = new OccNPin(this, wShield, (OccEndPoint)newStartpt);
                                }
                                // A new pin is used only if the old end was not a super pin. It is
                                // added at the start of the shield's points (true), rooted in the
                                // harness and inserted into the shield. For a plain OccEndPoint,
                                // the shield is also marked as connected to that point's nailboard
                                // occurrence.
                                if (startpin != null && !oldIsTypePinStart)
                                {
                                    ncableShield.AddPinToPts(wShield, startpin, true);
                                    AddDrawingDerivationRootRelation(nhar, startpin, null, false);
                                    AddOccOccRelation(ncableShield, startpin, RelationType.HaveToInsert);
                                    if (newStartpt.GetType() == typeof(OccEndPoint) && noccs.ContainsKey(newStartpt.ID))
                                    {
                                        AddOccOccRelation(ncableShield, noccs[newStartpt.ID], RelationType.ConnectedToCable);
                                    }
                                    topLeveOccs.Add(startpin);
                                }
                                else if (perviousStartpt.GetType() == typeof(OccSuperPin) || perviousStartpt.GetType() == typeof(OccConnectionPin))
                                {
                                    // Otherwise, when the forked shield started at a super pin or
                                    // connection pin, every relation from the forked shield to the
                                    // new shield is replaced by a single ComponentToObject
                                    // relation.
                                    RemoveOccRelations(ncableShieldForked, ncableShield);
                                    AddOccOccRelation(ncableShieldForked, ncableShield, RelationType.ComponentToObject);
                                    // The matching pin for that end point is inserted into the
                                    // shield and connected to the start node's nailboard
                                    // counterpart. noccs must contain occNodeStart's ID, because
                                    // the indexer throws KeyNotFoundException otherwise.
                                    IOccPin wspPin = GetConnectedWspPin((OccCablesShieldGraphCond)workOcc, perviousStartpt.ID);
                                    if (wspPin != null && noccs.ContainsKey(wspPin.ID))
                                    {
                                        AddOccOccRelation(ncableShield, noccs[wspPin.ID], RelationType.HaveToInsert);
                                        AddOccOccRelation(noccs[wspPin.ID], noccs[occNodeStart.ID], RelationType.Connection);
                                    }
                                }
                            }

                            // The end is handled with the same steps, with false placing the new
                            // pin at the end of the shield's points.
                            if (!conEnd)
                            {
                                if (newEndpt.GetType() == typeof(OccEndPoint) || newEndpt.GetType() == typeof(OccMultiLayerEndPoint))
                                {
                                    endpin = new OccNPin(this, wShield, (OccEndPoint)newEndpt);
                                }
                                if (endpin != null && !oldIsTypePinEnd)
                                {
                                    ncableShield.AddPinToPts(wShield, endpin, false);
                                    AddDrawingDerivationRootRelation(nhar, endpin, null, false);
                                    AddOccOccRelation(ncableShield, endpin, RelationType.HaveToInsert);
                                    if (newEndpt.GetType() == typeof(OccEndPoint) && noccs.ContainsKey(newEndpt.ID))
                                    {
                                        AddOccOccRelation(ncableShield, noccs[newEndpt.ID], RelationType.ConnectedToCable);
                                    }
                                    topLeveOccs.Add(endpin);
                                }
                                else if (perviousEndpt.GetType() == typeof(OccSuperPin) || perviousEndpt.GetType() == typeof(OccConnectionPin))
                                {
                                    RemoveOccRelations(ncableShieldForked, ncableShield);
                                    AddOccOccRelation(ncableShieldForked, ncableShield, RelationType.ComponentToObject);
                                    IOccPin wspPin = GetConnectedWspPin((OccCablesShieldGraphCond)workOcc, perviousEndpt.ID);
                                    if (wspPin != null && noccs.ContainsKey(wspPin.ID))
                                    {
                                        AddOccOccRelation(ncableShield, noccs[wspPin.ID], RelationType.HaveToInsert);
                                        AddOccOccRelation(noccs[wspPin.ID], noccs[occNodeEnd.ID], RelationType.Connection);
                                    }
                                }
                            }

                        }
                        else
                        {
                            // No nailboard shield wire exists, so a jump shield wire is built over
                            // the forked shield's own end points. An end gets a pin only when its
                            // point is an OccEndPoint or OccMultiLayerEndPoint; otherwise a null
                            // pin is passed on.
                            if (perviousStartpt.GetType() == typeof(OccEndPoint) || perviousStartpt.GetType() == typeof(OccMultiLayerEndPoint))
                            {
                                startpin = new OccNPin(this, workOcc as OccCablesShieldGraphCond, (OccEndPoint)perviousStartpt);
                            }

                            if (perviousEndpt.GetType() == typeof(OccEndPoint) || perviousEndpt.GetType() == typeof(OccMultiLayerEndPoint))
                            {
                                endpin = new OccNPin(this, workOcc as OccCablesShieldGraphCond, (OccEndPoint)perviousEndpt);
                            }

                            var jumpCableShield = new OccNShieldWire(this, workOcc as OccCablesShieldGraphCond, startpin, perviousStartpt, perviousEndpt, endpin);
                            AddDrawingDerivationRootRelation(nhar, jumpCableShield, null, false);
                            // The jump wire is composed under the fork and linked from the forked
                            // shield as its component, the same ComponentToObject relation used in
                            // the reconnect case above.
                            AddOccOccRelation(nfork, jumpCableShield, RelationType.Composition);
                            AddOccOccRelation(ncableShieldForked, jumpCableShield, RelationType.ComponentToObject);

                            // Each end is attached either through its new pin or, when the end
                            // point is a super pin or connection pin, through the nailboard
                            // occurrence of the matching pin. An end of any other type gets no
                            // link.
                            if (startpin != null)
                            {
                                AddDrawingDerivationRootRelation(nhar, startpin, null, false);
                                AddOccOccRelation(jumpCableShield, startpin, RelationType.HaveToInsert);
                                if (perviousStartpt.GetType() == typeof(OccEndPoint) && noccs.ContainsKey(perviousStartpt.ID))
                                {
                                    AddOccOccRelation(jumpCableShield, noccs[perviousStartpt.ID], RelationType.ConnectedToCable);
                                }
                                topLeveOccs.Add(startpin);
                            }
                            else if (perviousStartpt.GetType() == typeof(OccSuperPin) || perviousStartpt.GetType() == typeof(OccConnectionPin))
                            {
                                IOccPin wspPin = GetConnectedWspPin((OccCablesShieldGraphCond)workOcc, perviousStartpt.ID);
                                if (wspPin != null && noccs.ContainsKey(wspPin.ID))
                                {
                                    AddOccOccRelation(jumpCableShield, noccs[wspPin.ID], RelationType.HaveToInsert);
                                }
                            }

                            if (endpin != null)
                            {
                                AddDrawingDerivationRootRelation(nhar, endpin, null, false);
                                AddOccOccRelation(jumpCableShield, endpin, RelationType.HaveToInsert);
                                if (perviousEndpt.GetType() == typeof(OccEndPoint) && noccs.ContainsKey(perviousEndpt.ID))
                                {
                                    AddOccOccRelation(jumpCableShield, noccs[perviousEndpt.ID], RelationType.ConnectedToCable);
                                }
                                topLeveOccs.Add(endpin);
                            }
                            else if (perviousEndpt.GetType() == typeof(OccSuperPin) || perviousEndpt.GetType() == typeof(OccConnectionPin))
                            {
                                IOccPin wspPin = GetConnectedWspPin((OccCablesShieldGraphCond)workOcc, perviousEndpt.ID);
                                if (wspPin != null && noccs.ContainsKey(wspPin.ID))
                                {
                                    AddOccOccRelation(jumpCableShield, noccs[wspPin.ID], RelationType.HaveToInsert);
                                }
                            }

                            // The jump wire joins the result whether or not either pin was made.
                            topLeveOccs.Add(jumpCableShield);
                        }
                    }
                }
            }

            // For a plain cable, each wire with a nailboard counterpart is inserted into the cable
            // occurrence with a visible HaveToInsert relation. Wires missing from noccs are
            // skipped.
            if (typeof(OccCable) == thisType)
            {
                OccNCable ncab = noccs.ContainsKey(workOcc.ID) ? noccs[workOcc.ID] as OccNCable : null;

                if (ncab != null)
                {
                    foreach (OccVirtualWire wire in ((OccCable)workOcc).GetWires())
                    {
                        if (noccs.ContainsKey(wire.ID))
                        {
                            AddOccOccRelation(ncab, noccs[wire.ID], RelationType.HaveToInsert, 0, new List<RelationAction>(), true);
                        }
                    }
                    // Cable strip length pre-expand
                    float sl;
                    // A fan control point is placed at each end of the cable's points, using the
                    // cable's strip length for that end, and both points are returned. MyPoints
                    // needs at least one entry.
                    OccNFanControlPoint newfancp;
                    newfancp = new OccNFanControlPoint(this, nailInps, (OccCable)workOcc, ncab.MyPoints[0]);
                    sl = ((OccCable)workOcc).GetStripLength(ncab.MyPoints[0]);
                    ncab.InsertFanPoint(ncab.MyPoints[0], newfancp, sl);
                    topLeveOccs.Add(newfancp);
                    // The last index is read after the first insertion, so it uses the list as
                    // InsertFanPoint left it.
                    newfancp = new OccNFanControlPoint(this, nailInps, (OccCable)workOcc, ncab.MyPoints[ncab.MyPoints.Count - 1]);
                    sl = ((OccCable)workOcc).GetStripLength(ncab.MyPoints[ncab.MyPoints.Count - 1]);
                    ncab.InsertFanPoint(ncab.MyPoints[ncab.MyPoints.Count - 1], newfancp, sl);
                    topLeveOccs.Add(newfancp);
                }
            }
            // The list holds new pins, fan points and the jump wire in creation order, for the
            // caller to treat as top-level occurrences.
            return topLeveOccs;
        }
    }
}
