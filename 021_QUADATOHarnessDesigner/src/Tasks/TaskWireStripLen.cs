/*
 * Checks the strip length set on a wire end node and, when executed, raises it to the minimum the
 * checks require. The private test compares the node's strip length with, in order, the wire
 * terminal's strip length, the connected pin's strip length when there is no terminal, the path
 * length from the pin to the nearest bundle, and the whole wire length, stopping at the first
 * limit that fails. Execute writes CustomizeStripLength as true and that limit as StripLength in
 * one CmdPropertyChange. Entity and Message are recomputed on construction and on every IsActual
 * call.
 */
using System;
using System.Collections.Generic;

using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore;

using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Tasks;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common.LrsSystem;

using QUADATO.Harness.Graphics.Renderables.Common;

using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Common;

namespace QUADATO.Harness.Designer.Tasks
{
    internal class TaskWireStripLen : OccTaskInfo
    {
        private static string _lrs = LRS.Instance["Project", "task_WireStripLength", "task_WireStripLength"];

        public TaskWireStripLen(BaseOccurrence occurrence, OccNode n)
            : base(n, _lrs)
        {
            ComposeEntity();
            ComposeMessage();

            Type = TASK_TYPE.STRIP_LEN;
            IsResolvable = true;
        }
        public override bool IsActual()
        {
            if (!IsOccRegistered())
                return false;

            OccNode nodeCheckTest = Occurrence as OccNode;
            if (nodeCheckTest is null)
                return false;

            ComposeEntity();
            ComposeMessage();

            return !TestIsStripLengthCorrect(nodeCheckTest);
        }
        public override bool Execute(CommandInvoker ci)
        {
            if (!IsActual())//catch the case, that other side already fixed it
                return true;

            OccNode node = Occurrence as OccNode;

            CmdPropertyChange cmd = new CmdPropertyChange(node?.ParentOrganizer.CurrentView, false);

            ValueHolder minRequiredStripLength = null;
            // The out value carries the limit found by the failing check.
            TestIsStripLengthCorrect(node, out minRequiredStripLength);

            // Both changes go into one command, so the customize flag and the new length are
            // applied together.
            ChangedItem item = new ChangedItem(node, "CustomizeStripLength", node.CustomizeStripLength, true);
            cmd.ChangedItems.Add(item);

            item = new ChangedItem(node, "StripLength", node.StripLength, minRequiredStripLength);
            cmd.ChangedItems.Add(item);

            ci.ExecuteCommand(cmd);

            return true;
        }
        public override void OnDoubleClick(CommandInvoker ci)
        {
            OccNode node = Occurrence as OccNode;
            if (node is null)
                return;

            FitOnConnectedEntity(node);
        }
        public override string GetHashString()
        {
            // Prefixes the base hash with WIRE, giving this task a hash of its own.
            return "WIRE" + base.GetHashString();
        }
        /// <summary>
        /// Leaves Entity unchanged when the node has no wire.
        /// </summary>
        private void ComposeEntity()
        {
            IOccWire w = (Occurrence as OccNode)?.GetWire();
            if (w is null)
            {
                return;
            }

            Entity = w.Name;
        }
        private void ComposeMessage()
        {
            Message = $"{_lrs} [{Occurrence.Name}]";
        }
        public static bool TestIsStripLengthCorrect(OccNode nodeToTest)
        {
            ValueHolder dummyStripLength = null;
            return TestIsStripLengthCorrect(nodeToTest, out dummyStripLength);
        }

        /// <summary>
        /// An uninsulated wire always passes. A terminal strip length above the node's fails with
        /// the terminal value as the minimum: terminal 5 and node 3 gives 5. Without a terminal,
        /// the connected pin's strip length is compared the same way.
        /// </summary>
        private static bool TestIsStripLengthCorrect(OccNode nodeToTest, out ValueHolder minRequiredValue)
        {
            bool result = true;
            minRequiredValue = new ValueHolder(0.0);
            OccWire wire = nodeToTest.GetWire() as OccWire;

            if (wire != null && !wire.Insulation)
                return true;

            OccWireTerminal wt = nodeToTest.GetWireTerminal();
            if (wt != null && !wt.StripLength.NumVal.IsLesserOrEqualWithRelativeComparation(nodeToTest.StripLength.NumVal))
            {
                minRequiredValue = wt.StripLength.Clone();
                return false;
            }

            //test Connection against potential stripping length
            IOccPin connectedPin = nodeToTest.GetConnectedPin();
            if (wt is null && connectedPin != null && connectedPin != null && !connectedPin.GetPinStripLength().ValueHolder.NumVal.IsLesserOrEqualWithRelativeComparation(nodeToTest.StripLength.NumVal))
            {
                minRequiredValue = connectedPin.GetPinStripLength().ValueHolder.Clone();
                return false;
            }

            // The path check runs first; a strip length longer than the whole wire then fails with
            // the wire length as the limit.
            if (wire != null)
            {
                result = TestIsPathLengthCorrect(wire, nodeToTest, out minRequiredValue);
                if (result && nodeToTest.StripLength.NumVal > wire.Length_VH.NumVal)
                {
                    result = false;
                    minRequiredValue = wire.Length_VH.Clone();
                }
            }

            return result;
        }
        /// <summary>
        /// For each node slaved to the path that has a connected pin, the pin is resolved through a
        /// virtual pin's holder and its connection pin, the cylinder at that control point is
        /// found, and the nearest bundle control point is searched from the side of the cylinder
        /// where the pin sits.
        /// </summary>
        internal static bool TestIsPathLengthCorrect(OccControlPath testedPath, OccNode testedNode, out ValueHolder maxVal)
        {
            maxVal = new ValueHolder(0.0);
            FlexBaseOrganizer org = testedPath.ParentOrganizer;
            List<OccNode> nodes = org.GetSlavedOccsIs<OccNode, OccNode>(testedPath);

            foreach (OccNode node in nodes)
            {
                IOccPin p1 = node.GetConnectedPin();
                if (p1 is null)
                    continue;

                if (p1 is OccVirtualPin virtPin)
                    p1 = virtPin.PinHolder;

                if (p1.ConnectionPin != null)
                    p1 = p1.ConnectionPin;

                // Special components count only when the path's indexer holds the pin's ID.
                if (p1 is OccSpecialComponentBase && !testedPath.Indexer.ContainsPoint(p1.ID))
                    continue;

                IRenderable cyl = testedPath.GetCylinderbyControlPoint(p1 as OccControlPoint);
                if (cyl is null)
                    continue;

                List<string> cpIDs = testedPath.GetControlPointIDs(cyl.ID);
                OccControlPoint bundleCP;
                if (cpIDs[0] == p1.ID)
                    bundleCP = CableStripLengthTask.GetNearestBundleCP(cpIDs, false, org);
                else
                    bundleCP = CableStripLengthTask.GetNearestBundleCP(cpIDs, true, org);

                if (bundleCP != null)
                {
                    // The pin's control point falls back to its parent part and then to its first
                    // OccSuperPin master.
                    OccControlPoint thisCP = p1 as OccControlPoint;
                    if (thisCP is null)
                    {
                        thisCP = p1.PinParentPart as OccControlPoint;
                        if (thisCP is null)
                            thisCP = org.GetMasterOccsFirst(p1 as BaseOccurrence, typeof(OccSuperPin)) as OccControlPoint;
                    }

                    // If either control point has no cylinder on the path, the whole check passes
                    // at once and later nodes are not examined.
                    if (testedPath.GetCylinderbyControlPoint(thisCP) is null)
                        return true;

                    if (testedPath.GetCylinderbyControlPoint(bundleCP) is null)
                        return true;

                    double addOnLength = 0.0;
                    if (p1 != null)
                    {
                        Property addonprop = p1.GetAddOnLength();
                        if (addonprop != null)
                            addOnLength = addonprop.ValueHolder.NumVal;
                    }

                    double pathLength = testedPath.GetLengthBetweenControlPointsRaw(thisCP, bundleCP);
                    // Example: a path of 40 plus an add-on of 5 against a strip of 50 fails with
                    // 45 as the maximum, in the current length units. With a null testedNode any
                    // node can fail; otherwise only the tested node does, and other nodes are
                    // skipped.
                    if (node.StripLength.NumVal > pathLength + addOnLength)
                    {
                        if (testedNode is null || node == testedNode)
                        {
                            maxVal = new ValueHolder(pathLength + addOnLength, Core.Settings.Settings.GetUnits().Length);
                            return false;
                        }
                    }
                }
            }

            return true;
        }
    }
}
