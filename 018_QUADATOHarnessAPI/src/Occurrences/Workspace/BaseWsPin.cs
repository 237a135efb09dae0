/*
 * Base for workspace pins: it passes the id to BaseWsOccurrence and leaves IsFlat and
 * GetConnectedWires, which yields IReconnectable items, to each concrete pin type.
 */
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Abstract class for Base Pin.
    /// </summary>
    public abstract class BaseWsPin : BaseWsOccurrence, IPinBase
    {
        #region Constructors

        internal BaseWsPin(string id) : base(id)
        {
        }

        #endregion

        /// <inheritdoc/>
        public abstract bool IsFlat { get; }

        #region Methods

        /// <inheritdoc/>
        public abstract IEnumerable<IReconnectable> GetConnectedWires();

        #endregion
    }
}
