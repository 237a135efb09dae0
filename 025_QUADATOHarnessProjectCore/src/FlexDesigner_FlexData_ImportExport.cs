/*
 * Detects and repairs wire-to-splice relations in the organizer that disagree with how wires are
 * actually attached. Cable wires that reach a splice through a node and hold a control point for
 * it, but have no relation to it, get one created inside a RelationsContructor update block. Wires
 * whose splices from GetWireSplices are not attached at any of their nodes lose those relations.
 * Each repair reports its changes through FailByPET and returns true only when it changed
 * something.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;

namespace QUADATO.Harness.ProjectCore
{
    public abstract partial class FlexDesigner
    {
        public abstract partial class FlexDesignerData
        {
            private bool CorrectCableWireSpliceRelation()
            {
                // Pairs each cable wire with every splice that is the connected graphic entity of
                // one of its nodes. A pair is kept only if the organizer holds no relation between
                // the two and the wire has a control point with the splice's ID.
                var wireSplicePairs = _organizer.GetOrganizerOccurrences()
                    .OfType<OccWire>()
                    .Where(w => w.IsPartofCable)
                    .ToArray()
                    .SelectMany(w =>
                        w.GetNodes().Select(n => n.GetConnectedGraphicEntity()).OfType<OccSplice>()
                            .Select(s => new Tuple<OccWire, OccSplice>(w, s)))
                    .Where(t => _organizer.GetRelations(t.Item1, t.Item2, false).IsEmpty() && t.Item1.HasControlPoint(t.Item2.ID))
                    .ToArray();

                if (wireSplicePairs.IsEmpty()) return false;

                // The report is raised before any relation changes, and every connection is made
                // between BeginUpdate and EndUpdate.
                var relcon = new RelationsContructor(_organizer, true);
                relcon.BeginUpdate();
                ("Fixed wrong cable wire relation to splice\n{0}".FormatMe(wireSplicePairs.OrderBy(w => w.Item1.Name)
                .Select(
                    w =>
                        "{2}->{0} ({1})".FormatMe(w.Item1.Name, w.Item2.Name,
                            w.Item1.GetTopCable().Name))
                .Aggregate("\n"))).FailByPET();
                wireSplicePairs.ForEach(t => relcon.ConnectWireToPin(t.Item1, t.Item2));
                relcon.EndUpdate();
                return true;
            }
            private bool CorrectWireSpliceRelations()
            {
                var superfluousCorrected = CorrectSuperfluousWireSpliceRelation();
                // Storing this result first makes the superfluous pass run before the type pass.
                // Both passes always run, because the type call is the left operand of ||.
                return CorrectWireSpliceRelationType() || superfluousCorrected;
            }
            /// <summary>
            /// Corrects Wire -> splice relations
            /// </summary>
            private bool CorrectSuperfluousWireSpliceRelation()
            {
                // Only non-cable wires that have at least one slaved splice are checked here.
                var allWires = _organizer.GetOrganizerOccurrences().OfType<OccWire>().Where(w => !w.IsPartofCable)
                    .Where(w => _organizer.GetSlavedOccsIs<OccSplice>(w).Any()).ToArray();
                return CorrectSuperfluousWireSpliceRelation(allWires, "Fixed superfluous Wire--Splice relations:\n{0}");
            }
            private bool CorrectSuperfluousWireSpliceRelation(IEnumerable<OccWire> wires, string message)
            {
                var splices = GetBrokenWiresSplice(wires).ToArray();
                if (splices.IsEmpty()) return false;
                (message.FormatMe(splices.GroupBy(t => t.Item1).OrderBy(g => g.Key.Name)
                    .Select(g => "{0}: {1}".FormatMe(g.Key.Name, g.Select(s => s.Item2.Name).Aggregate(", ")))
                    .Aggregate("\n"))).FailByPET();
                // A wire with several broken splices appears in several tuples, so each one is
                // handled separately. Relations to the splice's virtual pins are removed before
                // the relation to the splice itself.
                splices.ForEach(t =>
                {
                    // Remove the relations between t.Item1 and the virtual pins of t.Item2
                    t.Item2.GetVirtualPins()
                        .ForEach(vp => _organizer.RemoveOccRelations(t.Item1, vp));
                });
                splices.ForEach(t => _organizer.RemoveOccRelations(t.Item1, t.Item2));
                return true;
            }
            private IEnumerable<Tuple<OccWire, OccSpecialComponentBase>> GetBrokenWiresSplice(IEnumerable<OccWire> wires)
            {
                return wires.SelectMany(w =>
                {
                    var specialComps = GetWireSplices(w);
                    // Collects the special components attached at the wire's nodes, either
                    // directly as a node's master or through a master virtual pin's MetaPin.
                    var connectedSplices =
                        w.GetNodes()
                            .SelectMany(
                                n =>
                                    _organizer.GetMasterOccsIs<OccSpecialComponentBase>(n)
                                        .Concat(
                                            _organizer.GetMasterOccsIs<OccVirtualPin, OccVirtualPin>(n)
                                                .Select(vp => vp.MetaPin)
                                                .OfType<OccSpecialComponentBase>()))
                            .ToLookup<OccSpecialComponentBase, OccSpecialComponentBase>(s => s);

                    // For example, if GetWireSplices returns S1 and S2 and only S1 is attached at
                    // a node, this yields (w, S2).
                    return specialComps.Where(s => !connectedSplices.Contains(s))
                        .Select(s => new Tuple<OccWire, OccSpecialComponentBase>(w, s));
                });
            }
            /// <summary>
            /// Same removal as for plain wires, but it covers every cable wire, without the
            /// slaved-splice filter.
            /// </summary>
            private bool CorrectSuperfluousCableWireSpliceRelation()
            {
                var wires = _organizer.GetOrganizerOccurrences().OfType<OccWire>().Where(w => w.IsPartofCable);
                return CorrectSuperfluousWireSpliceRelation(wires, "Fixed superfluous Cable Wire--Splice relations:\n{0}");
            }
        }
    }
}
