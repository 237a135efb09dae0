namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using Common;
    using Interfaces;
    using System;
    using Occurrences.Interfaces;

    /// <summary>
    /// <para>Represents the rapid connectable object.</para>
    /// </summary>
    public class OccWdRapidConnectableObject : BaseWdRapidConnectableObject
       , IOccRapidConnectableObject
    {
        /// <summary>
        /// Internal so that instances come only from inside this assembly, tied to the given id.
        /// </summary>
        internal OccWdRapidConnectableObject(String id)
           : base(id)
        {
        }

        /// <summary>
        /// <para>Gets the occurrence cable object this object is attached to.</para>
        /// </summary>
        /// <value>The attached <see cref="IOccCableUnit"/>.</value>
        public IOccCableUnit CableUnit
        {
            // Recomputed on each read through the shared helper, so the result is not cached here.
            get { return CableUnitAddableExtensions.GetCableUnit(this); }
        }
    }
}
