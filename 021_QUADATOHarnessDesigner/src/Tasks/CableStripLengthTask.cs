/*
 * Detects a cable node whose strip length is greater than that of matching nodes on the parent
 * branches of its forked cable. Starting from the control path that masters the node, it climbs
 * the parent chain with GetParentEntity and collects every node there of the same runtime type.
 * The task is actual when any of those nodes has a shorter strip length. Execute resolves the task
 * by setting the node's strip length to the smallest one found, with CustomizeStripLength switched
 * on, in a single property-change command. The static Test can be called without building a task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.Designer.Tasks
{
    class CableStripLengthTask : OccTaskInfo
    {
        /// <summary>
        /// The node's ID is the only entry in the selection set, so selecting the task selects just
        /// that node.
        /// </summary>
        public CableStripLengthTask(OccNode bo) : base(bo, Singleton<LRS>.Instance["Project", "task_CableStripLength", "task_CableStripLength"])
        {
            Type = Core.Tasks.TASK_TYPE.STRIP_LEN;
            IsResolvable = true;
            ComposeEntity();
            ComposeMessage();
            IDForSelectSet.Clear();
            IDForSelectSet.Add(bo.ID);
        }

        /// <summary>
        /// True only when Test fails for the node. Unregistered or non-node occurrences are never
        /// actual. Entity and Message are refreshed before the check.
        /// </summary>
        public override bool IsActual()
        {
            if (!IsOccRegistered())
            {
                return false;
            }
            if (Occurrence is OccNode node)
            {
                ComposeEntity();
                ComposeMessage();
                if (!Test(Occurrence as OccNode))
                {
                    return true;
                }
            }

            return false;
        }

        public override bool Execute(CommandInvoker ci)
        {
            if (Occurrence is null)
            {
                return true;
            }

            CmdPropertyChange cmd = new CmdPropertyChange(Occurrence.ParentOrganizer.CurrentView, false);
            ValueHolder val;
            // val receives the smallest parent strip length, or 0 when no parent nodes were
            // collected.
            CheckForkedCableNodesforStripLength(Occurrence as OccNode, out val);
            // Both property changes go into one command, so a single ExecuteCommand call applies
            // them together.
            cmd.ChangedItems.Add(new ChangedItem(Occurrence, nameof(OccNode.CustomizeStripLength), (Occurrence as OccNode).CustomizeStripLength, true));
            cmd.ChangedItems.Add(new ChangedItem(Occurrence, nameof(OccNode.StripLength), (Occurrence as OccNode).StripLength, val));
            ci.ExecuteCommand(cmd);
            return true;
        }

        public override void OnDoubleClick(CommandInvoker ci)
        {
            OccNode node = Occurrence as OccNode;
            if (node is null)
            {
                return;
            }

            FitOnConnectedEntity(node);
        }

        /// <summary>
        /// The "CABLE" prefix keeps this task's hash apart from the base hash for the same node.
        /// </summary>
        public override string GetHashString()
        {
            return "CABLE" + base.GetHashString();
        }

        /// <summary>
        /// Leaves Entity unchanged when the node has no control path.
        /// </summary>
        private void ComposeEntity()
        {
            OccControlPath path = (Occurrence as OccNode)?.GetControlPath();
            if (path is null)
            {
                return;
            }

            Entity = path.Name;
        }

        private void ComposeMessage()
        {
            if (Occurrence is null)
            {
                return;
            }

            Message = Singleton<LRS>.Instance["Project", "task_SlaveStripExceedsParents", "task_SlaveStripExceedsParents"] + " [" + Occurrence.Name + "]";
        }

        /// <summary>
        /// Returns true, meaning no problem, when the node or its organizer is missing, so such
        /// nodes are never reported.
        /// </summary>
        public static bool Test(OccNode occ)
        {
            if (occ is null || occ.ParentOrganizer is null)
            {
                return true;
            }
            return CheckForkedCableNodesforStripLength(occ);
        }

        /// <summary>
        /// Returns false when a node collected from a parent branch has a smaller strip length than
        /// this node; each failed lookup along the way returns true. Example: parent nodes at 10
        /// and 8 with this node at 12 give maxVal 8 and false; with this node at 6 the result is
        /// true.
        /// </summary>
        private static bool CheckForkedCableNodesforStripLength(OccNode node, out ValueHolder maxVal)
        {
            maxVal = new ValueHolder(0);
            OccControlPath path = node.ParentOrganizer.GetMasterOccsFirstIs<IOccCablesSubpart>(node) as OccControlPath;
            if (node.ParentOrganizer is null)
            {
                return true;
            }

            if (!node.ParentOrganizer.IsOccRegistered(node))
            {
                return true;
            }

            if (path is null)
            {
                return true;
            }

            OccControlPoint cp = OccNode.GetPoint(path, node);

            if (cp is null)
            {
                return true;
            }

            Dictionary<string, BaseOccurrence> allerLedereSchirme = new Dictionary<string, BaseOccurrence>();
            List<IOccCablesSubpart> branches = new List<IOccCablesSubpart>();
            List<BaseOccurrence> passOccs = new List<BaseOccurrence>();
            passOccs.Add(cp);
            if (cp.ObjectIs<OccConnectionPin>())
            {
                passOccs.AddRange((cp as OccConnectionPin).GetAssociatedPins());
            }
            else if (cp.ObjectIs<OccSuperPin>())
            {
                passOccs.AddRange((cp as OccSuperPin).GetVirtualPins().Cast<BaseOccurrence>());
            }

            // Each pass moves one level up, and the loop ends once GetParentEntity returns null.
            // Only the ancestors' nodes are collected, not the path's own.
            IOccCablesSubpart branch = (IOccCablesSubpart)path;
            do
            {
                branch = branch.GetParentEntity();
                if (branch != null)
                {
                    branches.Add(branch);

                    // The types must match exactly, so nodes of a derived or base node type are
                    // skipped.
                    var interfaces = branch.GetNodes().Where(a => a.GetType() == node.GetType());
                    foreach (OccNode n in interfaces)
                    {
                        allerLedereSchirme.Add(n.ID, n);
                    }
                }
            } while (!(branch is null));

            // This node's own strip length is the reference that parent nodes are compared
            // against.
            double maxStripLength = node.StripLength.NumVal;
            int j = 0;
            // The first collected node seeds maxVal and each later, smaller value replaces it.
            // maxVal therefore ends as a clone of the minimum strip length.
            foreach (OccNode n in allerLedereSchirme.Values)
            {
                if (j++ == 0)
                {
                    maxVal = n.StripLength.Clone();
                }

                if (maxVal.NumVal > n.StripLength.NumVal)
                {
                    maxVal = n.StripLength.Clone();
                }
            }

            foreach (BaseOccurrence n in allerLedereSchirme.Values)
            {
                if ((n as OccNode).StripLength.NumVal < maxStripLength)
                {
                    return false;
                }
            }

            return true;
        }

        private static bool CheckForkedCableNodesforStripLength(OccNode node)
        {
            ValueHolder val = null;
            return CheckForkedCableNodesforStripLength(node, out val);
        }

        /// <summary>
        /// Scans the control point IDs from the end when reverse is set, otherwise from the start,
        /// and returns the first point mastered by a bundle; it returns null when none is. Example:
        /// for IDs a, b, c where only b and c lie on bundles, the forward scan gives b and the
        /// reverse scan gives c.
        /// </summary>
        internal static OccControlPoint GetNearestBundleCP(List<string> cps, bool reverse, FlexBaseOrganizer org)
        {
            OccControlPoint cp = null;
            if (reverse)
            {
                for (int i = cps.Count - 1; i >= 0; i--)
                {
                    cp = SelfControler<BaseOccurrence>.FindInstance(cps[i]) as OccControlPoint;
                    if (org.GetMasterOccsFirstIs<ProjectCore.IOccBundle>(cp) != null)
                    {
                        return cp;
                    }
                }
            }
            else
            {
                for (int i = 0; i < cps.Count; i++)
                {
                    cp = SelfControler<BaseOccurrence>.FindInstance(cps[i]) as OccControlPoint;
                    if (org.GetMasterOccsFirstIs<ProjectCore.IOccBundle>(cp) != null)
                    {
                        return cp;
                    }
                }
            }

            return null;
        }
    }
}
