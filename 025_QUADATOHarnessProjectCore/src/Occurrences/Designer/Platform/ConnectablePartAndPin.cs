/*
 * Pairs a connectable part with an occurrence pin and a list of pin identifiers. Setting
 * ConnectablePart copies the part's pin type into PinType, which has no other setter.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform
{
    public class ConnectablePartAndPin
    {
        private IConnectablePart _connectablePart;

        public ConnectablePartAndPin()
        {
            _connectablePart = null;
            // PinIds starts as an empty list rather than null, so callers can add to it at once.
            PinIds = new List<PinID>();
        }

        public IConnectablePart ConnectablePart
        {
            get
            {
                return _connectablePart;
            }
            set
            {
                _connectablePart = value;

                // Assigning null keeps the PinType of the previous part, so PinType reflects the
                // last non-null part that was set.
                if (_connectablePart == null)
                {
                    return;
                }

                PinType = _connectablePart.GetPinType();
            }
        }

        /// <summary>
        /// OccPin derived object (ForkPin that represents multiple pins, ...)
        /// </summary>
        public IOccPin OccPin { get; set; }

        public PinType PinType { get; private set; }

        public List<PinID> PinIds { get; set; }
    }
}
