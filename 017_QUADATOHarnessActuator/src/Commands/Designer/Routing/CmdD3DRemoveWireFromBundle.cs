/*
 * Takes a wire out of bundles by reusing the add-wire-to-bundle command flow with its selection
 * rules turned around. Picks come through an OpD3DSelectEntity operator into op_ObjectSelected:
 * first a wire (or a shield's wire) is accepted, and after that only bundles, clips or end points
 * that the wire already runs through. If exactly one eligible bundle carries the wire, it is
 * picked automatically. CreateAndExecDynamicCommand then either removes a clip control point or
 * removes the wire from the chosen bundles while keeping its path. The static helpers build the
 * bundle list, including bundles reached through end points.
 */
using QUADATO.Harness.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    public class CmdD3DRemoveWireFromBundle: CmdD3DAddWireToBundle
    {
        public CmdD3DRemoveWireFromBundle(FlexBaseOrganizer workspace) : base(workspace)
        {
            // Non-oriented control points are dropped from the inherited selection filter, so the
            // operator built in CreateOperator never offers them.
            if (_filter.Contains(typeof (OccNonOrientedControlPoint)))
            {
                _filter.Remove(typeof (OccNonOrientedControlPoint));
            }
        }

        public override void Execute()
        {
            // The cast yields null when the first acceptable occurrence is a shield graph
            // condition rather than a control path, and also when nothing in the set is
            // acceptable.
            var wire = _organizer.SelectSet.FirstOrDefault(CanSelectOcc) as OccControlPath;

            // The selection is reduced to the wire alone before the base flow runs, so
            // base.Execute sees no leftover picks.
            _organizer.SelectSet.Clear();
            _organizer.SelectSet.Add(wire);
            base.Execute();
            if (wire != null)
            {
                // The pick is replayed after the base flow so the bundle auto-selection in
                // op_ObjectSelected also runs for a wire that was preselected.
                op_ObjectSelected(this, new SelectedEventArgs(wire));
            }
        }
        
        /// <summary>
        /// Always allowing this means that, after the AND in MergeCanSelect, only the bundle check
        /// decides.
        /// </summary>
        protected override bool CanSelect(OccControlPath wire, R3DPolycylinderBendChecking cylinder, IOccBundle bundle)
        {
            return true;
        }
        protected override bool CanSelectOcc(BaseOccurrence occ)
        {
            // With no wire chosen yet, only a wire is acceptable. It must lie in at least one real
            // bundle (not a cable subpart, and not a virtual leading path on a loop) or carry a
            // clip. It must also be a single wire, something that is not a cable subpart, or a
            // top-level subpart.
            if (_wireOcc == null)
            {
                var cableShieldGraphCond = occ as OccCablesShieldGraphCond;
                if (cableShieldGraphCond != null && cableShieldGraphCond.ShieldWire != null)
                {
                    occ = cableShieldGraphCond.ShieldWire;
                }
                if (occ is OccControlPath)
                    return (Designer.GetMasterOccs(OccControlPath.GetForRouting_RelationPath(occ as OccControlPath), RelationType.OccRelation)
                            .Any(b => !b.ObjectIs<IOccCablesSubpart>() && (!(b is OccVirtualLeadingPath g) || !(g.LeadingPart is OccLoop)))
                            ||
                            Designer.GetSlavedOccsIs<OccPointLeadingPart>(occ as OccControlPath).Any()
                            )
                           && 
                           (occ.ObjectIs<OccSingleWireBase>() || !occ.ObjectIs<IOccCablesSubpart>() || ((IOccCablesSubpart)occ).IsTopEntity()); 
                return false;
            }

            // Once a wire is held, a bundle is accepted only if the wire's routing path already
            // lies in it.
            if (occ is OccBundle)
            {
                return OccControlPath.GetForRouting_RelationPath(_wireOcc).IsInBundle(occ.ID);
            }

            // The assignment inside the condition replaces a plain leading part with its first
            // slaved point leading part, so the control-point check runs on the clip itself.
            if (occ is OccPointLeadingPart || (occ is OccLeadingPart && (occ = Designer.GetSlavedOccsFirstIs<OccPointLeadingPart>(occ)) != null))
            {
                return _wireOcc.HasControlPoint(occ.ID);
            }
            if (occ is OccEndPointLeadingPart)
            {
                // An end point is accepted if any of its leading paths is a bundle that holds the
                // wire.
                foreach (OccVirtualLeadingPath virtualLeadingPath in ((OccEndPointLeadingPart)occ).GetLeadingPaths())
                {
                    if (OccControlPath.GetForRouting_RelationPath(_wireOcc).IsInBundle(virtualLeadingPath.ID))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        protected override void op_ObjectSelected(object sender, SelectedEventArgs e)
        {
            base.op_ObjectSelected(sender, e);
            OccControlPath wire = OccControlPath.GetForRouting_RelationPath(_wireOcc);
            if (Stage == 1)
            {
                if (wire != null)
                {
                    // Candidate bundles are the wire's master bundles minus cable subparts and
                    // loop leading paths. For example, a wire in one tube and one cable subpart
                    // leaves one entry, which is picked for the user.
                    List<BaseOccurrence> lp = Designer.GetMasterOccsIs<IOccBundle>(wire).OfType<BaseOccurrence>().Except(Designer.GetMasterOccsIs<IOccCablesSubpart>(wire).OfType<BaseOccurrence>().ToList()).Where(bo => !(bo is OccVirtualLeadingPath c) || !(c.LeadingPart is OccLoop)).ToList();
                    if (lp.Count == 1)
                    {
                        _organizer.SelectSet.Clear();
                        base.op_ObjectSelected(this, new SelectedEventArgs(lp[0]));
                    }
                }
            }
        }

        protected override CmdD3DBaseWithOp CloneCommand()
        {
            return new CmdD3DRemoveWireFromBundle(_organizer);
        }


        protected override void CreateAndExecDynamicCommand(OccControlPath wireOcc, IEnumerable<IOccBundle> bundles, OccControlPoint wp1,
            OccControlPoint bp1, OccControlPoint wp2, OccControlPoint bp2, OccPointLeadingPart clip)
        {
            IUndoable removeWireFromBundleDynamicCmd;
            if (clip != null)
            {
                // A clip is removed as a control point of the wire instead of unbundling.
                removeWireFromBundleDynamicCmd = new CmdD3DRemoveControlPointDynamic(Designer, wireOcc, clip, false);
            }
            else
            {
                // Only the bundles that both hold the wire and were requested are unbundled.
                removeWireFromBundleDynamicCmd =
                    new CmdD3DRemoveFromBundlePreservePathFullDynamic(Designer, wireOcc,
                        wireOcc.GetParentIBundles<IOccBundle>().Intersect(bundles));
            }
            
            // The command is executed first and only then added to _cmds, so the list holds
            // commands that have already run.
            removeWireFromBundleDynamicCmd.Execute();
            _cmds.AddCommand(removeWireFromBundleDynamicCmd, true);
        }

        protected override string LrsKeyBase
        {
            get { return "csdRemW2B"; }
        }

        /// <summary>
        /// Создание основного оператора для операции
        /// </summary>
        /// <returns>оператор</returns>
        protected override Base3DOper CreateOperator()
        {
            // Every pick from this operator goes to op_ObjectSelected, which drives the stage
            // logic.
            OpD3DSelectEntity opRes = new OpD3DSelectEntity(Designer, _filter, true);
            opRes.ObjectSelected += op_ObjectSelected;
            return opRes;
        }

        protected override bool MergeCanSelect(bool canSelect, bool canSelectBundle)
        {
            // Because CanSelect here is always true, the result equals canSelectBundle: true &
            // false gives false.
            return canSelect & canSelectBundle;
        }

        /// <summary>
        /// Дополняет список бандлов (с промежуточными бандлами) бандлами концевых тчоек
        /// </summary>
        protected override List<IOccBundle> ExtendBundleListForLPs(List<IOccBundle> bundles, OccControlPath wire, OccSpecialComponentBase spCompOnWire1, OccSpecialComponentBase spCompOnWire2)
        {
            return ExtendBundleListForLeadingPaths(bundles, wire, spCompOnWire1, spCompOnWire2);
        }

        public static List<IOccBundle> ExtendBundleListForLeadingPaths(List<IOccBundle> bundles, OccControlPath wire, OccSpecialComponentBase spCompOnWire1, OccSpecialComponentBase spCompOnWire2)
        {
            FlexBaseOrganizer org = wire.ParentOrganizer;
            //проверяю - не надо ли добавить TubeSection из концевой точки
            IEnumerable<IOccBundle> bundlesOnSlave = org.GetMasterOccsIs<IOccBundle, IOccBundle>(wire);
            List<IOccBundle> newBundles = new List<IOccBundle>();
            foreach (IOccBundle bnd in bundles)
            {
                newBundles.Add(bnd);
                // Only virtual leading paths reach end points. For each end point, the bundles
                // that also hold the wire are expanded through GetBundles, limited by the special
                // components at the wire's ends.
                if (bnd.ObjectIs<OccVirtualLeadingPath>())
                {
                    foreach (IOccBundle epBundle in org.GetSlavedOccsIs<OccEndPointLeadingPart>((BaseOccurrence)(object)bnd)
                        .SelectMany(ep => org.GetMasterOccsIs<IOccBundle, IOccBundle>(ep))
                        .Intersect(bundlesOnSlave))
                    {
                        newBundles.AddRange(GetBundles(org, epBundle, out _, out _, spCompOnWire1, spCompOnWire2));
                    }
                }
            }
            // Distinct removes bundles reached both directly and through end points, keeping the
            // order in which they were first seen.
            return newBundles.Distinct().ToList();
        }

        public static List<IOccBundle> GetBundlesForUnroute(IOccBundle bundleOcc, OccControlPath slave)
        {
            slave.GetRealEndPoints(out OccOrientedControlPoint endPoint1, out OccOrientedControlPoint endPoint2);
            // A real end point that is not a special component becomes null, so that end places no
            // limit on GetBundles.
            OccSpecialComponentBase master1 = endPoint1 as OccSpecialComponentBase;
            OccSpecialComponentBase master2 = endPoint2 as OccSpecialComponentBase;
            var bundles = GetBundles(slave.ParentOrganizer, bundleOcc, out _, out _, master1,
                master2);
            // The bundle list is then widened with bundles reached through the end points of
            // leading paths.
            var newList = ExtendBundleListForLeadingPaths(bundles, slave, master1, master2);
            return newList;
        }
    }
}
