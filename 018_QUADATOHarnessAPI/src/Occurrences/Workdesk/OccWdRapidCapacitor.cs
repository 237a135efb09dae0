namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using System;
    using QUADATO.Harness.API.Interfaces;
    using QUADATO.Harness.API.Common;
    using QUADATO.Harness.API.ApiProperties;
    using QUADATO.Harness.API.Occurrences.Interfaces;



    /// <summary>
    /// <para>Represents the rapid capacitor component.</para>
    /// </summary>
    public class OccWdRapidCapacitor : BaseWdRapidSpecialComponent

       , IOccRapidCapacitor
    {

        /// <summary>
        /// Internal so that instances come only from inside this assembly, each bound to the given
        /// id through the base class.
        /// </summary>
        internal OccWdRapidCapacitor(String id)
          : base(id)
        {

        }

        /// <summary>
        /// <para>Gets or sets the max voltage property.</para>
        /// </summary>
        /// <value>The max voltage ApiProperty.</value>
        public VoltageProperty MaxVoltage
        {
            // No value is stored here; every read and write goes through the shared extension
            // helper, so all capacitors share one source of truth.
            get { return OccSpecialComponentExtension.GetMaxVoltage(this); }
            set { OccSpecialComponentExtension.SetMaxVoltage(this, value); }
        }

        /// <summary>
        /// <para>Gets or sets the capacity property.</para>
        /// </summary>
        /// <value>The capacity ApiProperty.</value>

        public CapacitanceProperty Capacity
        {
            get { return OccSpecialComponentExtension.GetCapacity(this); }
            set { OccSpecialComponentExtension.SetCapacity(this, value); }
        }

    }
}
