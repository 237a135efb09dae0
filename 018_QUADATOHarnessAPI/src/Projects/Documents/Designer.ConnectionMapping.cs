// Designer's checks of the wire-to-connection
// mapping that PlaceCable (Designer.AuxiliaryObjectsImportsAndCables.cs) runs before anything is placed.
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts.CableEntities;

namespace QUADATO.Harness.API.Projects.Documents
{
    public abstract partial class Designer
    {
        /// <summary>
        /// Checks the mapping of cable wires to connections: every wire and connection given, no pin
        /// used by two connections, no connection joining a pin to itself, no flat (ribbon) pin on a
        /// classic cable. On a fault <paramref name="onFailure"/> runs first, then ConnectionException.
        /// </summary>
        private void ConnectionMappingCheck(Dictionary<CableWireInfo, Connection> connections, Action onFailure)
        {
            Validations.ValidateNonNullArgument(() => connections);

            string fault = null;
            var usedPins = new HashSet<string>();
            foreach (KeyValuePair<CableWireInfo, Connection> map in connections)
            {
                if (map.Key == null || map.Value == null)
                {
                    fault = "Every cable wire must be mapped to a connection.";
                    break;
                }
                var pins = new[] { map.Value.Pin1, map.Value.Pin2 }.Where(p => p != null).ToList();
                if (pins.Count == 2 && pins[0].ID == pins[1].ID)
                {
                    fault = "Cannot connect both sides of a wire to the same pin.";
                    break;
                }
                if (pins.Any(p => p.IsFlat))
                {
                    fault = "Cannot connect a cable wire to a ribbon pin.";
                    break;
                }
                if (pins.Any(p => !usedPins.Add(p.ID)))
                {
                    fault = "A pin can be used by one connection only.";
                    break;
                }
            }

            if (fault != null)
            {
                onFailure?.Invoke();
                throw new ConnectionException(fault, null);
            }
        }

        /// <summary>
        /// Releases what the mapping check holds for the given mapping. The check keeps no state
        /// between calls (its pin set is local), so nothing stays held.
        /// </summary>
        private void UnlockMappings(Dictionary<CableWireInfo, Connection> connections)
        {
        }
    }
}
