/*
 * Places a wire terminal as a graphic object through the connector placement base. Both
 * constructors set _placeAsGraphicObject. Before the occurrence is established, the command checks
 * that the connector data carries at least one pin, and otherwise warns and stops.
 */
using System.Linq;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// The command is recorded under this name.
    /// </summary>
    [CommandRecord("placeTermGraph")]
    public class CmdD3DPlaceWireTerminalGraphR : CmdD3DPlaceConnectorBaseR
    {
        /// <summary>
        /// This constructor has no organizer, but it still sets the graphic-object flag, so every
        /// instance places graphically.
        /// </summary>
        public CmdD3DPlaceWireTerminalGraphR()
        {
            _placeAsGraphicObject = true;
        }

        public CmdD3DPlaceWireTerminalGraphR(FlexBaseOrganizer org, BookmarkList bookmarks)
            : base(org, bookmarks, new[] { CategoryType.WireTerminal })
        {
            _placeAsGraphicObject = true;
        }

        protected override BaseRecordableCommand CreateClone() => new CmdD3DPlaceWireTerminalGraphR(_org, _bookmarks);

        /// <summary>
        /// If the occurrences are not a SortedOccsConnector, or have no pins, the command warns,
        /// breaks and returns without establishing anything. Otherwise the base establishes the
        /// occurrence.
        /// </summary>
        protected override void EstablishOccurrenceInternal()
        {
            var pinOccs = _occs as SortedOccsConnector;
            if (pinOccs?.Pins is null || !pinOccs.Pins.Any())
            {
                FlexMessageBox.Warning("WireTerminaHasNoPin");
                Break();
                return;
            }

            base.EstablishOccurrenceInternal();
        }
    }
}
