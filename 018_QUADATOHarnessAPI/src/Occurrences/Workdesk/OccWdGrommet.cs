using System.Collections.Generic;
using System.Linq;
namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	using QUADATO.Harness.API.Occurrences.Interfaces;

    public class OccWdGrommet : BaseWdLeadingPart, IOccGrommet
    {
        internal OccWdGrommet(string id)
            : base(id)
        {
        }

        #region Public Functions

        /// <summary>
        /// The grommet has two sub components: 2 end points. This method allow us to retrieve them in order to add/remove cable unit routes
        /// </summary>
        public override IEnumerable<IControlPoint> GetControlPoints()
        {
            // Only children of type OccWdLeadingPartEndPoint are returned. The query runs lazily
            // each time the result is enumerated.
            return Children.OfType<OccWdLeadingPartEndPoint>();
        }
        #endregion
    }
}
