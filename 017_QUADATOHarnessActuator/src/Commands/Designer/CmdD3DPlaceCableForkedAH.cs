/*
 * Places a forked cable in which every wire is swapped for a latent wire, so that only the other
 * subparts take part in placement. After the user browses for a cable, DeactivateWires walks the
 * sorted subpart tree depth-first. It replaces each matching OccWire entry with an OccLatentWire
 * built from it. GenerateSubpartsOrder then leaves the latent wires and the shield wires out of
 * the subpart order that the base command works through.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceCableForkedAH : CmdD3DPlaceCableForked
    {
        public CmdD3DPlaceCableForkedAH(FlexDesigner workspace, BookmarkList bookmarks, IfrmConnectWires connectForm, IForkedCableControl actionPanelControl, CmdRunEnv environment) : base(workspace, bookmarks, connectForm, actionPanelControl, environment)
        {
        }

        /// <summary>
        /// The clone keeps the part version, side and helper type already chosen and turns browsing
        /// off, so the next run places the same cable without choosing it again.
        /// </summary>
        protected override CmdD3DBaseWithOp CloneCommand()
        {
            return new CmdD3DPlaceCableForkedAH(_organizer as FlexDesigner, _bookmarks, _frm.CreateNew(), _actCtrl.CreateNew(), RuntimeEnvironment)
            {
                _browseForPart = false,
                _partGuidVer = _partGuidVer,
                Side = Side,
                HelperType = HelperType
            };
        }

        protected override bool AfterBrowseForCable()
        {
            // The base result is ignored and true is always returned, so placement goes on once
            // the wires have been swapped.
            base.AfterBrowseForCable();
            // DeactivateWires is built on SelectMany and is therefore lazy; nothing is replaced
            // until the sequence is enumerated, and the returned pairs are discarded here.
            DeactivateWires((SortedOccsCable)_sortedOccs).Run();
            return true;
        }

        protected override void GenerateSubpartsOrder(out List<IOccCablesSubpart> list, out Dictionary<IOccCablesSubpart, int> dict)
        {
            // Only the base list is used; the base index dictionary is discarded and rebuilt so
            // that the indices match the filtered list.
            base.GenerateSubpartsOrder(out var subs, out var _);

            list = new List<IOccCablesSubpart>();
            dict = new Dictionary<IOccCablesSubpart, int>();

            foreach (var part in subs)
            {
                if (part.IsTypeof<OccLatentWire>())
                    continue;
                if (part.IsTypeof<OccShieldWire>())
                    continue;
                // The dictionary maps each kept subpart to its position in the list, for example
                // [A, latent L, B, shield S] gives A→0 and B→1. A subpart that occurs twice would
                // make Add throw.
                dict.Add(part, list.Count);
                list.Add(part);
            }
        }

        /// <summary>
        /// A null condition deactivates every wire. Each pair holds the original wire and the
        /// latent wire that replaced it.
        /// </summary>
        public static IEnumerable<Tuple<OccWire, OccLatentWire>> DeactivateWires(SortedOccsCable occs, System.Predicate<OccWire> condition = null)
        {
            return occs.Subparts.SelectMany(sp => DeactivateWiresRec(sp, condition));
        }

        static IEnumerable<Tuple<OccWire, OccLatentWire>> DeactivateWiresRec(SortedOccsCableSubpart sortedSubpart, System.Predicate<OccWire> condition = null)
        {
            // When a wire matches, the recursion stops at this entry and its children are not
            // visited. Entries that are not matching wires are searched through their children.
            if (sortedSubpart.Occurrence is OccWire occWire && (condition is null || condition(occWire)))
            {
                var newWire = OccLatentWire.FromOccWire(occWire);
                // The tuple captures the original wire before the entry is disposed and pointed at
                // the latent replacement.
                var returnTuple = new Tuple<OccWire, OccLatentWire>(sortedSubpart.Occurrence as OccWire, newWire);

                sortedSubpart.Dispose(true); 
                sortedSubpart.Occurrence = newWire;
                return returnTuple.Enumerate();
            }
            return sortedSubpart.Subparts.SelectMany(sp => DeactivateWiresRec(sp, condition));
        }
    }
}
