/*
 * Adds virtual wires to a rapid-prototype flat cable through the HaveWires relation, using the
 * cable-layer relation defaults. The cable creates each wire, and the next wire number it reports
 * is stored as that wire's relation order. Every new wire then gets a start node and an end node
 * through sub-commands that use the wire as their parent.
 */
using System.Collections.Generic;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DCreateRPVirtualWire : CmdD3DCreateOccurrence<OccVirtualWire>
    {
        public CmdD3DCreateRPVirtualWire(FlexDesigner designer, BaseOccurrence parentOcc, int count) : 
            base(designer, parentOcc, RelationType.HaveWires, RelationActionDefaults.CableLayers, true, count)
        {
        }

        protected override OccVirtualWire CreateOccurrence()
        {
            if (!Utils.ObjectIs<OccFlatCable>(_parentOcc))
                return null;

            // Both the creation and the numbering go through the cable, so two wires created in
            // one run should receive consecutive numbers from GetNextWireNum.
            OccVirtualWire r = ((OccFlatCable)_parentOcc).CreateVirtualWireRP();
            // _relOrder holds the order value for the new relation, which places the wire within
            // the cable's layers.
            _relOrder.Add(r, ((OccFlatCable)_parentOcc).GetNextWireNum());

            return r;
        }

        protected override bool TestConditions()
        {
            return TestParent(_parentOcc);
        }

        public static BaseOccurrence GetOccOfAcceptableType(BaseOccurrence bo)
        {
            // When a virtual wire is selected, the cable at its top is used instead, so the new
            // wire lands in the same cable.
            if(Utils.ObjectIs<OccVirtualWire>(bo))
                bo = ((OccVirtualWire)bo).GetTopCable() as BaseOccurrence; 

            // After that mapping, only a flat cable is accepted; anything else yields null.
            if (Utils.ObjectIs<OccFlatCable>(bo))
                return bo;

            return null;
        }

        public static bool TestParent(BaseOccurrence parent)
        {
            // A flat cable that is not marked RapidPrototype is rejected.
            return Utils.ObjectIs<OccFlatCable>(parent) && ((OccFlatCable)parent).RapidPrototype;
        }

        protected override IEnumerable<BaseOccCommand<BaseOccurrence>> CreateSubCommands(OccVirtualWire occ)
        {
            // Each new wire gets its start node here and its end node on the next line, with the
            // designer cast back from the organizer.
            yield return new CmdD3DCreateStartNode((FlexDesigner)_organizer, occ);
            yield return new CmdD3DCreateEndNode((FlexDesigner)_organizer, occ);
        }
    }
}
