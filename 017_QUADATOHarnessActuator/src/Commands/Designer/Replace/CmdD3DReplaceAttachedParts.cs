/*
 * Replaces attached parts (cavity plugs, cavity seals, wire terminals and multiple-pin seals) by
 * placing new library parts on the parents of the selected old parts and then deleting the old
 * ones. The shared base class builds a three-step batch: place, an initially empty multi-command
 * handler, and delete. When the place step finishes, it pairs old and new parts per parent and
 * fills the handler with commands that transfer data from old parts to new ones. Each subclass
 * fixes the library category, decides which old occurrence types qualify, and may swap in its own
 * place command and parent lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    /// <summary>
    /// Base-class for the CmdD3DReplaceCavityPlugs and CmdD3DReplaceCavitySeals commands.
    /// </summary>
    public abstract class CmdD3DReplaceAttachedPartsBaseR : CmdD3DReplaceMulticmdBaseR
    {
        #region Constructor

        protected CmdD3DReplaceAttachedPartsBaseR()
        {
        }

        protected CmdD3DReplaceAttachedPartsBaseR(FlexBaseOrganizer org, BookmarkList bmk, Core.LibEntities.CategoryType[] cat)
            : base(org, bmk, cat)
        {
        }

        #endregion Constructor

        protected override Core.Commands.Recordable.CommandBatch<Command> CreateCommandBatch()
        {
            // The batch runs in the order added: place new parts, run the handler, delete old
            // children. The handler sits between placing and deleting, so the transfer commands it
            // receives in ASubcommandFinished run while the old occurrences still exist.
            var batch = new QUADATO.Harness.Core.Commands.Recordable.CommandBatch<Command>(4);
            // The place command gets the chosen library part and the parents of the selected
            // children as its inputs, so new parts are created on the same masters the old ones
            // hang on.
            batch.AddCommand(CreateReplaceCommand(), new List<Input> 
            {
                new LibraryPartInput(PartGuidVer),
                RecordableCommandsUtil.GetOccsInput(this._selectedParents)
            });
            // The handler starts empty and is filled only in ASubcommandFinished, once the created
            // occurrences are known.
            batch.AddCommand(new CmdOccMultiCmdHandler
                (_org, false, true, false) { HandleTreeviewUpdate = true });
            // Removes the old children in the current view after their data has been carried over
            // to the new parts.
            batch.AddCommand(new CmdDeleteOcc(_org, _org.CurrentView, _selectedChilds));
            return batch;
        }

        public override bool CanSelect(BaseOccurrence occ)
        {
            // Old parts can be picked either as attached parts or as encapsulated occurrences.
            return occ is OccAttachedPart || occ is BaseEncapsulatedOcc;
        }

        protected override IEnumerable<BaseOccurrence> GetParents(BaseOccurrence child)
        {
            // Parents here are only the masters linked by an electrical connection, unlike the
            // base lookup, which uses all non-virtual masters.
            return _org.GetMasterOccs(child, Core.RelationType.ElectricalConnection);
        }

        protected override BaseRecordableCommand CreateReplaceCommand()
        {
            // Passes this command's own tree-view setting on to the place step.
            return new CmdD3DPlaceAttachedPartsR(_org, _bookmarks, _cats, true) { HandleTreeviewUpdate = HandleTreeviewUpdate };
        }

        protected override IEnumerable<BaseOccurrence> GetCreatedOccurrences()
        {
            // Gathers one created occurrence per finished place command; the base class keeps the
            // last of these as CreatedOccurrence after a successful batch.
            return _finishedCmds.OfType<CmdD3DPlaceAttachedPartsR>().Select(c => c.CreatedOccurrence);
        }

        protected override string CsdGuidVer => "csdGuidReplaceAttachedParts";

        protected override string CsdOccSel => string.Empty;

        protected override void ASubcommandFinished(object sender, Core.Commands.Events.SubCommandFinishEventArgs e)
        {
            // The pairing below runs only when the place step (a CmdD3DPlaceAttachedPartsR or a
            // type derived from it) has just finished and the handler is the next command in the
            // queue.
            CmdD3DPlaceAttachedPartsR plcCmd = (e.Command as CmdD3DPlaceAttachedPartsR);
            CmdOccMultiCmdHandler occMultiCmd = e.NextCommand as CmdOccMultiCmdHandler;
            if (plcCmd != null && occMultiCmd != null)
            {
                // Create replace records for each attached part pair (parts are not sorted the same way)
                foreach (var parentOcc in _selectedParents.Distinct())
                {
                    // Old and new children are matched per parent by ID and then paired by index
                    // within each parent. Example: parent P has selected A and B, and the sorted
                    // created list yields X and Y for P, so the records are (A, X) and (B, Y).
                    var selChilds = _selectedChilds.Where(child => GetParents(child).Select(parent => parent.ID).Contains(parentOcc.ID)).ToArray();
                    var createdChilds = plcCmd.CreatedOccurrencesSorted.Select(socc => socc.Occurrence)
                        .Where(child => GetParents(child).Select(parent => parent.ID).Contains(parentOcc.ID)).ToArray();

                    // If a parent has a different number of old and new children, or no new ones,
                    // no records are added for it, and none of its parts get group, option,
                    // property or name transfer.
                    if (selChilds.Length == createdChilds.Length && createdChilds.Any())
                    {
                        for (int i = 0; i < selChilds.Length; i++)
                        {
                            AddReplaceRecord(selChilds[i], createdChilds[i]);
                        }
                    }
                }

                // Now add the commands for group inheritance, copying electrical options and transferring properties and names
                occMultiCmd.AddCommands(CreateCommandsForGroupInheritance());
                // Each helper reads the replace map just filled above, so these calls must come
                // after the pairing loop.
                occMultiCmd.AddCommands(CreateCommandsForCopyingElectricalOptions());
                occMultiCmd.AddCommand(CreateCommandsForPropertyTransfer());
                occMultiCmd.AddCommand(CreateCommandsForUserDefinedPriopertyTransfer());
                occMultiCmd.AddCommand(CreateCommandsForOccurrenceNameTransfer());
            }
            // Still runs for every finished subcommand, so output-to-input chaining happens even
            // when no pairing was done.
            base.ASubcommandFinished(sender, e);
        }
    }

    /// <summary>
    /// Command to replace cavity plugs.
    /// </summary>
    [CommandRecord("ReplacePlugs")]
    public class CmdD3DReplaceCavityPlugs : CmdD3DReplaceAttachedPartsBaseR
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public CmdD3DReplaceCavityPlugs()
            : base() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="org">The organizer</param>
        /// <param name="bmk">The bookmark list</param>
        public CmdD3DReplaceCavityPlugs(FlexBaseOrganizer org, BookmarkList bmk)
            : base(org, bmk, new Core.LibEntities.CategoryType[] { Core.LibEntities.CategoryType.CavityPlug }) { }

        #endregion Constructor

        /// <summary>
        /// Only cavity plugs can be swapped for a cavity plug. The new part is not
        /// checked here.
        /// </summary>
        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            // The new part argument is not examined; only the old occurrence's type decides.
            if (oldOccurrence.Type == OCC_TYPE.wCAVITY_PLUG)
                return true;
            return false;
        }

        protected override Core.Commands.Recordable.BaseRecordableCommand CreateReplaceCommand()
        {
            // Cavity plugs use their own place command instead of the base attached-part placer.
            return new CmdD3DPlaceCavityPlugR(_org, _bookmarks, true) { HandleTreeviewUpdate = HandleTreeviewUpdate };
        }

        protected override IEnumerable<BaseOccurrence> GetCreatedOccurrences()
        {
            // Must match the command type created above, or no created occurrence would be found.
            return _finishedCmds.OfType<CmdD3DPlaceCavityPlugR>().Select(c => c.CreatedOccurrence);
        }
    }

    /// <summary>
    /// Command to replace cavity seals.
    /// </summary>
    [CommandRecord("ReplaceSeals")]
    public class CmdD3DReplaceCavitySeals : CmdD3DReplaceAttachedPartsBaseR
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public CmdD3DReplaceCavitySeals()
            : base() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="org">The organizer</param>
        /// <param name="bmk">The bookmark list</param>
        public CmdD3DReplaceCavitySeals(FlexBaseOrganizer org, BookmarkList bmk)
            : base(org, bmk, new Core.LibEntities.CategoryType[] { Core.LibEntities.CategoryType.CavitySeal }) { }

        #endregion Constructor

        /// <summary>
        /// Only cavity seals can be swapped for a cavity seal.
        /// </summary>
        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            if (oldOccurrence.Type == OCC_TYPE.wCAVITY_SEAL)
                return true;
            return false;
        }

        protected override Core.Commands.Recordable.BaseRecordableCommand CreateReplaceCommand()
        {
            return new CmdD3DPlaceCavitySealR(_org, _bookmarks, true) { HandleTreeviewUpdate = HandleTreeviewUpdate };
        }

        protected override IEnumerable<BaseOccurrence> GetCreatedOccurrences()
        {
            return _finishedCmds.OfType<CmdD3DPlaceCavitySealR>().Select(c => c.CreatedOccurrence);
        }
    }

    /// <summary>
    /// Command to replace wire terminals.
    /// </summary>
    [CommandRecord("ReplaceWireTerminals")]
    public class CmdD3DReplaceWireTerminal : CmdD3DReplaceAttachedPartsBaseR
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public CmdD3DReplaceWireTerminal()
            : base() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="org">The organizer</param>
        /// <param name="bmk">The bookmark list</param>
        public CmdD3DReplaceWireTerminal(FlexBaseOrganizer org, BookmarkList bmk)
            : base(org, bmk, new Core.LibEntities.CategoryType[] { Core.LibEntities.CategoryType.WireTerminal }) { }

        #endregion Constructor


        /// <summary>
        /// Only wire terminals can be swapped for a wire terminal.
        /// </summary>
        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            // Only the old occurrence's type decides; the new part argument is ignored.
            if (oldOccurrence.Type == OCC_TYPE.wWIRE_TERMINAL)
                return true;
            return false;
        }

        protected override Core.Commands.Recordable.BaseRecordableCommand CreateReplaceCommand()
        {
            // Wire terminals use their own place command instead of the base attached-part placer.
            return new CmdD3DPlaceWireTerminalR(_org, _bookmarks, true) { HandleTreeviewUpdate = HandleTreeviewUpdate };
        }

        protected override IEnumerable<BaseOccurrence> GetCreatedOccurrences()
        {
            // Looks for finished wire-terminal place commands, matching the command type created
            // above.
            return _finishedCmds.OfType<CmdD3DPlaceWireTerminalR>().Select(c => c.CreatedOccurrence);
        }

        /// <summary>
        /// Produces the node itself if its connected pin is a multiple wire terminal,
        /// else the parents of the base class.
        /// </summary>
        protected override IEnumerable<BaseOccurrence> GetParents(BaseOccurrence child)
        {
            // Uses the first master of the child. If that master is not a node, or its pin is null
            // or not a multiple wire terminal, the electrical-connection lookup of the base class
            // applies.
            var cc = _org.GetMasterOccsFirst(child) as OccNode;
            if (cc != null && cc.GetConnectedPin() is var pin && pin != null && pin.MultiWireTerminal)
            {
                // With a multiple-wire-terminal pin, children are grouped by the node instead of
                // by its electrical masters, which changes both the place inputs and the
                // per-parent pairing.
                return cc.Enumerate();
            }
            else
                return base.GetParents(child);
        }
    }

    /// <summary>
    /// Command to replace multi-pin seals.
    /// </summary>
    [CommandRecord("ReplaceMultiplePinSeals")]
    public class CmdD3DReplaceMPSeals : CmdD3DReplaceAttachedPartsBaseR
    {
        #region Constructor

        /// <summary>
        /// The parameterless constructor leaves organizer, bookmarks and category unset.
        /// </summary>
        public CmdD3DReplaceMPSeals() 
        { }

        /// <summary>
        /// The category limits library browsing to multiple-pin seals.
        /// </summary>
        public CmdD3DReplaceMPSeals(FlexBaseOrganizer org, BookmarkList bmk)
            : base(org, bmk, new Core.LibEntities.CategoryType[] { Core.LibEntities.CategoryType.MultiplePinSeal }) { }

        #endregion Constructor

        /// <summary>
        /// Only multi-pin seals can be swapped for a multi-pin seal. This class keeps
        /// the base place command and created-occurrence lookup.
        /// </summary>
        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            // Only the old occurrence's type decides; the new part argument is ignored.
            if (oldOccurrence.Type == OCC_TYPE.wMULTIPLEPIN_SEAL)
                return true;
            return false;
        }
    }
}
