// Stand-in for the platform's native core: the functions of the graphical editor's interactions that the managed API
// calls (see GedState.cs).
using System;
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel;
using Quadato.NativeCore.EServices;

public static unsafe class NativeGed
{
    /// <summary>New handles to the objects the interaction (or proxy) inserted.</summary>
    public static IntPtr[] GetInsertedItems(void* pInteraction)
    {
        return Handles(NativeHandle.Get<GedInteractionState>(pInteraction).InsertedItems);
    }

    /// <summary>New handles to the placements of the interaction context.</summary>
    public static IntPtr[] GetPlacements(XGedInteractionContext* pContext)
    {
        return Handles(NativeHandle.Get<GedInteractionContextState>(pContext).Placements);
    }

    private static IntPtr[] Handles(List<ObjectState> objects)
    {
        return objects.ConvertAll(obj => new IntPtr(NativeDataModel.NewHandle(obj))).ToArray();
    }

    public static bool IsPlacementFilterActive(XGedEventProcessor* p) => NativeHandle.Get<GedEventProcessorState>(p).PlacementFilterActive;

    public static void SetPlacementFilterActive(XGedEventProcessor* p, bool bActive) => NativeHandle.Get<GedEventProcessorState>(p).PlacementFilterActive = bActive;

    /// <summary>Makes the target event a copy of the source event.</summary>
    public static void AssignEvent(XGedEvent* target, XGedEvent* source)
    {
        NativeHandle.Detach(target);
        NativeHandle.Attach(target, new GedEventState { Position = NativeHandle.Get<GedEventState>(source).Position.Clone() });
    }

    /// <summary>A new position block holding the position the event happened at.</summary>
    public static XGedPos* GetEventPosition(XGedEvent* p)
    {
        return NativeHandle.New<XGedPos>(NativeHandle.Get<GedEventState>(p).Position);
    }

    public static GedPositionState Position(XGedPos* p) => NativeHandle.Get<GedPositionState>(p);

    /// <summary>A new position block at the point (all its points there, nothing snapped).</summary>
    public static XGedPos* NewPosition(double dX, double dY, double dZ)
    {
        GedPositionState position = new GedPositionState();
        foreach (double[] point in new[] { position.Cursor, position.Snap, position.Ortho, position.Final })
        {
            point[0] = dX;
            point[1] = dY;
            point[2] = dZ;
        }
        return NativeHandle.New<XGedPos>(position);
    }

    public static void DeletePosition(XGedPos* p) => NativeHandle.Delete(p);

    public static bool IsPointSelection(XGedSelectionContext* p) => NativeHandle.Get<GedSelectionContextState>(p).PointSelection;

    public static bool IsRectangleSelection(XGedSelectionContext* p) => NativeHandle.Get<GedSelectionContextState>(p).RectangleSelection;
}
