/*
 * Swaps the library part behind each selected wire and keeps its linked accessory occurrences, IDs
 * and user-defined properties consistent, so the swap can be undone and redone. The first Redo
 * records the old accessories and queues deletion of slaved parts that match the wire's library
 * links. It also asks the factory for the new part's accessories. Redo and Undo each replay a
 * delete handler and reverse the other, then refresh crossed bundles. Index i ties _occurrences to
 * every parallel list, so their order must stay fixed.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Core.LibEntities.Enums;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    public class CmdD3DReplaceWire : CmdD3DRePlaceBase_Deprecated<OccWire>
    {
        #region fields
        /// <summary>
        /// Bundles crossed by the selected wires; only the keys are used, as the set to refresh
        /// after each swap.
        /// </summary>
        private Dictionary<OccControlPath, bool> _bundles;
        /// <summary>
        /// Wire IDs as they were before the latest Redo; Undo restores them by index.
        /// </summary>
        private List<string> _undoOccurrenceIds;
        private List<PropertyList> _undoUserDefinedProperties;
        /// <summary>
        /// IDs produced by the first Redo, reused by later Redos so each wire gets the same ID
        /// every time.
        /// </summary>
        private List<string> _redoOccurrenceIds;
        /// <summary>
        /// Per-wire accessory lists for the new part and the old part, filled once on the first
        /// Redo.
        /// </summary>
        private List<List<BaseOccurrence>> _newAccessories;
        private List<List<BaseOccurrence>> _oldAccessories;
        /// <summary>
        /// Deletes the old part's linked accessories; Redo runs it and Undo reverses it.
        /// </summary>
        private CmdOccMultiCmdHandler _deleteCommands;
        /// <summary>
        /// Deletes the new part's linked accessories; Undo runs it and Redo reverses it.
        /// </summary>
        private CmdOccMultiCmdHandler _undoDeleteCommands;
        private bool _firstRedo = true;
        private bool _firstUndo = true;
        #endregion

        public CmdD3DReplaceWire(FlexBaseOrganizer org, BookmarkList bmk) : base(org, bmk)
        {
            InitCmd();
        }

        public CmdD3DReplaceWire(FlexBaseOrganizer org, BookmarkList bmk, OccWire partToReplace) :
            this(org, bmk)
        {
            if (partToReplace != null)
                _occurrences.Add(partToReplace);
        }

        private void InitCmd()
        {
            _bundles = new Dictionary<OccControlPath, bool>();
            _category = new[] { CategoryType.Wire };
            _undoOccurrenceIds = new List<string>();
            _undoUserDefinedProperties = new List<PropertyList>();
            _redoOccurrenceIds = new List<string>();
            _deleteCommands = new CmdOccMultiCmdHandler(_organizer);
            _undoDeleteCommands = new CmdOccMultiCmdHandler(_organizer);
            _zeroStepMessage = "csdGuidReplaceWire";
        }

        protected override bool TestOcc(BaseOccurrence what)
        {
            return what is OccWire;
        }

        /// <summary>
        /// Collects every OccBundle that any selected wire crosses; the dictionary drops
        /// duplicates.
        /// </summary>
        protected override void AfterSSTest()
        {
            foreach (OccBundle bundle in _occurrences.SelectMany(w => w.GetAllCrossingBundles().OfType<OccBundle>()))
            {
                _bundles[bundle] = false;
            }
        }


        public override void Undo()
        {
            base.Undo();

            if ((PartGuidVer.GUID != null))
            {
                // On the first Undo the wires still carry the new part, so this queues deletion of
                // its library-linked accessories.
                if (_firstUndo)
                {
                    _occurrences?.ForEach(w => FillAttachedParts(w, _undoDeleteCommands));
                }


                if (_firstUndo)
                    _undoDeleteCommands.Execute();
                else
                    _undoDeleteCommands.Redo();

                // Restores each wire's pre-Redo GuidVer, ID and user-defined properties, then
                // reports the ID change so the tree view follows.
                int i = 0;
                foreach (OccWire occ in _occurrences)
                {
                    Dictionary<string, string> occurrenceIdsOldNew = new Dictionary<string, string>();
                    occurrenceIdsOldNew[occ.ID] = _undoOccurrenceIds[i];
                    occ.UpdateLibEntity(_newLibGuidVers[i], _undoOccurrenceIds[i], _undoUserDefinedProperties[i]);
                    _organizer.OnTreeviewIDsChanged(new TreeviewIDsChangedEventArg(occurrenceIdsOldNew));
                    _organizer.RenameOccurrence(occ);
                    i++;
                }

                CmdD3DRouteBase.UpdateBundles(_bundles.Keys);
                // Brings back the old accessories that Redo deleted, after the wires have their
                // old part again.
                _deleteCommands.Undo();
                _firstUndo = false;
                RenderControl();
            }
        }

        public override void Redo()
        {
            base.Redo();

            if ((PartGuidVer.GUID != null))
            {
                // firstPass is true only when no previous GuidVers have been stored yet.
                bool firstPass = (_newLibGuidVers.Count == 0);
                _organizer.SelectSet.Clear();
                _undoOccurrenceIds.Clear();
                _undoUserDefinedProperties.Clear();
                // Accessory lists and the delete commands are built only once; later Redos replay
                // the stored commands.
                if (_firstRedo)
                {
                    _newAccessories = new List<List<BaseOccurrence>>();
                    _oldAccessories = new List<List<BaseOccurrence>>();
                    foreach (OccWire occ in _occurrences)
                    {
                        _oldAccessories.Add(occ.GetNonGraphicalAccessories().ToList());
                        FillAttachedParts(occ, _deleteCommands);
                        List<BaseOccurrence> accessories;
                        // A multiple result from GetAccessories stops the command through Break
                        // before anything is deleted or changed.
                        if (!GetAccessories(PartGuidVer, out accessories))
                        {
                            Break();
                            return;
                        }
                        _newAccessories.Add(accessories);
                    }
                }

                if (_firstRedo)
                    _deleteCommands.Execute();
                else
                    _deleteCommands.Redo();

                int i = 0;
                foreach (OccWire occ in _occurrences)
                {
                    // These are snapshots of the properties and library entity taken before the
                    // update, so the merge can compare old with new.
                    PropertyList pl = occ.Properties.Clone();
                    LibEntity le = occ.GetLibEntity();

                    _undoOccurrenceIds.Add(occ.ID);
                    _undoUserDefinedProperties.Add(occ.Properties.Clone());
                    if (firstPass)
                        _newLibGuidVers.Add(occ.LibEntityWire.GuidVer);
                    string oldId = occ.ID;
                    // The first Redo passes no ID; the resulting ID is saved in _redoOccurrenceIds
                    // and passed back on later Redos.
                    if (_firstRedo)
                        occ.UpdateLibEntity(PartGuidVer, null, null);
                    else
                        occ.UpdateLibEntity(PartGuidVer, _redoOccurrenceIds[i], null);
                    // Merges the user-defined properties from the snapshot into the updated wire,
                    // using the old library entity and the accessory lists at index i.
                    MergeUserDefinedProperties(pl, occ.Properties, le, _oldAccessories[i], _newAccessories[i]);

                    Dictionary<string, string> occurrenceIdsOldNew = new Dictionary<string, string> { { oldId, occ.ID } };
                    if (_firstRedo)
                        _redoOccurrenceIds.Add(occ.ID);
                    _organizer.OnTreeviewIDsChanged(new TreeviewIDsChangedEventArg(occurrenceIdsOldNew));
                    _organizer.RenameOccurrence(occ);
                    // New accessories are linked to the wire only on the first Redo; later Redos
                    // restore them through _undoDeleteCommands instead.
                    if (_firstRedo)
                    {
                        _createdEntity = occ;
                        var rc = new RelationsContructor(_organizer)
                        {
                            CanAddToTreeview = true
                        };
                        rc.BeginUpdate();
                        rc.AddLinkedParts(occ, _newAccessories[i]);
                        rc.EndUpdate();
                    }

                    _organizer.CustomViews?.ForEach(v => v.ReNumber(occurrenceIdsOldNew));
                    i++;
                }

                // On later Redos this brings back the new part's accessories that Undo deleted.
                if (!_firstRedo)
                    _undoDeleteCommands.Undo();

                CmdD3DRouteBase.UpdateBundles(_bundles.Keys);
                _firstRedo = false;
                RenderControl();
            }
        }

        public override object Clone()
        {
            return null;
        }
        /// <summary>
        /// Accepts any occurrence and any part; TestOcc is not consulted here.
        /// </summary>
        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            return true;
        }

        /// <summary>
        /// Disposes both delete handlers and drops the accessory and property lists before the base
        /// cleanup.
        /// </summary>
        public override void Dispose()
        {
            if (_undoDeleteCommands != null)
            {
                _undoDeleteCommands.Dispose();
                _undoDeleteCommands = null;
            }
            if (_deleteCommands != null)
            {
                _deleteCommands.Dispose();
                _deleteCommands = null;
            }

            _undoUserDefinedProperties = null;
            _newAccessories = null;
            _oldAccessories = null;
            base.Dispose();
        }

        /// <summary>
        /// Queues deletion of the OccLinkSlave occurrences whose library GuidVer matches one of b's
        /// library-linked parts. Example: slaves A (lib X) and B (lib Y) with links [X] leave
        /// partsToSkip = [B], so only A is queued.
        /// </summary>
        private void FillAttachedParts(BaseOccurrence b, CmdOccMultiCmdHandler multicmd)
        {
            List<BaseOccurrence> partsToSkip = _organizer.GetSlavedOccs(b, RelationType.OccLinkSlave).ToList();
            foreach (GUIDVer link in b.GetLibraryLinkedPartsGUIDVer())
            {
                // The loop iterates over a copy so that entries can be removed from partsToSkip
                // while it runs.
                foreach (BaseOccurrence x in partsToSkip.ToList())
                {
                    if (x.GetLibEntity().GuidVer == link)
                        partsToSkip.Remove(x);
                }
            }

            foreach (BaseOccurrence c in _organizer.GetSlavedOccs(b, RelationType.OccLinkSlave))
            {
                if (!partsToSkip.Contains(c))
                {
                    multicmd.AddCommand(new CmdDeleteOcc(_organizer, c), true);
                }
            }
        }

        /// <summary>
        /// Loads the library entity for the part. When it has no linked parts after filtering,
        /// accessories stays null and the method returns true. Otherwise the factory builds the
        /// linked occurrences, with a dialog if _showLinkDialog is set and mandatory links only if
        /// it is not.
        /// </summary>
        private bool GetAccessories(GUIDVer libPartGuidVer, out List<BaseOccurrence> accessories)
        {
            accessories = null;
            LibEntity le = _organizer.OccurrenceFactory.GetLibPool().GetEntity(libPartGuidVer, true, false);
            if (OccFactory.FilterLinkedParts(le.Links.GUIDVerLinkEntries).Count > 0)
            {
                Composition comp;
                bool multiple;
                accessories =
                    _organizer.OccurrenceFactory.GetLinkedParts(_organizer, le, _showLinkDialog,
                            _showLinkDialog ? LinkType.None : LinkType.Mandatory, out comp,
                            out multiple)
                        .Select(so => so.Occurrence)
                        .ToList();
                // A multiple result from the factory makes the method return false, and Redo then
                // calls Break.
                if (multiple)
                    return false;
            }

            return true;
        }
    }
}
