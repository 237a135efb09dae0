// Stand-in for the platform's native core: the graphical editor's interactions as the managed API sees them. An
// interaction holds the objects it inserted; an event the position it happened at; a position its points (cursor,
// snapped, orthogonal, final), its snap flags and the keys held; a context the placements it works on and the kind
// of selection. Each native object is one block whose first slot holds a handle to its state (NativeHandle).
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel;

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct XGedInteraction
{
    private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct InteractionProxy
{
    private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct XGedEventProcessor
{
    private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct XGedEvent
{
    private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct XGedPos
{
    private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct XGedInteractionContext
{
    private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct XGedSelectionContext
{
    private long storage;
}

namespace Quadato.NativeCore.EServices
{
    /// <summary>An interaction of the graphical editor (or the proxy of one): the objects it inserted.</summary>
    public sealed class GedInteractionState
    {
        public readonly List<ObjectState> InsertedItems = new List<ObjectState>();
    }

    public sealed class GedEventProcessorState
    {
        public bool PlacementFilterActive;
    }

    public sealed class GedPositionState
    {
        public double[] Cursor = new double[3];
        public double[] Snap = new double[3];
        public double[] Ortho = new double[3];
        public double[] Final = new double[3];

        /// <summary>Bit 0 point snapped, 2 grid, 3 insertion point, 5 mate, 6 on the workplane, 8 additional mate, 9 base mate.</summary>
        public uint SnapFlags;
        public bool Shift;
        public bool Ctrl;

        public GedPositionState Clone()
        {
            return new GedPositionState
            {
                Cursor = (double[])this.Cursor.Clone(), Snap = (double[])this.Snap.Clone(), Ortho = (double[])this.Ortho.Clone(),
                Final = (double[])this.Final.Clone(), SnapFlags = this.SnapFlags, Shift = this.Shift, Ctrl = this.Ctrl
            };
        }
    }

    public sealed class GedEventState
    {
        public GedPositionState Position = new GedPositionState();
    }

    public sealed class GedInteractionContextState
    {
        public readonly List<ObjectState> Placements = new List<ObjectState>();
    }

    public sealed class GedSelectionContextState
    {
        public bool PointSelection;
        public bool RectangleSelection;
    }
}
