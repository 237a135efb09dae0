namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using System;
    using QUADATO.Harness.API.Interfaces;
    using QUADATO.Harness.API.Common;
    using QUADATO.Harness.API.ApiProperties;
    using QUADATO.Harness.API.Occurrences.Interfaces;

    /// <summary>
    /// <para>Represents the rapid fuse component.</para>
    /// </summary>
    public class OccWdRapidFuse : BaseWdRapidSpecialComponent

       , IOccRapidFuse
    {

        /// <summary>
        /// Internal so that instances come only from inside this assembly, each bound to the given
        /// id through the base class.
        /// </summary>
        internal OccWdRapidFuse(String id)
         : base(id)
        {

        }

        /// <summary>
        /// <para>Gets or sets the rated current property.</para>
        /// </summary>
        /// <value>The rated current ApiProperty.</value>
        public CurrentProperty RatedCurrent
        {
            // No value is stored here; reads and writes go through the shared extension helper
            // used by other special components.
            get { return OccSpecialComponentExtension.GetRatedCurrent(this); }
            set { OccSpecialComponentExtension.SetRatedCurrent(this, value); }
        }

        /// <summary>
        /// <para>Gets or sets the time to respond property.</para>
        /// </summary>
        /// <value>The time to respond ApiProperty.</value>
        public TimeProperty TimeToRespond
        {
            // Response time follows the same pattern as rated current: no local field, only the
            // helper.
            get { return OccSpecialComponentExtension.GetTimeToRespond(this); }
            set { OccSpecialComponentExtension.SetTimeToRespond(this, value); }
        }

    }
}
