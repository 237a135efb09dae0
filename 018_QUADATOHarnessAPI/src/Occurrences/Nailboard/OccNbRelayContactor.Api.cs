using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Relay/Contactor
    /// </summary>
    public class OccNbRelayContactor : BaseNbConnectableObject
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"></param>
        internal OccNbRelayContactor(string id) : base(id)
        {
            // Do nothing
        }
    }
}
