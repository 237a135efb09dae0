/*
 * Moves the occurrences attached to one master occurrence over to another master as a single
 * undoable command. Execute asks FilterAttachedParts which occurrences under the old master should
 * move. That method compares the library links of both masters against the occurrences actually
 * slaved to each. Execute then queues one CmdD3DSwitchOccurrenceMasterRelations per chosen
 * occurrence in a CmdOccMultiCmdHandler and runs them together. Undo, Redo and Dispose reach the
 * child commands only through that handler, which Execute creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Collections;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    public class CmdD3DSwitchOccurrencesMasterRelations : CmdBasePointOcc, ICommandChainDataInput
    {
        private BaseOccurrence _oldMaster;
        private BaseOccurrence _newMaster;
        /// <summary>
        /// Picks the link type that FilterAttachedParts drops from the keep list: Optional when
        /// true, Mandatory when false.
        /// </summary>
        private bool _moveOptional;

        /// <summary>
        /// Created anew on every Execute, before the null check, so Undo and Redo find a handler
        /// even when Execute breaks off early.
        /// </summary>
        private CmdOccMultiCmdHandler _multiCmd;

        /// <summary>
        /// Returns the occurrences slaved to o1 that should follow it to o2. It starts from all
        /// LinkedParts slaves of o1, drops those tied to the removed link type, matches the rest by
        /// GUID against the mandatory links of o2, and appends the FlexMaster slaves of o1
        /// unfiltered.
        /// </summary>
        public static List<BaseOccurrence> FilterAttachedParts(FlexBaseOrganizer designer, BaseOccurrence o1, BaseOccurrence o2, bool moveOptional = true)
        {
	        var oldSubs = GetLinkedEntries(o1);
	        var oldSlaveds = designer.GetSlavedOccs(o1, RelationType.LinkedParts).ToList();
	        var oldPairs = CreateLinkedAttachedPairs(oldSubs, oldSlaveds);

	        var newSubs = GetLinkedEntries(o2);
	        var newSlaveds = designer.GetSlavedOccs(o2, RelationType.LinkedParts).ToList();
	        var newPairs = CreateLinkedAttachedPairs(newSubs, newSlaveds);

	        var attachedToKeep = designer.GetSlavedOccs(o1, RelationType.LinkedParts).ToList();

	        var typeToRemove = moveOptional ? LinkType.Optional : LinkType.Mandatory;

	        // Occurrences tied to links of the removed type leave the keep list, and the next line
	        // drops their pairs so the matching loop below skips them.
	        oldPairs.Where(pair => typeToRemove.TestFlag(pair.Key.Type) && pair.Value != null).ForEach(b => attachedToKeep.Remove(b.Value));
	        oldPairs.RemoveWhere(pair => typeToRemove.TestFlag(pair.Key.Type));

	        // s holds the mandatory links of o2. Each match below consumes one entry, so two old
	        // occurrences with the same GUID cannot claim the same new link.
	        var s = newPairs.Where(pair => pair.Key.Type == LinkType.Mandatory).ToList();
	        foreach (var oldPair in oldPairs.Where(pair => pair.Value != null))
	        {
		        // o2 already has its own occurrence for this link, so the old one does not move.
		        if (s.Any(newPair => newPair.Key.GUID == oldPair.Key.GUID && newPair.Value != null))
		        {
			        attachedToKeep.Remove(oldPair.Value);
			        s.Remove(s.First(p => p.Key.GUID == oldPair.Key.GUID && p.Value != null));
		        }
		        else if (s.Any(newPair => newPair.Key.GUID == oldPair.Key.GUID && newPair.Value == null))
		        {
			        // o2 requires this part but has none attached, so the old occurrence stays in
			        // the list and moves. An extendible one takes the new link's Count_Unit as its
			        // length.
			        var gUIDVerLinkEntry = s.First(newPair => newPair.Key.GUID == oldPair.Key.GUID && newPair.Value == null).Key;

			        if (oldPair.Value is BaseEncapsulatedOcc occ && occ is IExtendible extendible)
			        {
				        extendible.Length_VH.NumVal = gUIDVerLinkEntry.Count_Unit;
			        }

			        s.Remove(s.First(newPair => newPair.Key.GUID == oldPair.Key.GUID && newPair.Value == null));
		        }
		        else
		        {
			        // No mandatory link on o2 has this GUID, so the occurrence stays with o1.
			        attachedToKeep.Remove(oldPair.Value);
		        }
	        }

            // FlexMaster slaves skip all the filtering above and are appended without checks.
            attachedToKeep.AddRange(designer.GetSlavedOccs(o1, RelationType.FlexMaster));
            
            return attachedToKeep;

            // local function
            List<GUIDVerLinkEntry> GetLinkedEntries(BaseOccurrence occurrence)
            {
	            // Builds the entries from the flattened links of the occurrence's library entity.
	            // A second pool lookup is tried when the first finds nothing, and links whose
	            // entity still cannot be resolved are skipped.
	            var result = new GUIDVerLinkEntryList();
	            var temporaryList = occurrence.GetLibraryLinkedPartsGUIDVer();
	            var le = occurrence.GetLibEntity()?.Links.GetLinksFlattened().ToList() ?? new List<GUIDVerLinkEntry>();
	            foreach (var link in le)
	            {
		            var entity = designer.LibraryPool.GetEntity(link.GUID, link.Version, false, false) ?? designer.LibraryPool.GetEntity(link.GUID, link.Version);
		            if (entity == null)
		            {
			            continue;
		            }

		            if (entity.IsCountable())
		            {
			            // A countable entity adds one entry per unit. The cast truncates, so
			            // Count_Unit 2.7 gives two entries and any value below 1 gives none.
			            for (var i = 0; i < (int)link.Count_Unit; i++)
			            {
				            result.Add(link);
				            if (temporaryList.Contains(link.GuidVer))
				            {
					            temporaryList.Remove(link.GuidVer);
				            }
			            }
		            }
		            else
		            {
			            result.Add(link);
			            if (temporaryList.Contains(link.GuidVer))
			            {
				            temporaryList.Remove(link.GuidVer);
			            }
		            }
	            }
	            // GUID-versions linked on the occurrence but not covered by a library link become
	            // LinkType.None entries with count 1, so they never land in the mandatory list s.
	            temporaryList.Select(gv => new GUIDVerLinkEntry(gv, string.Empty, string.Empty, LinkCategory.Part, LinkType.None, 1.0D, 1, string.Empty)).ForEach(result.Add);
	            return result;
            }

            List<KeyValuePair<GUIDVerLinkEntry, BaseOccurrence>> CreateLinkedAttachedPairs(List<GUIDVerLinkEntry> linked, List<BaseOccurrence> attached)
            {
	            var pairs = new List<KeyValuePair<GUIDVerLinkEntry, BaseOccurrence>>();
	            var remaining = new List<BaseOccurrence>(attached);
	            // Entries are paired in descending LinkType order. Each takes the first unused
	            // attached occurrence whose LibID equals its GUID, and gets null once none is
	            // left.
	            foreach (var entry in linked.OrderByDescending(v => v.Type))
	            {
		            var match = remaining.FirstOrDefault(o => o.LibID.Equals(entry.GUID));
		            pairs.Add(new KeyValuePair<GUIDVerLinkEntry, BaseOccurrence>(entry, match));
		            if (match != null)
		            {
			            remaining.Remove(match);
		            }
	            }
	            return pairs;
            }
        }

        
        public BaseOccurrence OldMaster { get => _oldMaster; set => _oldMaster = value; }
        public BaseOccurrence NewMaster { get => _newMaster; set => _newMaster = value; }

        public object InputObject
        {
            // Values that are not a BaseOccurrence are ignored, leaving NewMaster unchanged.
            set {  if (value is BaseOccurrence) NewMaster = value as BaseOccurrence; }
        }

     

        public CmdD3DSwitchOccurrencesMasterRelations(FlexDesigner designer, BaseOccurrence oldMaster, BaseOccurrence newMaster,
            bool moveOptional) : base(designer, null)
        {
            _oldMaster = oldMaster;
            _newMaster = newMaster;
            _moveOptional = moveOptional;
        }

        public override void Execute()
        {
            base.Execute();
            _multiCmd = new CmdOccMultiCmdHandler(Designer, _render, false, false);
            // A missing master ends the command through Break without queuing any child commands.
            if (_oldMaster == null || _newMaster == null)
            {
                Break();
                return;
            }

            var list = FilterAttachedParts(Designer, _oldMaster, _newMaster, _moveOptional);
            foreach (var o in list)
            {
                var cmdRelationChange = new CmdD3DSwitchOccurrenceMasterRelations(Designer, o, _oldMaster, _newMaster);
                _multiCmd.AddCommand(cmdRelationChange, true);
            }
            _multiCmd.Execute();

            Finish();
        }

        public override void Undo()
        {
            // Children are undone before the base state, the reverse of the order used in Execute.
            if (_multiCmd != null)
                _multiCmd.Undo();
            base.Undo();
        }

        public override void Redo()
        {
            if (_multiCmd != null)
                _multiCmd.Redo();
            base.Redo();
        }

        public override void Dispose()
        {
            _multiCmd?.Dispose();
            // Releases the master references after the child commands are disposed.
            _oldMaster = _newMaster = null;
            base.Dispose();
        }
    }
}
