/*
 * Moves selected terminals or support patterns onto one chosen terminal strip as a recordable
 * command. The base request gathers the occurrences first; the strip request then calls
 * AddToTerminalStrip with the picked strip, which stores its ID, runs the move and finishes. For
 * each occurrence the move caches its previous strip, its name and terminal properties in the
 * base-class dictionaries, detaches it and adds it to the target strip through dynamic commands.
 * Undo replays those caches through the base class, and Redo repeats the move, which rebuilds
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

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
    [CommandRecord("D3DAddToTerminalStrip")]
    public class CmdD3DAddToTerminalStripR : CmdD3DTerminalStripsModifyBase
    {
        private const string CmdTSAddLrsDescription = "cmdAddToTerminalStrip";

        // Serialization constructor
        public CmdD3DAddToTerminalStripR()
            :base()
        {

        }

        /// <summary>
        /// The flag is passed to CreateAddTerminalOrPatternCmds, both when adding here and when
        /// re-adding on undo.
        /// </summary>
        public CmdD3DAddToTerminalStripR(FlexBaseOrganizer org, bool changeTerminalProperties = true)
            : base(org)
        {
            _changeTerminalProperties = changeTerminalProperties;
        }

        public override void Undo()
        {
            // Occurrences go back onto their cached strips before the base refresh and undo run.
            ModifyOccurrencesAndStripsBasedOnCachedRelation();
            base.Undo();
        }

        public override void Redo()
        {
            AddOccurrencesToTerminalStrip();
            base.Redo();
        }

        //this is used when the command is executed in the flow or recorded
        protected override BaseRecordableCommand CreateClone()
        {
            // The organizer, the flag and HandleTreeviewUpdate are copied; collected occurrences
            // and the strip ID are not.
            return new CmdD3DAddToTerminalStripR(org: _org, changeTerminalProperties: _changeTerminalProperties)
            {
                HandleTreeviewUpdate = this.HandleTreeviewUpdate
            };
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // Concat keeps the order: terminals are requested first, then the target strip.
            return base.CreateDataRequests().Concat(TerminalStripRequest());
        }

        protected IEnumerable<DataRequest> TerminalStripRequest()
        {
            yield return new OccurrenceRequest(this
                , "Occurrence_Strip"
                , AddToTerminalStrip //callback
                , Organizer //link between command and occurrence selector - only one Request/Occurrence - selector can be used per command
                , OccurrenceRequest.CreateArgs(Organizer, canSelect: CanSelect)
                , null) // validator
            {
                DescriptionLRSKey = CmdTSAddLrsDescription
            };
        }

        private void AddToTerminalStrip(BaseOccurrence[] occs)
        {
            RedPillMod.Assert(occs.IsNotNullOrEmpty(), "dev.owner", "Passed occurrences (terminal strip) should not be empty. ");

            // Only the first selected occurrence counts; anything other than a strip gives an
            // empty ID.
            _terminalStripId = (occs.FirstOrDefault() as OccTerminalStrip)?.ID ?? String.Empty;

            // If the ID does not resolve to a strip, the command breaks and nothing is moved.
            if (TerminalStrip == null)
            {
                Break();
                return;                
            }

            AddOccurrencesToTerminalStrip();
            Finish();
        }

        private void AddOccurrencesToTerminalStrip()
        {
            DisableTreeViewUpdate();

            // Dictionary.Add throws on a duplicate key, and Redo runs this method again, so the
            // caches are cleared first.
            RelationHolder.Clear();
            NameCache.Clear();
            TerminalPropertiesCache.Clear();

            foreach (var occToAdd in Occurrences)
            {
                // First strip that is a master of the occurrence, or null when it has none.
                var oldStrip = Organizer.GetMasterOccs(occToAdd).OfType<OccTerminalStrip>().DefaultIfEmpty().First();
                RelationHolder.Add(occToAdd, oldStrip);
                NameCache.Add(occToAdd, occToAdd.Name);

                // For a pattern, its own name is cached above; names and terminal properties of
                // its grouped occurrences are cached here.
                if (occToAdd is OccSupportPattern)
                {
                    (occToAdd as OccSupportPattern).GroupedOccurrences().ForEach(occ =>
                    {
                        NameCache.Add(occ, occ.Name);
                        AddToTerminalPropertiesCache(occ as OccConnector);
                    });
                }
                else
                {
                    AddToTerminalPropertiesCache(occToAdd as OccConnector);
                }

                // The occurrence leaves its old strip before it is added to the new one.
                oldStrip?.RemoveTerminalOrPattern(occToAdd);

                // TerminalStrip is looked up by ID on each access, so it is checked inside the
                // loop.
                if (TerminalStrip != null)
                {
                    var dynamicCommandItems = TerminalStrip.CreateAddTerminalOrPatternCmds(occToAdd, _changeTerminalProperties);
                    ExecuteDynamicCmdItemList(dynamicCommandItems);
                }
            }

            EnableTreeViewUpdate();

            if (HandleTreeviewUpdate)
            {
                RefreshTerminalTreeviewOccs();
            }
        }

        /// <summary>
        /// The strip request only accepts terminal strip occurrences.
        /// </summary>
        private static bool CanSelect(BaseOccurrence occ) => (occ is OccTerminalStrip);
    }
}
