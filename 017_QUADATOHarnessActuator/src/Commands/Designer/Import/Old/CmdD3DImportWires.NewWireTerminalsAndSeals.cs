// The rest of CmdD3DImportWires (the other half is in CmdD3DImportWires.cs): creating a new wire from a row
// and putting its terminals and seals on, for the callers in CmdD3DImportWires.cs (impWires, UpdateByName).
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;

using QUADATO.Harness.Actuator.Commands.CommonOcc;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.Old
{
    public partial class CmdD3DImportWires
    {
        /// <summary>
        /// Places a new wire of the library part gv between the two pins and gives it the row's name, terminals,
        /// strip lengths, cable, option, harness and classes. Every step is queued in _mCablecmd, so it undoes
        /// with the rest of the import.
        /// </summary>
        private void CreateOccurrence(GUIDVer gv, string name, IOccPin p1, IOccPin p2, OccOrientedControlPoint pcp1, OccOrientedControlPoint pcp2,
            OccWireTerminal wt1, OccWireTerminal wt2, string stripFrom, string stripTo, string cableId, string option, string harnessName,
            string sepClass, string elClass)
        {
            var wireEnt = _organizer.LibraryPool.GetEntity(gv) as Wire;
            if (wireEnt == null)
            {
                AddMessageError(_lrs_cannotfindInLib, name);
                return;
            }

            var cmd = new CmdD3DPlaceWireDynamic(_organizer, wireEnt, p1, p2, pcp1, pcp2, ImportForm.ImportSettings.LinkType);
            cmd.Execute();
            var w = cmd.CreatedOccurrence as OccWire;
            if (w == null)
            {
                cmd.Dispose();
                AddMessageError(_lrs_foundNotWire, name);
                return;
            }
            _mCablecmd.AddCommand(cmd);

            w.Name = name;
            w.SeparationCode = sepClass;
            w.ElClass = elClass;

            AttachWireTerminal(FindNode(w, pcp1, p1), wt1, p1);
            AttachWireTerminal(FindNode(w, pcp2, p2), wt2, p2);
            SetUpStripLen(FindNode(w, pcp1, p1), stripFrom);
            SetUpStripLen(FindNode(w, pcp2, p2), stripTo);

            UpdateCable(w, cableId, pcp1, pcp2, _caseSensitiveNames);
            SetElOption(w, option);
            SetHarnessByName(w, harnessName, _caseSensitiveNames);

            AddMessageInfo(_lrs_imported, name);
        }

        /// <summary>Links the cavity seal (made by CreateItemFromLib) to the pin; nothing when either is missing.</summary>
        private void AddSeal(IOccPin pin, OccCavitySeal seal)
        {
            if (pin == null || seal == null)
            {
                return;
            }

            var rc = new RelationsContructor(_organizer);
            rc.BeginUpdate();
            rc.AddLinkedParts((BaseOccurrence)pin, new BaseOccurrence[] { seal });
            rc.EndUpdate();

            AddMessageInfo(_lrs_seal, seal.Name, ((BaseOccurrence)pin).Name, GetConnName(pin));
        }

        /// <summary>Links the wire terminal to the wire's node at the pin; the node then keeps no strip length of its own.</summary>
        private void AttachWireTerminal(OccNode node, OccWireTerminal wt, IOccPin pin)
        {
            if (wt == null)
            {
                return;
            }

            if (node == null)
            {
                AddMessageError(_lrs_Pin, wt.Name);
                return;
            }

            var rc = new RelationsContructor(_organizer);
            rc.BeginUpdate();
            rc.AddLinkedParts(node, new BaseOccurrence[] { wt });
            rc.EndUpdate();
            node.CustomizeStripLength = false;

            AddMessageInfo(_lrs_wireTerminal, wt.Name, pin == null ? node.Name : ((BaseOccurrence)pin).Name, pin == null ? "---" : GetConnName(pin));
        }

        /// <summary>
        /// Puts the row's wire terminal on the end of an existing wire at the pin: a terminal of the same library
        /// part stays, another one is deleted and the new one linked. An empty terminal name changes nothing.
        /// </summary>
        private void UpdateWireTerminal(OccSingleWireBase w, IOccPin pin, string termName, string termVariant, bool caseSensitive)
        {
            if (w == null || pin == null || string.IsNullOrWhiteSpace(termName))
            {
                return;
            }

            var node = w.GetNode(pin);
            if (node == null)
            {
                AddMessageError(_lrs_Pin, w.Name);
                return;
            }

            var gv = getLibent(termName, termVariant, CategoryType.WireTerminal);
            var existing = _organizer.GetSlavedOccsIs<OccWireTerminal>(node).ToList();
            if (!gv.isEmpty() && existing.Any(t => FindNodeTermRelation(node, t) != null && t.LibID == gv.GUID && t.LibVersion == gv.Version))
            {
                return;
            }

            var wt = CreateItemFromLib<OccWireTerminal>(termName, termVariant, CategoryType.WireTerminal);
            if (wt == null)
            {
                return;
            }

            DeleteOccs(existing);
            AttachWireTerminal(node, wt, pin);
        }

        /// <summary>
        /// Puts the row's cavity seal on the pin: a seal of the same library part stays, another one is deleted and
        /// the new one linked. An empty seal name changes nothing.
        /// </summary>
        private void UpdateSeal(IOccPin pin, string sealName, string sealVariant)
        {
            if (pin == null || string.IsNullOrWhiteSpace(sealName))
            {
                return;
            }

            var gv = getLibent(sealName, sealVariant, CategoryType.CavitySeal);
            var existing = _organizer.GetSlavedOccsIs<OccCavitySeal>((BaseOccurrence)pin).ToList();
            if (!gv.isEmpty() && existing.Any(s => s.LibID == gv.GUID && s.LibVersion == gv.Version))
            {
                return;
            }

            var seal = CreateItemFromLib<OccCavitySeal>(sealName, sealVariant, CategoryType.CavitySeal);
            if (seal == null)
            {
                return;
            }

            DeleteOccs(existing);
            AddSeal(pin, seal);
        }

        private void DeleteOccs<T>(List<T> occs) where T : BaseOccurrence
        {
            if (occs.Count == 0)
            {
                return;
            }

            var del = new CmdDeleteOcc(_organizer, _graphicsControl, occs.Cast<BaseOccurrence>().ToList(), false);
            del.Execute();
            _mCablecmd.AddCommand(del);
        }
    }
}
