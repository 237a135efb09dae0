/*
 * Commands that add a start or an end node occurrence beneath a parent occurrence. The abstract
 * base passes the HaveRteElements relation type, the node relation defaults and a count of one to
 * the shared create-occurrence command. The two subclasses differ only in the occurrence they
 * build. Each builds its node with type wNODE, a name looked up from the LRS resources, and a
 * forced parent ID taken from the parent. Creation only proceeds when the parent passes
 * TestParent.
 */
using System;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public abstract class CmdD3DCreateNode : CmdD3DCreateOccurrence<BaseOccurrence>
    {
        /// <summary>
        /// The arguments true and 1 are fixed here, so a subclass cannot change them; each command
        /// instance yields one node.
        /// </summary>
        public CmdD3DCreateNode(FlexDesigner designer, BaseOccurrence parentPath) :
            base(designer, parentPath, RelationType.HaveRteElements, RelationActionDefaults.Node, true, 1)
        {
        }

        protected override bool TestConditions()
        {
            // The base class consults this check before creating, so a node is only made under a
            // control path or a wire.
            return TestParent(_parentOcc);
        }

        public static BaseOccurrence GetOccOfAcceptableType(BaseOccurrence bo)
        {
            // Only control paths are mapped to themselves; anything else, wires included, yields
            // null.
            if (Utils.ObjectIs<OccControlPath>(bo))
                return bo;

            return null;
        }

        public static bool TestParent(BaseOccurrence parent)
        {
            // This accepts wires as well as control paths, so a node can be created under a wire
            // even though GetOccOfAcceptableType never resolves a selection to a wire.
            return Utils.ObjectIs<OccControlPath>(parent) || Utils.ObjectIs<IOccWire>(parent);
        }
    }

    public class CmdD3DCreateStartNode : CmdD3DCreateNode
    {
        public CmdD3DCreateStartNode(FlexDesigner designer, BaseOccurrence parentPath) :
            base(designer, parentPath)
        {
        }

        protected override BaseOccurrence CreateOccurrence()
        {
            // __ForcedParentID ties the new node to the parent's ID, so _parentOcc must be set
            // before CreateOccurrence runs.
            return new OccNodeStart(_organizer)
            {
                Type = OCC_TYPE.wNODE,
                Name = Singleton<LRS>.Instance["Studio", "occStartNode", "occStartNode"],
                __ForcedParentID = _parentOcc.ID,
            };
        }
    }

    public class CmdD3DCreateEndNode : CmdD3DCreateNode
    {
        public CmdD3DCreateEndNode(FlexDesigner designer, BaseOccurrence parentPath) :
            base(designer, parentPath)
        {
        }

        protected override BaseOccurrence CreateOccurrence()
        {
            return new OccNodeEnd(_organizer)
            {
                Type = OCC_TYPE.wNODE,
                Name = Singleton<LRS>.Instance["Studio", "occEndNode", "occEndNode"],
                __ForcedParentID = _parentOcc.ID,
            };
        }
    }
}
