/*
 * Represents a shield wire on the nailboard as a wire occurrence that is hidden from the tree,
 * since every constructor clears _treeNodeVisible. Selection is redirected to the shield fork that
 * masters the wire, if there is one. After a project whose organizer compatibility version is
 * below 10.13 has loaded, missing wire-terminal relations are copied from the parent fork's start
 * and end nodes onto the wire's own nodes. AddPinToPts adds a pin at either end of the wire's
 * point list and keeps four parallel per-point lists aligned.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [SerializedClass("o_shieldwire")]
    public class OccNShieldWire : OccNWireBase
    {
        public OccNShieldWire()
        {
            _treeNodeVisible = false;
        }

        public OccNShieldWire(FlexNailboard nailboard, OccShieldWire occShieldWire)
            : base(nailboard, occShieldWire)
        {
            _treeNodeVisible = false;
        }

        public OccNShieldWire(FlexNailboard nailboard, OccCablesShieldGraphCond occShieldC, OccNPin occStartPin, BaseOccurrence occStart, BaseOccurrence occEnd, OccNPin occEndPin)
        : base(nailboard, occShieldC, occStartPin, occStart, occEnd, occEndPin)
        {
            _treeNodeVisible = false;
        }

        public override bool TransferSelection
        {
            get { return true; }
        }
        /// <summary>
        /// Asks the nailboard for the first master occurrence of type OccNCableForkShield. If one
        /// is found, selection moves to whatever its Enumerate yields; otherwise the base's
        /// transfer targets are used.
        /// </summary>
        public override List<BaseOccurrence> GetTransferSelectionTo()
        {
            var mForkOcc = Nailboard.GetMasterOccsFirstIs<OccNCableForkShield>(this);
            return mForkOcc?.Enumerate().ToList() ?? base.GetTransferSelectionTo();
        }
        public override void AfterFullLoaded(bool graphicsLoaded)
        {
            // Base loading runs first, so the relations and children read below are those the base
            // has set up.
            base.AfterFullLoaded(graphicsLoaded);

            var org = this.GetParentOrganizer();
            // The migration below runs only for projects whose organizer compatibility version is
            // older than 10.13.
            if (org?.CompatibilityVersion < new System.Version(10, 13))
            {
                // With no shield-fork parent there is nothing to copy from, so the method returns.
                var forkC = Parents.OfType<OccNCableForkShield>().SingleOrDefaultSafe();
                if (forkC == null)
                    return;

                // Only the first start node and the first end node are taken, both on the fork and
                // on the wire.
                var forkStartN = forkC.Children.OfType<OccNNodeStart>().FirstOrDefault();
                var forkEndN = forkC.Children.OfType<OccNNodeEnd>().FirstOrDefault();
                var wireStartN = Children.OfType<OccNNodeStart>().FirstOrDefault();
                var wireEndN = Children.OfType<OccNNodeEnd>().FirstOrDefault();

                if (wireStartN != null)
                {
                    // A terminal relation is added only when the wire's start node has no
                    // OccNWireTerminal child and the fork's start node has one. The first slave
                    // relation of the fork start node whose object is a wire terminal is then
                    // recreated on the wire start node, with the same type, order and tree
                    // visibility and an empty action list.
                    if (!wireStartN.Children.Any(child => child is OccNWireTerminal))
                    {
                        if (forkStartN.Children.Where(item => item is OccNWireTerminal).Any())
                        {
                            var rel = org.GetSlaveRelationsOcc(forkStartN.ID, false).FirstOrDefault(item => item.GetObject() is OccNWireTerminal);
                            org.AddOccOccRelation(wireStartN, rel.GetObject() as BaseOccurrence, rel.Type, rel.Order, new List<RelationAction>(), rel.TreeViewVisible);
                        }
                    }
                }
                // The same copy is made for the end side, comparing the wire end node with the
                // fork end node.
                if (wireEndN != null)
                {
                    if (!wireEndN.Children.Any(child => child is OccNWireTerminal))
                    {
                        if (forkEndN.Children.Where(item => item is OccNWireTerminal).Any())
                        {
                            var rel = org.GetSlaveRelationsOcc(forkEndN.ID, false).FirstOrDefault(item => item.GetObject() is OccNWireTerminal);
                            org.AddOccOccRelation(wireEndN, rel.GetObject() as BaseOccurrence, rel.Type, rel.Order, new List<RelationAction>(), rel.TreeViewVisible);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// With isStartPin the pin is inserted at index 0, otherwise it is appended. Exactly one
        /// entry is added to each of _myPts, _myLngs, _initAddOnLens and _initConnLens, so the
        /// lists stay index-aligned. The length entry is fixed at 0.005.
        /// </summary>
        public void AddPinToPts(IOccWire wire, OccNPin pin, bool isStartPin)
        {
            if (isStartPin)
            {
                _myPts.Insert(0, pin.ID);
                _myLngs.Insert(0, 0.005f);
                // The pin is found again by its ID. If it is not found, is not an IOccPin, or the
                // wire returns null for a length, 0 is stored for the add-on or connection length.
                var occ = SelfControler<BaseOccurrence>.FindInstance(_myPts[0]) as IOccPin;
                var add = occ == null ? null : wire.GetAddOnLength(occ);
                var conn = occ == null ? null : wire.GetConnectionLength(occ as OccControlPoint);
                _initAddOnLens.Insert(0, add == null ? 0.0f : (float)add.NumVal);
                _initConnLens.Insert(0, conn == null ? 0.0f : (float)conn.NumVal);
            }
            else
            {
                _myPts.Add(pin.ID);
                _myLngs.Add(0.005f);
                var occ = SelfControler<BaseOccurrence>.FindInstance(_myPts[_myPts.Count - 1]) as IOccPin;
                var add = occ == null ? null : wire.GetAddOnLength(occ);
                var conn = occ == null ? null : wire.GetConnectionLength(occ as OccControlPoint);
                _initAddOnLens.Add(add == null ? 0.0f : (float)add.NumVal);
                _initConnLens.Add(conn == null ? 0.0f : (float)conn.NumVal);
            }
        }
    }
}
