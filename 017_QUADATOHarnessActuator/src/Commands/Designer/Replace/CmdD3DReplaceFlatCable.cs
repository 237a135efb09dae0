/*
 * Replaces flat cable occurrences with another flat cable part. IsReplaceble accepts a pair only
 * if the new cable maps no connector and its wire names cover the old cable's wires, ignoring case
 * and outer spaces, with equal counts; otherwise it stores a localized reason in _fail_message.
 * The first Redo builds one dynamic replace sub-command per cable, runs them together, then merges
 * user defined properties from each old cable onto its new occurrence. Later Redo and Undo calls
 * go to the same sub-command handler.
 */
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    public class CmdD3DReplaceFlatCable : CmdD3DRePlaceBase_Deprecated<OccFlatCable>
    {
        private CmdOccMultiCmdHandler _subCmds;

        public CmdD3DReplaceFlatCable(FlexDesigner org, BookmarkList bmk, OccFlatCable partToReplace = null) :
            base(org, bmk)
        {
            if (partToReplace != null)
            {
                _occurrences.Add(partToReplace);
            }

            _category = new CategoryType[] { CategoryType.FlatCable };

            _zeroStepMessage = "csdGuidReplaceRibbonCable";
        }

        public override void Redo()
        {
            base.Redo();
            if (_subCmds == null)
            {
                _subCmds = new CmdOccMultiCmdHandler(_organizer, false, true, false)
                {
                    HandleTreeviewUpdate = true
                };

                // Commands are keyed by occurrence ID so each old cable can be paired with its own
                // command after execution. Two occurrences with the same ID would keep only the
                // last command.
                var idToDynCmd = new Dictionary<string, CmdD3DReplaceFlatCableDynamic>();
                var occs = _occurrences.OfType<OccFlatCable>().ToList();

                foreach (var occ in occs)
                {
                    var cmd = new CmdD3DReplaceFlatCableDynamic(Designer, occ, PartGuidVer)
                    {
                        BrowseForPart = _browseForPart,
                        ShowLinkDialog = _showLinkDialog
                    };
                    idToDynCmd[occ.ID] = cmd;
                }
                
                _subCmds.AddCommands(idToDynCmd.Values);
                _subCmds.Execute();

                // This runs after Execute so that each command's CreatedOccurrence refers to the
                // placed replacement, which then receives the old cable's user defined properties.
                foreach (var occ in occs)
                {
                    CmdD3DReplaceFlatCableDynamic replaceCmd;
                    if (idToDynCmd.TryGetValue(occ.ID, out replaceCmd))
                    {
                        MergeUserDefinedProperties(occ.Properties, replaceCmd.CreatedOccurrence.Properties, occ, replaceCmd.CreatedOccurrence);
                    }
                }
            }
            else
            {
                // The commands built on the first Redo are reused, so no sub-commands are rebuilt
                // and no merge is repeated here.
                _subCmds.Redo();
            }
            RenderControl();
        }

        public override void Undo()
        {
            _subCmds?.Undo();
            base.Undo();
            RenderControl();
        }

        public override void Dispose()
        {
            _subCmds?.Dispose();
            _subCmds = null;
            base.Dispose();
        }

        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            if (!_organizer.IsOccRegistered(oldOccurrence))
                return false;

            FlatCable newFc = _organizer.LibraryPool.GetEntity(newPart) as FlatCable;
            // The first check rejects the pair when either side is not a flat cable, or when the
            // new cable's mapping names a first or second connector. The message then lists the
            // part numbers of the mapped connectors that the library pool resolves.
            if (!(oldOccurrence is OccFlatCable) || newFc == null ||                 // not both non-null flat cables
                (newFc.Mapping != null && (newFc.Mapping.Cnn1 != null || newFc.Mapping.Cnn2 != null)))    // mapping (if defined)
            {
                var mapping = newFc?.Mapping == null ? new LibEntity[0] : newFc.Mapping.Cnn1.ToOneItemArray().Append(newFc.Mapping.Cnn2).WhereNotNull().Select(cmap => _organizer.LibraryPool.GetEntity(cmap.GUID, cmap.Version)).WhereNotNull();
                _fail_message = String.Format(
                    LRS.Instance["Studio", "cannotReplace", "CouldNotReplace {0} with {1} : {2}"], 
                    oldOccurrence.Name, 
                    newFc?.PartNumber, 
                    mapping.Select(ce => ce.PartNumber).Aggregate(", "));

                return false;
            }

            OccFlatCable fc = oldOccurrence as OccFlatCable;
            List<IOccWire> oldWires = (oldOccurrence is OccFlatCable) ? fc.Wires.ToList() : null ?? new List<IOccWire>();

            // The new cable's wires are grouped by normalized name with a case-insensitive
            // comparer, so " W1" and "w1 " both fall under the key "w1".
            var cWires = newFc.ChildrenWiresFlattened().OfType<CableEntWire>().ToLookup((cew) => GetStringKey(cew.Name), (cew) => cew, System.StringComparer.InvariantCultureIgnoreCase);
            if (!oldWires.Select(w => GetStringKey(w.Name)).All(cWires.Contains))
            {
                var missing = oldWires.Select(w => GetStringKey(w.Name)).Where((wn) => !cWires.Contains(wn)).Aggregate(", ");
                _fail_message = LRS.Instance["Commands", "_replace_flatcable_doest_match", "CouldNotReplace {0}"].FormatMe(missing);
                return false;
            }

            // The lookup counts distinct keys. For example, old wires W1, W2, W3 against new W1,
            // W2, W3, W4 pass the name check but fail here, with 4 against 3.
            if (cWires.Count != oldWires.Count)
            {
                _fail_message = LRS.Instance["Commands", "_replace_flatcable_have_another_count", "CouldNotReplace"];
                return false;
            }
            return true;
        }

        protected override void OnAfterExecute(CommandBaseEventArgs e)
        {
            if (_subCmds != null)
            {
                // Only the first dynamic replace sub-command's occurrence becomes the created
                // entity, even when several cables were replaced.
                var repCmd = _subCmds.FirstOrDefault((s) => s is CmdD3DReplaceFlatCableDynamic) as CmdD3DReplaceFlatCableDynamic;
                if (repCmd != null)
                {
                    _createdEntity = repCmd.Occurrence;
                }
            }
            
            base.OnAfterExecute(e);
        }

        /// <summary>
        /// Picked occurrences are filtered by the full replace check against the chosen part.
        /// </summary>
        protected override bool TestOcc(BaseOccurrence occ)
        {
            return IsReplaceble(occ, PartGuidVer);
        }

        internal static string GetStringKey(string s)
        {
            // The name is lowercased and then trimmed, and a null name yields null.
            return s?.ToLower().Trim();
        }
    }
}
