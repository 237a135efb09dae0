// The native functions of the graphical editor's interactions that the managed API calls, as this assembly sees
// them: each forwards to the native-core stand-in (NativeGed).
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;

internal static unsafe partial class Module1
{
    /// <summary>Whether the event processor filters the placements.</summary>
    internal static bool jny(XGedEventProcessor* p) => NativeGed.IsPlacementFilterActive(p);

    internal static void jnx(XGedEventProcessor* p, bool bActive) => NativeGed.SetPlacementFilterActive(p, bActive);

    /// <summary>Assignment of an event.</summary>
    internal static void jpa(XGedEvent* target, XGedEvent* source) => NativeGed.AssignEvent(target, source);

    /// <summary>The position the event happened at.</summary>
    internal static XGedPos* jpb(XGedEvent* p) => NativeGed.GetEventPosition(p);

    /// <summary>The position's snap flags.</summary>
    internal static uint jpf(XGedPos* p) => NativeGed.Position(p).SnapFlags;

    internal static bool jpg(XGedPos* p) => NativeGed.Position(p).Ctrl;

    internal static bool jph(XGedPos* p) => NativeGed.Position(p).Shift;

    internal static double[] jpj(XGedPos* p) => NativeGed.Position(p).Final;

    internal static double[] jpl(XGedPos* p) => NativeGed.Position(p).Ortho;

    internal static double[] jpn(XGedPos* p) => NativeGed.Position(p).Snap;

    internal static double[] jpo(XGedPos* p) => NativeGed.Position(p).Cursor;

    /// <summary>A native point as a managed one.</summary>
    internal static PointD3D itc(double[] point) => new PointD3D(point[0], point[1], point[2]);

    /// <summary>The placements of the interaction context (new handles).</summary>
    internal static System.IntPtr[] jox(XGedInteractionContext* p) => NativeGed.GetPlacements(p);

    /// <summary>The placements of the handles, wrapped in their classes; the handles are released.</summary>
    internal static Placement[] iso(System.IntPtr[] handles) => Quadato.DorvaLix.EServices.Ged.Util.GetPlacements(handles);

    internal static bool jpv(XGedSelectionContext* p) => NativeGed.IsRectangleSelection(p);

    internal static bool jpx(XGedSelectionContext* p) => NativeGed.IsPointSelection(p);
}
