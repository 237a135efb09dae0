/*
 * Places a connector of category Terminal, optionally tied to a P8 function or to a target
 * terminal strip. On Finish, a function supplies the level designations, device position and a
 * designation for each pin, matched by level. A strip given at construction receives the new
 * terminal. Redo repeats the base placement and then finds the strip through the function's parent
 * by name. Clones are built with the two-argument constructor, and FillClone then copies both
 * fields onto them.
 */
using QUADATO.Harness.Core.LibEntities;
namespace QUADATO.Harness.Actuator.Commands.Designer.Place_Commands
{
    using System;
    using System.Linq;

    using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
    using QUADATO.Harness.Actuator.Commands.Designer.TerminalStrips;
    using QUADATO.Harness.Core.Commands;
    using QUADATO.Harness.Core.Commands.Recordable;
    using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.PlatformCore.P8Objects;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.Organization.Support;
    using QUADATO.Harness.Core.LibEntities.Enums;

    /// <summary>
    /// Recordable command for placing terminals.
    /// </summary>
    [CommandRecord("placeTerminal")]
    public class CmdD3DPlaceTerminalR : CmdD3DPlaceConnectorBaseR
    {
        /// <summary>
        /// Set only by the FlexDesigner constructor or by FillClone; when it is null, Finish skips
        /// the designations and Redo skips the strip lookup.
        /// </summary>
        private Function _p8Function;
        /// <summary>
        /// Set only by the strip constructor or by FillClone; Finish adds the created terminal to
        /// this strip.
        /// </summary>
        private OccTerminalStrip _terminalStrip;

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DPlaceTerminalR"/> class.
        /// </summary>
        /// <param name="org">The organizer.</param>
        /// <param name="bookmarks">The bookmark list.</param>
        public CmdD3DPlaceTerminalR(FlexBaseOrganizer org, BookmarkList bookmarks)
            : base(org, bookmarks, CategoryType.Terminal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DPlaceTerminalR"/> class.
        /// </summary>
        /// <param name="org">The organizer.</param>
        /// <param name="bookmarks">The bookmark list.</param>
        /// <param name="p8Function">The corresponding P8 function.</param>
        public CmdD3DPlaceTerminalR(FlexDesigner org, BookmarkList bookmarks, Function p8Function)
            : base(org, bookmarks, CategoryType.Terminal)
        {
            _p8Function = p8Function;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DPlaceTerminalR"/> class.
        /// </summary>
        /// <param name="org">The organizer.</param>
        /// <param name="bookmarks">The bookmark list.</param>
        /// <param name="strip">The occ, where the terminal belongs.</param>
        public CmdD3DPlaceTerminalR(FlexBaseOrganizer org, BookmarkList bookmarks, OccTerminalStrip strip)
            : base(org, bookmarks, CategoryType.Terminal)
        {
            _terminalStrip = strip;
        }

        /// <inheritdoc/>
        protected override SortedOccurrences LoadOccurrences(GUIDVer gv, bool showLinkDialog, LinkType linkType, bool encapsulated)
        {
            return base.LoadOccurrences(gv, showLinkDialog, linkType, encapsulated);
        }

        /// <inheritdoc/>
        protected override BaseRecordableCommand CreateClone()
        {
            // The optional function and strip are not passed here; FillClone copies them
            // afterwards.
            return new CmdD3DPlaceTerminalR(this._org, this._bookmarks);
        }

        /// <inheritdoc/>
        protected override BaseRecordableCommand FillClone(BaseRecordableCommand brc)
        {
            // Only a CmdD3DPlaceTerminalR clone receives the two fields; any other command goes
            // straight to base.FillClone.
            if (brc is CmdD3DPlaceTerminalR cmdR)
            {
                cmdR._p8Function = this._p8Function;
                cmdR._terminalStrip = this._terminalStrip;
            }

            return base.FillClone(brc);
        }

        /// <inheritdoc/>
        public override void Finish()
        {
            // This is a direct cast: a null occurrence stays null, and any type other than
            // OccConnector throws.
            var connector = (OccConnector)this.CreatedOccurrence;
            if (connector != null && _p8Function != null)
            {
                connector.TerminalLevelDesignations = _p8Function.TerminalLevelDesignations;
                connector.TerminalDevicePosition = _p8Function.TerminalDevicePosition;
                // Each pin's designation comes from its PinInfo.Level; a pin whose level matches
                // no function child gets an empty string.
                connector.Pins.ForEach((pin) => ((IOccPinDesignation)pin).PinDesignation = GetCorrectPinDesignationForLevel(pin.PinInfo.Level));
            }

            if (_terminalStrip != null && connector != null)
            {
                // This runs before base.Finish, so the terminal is already on the strip when the
                // base finishing steps run.
                this.AddCreatedOccToStrip(_terminalStrip);
            }

            base.Finish();
        }

        /// <inheritdoc/>
        public override void Redo()
        {
            // Tree view updates stay off during the base redo and the strip re-add, and are
            // switched on again at the end.
            this.DisableTreeViewUpdate();
            base.Redo();

            if (_p8Function?.Parent != null)
            {
                // The lookup uses the FullDt of the parent's reference and accepts only an
                // OccTerminalStrip; if nothing matches, the terminal is not added to any strip.
                if (this._org.GetOccurrenceByName(_p8Function.Parent.GetReference().FullDt, typeof(OccTerminalStrip)) is OccTerminalStrip strip)
                {
                    AddCreatedOccToStrip(strip);
                }
            }

            this.EnableTreeViewUpdate();
        }

        /// <summary>
        /// Gets the correct pin designtation corresponding to the level.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <returns>The pin designation.</returns>
        public string GetCorrectPinDesignationForLevel(string level)
        {
            // Returns the TerminalPinDesignation of the first child whose level matches, and an
            // empty string when no child matches or the match has a null designation. This needs
            // _p8Function to be set, which Finish checks before calling it.
            return _p8Function.Children.Where(lev => CompareLevels(lev.Level, level)).Select(lev => lev.TerminalPinDesignation).FirstOrDefault() ?? string.Empty;
        }

        /// <summary>
        /// Level "0" counts as the empty level, so ("0", "") is equal, while "1" and "01" are not,
        /// because string.Equals compares ordinally and case-sensitively.
        /// </summary>
        private bool CompareLevels(string level1, string level2)
        {
            if (level1.Equals("0"))
            {
                level1 = string.Empty;
            }

            if (level2.Equals("0"))
            {
                level2 = string.Empty;
            }

            return level1.Equals(level2);
        }

        private void AddCreatedOccToStrip(OccTerminalStrip strip)
        {
            // The flag is true only when there is no P8 function. The child command takes this
            // command's AllowRender, receives the created terminal and then the strip, and runs at
            // once.
            new CmdD3DAddToTerminalStripR(Organizer, _p8Function == null) { AllowRender = AllowRender }
                .WithInput(CreatedOccurrence)
                .WithInput(strip)
                .Execute();
        }
    }
}
