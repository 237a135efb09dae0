/*
 * Pairs the ends a connection requires, held in a WireEnds, with the ends actually found
 * connected, and classifies how they agree. SetWireEndsEquality compares the required source and
 * target against the connected ends straight first and then crossed. On a crossed match it swaps
 * the connected ends so that ConnectedSourceEnd lines up with the required source, and it sets
 * Swaped. IsForReconnect then flags valid pairs where not both ends agree.
 */
using QUADATO.Harness.PlatformCore.DataModels;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform
{
    public class WireEndsPairs
    {
        public WireEndsPairs(WireEnds requiredWireEnds, ConnectablePartAndPin sourceConnectedEnd, ConnectablePartAndPin targetConnectedEnd, bool requiresBothEnds)
        {
            RequiredWireEnds = requiredWireEnds;
            ConnectedSourceEnd = sourceConnectedEnd;
            ConnectedTargetEnd = targetConnectedEnd;
            RequiresBothEnds = requiresBothEnds;
        }

        public bool RequiresBothEnds { get; }
        public WireEnds RequiredWireEnds { get; }
        public ConnectablePartAndPin ConnectedSourceEnd { get; private set; }
        public ConnectablePartAndPin ConnectedTargetEnd { get; private set; }
        /// <summary>
        /// Stays false until SetWireEndsEquality matches the ends crossed.
        /// </summary>
        public bool Swaped { get; protected set; }
        /// <summary>
        /// Keeps its default of None until SetWireEndsEquality assigns a value.
        /// </summary>
        public EndsEquality WireEndsEquality { get; protected set; }

        /// <summary>
        /// A missing connected end passes a null part and a null pin to FindOrientedControlPoint.
        /// </summary>
        public OccOrientedControlPoint SourceConnectedCp => PlatformSearchHelper.FindOrientedControlPoint(ConnectedSourceEnd?.ConnectablePart, ConnectedSourceEnd?.OccPin);
        public OccOrientedControlPoint TargetConnectedCp => PlatformSearchHelper.FindOrientedControlPoint(ConnectedTargetEnd?.ConnectablePart, ConnectedTargetEnd?.OccPin);
        /// <summary>
        /// These two properties dereference RequiredWireEnds directly, so they need it to be
        /// non-null.
        /// </summary>
        public OccOrientedControlPoint RequiredSourceConnectedCp => RequiredWireEnds.SourceConnectablePartCp;
        public OccOrientedControlPoint RequiredTargetConnectedCp => RequiredWireEnds.TargetConnectablePartCp;

        public void SetWireEndsEquality()
        {
            // An invalid pair leaves the equality and the end order unchanged.
            if (!IsValid())
                return;

            // The required ends are wrapped in the same type as the connected ends so that both
            // can go through AreTargetsIdentical.
            var requiredSourcePart = new ConnectablePartAndPin
                                         {
                                             ConnectablePart = RequiredWireEnds.SourceConnectablePart,
                                             OccPin = RequiredWireEnds.SourceOccPin
                                         };

            var requiredTargetPart = new ConnectablePartAndPin
                                         {
                                             ConnectablePart = RequiredWireEnds.TargetConnectablePart,
                                             OccPin = RequiredWireEnds.TargetOccPin
                                         };

            var sourceEquality = AreTargetsIdentical(requiredSourcePart, ConnectedSourceEnd);
            var targetEquality = AreTargetsIdentical(requiredTargetPart, ConnectedTargetEnd);

            // straight
            if (sourceEquality || targetEquality)
            {
                WireEndsEquality = GetEquality(sourceEquality, targetEquality);
                return;
            }

            // Crossed comparison: required source against connected target, and required target
            // against connected source.
            sourceEquality = AreTargetsIdentical(requiredSourcePart, ConnectedTargetEnd);
            targetEquality = AreTargetsIdentical(requiredTargetPart, ConnectedSourceEnd);

            // reversed
            if (sourceEquality || targetEquality)
            {
                WireEndsEquality = GetEquality(sourceEquality, targetEquality);
                var temp = ConnectedTargetEnd;
                ConnectedTargetEnd = ConnectedSourceEnd;
                ConnectedSourceEnd = temp;
                Swaped = true;
            }
        }

        private EndsEquality GetEquality(bool source, bool target)
        {
            // Adds 1 for a source match and 2 for a target match, giving the EndsEquality values 0
            // to 3.
            return (EndsEquality)((source ? 1 : 0) + (target ? 2 : 0));
        }

        private bool AreTargetsIdentical(ConnectablePartAndPin requiredEnd, ConnectablePartAndPin connectedEnd)
        {
            // Uses == on part and pin. When the connected end is null, both are compared against
            // null, so a required end with a null part and pin counts as identical.
            return requiredEnd.ConnectablePart == connectedEnd?.ConnectablePart &&
                   requiredEnd.OccPin == connectedEnd?.OccPin;
        }

        public bool AreRequiredWireEndsValid()
        {
            return RequiredWireEnds?.IsValid() ?? false;
        }

        public bool IsValid()
        {
            // The conditional operator binds looser than &&, so both connected ends are needed
            // only when RequiredWireEnds is set and RequiresBothEnds is true. Otherwise one
            // connected end suffices.
            return RequiredWireEnds != null && RequiresBothEnds
                       ? ConnectedSourceEnd != null && ConnectedTargetEnd != null
                       : ConnectedSourceEnd != null || ConnectedTargetEnd != null;
        }

        public bool IsForReconnect()
        {
            // Every valid pair whose ends do not fully agree needs a reconnect, including a pair
            // where neither end agrees.
            return IsValid() && (WireEndsEquality == EndsEquality.None ||
                                WireEndsEquality == EndsEquality.Source ||
                                WireEndsEquality == EndsEquality.Target);
        }

        /// <summary>
        /// Values combine a source bit (1) and a target bit (2), as built in GetEquality.
        /// </summary>
        public enum EndsEquality
        {
            None    = 0,
            Source  = 1,
            Target  = 2,
            Both    = 3
        }
    }
}
