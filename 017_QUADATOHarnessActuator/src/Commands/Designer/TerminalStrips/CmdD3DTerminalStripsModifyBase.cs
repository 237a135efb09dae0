/*
 * Shared base for the terminal-strip add and remove commands. Its data request gathers terminal
 * connectors and support patterns into Occurrences, mapped to their master pattern with duplicates
 * dropped. Derived commands fill three dictionaries keyed by occurrence while moving: previous
 * strip, previous name, and previous device position and level designations.
 * ModifyOccurrencesAndStripsBasedOnCachedRelation replays them to restore that state. Strip
 * changes go through CmdOccMultiCmdHandler built from dynamic command items, bracketed by
 * DisableTreeViewUpdate and EnableTreeViewUpdate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.TerminalStrips
{
    public abstract class CmdD3DTerminalStripsModifyBase : BaseRecordableOccCommand
    {
        /// <summary>
        /// Maps each moved occurrence to the strip it was on before, or null; its keys also drive
        /// the treeview refresh.
        /// </summary>
        protected Dictionary<BaseOccurrence, OccTerminalStrip> RelationHolder;
        protected Dictionary<BaseOccurrence, string> NameCache;
        /// <summary>
        /// Item1 holds TerminalDevicePosition and Item2 holds TerminalLevelDesignations, both
        /// captured before the move.
        /// </summary>
        protected Dictionary<BaseOccurrence, Tuple<string, StringDict>> TerminalPropertiesCache;
        protected string _terminalStripId;
        protected List<BaseOccurrence> Occurrences { get; set; }

        /// <summary>
        /// Resolved through the organizer on each access; null when there is no organizer or the ID
        /// is not a strip.
        /// </summary>
        protected OccTerminalStrip TerminalStrip => _org?.GetOccurrenceByID(_terminalStripId) as OccTerminalStrip;

        protected bool _changeTerminalProperties = true;

        /// <summary>
        /// Leaves the three caches unallocated; only the organizer constructor creates them.
        /// </summary>
        public CmdD3DTerminalStripsModifyBase()
            : base()
        {

        }

        public CmdD3DTerminalStripsModifyBase(FlexBaseOrganizer org)
            :base(org)
        {

            RelationHolder = new Dictionary<BaseOccurrence,OccTerminalStrip>();
            NameCache = new Dictionary<BaseOccurrence, string>();
            TerminalPropertiesCache = new Dictionary<BaseOccurrence, Tuple<string, StringDict>>();
        }

        public override void Undo()
        {
            // Called from derived Undo after the cached state has been restored.
            RefreshTerminalTreeviewOccs();
            base.Undo();
        }

        public override void Redo()
        {
            RefreshTerminalTreeviewOccs();
            base.Redo();
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return new OccurrenceRequest(this
                , "Occurrence_Terminals"
                , FillOccurrences //callback
                , Organizer //link between command and occurrence selector - only one Request/Occurrence - selector can be used per command
                , OccurrenceRequest.CreateArgs(Organizer, canSelect: occ => 
                        (occ is OccConnector && ((OccConnector)occ).ConnectableObjectType == ConnectableObjectType.Terminal) ||
                                (occ is OccSupportPattern) )
                , null); // validator
        }

        private void FillOccurrences(BaseOccurrence[] occs)
        {
            var alteredOccs = new List<BaseOccurrence>();

            // Pins are dropped and each occurrence is replaced by its master pattern if any;
            // selecting two terminals of pattern P plus terminal T gives [P, T].
            occs
                .WhereNot(occ => occ is OccPin || occ is OccVirtualPin)
                .ForEach(occ => alteredOccs.AddIfNotPresent(occ.GetMasterPattern() ?? occ));

            Occurrences = alteredOccs;
        }

        protected void ModifyOccurrencesAndStripsBasedOnCachedRelation()
        {
            DisableTreeViewUpdate();

            // Properties come back first; the casts hold because AddToTerminalPropertiesCache only
            // stores connectors.
            TerminalPropertiesCache.ForEach(kv =>
            {
                (kv.Key as OccConnector).TerminalLevelDesignations = kv.Value.Item2;
                (kv.Key as OccConnector).TerminalDevicePosition = kv.Value.Item1;
            });

            foreach (var relation in RelationHolder)
            {
                // The current strip is found afresh, so the occurrence is detached from wherever
                // it is now.
                var oldStrip = Organizer.GetMasterOccs(relation.Key).OfType<OccTerminalStrip>().DefaultIfEmpty().First();
                oldStrip?.RemoveTerminalOrPattern(relation.Key);
                // Names come back only when cached; the remove command caches none.
                if (NameCache.ContainsKey(relation.Key))
                {
                    relation.Key.Name = NameCache[relation.Key];
                }
                // A null previous strip gives a null list, which ExecuteDynamicCmdItemList skips,
                // so the occurrence stays detached.
                var dynamicCommandItems = relation.Value?.CreateAddTerminalOrPatternCmds(relation.Key, _changeTerminalProperties);
                ExecuteDynamicCmdItemList(dynamicCommandItems);
            }

            RefreshTerminalTreeviewOccs();

            EnableTreeViewUpdate();
        }

        protected void RefreshTerminalTreeviewOccs()
        {
            foreach (var occ in RelationHolder.Keys)
            {
                Organizer.ReloadOccInTreeview(occ, HandleTreeviewUpdate);
            }
        }

        protected void AddToTerminalPropertiesCache(OccConnector terminal)
        {
            if (terminal == null)
            {
                return;
            }

            // Add throws on a repeated terminal, so callers clear this cache before each pass.
            TerminalPropertiesCache.Add(terminal, Tuple.Create(terminal.TerminalDevicePosition, terminal.TerminalLevelDesignations));
        }

        /// <summary>
        /// Does nothing for a null or empty list; otherwise all items run together as one
        /// multi-command.
        /// </summary>
        protected void ExecuteDynamicCmdItemList(List<DynamicCommandItem> dynamicCommandItems)
        {
            if (dynamicCommandItems.IsNotNullOrEmpty())
            {
                var multiCmd = new CmdOccMultiCmdHandler(Organizer);
                multiCmd.CreateCommandsFromRelActionItem(dynamicCommandItems);
                multiCmd.Execute();
            }
        }
    }
}
