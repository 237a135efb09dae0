/*
 * Resolves, for an end node of a wire, shield, shield wire, insulator or cable twist, the API pin
 * it is attached to or the pin at the other end of its wire. Each public overload passes the node
 * and its parent object to a shared helper. The helper opens the node's OccNode data through
 * HpdAccessBegin and looks up the core-model pin. It then maps that pin back to an API pin by name
 * among the parent object's connected pins, and closes the data with HpdAccessEnd. Errors are
 * rewritten by ExceptionResolver, with NotSupportedException as the second argument.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore;
using System;
using System.Linq;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// Provides extension methods for occurrence nodes.
    /// </summary>
    internal static class OccNodeExtensions
    {
        internal static IPinBase GetConnectedPin(this IOccWireEnd wireEnd) => GetConnectedPinOfNode(wireEnd, wireEnd.GetWire());

        internal static IPinBase GetConnectedPin(this IOccShieldEnd shieldEnd) => GetConnectedPinOfNode(shieldEnd, shieldEnd.GetShield());

        internal static IPinBase GetConnectedPin(this IOccShieldWireEnd shieldEnd) => GetConnectedPinOfNode(shieldEnd, shieldEnd.GetWire());

        internal static IPinBase GetConnectedPin(this IOccInsulatorEnd insulatorEnd) => GetConnectedPinOfNode(insulatorEnd, insulatorEnd.GetInsulator());

        internal static IPinBase GetConnectedPin(this IOccCablesTwistEnd twistEnd) => GetConnectedPinOfNode(twistEnd, twistEnd.GetTwist());

        internal static IPinBase GetOppositePin(this IOccWireEnd wireEnd) => GetOppositePinOfNode(wireEnd, wireEnd.GetWire());

        internal static IPinBase GetOppositePin(this IOccShieldEnd shieldEnd) => GetOppositePinOfNode(shieldEnd, shieldEnd.GetShield());

        internal static IPinBase GetOppositePin(this IOccShieldWireEnd wireEnd) => GetOppositePinOfNode(wireEnd, wireEnd.GetWire());

        internal static IPinBase GetOppositePin(this IOccInsulatorEnd insulatorEnd) => GetOppositePinOfNode(insulatorEnd, insulatorEnd.GetInsulator());

        internal static IPinBase GetOppositePin(this IOccCablesTwistEnd twistEnd) => GetOppositePinOfNode(twistEnd, twistEnd.GetTwist());

        /// <summary>
        /// The direct cast throws InvalidCastException when the node is not a BaseOccurrence, so
        /// such input also ends in the catch below.
        /// </summary>
        private static IPinBase GetConnectedPinOfNode(INode node, IReconnectable parentNodeObject)
        {
            try
            {
                var au = (BaseOccurrence)node;
                var dataReader = au.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNode;
                var pin = GetConnectedPin(dataReader, parentNodeObject);
                // The pin is computed before HpdAccessEnd because the lookup reads the still-open
                // data reader.
                au.HpdAccessEnd(dataReader);
                return pin;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, typeof(Exceptions.NotSupportedException));
            }
        }

        private static IPinBase GetOppositePinOfNode(INode node, IReconnectable parentNodeObject)
        {
            try
            {
                var au = (BaseOccurrence)node;
                var dataReader = au.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNode;
                var pin = GetOppositePin(dataReader, parentNodeObject);
                au.HpdAccessEnd(dataReader);
                return pin;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, typeof(Exceptions.NotSupportedException));
            }
        }

        /// <summary>
        /// Translates the core-model pin into the API pin. The result is the first of
        /// wire.GetConnectedPins() whose Name.Value, read as a string, equals the core pin's Name.
        /// It is null when the node has no connected pin or no name matches.
        /// </summary>
        private static IPinBase GetConnectedPin(OccNode occNode, IReconnectable wire)
        {
            var connectedPin = occNode.GetConnectedPin(false);
            if (connectedPin == null)
            {
                return null;
            }
            return wire.GetConnectedPins().FirstOrDefault(p => (string)p.Name.Value == connectedPin.Name);
        }

        /// <summary>
        /// Finds the node at the other end with OccSingleWireBase.GetOppositeNode over
        /// occNode.GetWire(), for every end kind. It then matches that node's pin by name against
        /// the passed parent's connected pins. The result is null if there is no opposite node,
        /// that node has no pin, or nothing matches.
        /// </summary>
        private static IPinBase GetOppositePin(OccNode occNode, IReconnectable wire)
        {
            var oppositeNode = OccSingleWireBase.GetOppositeNode(occNode.GetWire(), occNode);
            var oppositePin = oppositeNode?.GetConnectedPin(false);
            if (oppositePin == null)
            {
                return null;
            }
            // Null entries in the connected-pin list are skipped here before their name is read.
            return wire.GetConnectedPins().FirstOrDefault(p => (p != null) && (string)p.Name.Value == oppositePin.Name);
        }
    }
}
