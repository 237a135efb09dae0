/*
 * A graphical, library-connectable terminal with a read-only designation, coating and cavity size
 * and a settable device position. It also has methods to join or leave a terminal strip.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccTerminal : ILibraryConnectableObjectBase, IGraphicalOccurrence, ICableUnitAddable
    {
        TerminalDesignation TerminalDesignation { get; }
        TextProperty PreferredCoating { get; }
        LengthProperty CavitySize { get; }
        TextProperty TerminalDevicePosition { get; set; }

        void AddToTerminalStrip(IOccTerminalStrip terminalStrip);
        /// <summary>
        /// This method takes no argument, so the caller does not pass in the strip being left.
        /// </summary>
        void RemoveFromTerminalStrip();
    }
}
