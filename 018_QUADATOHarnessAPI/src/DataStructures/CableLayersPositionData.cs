/*
 * Holds where a cable's top layer ends and bends, plus two lists of place positions for each
 * nested cable layer, and checks that this layout fits a set of wire connections. The constructor
 * reverses each sublayer's two lists in place, so they are kept in the opposite order from how the
 * caller built them. CheckStructureValidity takes connections keyed by wire Id. It normalises a
 * null control point list, checks what each end may attach to, and rejects reused positions. It
 * uses CheckWrongCableLayerEnd to test wire pins against the pin a layer end lands on, and every
 * broken rule surfaces as a thrown exception.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts.CableEntities;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace QUADATO.Harness.API.DataStructures
{
    public class CableLayersPositionData
    {
        /// <summary>
        /// End 1 of the top layer; after validation its Occurrence is null, a grouped pin or a
        /// special component, and its Position joins the uniqueness check.
        /// </summary>
        public PlacePosition TopLayerEnd1 { get; set; }

        public PlacePosition TopLayerEnd2 { get; set; }

        /// <summary>
        /// Top layer control points; validation may swap a null list for an empty one, and each
        /// non-null entry must differ from every other position held here.
        /// </summary>
        public List<TransformProperty<LengthProperty>> TopTopLayerControlPoints { get; private set; }

        /// <summary>
        /// A dictionary of cable layers and their control points.
        /// </summary>
        public Dictionary<BaseCablePlaceableEntityInfo, (List<PlacePosition>, List<PlacePosition>)> SublayersPositionData { get; private set; }

        /// <summary>
        /// Sublayer lists are reversed in place, so the caller's own list objects change order too;
        /// a null dictionary becomes an empty one.
        /// </summary>
        public CableLayersPositionData(PlacePosition layerEnd1, PlacePosition layerEnd2, List<TransformProperty<LengthProperty>> topLayerControlPoints, Dictionary<BaseCablePlaceableEntityInfo, (List<PlacePosition>, List<PlacePosition>)> sublayersPositionData)
        {
            TopLayerEnd1 = layerEnd1;
            TopLayerEnd2 = layerEnd2;
            TopTopLayerControlPoints = topLayerControlPoints;
            SublayersPositionData = sublayersPositionData ?? new Dictionary<BaseCablePlaceableEntityInfo, (List<PlacePosition>, List<PlacePosition>)>();

            foreach (var sublayer in SublayersPositionData)
            {
                sublayer.Value.Item1?.Reverse();
                sublayer.Value.Item2?.Reverse();
            }
        }

        /// <summary>
        /// Creates data with only the two top ends, no control points and no sublayers.
        /// </summary>
        public CableLayersPositionData(PlacePosition layerEnd1, PlacePosition layerEnd2)
            : this(layerEnd1, layerEnd2, new List<TransformProperty<LengthProperty>>(), new Dictionary<BaseCablePlaceableEntityInfo, (List<PlacePosition>, List<PlacePosition>)>())
        {
        }

        /// <summary>
        /// Throws ConnectionException or ArgumentException at the first broken rule; connection
        /// Pin1/Pin2 are matched to end 1/end 2 and to Item1/Item2 of each sublayer.
        /// </summary>
        internal void CheckStructureValidity(Dictionary<string, Connection> connections)
        {
            Validations.ValidateNonNullArguments(() => new[] { TopLayerEnd2, TopLayerEnd1 });

            foreach (var posData in SublayersPositionData)
            {
                Validations.ValidateNonNullArguments(() => new object[] { posData.Value.Item1, posData.Value.Item2 });
            }

            // Normalised here so the position gathering below can concatenate the list.
            if (TopTopLayerControlPoints == null)
            {
                TopTopLayerControlPoints = new List<TransformProperty<LengthProperty>>();
            }

            if (SublayersPositionData == null)
            {
                SublayersPositionData = new Dictionary<BaseCablePlaceableEntityInfo, (List<PlacePosition>, List<PlacePosition>)>();
            }

            // A top end may be free (null occurrence) or sit on a grouped pin or special
            // component; anything else is rejected.
            if (TopLayerEnd1.Occurrence != null && !(TopLayerEnd1.Occurrence is IOccGroupedPin) && !(TopLayerEnd1.Occurrence is ISpecialComponentBase))
            {
                throw new ConnectionException("Top layer can be connected only with grouped pin or special component.", null);
            }

            if (TopLayerEnd2.Occurrence != null && !(TopLayerEnd2.Occurrence is IOccGroupedPin) && !(TopLayerEnd2.Occurrence is ISpecialComponentBase))
            {
                throw new ConnectionException("Top layer can be connected only with grouped pin or special component.", null);
            }

            // Both ends on the same occurrence ID are refused even when each end alone is allowed.
            if (TopLayerEnd1.Occurrence != null && TopLayerEnd2.Occurrence != null && TopLayerEnd1.Occurrence.ID == TopLayerEnd2.Occurrence.ID)
            {
                throw new ConnectionException("Cannot connect both sides of top layer to the same grouped pin.", null);
            }

            // Gathers every non-null position from sublayer lists, top control points and both top
            // ends; a duplicate under Distinct's equality means one position is used twice.
            var points = SublayersPositionData
                .SelectMany(kv => kv.Value.Item1.Concat(kv.Value.Item2)).WhereNotNull().Select(place => place.Position).WhereNotNull()
                .Concat(TopTopLayerControlPoints).WhereNotNull()
                .Concat(new TransformProperty<LengthProperty>[] { TopLayerEnd1.Position, TopLayerEnd2.Position })
                .WhereNotNull().ToList();

            if (points.Distinct().Count() != points.Count)
            {
                throw new ArgumentException("Each position of a control point can only be used once.", null);
            }

            // For one end of a sublayer, looks only at the first place position on that end; if it
            // sits on a pin, nested cable layers with their own entry must have no points on that
            // end, and each nested wire's connection pin on that end must pass
            // CheckWrongCableLayerEnd.
            void pinConnectionCheck(KeyValuePair<BaseCablePlaceableEntityInfo, (List<PlacePosition>, List<PlacePosition>)> sublayerData, bool firstEnd)
            {
                if (!((firstEnd ? sublayerData.Value.Item1 : sublayerData.Value.Item2)?.FirstOrDefault()?.Occurrence is IPinBase sublayerPin))
                {
                    return;
                }

                foreach (BaseCablePlaceableEntityInfo sublayer in sublayerData.Key.ChildrenFlattened().Where(c => c is BaseCablePlaceableEntityInfo))
                {
                    if (SublayersPositionData.TryGetValue(sublayer, out var pointsOfSublayer))
                    {
                        if ((firstEnd ? pointsOfSublayer.Item1 : pointsOfSublayer.Item2).IsNotNullOrEmpty())
                        {
                            throw new ArgumentException($"Sublayer {sublayerData.Key.Name} ends on a grouped pin, but it has defined control points for underlying cable layer {sublayer.Name}", null);
                        }
                    }
                }

                foreach (var wire in sublayerData.Key.ChildrenFlattened().OfType<CableWireInfo>())
                {
                    if (connections.TryGetValue(wire.Id, out var connection))
                    {
                        var wirePin = firstEnd ? connection.Pin1 : connection.Pin2;

                        if (CheckWrongCableLayerEnd(wirePin, sublayerPin))
                        {
                            throw new ArgumentException($"Sublayer {sublayerData.Key.Name} ends on pin {sublayerPin.Name}, but it contains a wire {wire.Name} that would be connected in an invalid way (most likely to a pin that is not under the same grouped pin).", null);
                        }
                    }
                }
            }

            // Runs the same checks for end 1 (i == 0, Pin1, Item1) and then end 2 (i == 1, Pin2,
            // Item2), switching the examined end at the bottom of the loop.
            var pinWrongConnection = TopLayerEnd1;
            for (int i = 0; i < 2; i++)
            {
                if (pinWrongConnection.Occurrence is IPinBase topLayerPin)
                {
                    foreach (var layer in SublayersPositionData.Keys.Where(c => c != null))
                    {
                        if (SublayersPositionData.TryGetValue(layer, out var pointsOfLayer))
                        {
                            if (((i == 0) ? pointsOfLayer.Item1 : pointsOfLayer.Item2).IsNotNullOrEmpty())
                            {
                                throw new ArgumentException($"Top layer end {i + 1} is on a grouped pin, but it has defined control points for subordered cable layer {layer.Name}", null);
                            }
                        }
                    }

                    // Every connection in the map is tested here, not only the wires under one
                    // layer.
                    foreach (var connection in connections.Values)
                    {
                        if (CheckWrongCableLayerEnd((i == 0) ? connection.Pin1 : connection.Pin2, topLayerPin))
                        {
                            throw new ArgumentException($"Top layer end {i + 1} is on pin {topLayerPin.Name}, but it contains a wire that would be connected in an invalid way (most likely to a pin that is not under the same grouped pin).", null);
                        }
                    }
                }

                pinWrongConnection = TopLayerEnd2;
            }

            foreach (var sublayerData in SublayersPositionData)
            {
                pinConnectionCheck(sublayerData, true);
                pinConnectionCheck(sublayerData, false);

                // For wire sublayers, no place position in either list may carry an occurrence.
                if (sublayerData.Key is CableWireInfo)
                {
                    if (sublayerData.Value.Item1.Any(pp => pp.Occurrence != null))
                    {
                        throw new ArgumentException($"Wire {sublayerData.Key.Name} has a middle control point which would be connected to a grouped pin.", null);
                    }

                    if (sublayerData.Value.Item2.Any(pp => pp.Occurrence != null))
                    {
                        throw new ArgumentException($"Wire {sublayerData.Key.Name} has a middle control point which would be connected to a grouped pin.", null);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the wire pin does not fit under the pin a layer end sits on; a pin's
        /// grouping parent is its first parent that is a grouped pin or special component. Example:
        /// layer end on grouped pin G with no grouping parent, wire pin under G gives
        /// wireGroupedPin G and subLayerGroupedPin null; the first term fails since wireGroupedPin
        /// is set, the second since G's ID equals it, so false. A wire pin under another grouped
        /// pin H makes the last term true, and two different ungrouped pins also give true.
        /// </summary>
        internal static bool CheckWrongCableLayerEnd(IPinBase wirePin, IPinBase layerPin)
        {
            var wireGroupedPin = wirePin.Parents.FirstOrDefault(p => (p is IOccGroupedPin || p is ISpecialComponentBase))?.ID;

            var subLayerGroupedPin = layerPin.Parents.FirstOrDefault(p => (p is IOccGroupedPin || p is ISpecialComponentBase))?.ID;

            bool simpleWireToTopLayer = wirePin.ID != layerPin.ID && wireGroupedPin == null && subLayerGroupedPin == null;

            bool errorConnection = (subLayerGroupedPin != null && subLayerGroupedPin != wireGroupedPin) ||
                ((layerPin is IOccGroupedPin || layerPin is ISpecialComponentBase) && layerPin.ID != wireGroupedPin);

            return simpleWireToTopLayer || errorConnection;
        }
    }
}
