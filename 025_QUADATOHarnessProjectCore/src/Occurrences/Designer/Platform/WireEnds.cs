/*
 * Holds the two resolved ends of one connection line, each a connectable part plus a pin
 * occurrence, together with a state. It reports whether the ends are usable. Control points are
 * not stored: each read recomputes them through PlatformSearchHelper.FindOrientedControlPoint from
 * the current part and pin.
 */
using QUADATO.Harness.PlatformCore.DataModels;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform
{
    public class WireEnds
    {
        public WireEnds(ConnectionLine connectionModel)
        {
            Connection = connectionModel;

            // Both ends start with null part and pin until a caller sets them.
            SetSource(null, null);
            SetTarget(null, null);
        }

        public IConnectablePart SourceConnectablePart { get; set; }
        public IConnectablePart TargetConnectablePart { get; set; }
        public IOccPin SourceOccPin { get; set; }
        public IOccPin TargetOccPin { get; set; }

        public WireEndsState State { get; set; }
        public ConnectionLine Connection { get; private set; }

        /// <summary>
        /// Recomputed on every read, so it always reflects the current part and pin.
        /// </summary>
        public OccOrientedControlPoint SourceConnectablePartCp => PlatformSearchHelper.FindOrientedControlPoint(SourceConnectablePart, SourceOccPin);
        public OccOrientedControlPoint TargetConnectablePartCp => PlatformSearchHelper.FindOrientedControlPoint(TargetConnectablePart, TargetOccPin);

        public void SetSource(IConnectablePart connectablePart, IOccPin occPin)
        {
            SourceConnectablePart = connectablePart;
            SourceOccPin = occPin;
        }

        public void SetTarget(IConnectablePart connectablePart, IOccPin occPin)
        {
            TargetConnectablePart = connectablePart;
            TargetOccPin = occPin;
        }

        /// <summary>
        /// The second alternative includes the first, so the result reduces to this: the state is
        /// neither EndsOnSamePin nor ParentLayerOnDifferentPin, and at least one side has both a
        /// part and a pin. With a source part and pin and an empty target, the result is true. With
        /// a source part but no pin and an empty target, it is false.
        /// </summary>
        public bool IsValid()
        {
            return (State != WireEndsState.EndsOnSamePin &&
                    State != WireEndsState.ParentLayerOnDifferentPin &&
                    SourceConnectablePart != null &&
                    TargetConnectablePart != null &&
                    SourceOccPin != null &&
                    TargetOccPin != null) ||
                   (State != WireEndsState.EndsOnSamePin &&
                    State != WireEndsState.ParentLayerOnDifferentPin &&
                    ((SourceConnectablePart != null && SourceOccPin != null) ||
                     (TargetConnectablePart != null && TargetOccPin != null)));
        }

        public bool IsValidOrOneSideOnCable()
        {
            // The OneSideOnCableShield state passes whatever the ends hold.
            return State == WireEndsState.OneSideOnCableShield || IsValid();
        }

        public IConnectablePart GetConnectablePart(bool ofSource)
        {
            return ofSource ? SourceConnectablePart : TargetConnectablePart;
        }

        /// <summary>
        /// Returns null when the side's control point is not a T. The declared return type stays
        /// the base type.
        /// </summary>
        public OccOrientedControlPoint GetConnectablePartCpRaw<T>(bool ofSource) where T : OccOrientedControlPoint
        {
            return ofSource ? SourceConnectablePartCp as T : TargetConnectablePartCp as T;
        }

        public IOccPin GetOccPin(bool ofSource)
        {
            return ofSource ? SourceOccPin : TargetOccPin;
        }

        /// <summary>
        /// Matches the Source/Target control-point properties, with the side chosen by the flag.
        /// </summary>
        public OccOrientedControlPoint GetConnectablePartCp(bool ofSource)
        {
            return PlatformSearchHelper.FindOrientedControlPoint(GetConnectablePart(ofSource), GetOccPin(ofSource));
        }
    }
}
