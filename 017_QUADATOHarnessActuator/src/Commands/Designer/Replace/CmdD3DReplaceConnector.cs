/*
 * Replaces a placed connector occurrence with a different library connector and moves everything
 * attached to the old one onto the new one. IsReplaceble loads the library connector into _libCn
 * and then calls TestOcc, which relies on that field being set first. For each replaced part,
 * BeforeInitialReplace stores a wire-to-pin-pair map in _reconnectHelperList at that part's index,
 * and undo and redo flip the map before Replace reuses it. Replace hands the map to ReplaceWires,
 * which moves wire end nodes, pin relations and path control points. Replace then switches
 * attached parts, merges properties, queues deletions and swaps flat cable control points for
 * inline superpins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.TerminalStrips;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    /// <summary>
    /// The generic arguments bind the command to OccConnector occurrences and ConnectorBase library
    /// entities; _libCn is the library connector chosen as the replacement.
    /// </summary>
    public class CmdD3DReplaceConnector : CmdD3DReplaceBaseWithGraphics<OccConnector, ConnectorBase>
    {
        /// <summary>
        /// Holds one helper per replaced part, indexed by the part's position in the replace run;
        /// it is filled in BeforeInitialReplace and reused by undo and redo.
        /// </summary>
        private List<ReconnectWiresHelper> _reconnectHelperList;
        /// <summary>
        /// Terminal strip of the old connector, set by BeforeSSTest or CopyRelationToTerminalStrip;
        /// it stays set between calls.
        /// </summary>
        private OccTerminalStrip _parentStrip;

        /// <summary>
        /// Replaces wires from the originalSuperPin to the toSuperPin
        /// </summary>
        /// <param name="org">FlexDesigner</param>
        /// <param name="toSuperPin"></param>
        /// <param name="pinMap">Dictionary w. wire as Key. List w. pair of pins (From -> To) as the value, so the respective wires will get reconnected. This is used to store the connection for redo.</param>
        /// <param name="otherSuperPins">other supepins</param>
        private static void ReplaceWires(FlexDesigner org, OccSuperPin toSuperPin, Dictionary<IOccWire, List<Tuple<IOccPin, IOccPin>>> pinMap, List<OccSuperPin> otherSuperPins = null)
        {
            // Without a designer nothing is reconnected, including the superpin wires.
            if (org is null)
            {
                return;
            }

            // Collects the distinct parts that own the current pin of each wire's first pair;
            // their superpins are the sources for the superpin pass below.
            var list = pinMap.Select(lt => lt.Value.First().Item1.PinParentPart).Distinct().ToList();

            // Collects the pin pairs whose control points must be swapped, per graphical path;
            // rendering waits until all node and relation changes are done.
            Dictionary<IControlPathModifiable, List<Tuple<IOccPin, IOccPin>>> renderedWireList = new Dictionary<IControlPathModifiable, List<Tuple<IOccPin, IOccPin>>>();
            IControlPathModifiable graphicalCablepath;
            List<BaseOccurrence> pathsList = new List<BaseOccurrence>();

            var lookup = pinMap.ToLookup(lt => lt.Value.First().Item1.PinParentPart);
            foreach (var keyValuePair in pinMap)
            {
                var path = keyValuePair.Key as BaseOccurrence;
                foreach (var pair in keyValuePair.Value)
                {
                    // pinTo holds Item1, the pin the wire is on now, and pinFrom holds Item2, the
                    // destination; every call below passes pinTo as the source and pinFrom as the
                    // target.
                    var pinTo = pair.Item1;
                    var pinFrom = pair.Item2;

                    // Pins with no connected wire are skipped, so they get no node move, relation
                    // change or render entry.
                    var nonEmpty = !pinTo.GetConnectedWires().IsNullOrEmpty();
                    if (nonEmpty)
                    {
                        RedPillMod.Assert(pinFrom != null, "developer.a", "PinTo is not assigned.");

                        // A pin that has a connection pin is looked up directly; otherwise its
                        // meta pin, or the pin itself when there is none, is searched for on the
                        // path.
                        if (pinTo.ConnectionPin != null)
                        {
                            graphicalCablepath = GetGraphicalPathOnPin(path, pinTo);
                        }
                        else
                        {
                            graphicalCablepath = GetGraphicalPathOnPin(path, pinTo.MetaPin ?? pinTo);
                        }

                        if (graphicalCablepath != null)
                        {
                            // Pairs for the same path accumulate, but a pair whose destination is
                            // a virtual pin replaces any list already stored for that path.
                            if (renderedWireList.ContainsKey(graphicalCablepath) && !(pinFrom is OccVirtualPin))
                             renderedWireList[graphicalCablepath].Add(new Tuple<IOccPin,IOccPin>(pinTo, pinFrom));
                            
                            else
                             renderedWireList[graphicalCablepath] = new List<Tuple<IOccPin, IOccPin>>() {new Tuple<IOccPin, IOccPin>(pinTo, pinFrom)};
                        }

                        // Nodes move first and then the pin relation is rebuilt; the path is
                        // recorded so that the superpin pass does not move it again.
                        ReconnectWireNodes(path, pinTo, pinFrom);
                        ReconnectWirePinRelation(path, pinTo, pinFrom);
                        if (!pathsList.Contains(path))

                         pathsList.Add(path);
                    }
                }
            }

            // In the superpin pass, wires and cable layers that end at a source superpin and have
            // no pin pair of their own are moved to the new superpin.
            if (toSuperPin != null)
            {
                // The sources are the superpins of connectors among the distinct current parts,
                // plus any extra superpins passed in; Union drops duplicates.
                foreach (var sp in list.Where(o => o is OccConnector {SuperPin: { }}).Select(o => ((OccConnector) o).SuperPin).Union(otherSuperPins ?? new List<OccSuperPin>()).ToArray())
                {
                    // Candidates are the superpin's unconnected wires and the control paths
                    // through its nodes; Distinct and pathsList ensure each one is handled once.
                    foreach (var other in org.GetNotConnectedWireList(sp).Cast<BaseOccurrence>().Concat(GetCableLayers(sp)).Distinct().ToList())
                    {
                        if (!pathsList.Contains(other))
                        {
                            ReconnectWireNodes(other, sp, toSuperPin);
                            pathsList.Add(other);
                            graphicalCablepath = GetGraphicalPathOnPin(other, sp);
                            
                                // An entry made in the pin pass is kept; only paths not yet in the
                                // list get a superpin pair.
                                if(graphicalCablepath != null && !renderedWireList.ContainsKey(graphicalCablepath)  )
                                 renderedWireList[graphicalCablepath] = new List<Tuple<IOccPin, IOccPin>>() {new Tuple<IOccPin, IOccPin>(sp, toSuperPin)};

                            // The graphical path can differ from the wire, for example a parent
                            // control path or a top cable, so its nodes are moved too if that has
                            // not been done yet.
                            if (graphicalCablepath != null && !pathsList.Contains((BaseOccurrence)graphicalCablepath))
                            {
                                ReconnectWireNodes((BaseOccurrence)graphicalCablepath, sp, toSuperPin);
                                pathsList.Add((BaseOccurrence)graphicalCablepath);
                            }
                               
                        }
                    }
                    // Flat cables that master an inline superpin also need their control point
                    // swapped, unless they are already queued.
                    if (sp.ObjectIs<OccInLineSuperPin>())
                    {
                        foreach (OccFlatCable flatCable in org.GetMasterOccsIs<OccFlatCable>(sp))
                        {
                            if (!renderedWireList.ContainsKey(flatCable))
                             renderedWireList[flatCable] = new List<Tuple<IOccPin, IOccPin>>() { new Tuple<IOccPin, IOccPin>(sp, toSuperPin) };
                        }
                    }
                }
            }

            // Each queued pair swaps one control point on its path; ReconnectWireRenderable uses
            // the organizer of the pair's first item.
            foreach (var pair in renderedWireList)
            {
                foreach(var pair2 in pair.Value)
                ReconnectWireRenderable(pair.Key, pair2.Item1,pair2.Item2);
            }

            foreach (var pin in lookup)
            {
                if (pin is OccConnector c)
                {
                    pin.Select(lt => lt.Value.First().Item2.PinParentPart).Distinct().ToList().ForEach(c1 => CmdD3DRePlaceBase_Deprecated<BaseOccurrence>.CopyHarnessAndCableUnitRelationsAndProperties(c, c1));
                }
            }

            // Dimensions are refreshed on every destination pin, including pairs skipped above
            // because their pin had no wires.
            pinMap.Values.ToList().ForEach(t => t.ForEach(pinToFromList => OccActiveDimensionControlPath.UpdateDimensions(pinToFromList.Item2 as BaseOccurrence)));
        }

        /// <summary>
        /// Finds the path whose geometry holds the pin. A free wire is its own path. A control path
        /// that is a cable subpart is walked up its parents to the first one that has the pin's ID
        /// as a control point, giving null if none does. Any other cable subpart gives its top
        /// cable, and anything else is returned as is if it is modifiable, else null.
        /// </summary>
        private static IControlPathModifiable GetGraphicalPathOnPin(BaseOccurrence path, IOccPin pin)
        {
            if (path.ObjectIs<OccWire>() && ((OccWire) path).IsFreeWire)
            {
                return path as IControlPathModifiable;
            }

            if (path.ObjectIs<IOccCablesSubpart>())
            {
                if (path.ObjectIs<OccControlPath>())
                {
                    // The loop body is empty because the condition performs the walk; the loop
                    // stops at null when no ancestor holds the point.
                    for (; path != null && !((OccControlPath) path).HasControlPoint(pin.ID); path = ((IOccCablesSubpart) path).GetParentEntity() as OccControlPath)
                    {
                    }

                    return path as IControlPathModifiable;
                }
                return ((IOccCablesSubpart) path).GetTopCable() as IControlPathModifiable;
            }
            return path as IControlPathModifiable;
        }

        /// <summary>
        /// Moves whichever end nodes of the wire are attached to pinFrom, as a pin or as a control
        /// point, onto pinTo. A wire with both ends on pinFrom has both ends moved, and a wire
        /// without an organizer is left alone.
        /// </summary>
        private static void ReconnectWireNodes(BaseOccurrence wire, IOccPin pinFrom, IOccPin pinTo)
        {
            FlexBaseOrganizer org = wire.ParentOrganizer;
            if (org == null)
            {
                return;
            }

            // SortNodes splits the wire's slaved nodes into a start node and an end node; either
            // one may come back null.
            OccWireBase.SortNodes(org.GetSlavedOccsIs<OccNode, OccNode>(wire), out OccNodeStart nodeStart, out OccNodeEnd nodeEnd);

            if (nodeStart != null)
            {
                if (nodeStart.GetConnectedPin() == pinFrom || nodeStart.GetConnectedCPoint() == pinFrom)
                {
                    ReconnectWireNode(nodeStart, (BaseOccurrence) pinFrom, (BaseOccurrence) pinTo);
                }
            }

            if (nodeEnd != null)
            {
                if (nodeEnd.GetConnectedPin() == pinFrom || nodeEnd.GetConnectedCPoint() == pinFrom)
                {
                    ReconnectWireNode(nodeEnd, (BaseOccurrence) pinFrom, (BaseOccurrence) pinTo);
                }
            }
        }

        /// <summary>
        /// Rebuilds the wire's Pin relation from pinFrom to pinTo, using the organizer of pinFrom.
        /// </summary>
        private static void ReconnectWirePinRelation(BaseOccurrence wire, IOccPin pinFrom, IOccPin pinTo)
        {
            FlexBaseOrganizer org = pinFrom.ParentOrganizer;
            if (org == null)
            {
                return;
            }

            // Virtual pins are handled on their own, and the new relation to a virtual target uses
            // the WireVirtualPin defaults.
            if (pinFrom.ObjectIs<OccVirtualPin>())
            {
                org.RemoveOccRelations(wire, (BaseOccurrence) pinFrom);
            }

            if (pinTo.ObjectIs<OccVirtualPin>())
            {
                org.AddOccOccRelation(wire, (BaseOccurrence) pinTo, RelationType.Pin, 0, RelationActionDefaults.WireVirtualPin);
            }

            List<RelationAction> relationSupportedActions = null;

            // The old relation's supported actions are kept only when the source has a connection
            // pin and a relation between the two was found.
            if (pinFrom.ConnectionPin != null)
            {
                IRelation relation = org.GetRelation(wire, (BaseOccurrence) pinFrom);
                if (relation != null)
                {
                    relationSupportedActions = relation.RelationSupportedActions.ToList();
                }
                org.RemoveOccRelations(wire, (BaseOccurrence) pinFrom);
            }

            if (pinTo.ConnectionPin != null)
            {
                // Captured actions pass to the new relation unchanged; with no captured relation,
                // the new relation falls back to the ControlPoint defaults.
                if (relationSupportedActions != null)
                {
                    org.AddOccOccRelation(wire, (BaseOccurrence) pinTo, RelationType.Pin, 0,relationSupportedActions);
                }
                else
                {
                    org.AddOccOccRelation(wire, (BaseOccurrence) pinTo, RelationType.Pin, 0, RelationActionDefaults.ControlPoint);
                }
            }
        }

        /// <summary>
        /// Returns the control paths through the superpin's nodes that do not list the superpin
        /// itself as a control point.
        /// </summary>
        private static IEnumerable<OccControlPath> GetCableHiddenLayers(BaseOccurrence superpin)
        {
            return GetCableLayers(superpin).Where(path => !(path.HasControlPoint(superpin.ID)));
        }

        /// <summary>
        /// Gathers, through each node slaved to the superpin, the control paths that master that
        /// node; it returns null, not an empty sequence, when the superpin has no organizer.
        /// </summary>
        private static IEnumerable<OccControlPath> GetCableLayers(BaseOccurrence superpin)
        {
            FlexBaseOrganizer org = superpin.GetParentOrganizer();
            if (org == null)
            {
                return null;
            }
            return org.GetSlavedOccsIs<OccNode, OccNode>(superpin).SelectMany(n => org.GetMasterOccsIs<OccControlPath, OccControlPath>(n));
        }

        /// <summary>
        /// Replaces pinFrom's control point with pinTo's in the path geometry; SwapIndexerIDs lets
        /// the new point keep the old one's index slot.
        /// </summary>
        private static void ReconnectWireRenderable(IControlPathModifiable cpath, IOccPin pinFrom, IOccPin pinTo)
        {
            FlexBaseOrganizer org = pinFrom.ParentOrganizer;
            if (org == null)
            {
                return;
            }

            OccControlPoint fromCpoint = pinFrom as OccControlPoint;
            // A pin that is not a control point, or whose meta pin is not a connection pin, is
            // represented on the path by its meta pin.
            if (fromCpoint == null || (pinFrom.MetaPin != null && !(pinFrom.MetaPin is OccConnectionPin)))
            {
                fromCpoint = pinFrom.MetaPin as OccControlPoint;
            }
            // If the path lacks that point but contains the pin's connection pin, the connection
            // pin is the point to swap.
            if (!cpath.HasControlPoint(fromCpoint.ID) && pinFrom.ConnectionPin != null && cpath.HasControlPoint(pinFrom.ConnectionPin.ID))
            {
                fromCpoint = pinFrom.ConnectionPin;
            }

            OccControlPoint toCpoint = pinTo as OccControlPoint;
            // The target uses its meta pin by the same rule, and also whenever the source ended up
            // as a connection pin, provided a meta pin exists.
            if (toCpoint == null || ( pinTo.MetaPin != null && (!(pinTo.MetaPin is OccConnectionPin) || (fromCpoint as OccConnectionPin)!=null)))
            {
                toCpoint = pinTo.MetaPin as OccControlPoint;
            }

            // The order matters: the old relation is removed, then the ID is swapped into the old
            // slot, and only then are the relation, position and radius set for the new point.
            org.RemoveOccRelations((BaseOccurrence) cpath, fromCpoint);
            cpath.SwapIndexerIDs(fromCpoint.ID, toCpoint.ID);
            cpath.AddControlPointRelationOnly(toCpoint);
            cpath.PointPositionUpdated(toCpoint, toCpoint.Center);
            toCpoint.UpdateRadius(true);

            // Only full control paths recompute their start and end vectors and their dimensions.
            if (cpath.ObjectIs<OccControlPath>())
            {
                ((OccControlPath) cpath).SetStartEndVectors(true);
                ((OccControlPath) cpath).UpdateDimensions(null);
            }
        }

        /// <summary>
        /// Detaches the node from pinFrom and connects it to pinTo; the organizer is cast to
        /// FlexDesigner for ConnectToPoint.
        /// </summary>
        private static void ReconnectWireNode(OccNode node, BaseOccurrence pinFrom, BaseOccurrence pinTo)
        {
            FlexBaseOrganizer org = pinFrom.GetParentOrganizer();
            if (org == null)
            {
                return;
            }
            org.RemoveOccRelations(pinFrom, node);
            OccNode.ConnectToPoint(org as FlexDesigner, node, pinTo);
        }

        /// <summary>
        /// Constructor for object creation w/o position feedback.
        /// </summary>
        public CmdD3DReplaceConnector(FlexBaseOrganizer org, BookmarkList bmk) : base(org, bmk)
        {
            InitCmd();
        }

        /// <summary>
        /// Constructor for object replacement.
        /// </summary>
        public CmdD3DReplaceConnector(FlexBaseOrganizer org, BookmarkList bmk, OccConnector partToReplace) : base(org, bmk, partToReplace)
        {
            InitCmd();
        }

        /// <summary>
        /// Both constructors share this setup. Allowed categories are every connector-group type
        /// plus those from CategoryType.Connector, the helper list starts empty, and a resource key
        /// is set as the zero-step message.
        /// </summary>
        private void InitCmd()
        {
            _category = CategoryTypeExtension.GetTypes(ct => ct.IsInConnectorGroup())
                                             .Concat(CategoryType.Connector.Enumerate())
                                             .ToArray();
            _reconnectHelperList = new List<ReconnectWiresHelper>();
            _zeroStepMessage = "csdGuidReplaceCon";
        }

        /// <summary>
        /// A selected pin stands for its connector, so picking a pin replaces the whole connector;
        /// anything that is neither a pin nor a connector gives null.
        /// </summary>
        protected override OccConnector GetItemFromSeleSet(BaseOccurrence what)
        {
            OccConnector cn = what as OccConnector;
            if (what is IOccPin pin)
            {
                cn = pin.Connector;
            }

            return cn;
        }

        /// <summary>
        /// Checks whether the candidate can take _libCn and sets _fail_message on the first rule
        /// that fails; _libCn must already be loaded, as IsReplaceble does.
        /// </summary>
        protected override bool TestOcc(BaseOccurrence occurrence)
        {
            var cn = GetItemFromSeleSet(occurrence);
            if (cn == null || !(cn.GetLibEntity() is ConnectorBase oldCn))
            {
                return false;
            }

            // The inline and flat superpin flags must match between the old and the new library
            // connector.
            if (oldCn.Superpin.InLinePin != _libCn.Superpin.InLinePin || oldCn.Superpin.Flat != _libCn.Superpin.Flat)
            {
                _fail_message = LRS.Instance["Commands", "_replace_cnn_type_mismatch", "Selected connector cannot be replaced by different connector type"];
                return false;
            }

            var toPins = GetPinListFromLibEntity(_libCn);
            // A wire terminal with no pins is rejected.
            if (_libCn is WireTerminal && !_libCn.Pins.Any())
            {
                _fail_message = LRS.Instance["Commands", "_replace_wireterminalgraphical_nopin", "Selected wire terminal has no pin"];
                return false;
            }
            if (!TestPinNames(cn, toPins))
            {
                return false;
            }
            // If the superpin carries paths other than wires, cables and flat cables, or has
            // unconnected wires, the new connector needs a non-empty superpin to take them over.
            if (cn.SuperPin != null)
            {
                if (cn.SuperPin.GetMasterPaths().Where(iw => !iw.IsTypeof<OccWire>() && !iw.IsTypeof<OccCable>() && !iw.IsTypeof<OccFlatCable>()).Any() || cn.SuperPin.GetNotConnectedWireList().Any())
                {
                    if (_libCn.Superpin == null || _libCn.Superpin.Count == 0)
                    {
                        _fail_message = LRS.Instance["Commands", "_replace_cnn_cable_connected", "Selected connector could be replaced only by connector with Superpin"];
                        return false;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// A selected terminal inside a strip narrows the choice to plain connectors and remembers
        /// the strip before the base selection test runs.
        /// </summary>
        protected override void BeforeSSTest()
        {
            var cX = _organizer.SelectSet.SelectedItem as OccConnector ;
            if (cX != null)
            {
                if (cX.ConnectableObjectType == ConnectableObjectType.Terminal)
                {
                    var strip = cX.GetParentTerminalStrip();
                    if (strip != null)
                    {
                        _parentStrip = strip;
                        _category = new[] {CategoryType.Connector};
                    }
                }
            }
            base.BeforeSSTest();
        }

        public override object Clone()
        {
            return null;
        }

        protected override void SetUpRelationsAndAttParts(SortedOccurrences occs)
        {
            RelationsContructor.SetupConnector(_organizer, occs as SortedOccsConnector, true);
        }

        /// <summary>
        /// Runs once per part on the first replace. It calls CopyP8Properties on the new occurrence
        /// with the old one as argument, then stores the map of connected pins at this part's
        /// index.
        /// </summary>
        protected override void BeforeInitialReplace(SortedOccurrences c1, SortedOccurrences c2, int index)
        {
            (c2.Occurrence as OccConnector).CopyP8Properties(c1.Occurrence as OccConnector);
            base.BeforeInitialReplace(c1, c2, index);
            _reconnectHelperList.Add(
                new ReconnectWiresHelper
                {
                    PinMap = ReconnectWiresHelper.CreatePinMapOfConnectedPins(c1.Occurrence, c2.Occurrence)
                });
        }

        protected override void BeforeRedoReplace(SortedOccurrences c1, SortedOccurrences c2, int index)
        {
            // Flipping the stored map makes Replace move the wires back the other way.
            base.BeforeRedoReplace(c1, c2, index);
            _reconnectHelperList[index].SwitchPinMap();
        }

        protected override void BeforeUndoReplace(SortedOccurrences c1, SortedOccurrences c2, int index)
        {
            // This is the same flip as redo, so each undo or redo reverses the stored direction
            // once.
            base.BeforeUndoReplace(c1, c2, index);
            _reconnectHelperList[index].SwitchPinMap();
        }

        /// <summary>
        /// Moves everything from the old connector to the new one; when cmd is given, the deletions
        /// are queued on it rather than done here.
        /// </summary>
        protected override void Replace(SortedOccurrences oldParts, SortedOccurrences newParts, CmdOccMultiCmdHandler cmd = null, int index = -1)
        {
            var oldConnector = oldParts.Occurrence as OccConnector;
            var newConnector = newParts.Occurrence as OccConnector;
            if (oldConnector == null || newConnector == null)
            {
                return;
            }

            _createdEntity = newConnector;

            // The name and terminal strip membership are carried over before any wires move.
            newConnector.Name = oldConnector.Name;
            CopyRelationToTerminalStrip(oldConnector, newConnector);

            Dictionary<IOccWire, List<Tuple<IOccPin, IOccPin>>> pinMap = null;
            // An index inside the helper list reuses the stored map; otherwise the map is built
            // now from the live connectors.
            if (_reconnectHelperList.Count > index && index >= 0)
            { // redo
                pinMap = _reconnectHelperList[index].PinMap;
            }
            else // Init
            {
                pinMap = ReconnectWiresHelper.CreatePinMapOfConnectedPins(oldConnector, newConnector);
            }

            // Only the new superpin is passed, so wires on the old connector's superpin move to
            // it.
            ReplaceWires(_organizer as FlexDesigner, newConnector.SuperPin, pinMap);

            // All pins are paired here, not just connected ones, so attached parts on unwired pins
            // move as well; null pairs pass null parts through.
            var pinMap2 = ReconnectWiresHelper.CreatePinMapOfAllPins(oldConnector.Pins, newConnector.Pins);
            foreach (var pinToFromList in pinMap2)
            {
                SwitchAttachedParts(_organizer as FlexDesigner, CmdD3DSwitchOccurrencesMasterRelations.FilterAttachedParts(_organizer, pinToFromList?.Item1 as BaseOccurrence, pinToFromList?.Item2 as BaseOccurrence, !_showLinkDialog), pinToFromList?.Item1 as BaseOccurrence, pinToFromList?.Item2 as BaseOccurrence);
            }

            MoveAttachedParts(_organizer as FlexDesigner, oldConnector, newConnector, !_showLinkDialog);

            // Superpin attachments and properties move only when both connectors have a superpin.
            if (oldConnector.SuperPin != null && newConnector.SuperPin != null)
            {
                SwitchAttachedParts(_organizer, CmdD3DSwitchOccurrencesMasterRelations.FilterAttachedParts(_organizer, oldConnector.SuperPin, newConnector.SuperPin, !_showLinkDialog), oldConnector.SuperPin,
                    newConnector.SuperPin);
                MergeUserDefinedProperties(oldConnector.SuperPin.Properties, newConnector.SuperPin.Properties, null, null);
            }
            CopyHarnessAndCableUnitRelationsAndProperties(oldConnector, newConnector);
            MergeUserDefinedProperties(oldConnector.Properties, newConnector.Properties, oldConnector, newConnector);

            var newPins = ReconnectWiresHelper.CreatePinMapOfAllPins(oldConnector.Pins, newConnector.Pins);
            foreach (var nP in newPins)
            {
                var op = nP?.Item1;
                var np = nP?.Item2;
                if (op != null && np != null)
                {
                    MergeUserDefinedProperties(op.Properties, np.Properties, null, null);
                }
            }

            if (cmd != null)
            {
                foreach (var item in newPins)
                {
                    var op = item?.Item1;
                    var np = item?.Item2;
                    if (op != null && np != null)
                    {
                        var terminalOnPin = np.GetTerminalOnPin();
                        // A terminal on the new pin is deleted when both pins require one and the
                        // new pin's nodes already carry wire terminals.
                        if (op.TerminalOnPinRequired && np.TerminalOnPinRequired && terminalOnPin != null)
                        {
                            if (np.GetNodes().SelectMany(n => n.GetWireTerminals()).ToList().Count > 0)
                            {
                                cmd.AddCommand(new CmdDeleteOcc(_organizer, (BaseOccurrence) terminalOnPin), true);
                            }
                        }
                    }
                }
                // The old connector's deletion is queued after any terminal deletions.
                cmd.AddCommand(new CmdDeleteOcc(_organizer, oldConnector), true);
            }
            
            // Inline flat connectors sit inside flat cables as control points, so the old
            // superpin's point is replaced by the new one at each cylinder position it held.
            if (oldConnector.IsFlatConnector && oldConnector.SuperPin is OccInLineSuperPin && newConnector.IsFlatConnector && newConnector.SuperPin is OccInLineSuperPin)
            {
                foreach (OccFlatCable flatCable in _organizer.GetMasterOccs<OccFlatCable, OccFlatCable>(oldConnector.SuperPin).ToList())
                {
                    List<string> ids = flatCable.GetAllControlPoints();
                    string oldId = oldConnector.SuperPin.ID;
                    bool cpointfound = ids.Contains(oldId);
                    RedPillMod.Assert(cpointfound, "developer.a", "Ouch, replaced inline connector " + oldConnector + " was not found in flat cable " + flatCable + " control points. And it should be there. ");
                    if (cpointfound)
                    {
                        // The cylinder assignments are read first so they can be applied again
                        // after the old point is removed.
                        var cyls = flatCable.Indexer.GetCylsOfPoint(oldId, true);
                        flatCable.RemoveControlPointAndRelations(BaseOccurrence.FindInstance(oldId) as OccControlPoint);
                        foreach (var assignment in cyls)
                        {
                            string cylid = assignment.Key;
                            var cylpos = assignment.Value;
                            flatCable.InsertControlPointAndRelations(cylpos, newConnector.SuperPin.ID, cylid); 
                        }
                    }
                }
            }
            // Tree view entries are reloaded for each non-null new pin.
            var newconpins1 = newConnector.Pins.Cast<BaseOccurrence>().WhereNotNull().ToList();
            foreach (BaseOccurrence pin in newconpins1)
            {
                _organizer.ReloadOccInTreeview(pin, HandleTreeviewUpdate);
            }
        }

        /// <summary>
        /// Loads the library connector for newPart into _libCn before TestOcc, which depends on it;
        /// an entity that is not a ConnectorBase fails at once.
        /// </summary>
        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            _libCn = _organizer.LibraryPool.GetEntity(newPart, true, false) as ConnectorBase;
            if (_libCn == null)
            {
                return false;
            }
            return TestOcc(oldOccurrence);
        }


        protected override void AfterSetUpRelationsAndAttParts(SortedOccurrences occs)
        {
        }

        public override void Dispose()
        {
            // The helper maps are dropped before the base disposal.
            _reconnectHelperList = null;
            base.Dispose();
        }

        /// <summary>
        /// Prefers superpin pins: a library connector with three superpin pins and two regular pins
        /// gives the three superpin pins, and a null entity gives an empty list.
        /// </summary>
        private PinInfoList GetPinListFromLibEntity(ConnectorBase ent)
        {
            if (ent == null)
            {
                return new PinInfoList();
            }

            if (ent.Superpin != null && ent.Superpin.Pins.Count > 0)
            {
                return ent.Superpin.Pins;
            }

            return ent.Pins;
        }

        /// <summary>
        /// Every connected pin that has a designation must match some ID of the target pins for its
        /// pin type, while connected pins without a designation are not checked. On the first miss,
        /// _fail_message names that pin.
        /// </summary>
        private bool TestPinNames(OccConnector connector, PinInfoList toPins)
        {
            var occPins = connector.Pins.Where(p => p.Connected);
            foreach (IOccPin p in occPins)
            {
                var type = p.GetPinType();
                if (p is IOccPinDesignation pinDes)
                {
                    bool found = false;
                    foreach (var o in toPins)
                    {
                        if (o.GetPinIDs(true).Any(pinId => (pinDes).HasMatchingPin(pinId, type)))
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        _fail_message = string.Format(LRS.Instance["Commands", "_replace_no_name", "_replace_no_name"], p.Name);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Puts the new connector on the old connector's terminal strip.
        /// </summary>
        private void CopyRelationToTerminalStrip(BaseOccurrence sourceOcc, BaseOccurrence targetOcc)
        {
            var s1 = sourceOcc as OccConnector;
            var s = s1;
            // A terminal source refreshes _parentStrip; for any other source, the strip from an
            // earlier call stays in use.
            if (s1 != null && s.ConnectableObjectType == ConnectableObjectType.Terminal)
            {
                _parentStrip = s.GetParentTerminalStrip();
            }

            if (targetOcc == null || sourceOcc == null || _parentStrip == null)
            {
                return;
            }

            // Only sources without a master pattern are added, through a strip command that runs
            // with rendering off.
            if (sourceOcc.GetMasterPattern() == null)
            {
                new CmdD3DAddToTerminalStripR(_organizer, false) {AllowRender = false}
                    .WithInput(targetOcc)
                    .WithInput(_parentStrip)
                    .Execute();
            }
        }
    }
}
