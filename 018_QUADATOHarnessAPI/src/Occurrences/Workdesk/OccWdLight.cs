using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// This class wraps a light/lamp occurrence in the workdesk.
    /// </summary>
    public class OccWdLight : BaseWdLibrarySpecialComponent, IOccLight
    {
        /// <summary>
        /// The nominal power consumption of this device.
        /// </summary>
        public PowerProperty PowerConsumption
        {
            get
            {
                // No try/catch here, unlike the accessory wrappers. Any error handling for this
                // read depends on the GetPowerConsumption implementation.
                return this.GetPowerConsumption();
            }
        }

        /// <summary>
        /// The nominal current this device is rated for.
        /// </summary>
        public CurrentProperty RatedCurrent
        {
            get
            {
                return this.GetRatedCurrent();
            }
        }

        /// <summary>
        /// Only stores the ID. Data is read on each property access.
        /// </summary>
        internal OccWdLight(string id) : base(id)
        {
        }
    }
}
