/*
 * Replaces forked cable occurrences with a chosen library cable as an undoable command.
 * IsReplaceble vets each candidate: the new cable must have no connector mapping, must contain
 * every non-shield wire name of the old cable, and its control path ending points must agree with
 * the old ones. The first Redo builds one dynamic sub-command per old cable, runs them together
 * through a multi-command handler, then copies user-defined properties onto each new occurrence.
 * Later Redo and Undo replay or revert that handler instead of rebuilding it.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    public class CmdD3DReplaceForkedCable : CmdD3DRePlaceBase_Deprecated<BaseOccurrence>
    {
        /// <summary>
        /// Null until the first Redo, so its null state decides whether Redo builds sub-commands or
        /// replays them; Dispose sets it back to null.
        /// </summary>
        private CmdOccMultiCmdHandler _subCmds = null;

        /// <summary>
        /// Lowercases and then trims, and returns null for null, so " W1 " becomes "w1". The wire
        /// lookup is built and queried with this key, so names match despite case and outer spaces.
        /// </summary>
        internal static String GetStringKey(String s)
        {
            if (s == null) return null;
            return s.ToLower().Trim();
        }

        /// <summary>
        /// When partToReplace is null, nothing is added to the occurrence list here.
        /// </summary>
        public CmdD3DReplaceForkedCable(FlexDesigner org, BookmarkList bmk, OccCableForked partToReplace = null) : base(org, bmk)
        {
            if (partToReplace != null)
                _occurrences.Add(partToReplace);

            _category = new[] { CategoryType.Cable };
            _zeroStepMessage = "csdGuidReplaceCable";
        }

        /// <summary>
        /// Redo method.
        /// </summary>
        public override void Redo()
        {
            base.Redo();

            if (_subCmds == null)
            {
                _subCmds = new CmdOccMultiCmdHandler(_organizer, false, true, false)
                {
                    HandleTreeviewUpdate = true
                };
                // Keyed by occurrence ID, so two occurrences sharing an ID leave only the later
                // sub-command, and only that one is run.
                var _dicDynamicSubCommand = new Dictionary<string, CmdD3DReplaceForkedCableDynamic>();
                var occCablesToReplace = _occurrences.OfType<OccCableForked>().ToList();
                foreach (var oldOccurrence in occCablesToReplace)
                {
                    CmdD3DReplaceForkedCableDynamic _subCommand = new CmdD3DReplaceForkedCableDynamic(Designer, oldOccurrence, PartGuidVer)
                    {
                        BrowseForPart = _browseForPart,
                        ShowLinkDialog = _showLinkDialog
                    };
                    _dicDynamicSubCommand[oldOccurrence.ID] = _subCommand;
                }
                _subCmds.AddCommands(_dicDynamicSubCommand.Values);
                _subCmds.Execute();

                // Runs after Execute because a sub-command's new Occurrence is read only once the
                // handler has run it; the ID finds the sub-command again.
                foreach (var occ in occCablesToReplace)
                {
                    CmdD3DReplaceForkedCableDynamic _subCommand;
                    if (_dicDynamicSubCommand.TryGetValue(occ.ID, out _subCommand))
                    {
                        //Copy User Properties.
                        MergeUserDefinedProperties(occ.Properties, _subCommand.Occurrence.Properties, occ, _subCommand.Occurrence);
                    }
                }
            }
            else
            {
                _subCmds.Redo();
            }
            RenderControl();
        }

        /// <summary>
        /// Undo method.
        /// </summary>
        public override void Undo()
        {
            // Reverts the sub-commands before base.Undo, the reverse of Redo, where base.Redo runs
            // first.
            _subCmds?.Undo();
            base.Undo();
            RenderControl();
        }

        /// <summary>
        /// Dispose method.
        /// </summary>
        public override void Dispose()
        {
            _subCmds?.Dispose();
            _subCmds = null;
            base.Dispose();
        }

        /// <summary>
        /// Checks if this instance is replaceble.
        /// </summary>
        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            // Unregistered occurrences are rejected before the library is queried, and no failure
            // message is set for them.
            if(!_organizer.IsOccRegistered(oldOccurrence))
                return false;
            var newCable = _organizer.LibraryPool.GetEntity(newPart) as CableBase;
            // Fails when the old occurrence is not a forked cable, the part is not a CableBase, or
            // the new cable maps either connector.
            if (!(oldOccurrence is OccCableForked oldCable) || newCable == null || (newCable.Mapping != null && (newCable.Mapping.Cnn1 != null || newCable.Mapping.Cnn2 != null)))
            {
                // For the message, the part numbers of any mapped connectors found in the library
                // are combined with ", "; with no mapping this is an empty string.
                var camps = newCable?.Mapping == null ? string.Empty : new[] { newCable.Mapping.Cnn1, newCable.Mapping.Cnn2 }.WhereNotNull().Select(cmap => _organizer.LibraryPool.GetEntity(cmap.GUID, cmap.Version)).WhereNotNull().Select(ce => ce.PartNumber).Aggregate(", ");
                _fail_message = LRS.Instance["Studio", "cannotReplace", "CouldNotReplace {0} with {1} : {2}"].FormatMe(oldOccurrence.Name, newCable?.PartNumber, camps);
                return false;
            }
            // Shield wires are left out, so they need no counterpart in the new cable.
            var oldWires = oldCable.GetAllCableSubparts().OfType<OccWire>().WhereNotIsType(typeof(OccShieldWire)).ToList();
            // One key can hold several entity wires; the comparer ignores case on top of the
            // normalised key.
            var cableWires = newCable.ChildrenWiresFlattened().OfType<CableEntWire>().ToLookup(cew => GetStringKey(cew.Name), cew => cew, StringComparer.InvariantCultureIgnoreCase);
            // Example: old wires "W1" and "W2" against a new cable holding only "w1" fail, and the
            // message lists "w2".
            if (!oldWires.Select(w => GetStringKey(w.Name)).All(cableWires.Contains))
            {
                var wireNames = oldWires.Select(w => GetStringKey(w.Name)).Where(wn => !cableWires.Contains(wn)).Aggregate(", ");
                _fail_message = LRS.Instance["Commands", "_replace_cable_doest_match", "CouldNotReplace {0}"].FormatMe(wireNames);
                return false;
            }
            // The ending-point check runs only when the old cable has control paths; otherwise
            // name matching alone decides.
            if (oldCable.GetAllCableSubparts().OfType<OccControlPath>().IsNotNullOrEmpty())
            {
                foreach (var oldWire in oldWires)
                {
                    var path = _organizer.GetMasterOccsFirstIs<OccControlPath>(oldWire) as OccControlPath;
                    path.GetEndingPoints(out OccControlPoint sp1, out OccControlPoint sp2);
                    // The lookup is indexed by the normalised key, as in the check above; that
                    // check already proved the name exists, so First() does not throw.
                    var newPartName = cableWires[GetStringKey(oldWire.Name)].First().Parent.Name;
                    // The new path is looked up inside the same top cable by the name of the
                    // parent of the first matching entity wire; if none is found, this wire
                    // passes.
                    var newPath = oldWire.GetTopCable().GetAllSubEntities().OfType<OccControlPath>().FirstOrDefault(s => s.Name == newPartName);
                    if (newPath != null)
                    {
                        newPath.GetEndingPoints(out OccControlPoint dp1, out OccControlPoint dp2);
                        // An ending point may differ only when the new path's point is an
                        // OccEndPoint; any other mismatch stops the replacement.
                        if ((sp1 != dp1 && !(dp1 is OccEndPoint))
                            || (sp2 != dp2 && !(dp2 is OccEndPoint))
                            )
                        {
                            //if not controlpoint, or one of the ending points does not match, do not allow replace!
                            _fail_message = LRS.Instance["Studio", "cannotReplace", "CouldNotReplace {0} with {1} : {2}"].FormatMe(path.Name + Settings.Common.SeparatorBetweenDeviceAndPin + oldWire.Name, newPath.Name, oldWire.Name);
                            return false; 
                        }
                    }
                }
            }
            return true;
        }

        #region Event Handlers

        protected override void OnAfterExecute(CommandBaseEventArgs e)
        {
            if (_subCmds != null)
            {
                // Only the first dynamic sub-command is used, so with several cables replaced the
                // created entity is the first one's new occurrence.
                var subCommand = _subCmds.FirstOrDefault((IUndoable s) => s is CmdD3DReplaceForkedCableDynamic);
                if (subCommand != null)
                {
                    _createdEntity = (((CmdD3DReplaceForkedCableDynamic)subCommand)).Occurrence;
                }
            }
            base.OnAfterExecute(e);
        }
        #endregion

        #region AOccReplaceCmd

        protected override bool TestOcc(BaseOccurrence occ)
        {
            // Uses the part currently held in PartGuidVer, so the result changes with the selected
            // part.
            return IsReplaceble(occ, PartGuidVer);
        }

        /// <summary>
        /// A selected cable subpart stands for its top cable; any other occurrence is cast to
        /// OccCableForked and yields null when it is not one.
        /// </summary>
        protected override BaseOccurrence GetItemFromSeleSet(BaseOccurrence occ)
        {
            if (occ.ObjectIs<IOccCablesSubpart>())
            {
                return ((IOccCablesSubpart)occ).GetTopCable() as BaseOccurrence;
            }
            return occ as OccCableForked;
        }

        #endregion
    }
}
